/*
 * Models a processing block: a channel that owns fifteen filter slots, a compressor, a feedback
 * eliminator, a delay and a level meter, and forwards most tree operations to those parts. Each
 * part has a location path built from its parent's path, and requests for objects, values, room
 * links and stack links go to the block's own base when the path stops here, or otherwise to the
 * parts in a fixed order. Filters are tried 0 to 14 first, then compressor, feedback eliminator,
 * delay and meter, and the first match wins. XML writing and reading walk the parts in that same
 * order and keep unknown attributes and elements, so they are written back out. Constructors must
 * finish with ExtInitializer so the bindable Filters collection and the meter type are set.
 */
using System;
using System.Collections.ObjectModel;
using System.Xml.Serialization;
using System.Xml.Linq;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Text.Json;

namespace WeldeNor
{
    public class CProcBlock : CChannel, IHaveFilters, IHaveCompressor, IHaveDelay, IHaveFeedbackElimination, IDisposable
    {
        #region public members

        /// <summary>
        /// Fills every filter slot before SetDefaultValues runs, then calls ExtInitializer last so
        /// the Filters collection is built from the filled array.
        /// </summary>
        public CProcBlock()
            : base()
        {
            _Filter[0] = new CFilter();
            _Filter[1] = new CFilter();
            _Filter[2] = new CFilter();
            _Filter[3] = new CFilter();
            _Filter[4] = new CFilter();
            _Filter[5] = new CFilter();
            _Filter[6] = new CFilter();
            _Filter[7] = new CFilter();
            _Filter[8] = new CFilter();
            _Filter[9] = new CFilter();
            _Filter[10] = new CFilter();
            _Filter[11] = new CFilter();
            _Filter[12] = new CFilter();
            _Filter[13] = new CFilter();
            _Filter[14] = new CFilter();

            SetDefaultValues();

            ExtInitializer();
        }

        /// <summary>
        /// Runs the default constructor and then copies the source's values. ExtInitializer runs
        /// again after SetValues, so the meter type and the Filters collection are set after the
        /// copy.
        /// </summary>
        public CProcBlock(CProcBlock procblock)
            : this()
        {
            SetValues(procblock);

            ExtInitializer();
        }

        public CProcBlock(ref XElement rootNode, string name = "")
            : this()
        {
            ToXml(ref rootNode, name);
        }

        /// <summary>
        /// Reports this block as ProcBlock; SetLocationNodes uses the same type for the node it
        /// adds to the path.
        /// </summary>
        public override Constants.EDataType DataType
        {
            get { return Constants.EDataType.ProcBlock; }
        }

        /// <summary>
        /// The setter copies into a new array that keeps the current length of fifteen. A longer
        /// input makes CopyTo throw, and a shorter one leaves the trailing slots null. A null value
        /// is ignored and raises no notification.
        /// </summary>
        public CFilter[] Filter
        {
            get { return _Filter; }
            set
            {
                if (value == null) return;
                _Filter = new CFilter[_Filter.Length];
                value.CopyTo(_Filter, 0);
                OnPropertyChanged("Filter");
            }
        }

        /// <summary>
        /// Always holds fifteen slots; the constructors and SetDefaultValues put a filter in each
        /// one.
        /// </summary>
        private CFilter[] _Filter = new CFilter[15];

        public CCompressor Compressor
        {
            get { return _Compressor; }
            set
            {
                _Compressor = value;
                OnPropertyChanged("Compressor");
            }
        }

        private CCompressor _Compressor = new CCompressor();

        public CFeedbackElimination FeedbackElimination
        {
            get { return _FeedbackElimination; }
            set
            {
                _FeedbackElimination = value;
                OnPropertyChanged("FeedbackElimination");
            }
        }

        private CFeedbackElimination _FeedbackElimination = new CFeedbackElimination();

        public CDelay Delay
        {
            get { return _Delay; }
            set
            {
                _Delay = value;
                OnPropertyChanged("Delay");
            }
        }

        private CDelay _Delay = new CDelay();

        public CProcLevelMeter ProcLevelMeter
        {
            get { return _ProcLevelMeter; }
            set
            {
                _ProcLevelMeter = value;
                OnPropertyChanged("ProcLevelMeter");
            }
        }

        private CProcLevelMeter _ProcLevelMeter = new CProcLevelMeter();

        /// <summary>
        /// Any null filter slot is refilled before it is reset. Each filter's ObjectIndex is set to
        /// its slot number, and that number becomes its node in the location path.
        /// </summary>
        public override void SetDefaultValues()
        {
            base.SetDefaultValues();

            if (_Filter[0] == null)
                _Filter[0] = new CFilter();
            _Filter[0].SetDefaultValues();
            _Filter[0].ObjectIndex = 0;
            if (_Filter[1] == null)
                _Filter[1] = new CFilter();
            _Filter[1].SetDefaultValues();
            _Filter[1].ObjectIndex = 1;
            if (_Filter[2] == null)
                _Filter[2] = new CFilter();
            _Filter[2].SetDefaultValues();
            _Filter[2].ObjectIndex = 2;
            if (_Filter[3] == null)
                _Filter[3] = new CFilter();
            _Filter[3].SetDefaultValues();
            _Filter[3].ObjectIndex = 3;
            if (_Filter[4] == null)
                _Filter[4] = new CFilter();
            _Filter[4].SetDefaultValues();
            _Filter[4].ObjectIndex = 4;
            if (_Filter[5] == null)
                _Filter[5] = new CFilter();
            _Filter[5].SetDefaultValues();
            _Filter[5].ObjectIndex = 5;
            if (_Filter[6] == null)
                _Filter[6] = new CFilter();
            _Filter[6].SetDefaultValues();
            _Filter[6].ObjectIndex = 6;
            if (_Filter[7] == null)
                _Filter[7] = new CFilter();
            _Filter[7].SetDefaultValues();
            _Filter[7].ObjectIndex = 7;
            if (_Filter[8] == null)
                _Filter[8] = new CFilter();
            _Filter[8].SetDefaultValues();
            _Filter[8].ObjectIndex = 8;
            if (_Filter[9] == null)
                _Filter[9] = new CFilter();
            _Filter[9].SetDefaultValues();
            _Filter[9].ObjectIndex = 9;
            if (_Filter[10] == null)
                _Filter[10] = new CFilter();
            _Filter[10].SetDefaultValues();
            _Filter[10].ObjectIndex = 10;
            if (_Filter[11] == null)
                _Filter[11] = new CFilter();
            _Filter[11].SetDefaultValues();
            _Filter[11].ObjectIndex = 11;
            if (_Filter[12] == null)
                _Filter[12] = new CFilter();
            _Filter[12].SetDefaultValues();
            _Filter[12].ObjectIndex = 12;
            if (_Filter[13] == null)
                _Filter[13] = new CFilter();
            _Filter[13].SetDefaultValues();
            _Filter[13].ObjectIndex = 13;
            if (_Filter[14] == null)
                _Filter[14] = new CFilter();
            _Filter[14].SetDefaultValues();
            _Filter[14].ObjectIndex = 14;
            Compressor.SetDefaultValues();
            FeedbackElimination.SetDefaultValues();
            Delay.SetDefaultValues();
            ProcLevelMeter.SetDefaultValues();
        }

        /// <summary>
        /// Ignores null or any object that is not a CProcBlock. Otherwise it copies base values
        /// first and then copies each part into the existing instances, so references to this
        /// block's parts stay valid.
        /// </summary>
        public override void SetValues(CBaseObject obj)
        {
            if (obj == null || (!(obj is CProcBlock))) return;
            CProcBlock c = (CProcBlock)obj;
            base.SetValues(c);
            Filter[0].SetValues(c.Filter[0]);
            Filter[1].SetValues(c.Filter[1]);
            Filter[2].SetValues(c.Filter[2]);
            Filter[3].SetValues(c.Filter[3]);
            Filter[4].SetValues(c.Filter[4]);
            Filter[5].SetValues(c.Filter[5]);
            Filter[6].SetValues(c.Filter[6]);
            Filter[7].SetValues(c.Filter[7]);
            Filter[8].SetValues(c.Filter[8]);
            Filter[9].SetValues(c.Filter[9]);
            Filter[10].SetValues(c.Filter[10]);
            Filter[11].SetValues(c.Filter[11]);
            Filter[12].SetValues(c.Filter[12]);
            Filter[13].SetValues(c.Filter[13]);
            Filter[14].SetValues(c.Filter[14]);
            Compressor.SetValues(c.Compressor);
            FeedbackElimination.SetValues(c.FeedbackElimination);
            Delay.SetValues(c.Delay);
            ProcLevelMeter.SetValues(c.ProcLevelMeter);
        }

        /// <summary>
        /// Two blocks are equal only when the base values match and every filter slot and part
        /// matches at the same position. Comparison stops at the first difference.
        /// </summary>
        public override bool Equals(object other)
        {
            CProcBlock p = other as CProcBlock;
            if (p == null || (!base.Equals(other))
                || (!Filter[0].Equals(p.Filter[0]))
                 || (!Filter[1].Equals(p.Filter[1]))
                  || (!Filter[2].Equals(p.Filter[2]))
                   || (!Filter[3].Equals(p.Filter[3]))
                    || (!Filter[4].Equals(p.Filter[4]))
                     || (!Filter[5].Equals(p.Filter[5]))
                      || (!Filter[6].Equals(p.Filter[6]))
                       || (!Filter[7].Equals(p.Filter[7]))
                        || (!Filter[8].Equals(p.Filter[8]))
                         || (!Filter[9].Equals(p.Filter[9]))
                          || (!Filter[10].Equals(p.Filter[10]))
                           || (!Filter[11].Equals(p.Filter[11]))
                            || (!Filter[12].Equals(p.Filter[12]))
                             || (!Filter[13].Equals(p.Filter[13]))
                              || (!Filter[14].Equals(p.Filter[14]))
                               || (!Compressor.Equals(p.Compressor))
                               || (!FeedbackElimination.Equals(p.FeedbackElimination))
                               || (!Delay.Equals(p.Delay))
                               || (!ProcLevelMeter.Equals(p.ProcLevelMeter)))
                return false;
            return true;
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
        /// With addNode, the path becomes the parent's nodes plus a node for this block. For
        /// example, parent [A,B] gives [A,B,P], where P holds ObjectIndex and the ProcBlock type.
        /// The new path is then given to each part with addNode true, so a filter ends with
        /// [A,B,P,F]. The base gets false, so it does not add a second node.
        /// </summary>
        public override void SetLocationNodes(CIDNode[] nodes, bool addNode = true)
        {
            if (nodes == null) return;

            //Add Node
            if (addNode)
            {
                CIDNode node = new CIDNode() { ObjectID = ObjectIndex, Type = (ushort)Constants.EDataType.ProcBlock };
                // A new array is built instead of resizing, so the caller's nodes array is left
                // untouched.
                CIDNode[] newNodes = new CIDNode[nodes.Length + 1];
                for (int y = 0; y < nodes.Length; y++)
                {
                    newNodes[y] = nodes[y];
                }
                newNodes[newNodes.Length - 1] = node;
                this.LocationID.IDNode = newNodes;
            }

            //Set Node
            base.SetLocationNodes(this.LocationID.IDNode, false);
            foreach (CFilter Key in _Filter)
                Key.SetLocationNodes(this.LocationID.IDNode, true);
            Compressor.SetLocationNodes(this.LocationID.IDNode, true);
            FeedbackElimination.SetLocationNodes(this.LocationID.IDNode, true);
            Delay.SetLocationNodes(this.LocationID.IDNode, true);
            ProcLevelMeter.SetLocationNodes(this.LocationID.IDNode, true);
        }

        /// <summary>
        /// Matches when this block's path is a prefix of the requested path. An equal length
        /// returns this block; a longer path is searched through the children. For example, own
        /// path [A,B,P] with request [A,B,P,F3] goes to GetObjectFromChild. A request shorter than
        /// the own path returns null.
        /// </summary>
        public override CBaseObject GetObject(CLocationID locationid)
        {
            CBaseObject obj = null;

            if (locationid == null) return obj;

            CLocationID id = LocationID;

            if (id.IDNode.Length <= locationid.IDNode.Length)
            {
                bool bFound = true;
                for (ushort j = 0; j < id.IDNode.Length; j++)
                {
                    if (!id.IDNode[j].Equals(locationid.IDNode[j]))
                    {
                        bFound = false;
                        break;
                    }
                }
                if (bFound == true)
                {
                    if (locationid.IDNode.Length > id.IDNode.Length)
                        obj = GetObjectFromChild(locationid);
                    else
                        obj = this;
                }
            }

            return obj;
        }

        public override bool SetObject(CLocationID locationid, CBaseObject obj)
        {
            bool bRes = false;

            if (locationid == null) return bRes;



            return bRes;
        }

        public override bool SetRoomObject(CLocationID roomlocationid, CBaseObject obj)
        {
            bool bRes = false;

            if (roomlocationid == null) return false;



            return bRes;
        }

        /// <summary>
        /// The target is found by location. If it is this block, the base reads the property;
        /// otherwise the child found is asked with the same location and property id through a
        /// dynamic call. An unknown location gives null.
        /// </summary>
        public override object GetValue(CLocationID locationid, uint propertyid)
        {
            object val = null;
            dynamic obj = GetObject(locationid);
            if (obj != null)
            {
                if (obj is CProcBlock)
                    val = base.GetValue(locationid, propertyid);
                else
                    val = obj.GetValue(locationid, propertyid);
            }
            return val;
        }

        /// <summary>
        /// Works like GetValue but resolves through the room link path with GetRoomObject.
        /// </summary>
        public override object GetRoomValue(CLocationID roomlocationid, uint propertyid)
        {
            object val = null;
            dynamic obj = GetRoomObject(roomlocationid);
            if (obj != null)
            {
                if (obj is CProcBlock)
                    val = base.GetRoomValue(roomlocationid, propertyid);
                else
                    val = obj.GetRoomValue(roomlocationid, propertyid);
            }
            return val;
        }

        /// <summary>
        /// Works like GetValue but resolves through stack links. GetStackObject searches only the
        /// parts, so the CProcBlock branch applies only if a part returns this block.
        /// </summary>
        public override object GetStackValue(CLocationID stacklocationid, uint propertyid)
        {
            object val = null;
            dynamic obj = GetStackObject(stacklocationid);
            if (obj != null)
            {
                if (obj is CProcBlock)
                    val = base.GetStackValue(stacklocationid, propertyid);
                else
                    val = obj.GetStackValue(stacklocationid, propertyid);
            }
            return val;
        }

        /// <summary>
        /// Routes a write the same way GetValue routes a read. It returns false when no object has
        /// that location.
        /// </summary>
        public override bool SetValue(CLocationID locationid, uint propertyid, object value)
        {
            bool bRes = false;
            dynamic obj = GetObject(locationid);
            if (obj != null)
            {
                if (obj is CProcBlock)
                    bRes = base.SetValue(locationid, propertyid, value);
                else
                    bRes = obj.SetValue(locationid, propertyid, value);
            }
            return bRes;
        }

        /// <summary>
        /// Routes a write through the room link path, as GetRoomValue does for reads.
        /// </summary>
        public override bool SetRoomValue(CLocationID roomlocationid, uint propertyid, object value)
        {
            bool bRes = false;
            dynamic obj = GetRoomObject(roomlocationid);
            if (obj != null)
            {
                if (obj is CProcBlock)
                    bRes = base.SetRoomValue(roomlocationid, propertyid, value);
                else
                    bRes = obj.SetRoomValue(roomlocationid, propertyid, value);
            }

            return bRes;
        }

        /// <summary>
        /// Routes a write through stack links, as GetStackValue does for reads.
        /// </summary>
        public override bool SetStackValue(CLocationID stacklocationid, uint propertyid, object value)
        {
            bool bRes = false;
            dynamic obj = GetStackObject(stacklocationid);
            if (obj != null)
            {
                if (obj is CProcBlock)
                    bRes = base.SetStackValue(stacklocationid, propertyid, value);
                else
                    bRes = obj.SetStackValue(stacklocationid, propertyid, value);
            }

            return bRes;
        }

        /// <summary>
        /// Builds a new block through the copy constructor, so the clone gets its own filter and
        /// part instances with copied values.
        /// </summary>
        public override CBaseObject Clone()
        {
            return new CProcBlock(this);
        }

        /// <summary>
        /// Returns this block when its own room location equals the request. Otherwise it asks the
        /// filters in slot order and then the other four parts, and returns the first non-null
        /// result.
        /// </summary>
        public override CBaseObject GetRoomObject(CLocationID locationid)
        {
            CBaseObject obj = null;

            if (RoomLocationID.Equals(locationid))
            {
                return this;
            }

            if (obj == null)
            {
                foreach (CFilter key in _Filter)
                {
                    obj = key.GetRoomObject(locationid);
                    if (obj != null) break;
                }
            }
            if (obj == null)
                obj = Compressor.GetRoomObject(locationid);
            if (obj == null)
                obj = FeedbackElimination.GetRoomObject(locationid);
            if (obj == null)
                obj = Delay.GetRoomObject(locationid);
            if (obj == null)
                obj = ProcLevelMeter.GetRoomObject(locationid);

            return obj;
        }

        /// <summary>
        /// Offers the object to each part in turn: filters by slot, then compressor, feedback
        /// eliminator, delay and meter. It stops at the first part that accepts it. A null object
        /// is refused at once.
        /// </summary>
        public override bool SetRoomObjectByParent(CLocationID parentlocationid, CBaseObject obj)
        {
            bool bRes = false;

            if (obj == null) return false;

            if (!bRes)
            {
                foreach (CFilter key in _Filter)
                {
                    bRes = key.SetRoomObjectByParent(parentlocationid, obj);
                    if (bRes)
                        break;
                }
            }
            if (!bRes)
                bRes = Compressor.SetRoomObjectByParent(parentlocationid, obj);
            if (!bRes)
                bRes = FeedbackElimination.SetRoomObjectByParent(parentlocationid, obj);
            if (!bRes)
                bRes = Delay.SetRoomObjectByParent(parentlocationid, obj);
            if (!bRes)
                bRes = ProcLevelMeter.SetRoomObjectByParent(parentlocationid, obj);

            return bRes;
        }

        /// <summary>
        /// The filter loop stops at the first filter that reports a removal. The compressor,
        /// feedback eliminator and delay are always called, and their results are dropped. The
        /// returned value comes only from the level meter.
        /// </summary>
        public override bool RemoveRoomObject(CLocationID parentlocationid, CLocationID rmlocationid)
        {
            foreach (CFilter key in _Filter)
            {
                if (key.RemoveRoomObject(parentlocationid, rmlocationid))
                    break;
            }
            Compressor.RemoveRoomObject(parentlocationid, rmlocationid);
            FeedbackElimination.RemoveRoomObject(parentlocationid, rmlocationid);
            Delay.RemoveRoomObject(parentlocationid, rmlocationid);
            return ProcLevelMeter.RemoveRoomObject(parentlocationid, rmlocationid);
        }

        /// <summary>
        /// With addParentNode, the whole own location path is appended to nodes; for example [R]
        /// and [A,B,P] give [R,A,B,P]. Otherwise addNode appends only this block's last node,
        /// giving [R,P]. Filters get the result with addParentNode true and the other parts with
        /// false, so filters add their full path and the others add only their own node.
        /// </summary>
        public override void SetRoomLocationNodes(CIDNode[] nodes, bool addNode = true, bool addParentNode = false)
        {
            if (nodes == null) return;

            CIDNode[] newNodes = nodes;
            if (addParentNode)
            {
                newNodes = nodes.Concat(LocationID.IDNode).ToArray();
            }
            else
            {
                //Add Node
                if (addNode)
                {
                    newNodes = nodes.Append(LocationID.IDNode[LocationID.IDNode.Length - 1]).ToArray();
                }
            }

            //Set Node
            base.SetRoomLocationNodes(newNodes, false, false);
            foreach (CFilter key in _Filter)
            {
                if (key != null)
                    key.SetRoomLocationNodes(newNodes, true, true);
            }
            Compressor.SetRoomLocationNodes(newNodes, true, false);
            FeedbackElimination.SetRoomLocationNodes(newNodes, true, false);
            Delay.SetRoomLocationNodes(newNodes, true, false);
            ProcLevelMeter.SetRoomLocationNodes(newNodes, true, false);
        }

        /// <summary>
        /// Passes the same nodes and addNode flag to every part without adding a node for this
        /// block or calling the base.
        /// </summary>
        public override void SetStackLocationNodes(CIDNode[] nodes, bool addNode = true)
        {
            if (nodes == null) return;

            foreach (CFilter key in _Filter)
            {
                if (key != null)
                {
                    key.SetStackLocationNodes(nodes, addNode);
                }
            }
            Compressor.SetStackLocationNodes(nodes, addNode);
            FeedbackElimination.SetStackLocationNodes(nodes, addNode);
            Delay.SetStackLocationNodes(nodes, addNode);
            ProcLevelMeter.SetStackLocationNodes(nodes, addNode);
        }

        /// <summary>
        /// Does not check this block itself; only the parts are searched, in the usual order, and
        /// the first non-null result is returned.
        /// </summary>
        public override CBaseObject GetStackObject(CLocationID locationid)
        {
            CBaseObject obj = null;

            if (obj == null)
            {
                foreach (CFilter key in _Filter)
                {
                    obj = key.GetStackObject(locationid);
                    if (obj != null) break;
                }
            }

            if (obj == null)
                obj = Compressor.GetStackObject(locationid);
            if (obj == null)
                obj = FeedbackElimination.GetStackObject(locationid);
            if (obj == null)
                obj = Delay.GetStackObject(locationid);
            if (obj == null)
                obj = ProcLevelMeter.GetStackObject(locationid);

            return obj;
        }

        public override bool SetStackObject(CLocationID stacklocationid, CBaseObject obj)
        {
            bool bRes = false;

            if (stacklocationid == null) return false;



            return bRes;
        }

        /// <summary>
        /// The base handles the channel part first. Then each filter slot whose path equals the
        /// location is cleared. Without exactMatch, a slot is also cleared when its path and the
        /// request share every node up to the shorter length. Other filters are asked to remove
        /// matching descendants.
        /// </summary>
        public override void RemoveObjectAndChildren(CLocationID locationid, bool exactMatch = false)
        {
            if (locationid == null)
                return;

            base.RemoveObjectAndChildren(locationid, exactMatch);

            bool filterSet = false;
            for (int y = 0; y < Filter.Length; y++)
            {
                if (Filter[y].LocationID.Equals(locationid))
                {
                    Filter[y] = null;
                    filterSet = true;
                }
                else
                {
                    bool match = true;
                    // This compares every node of the shorter path. For example, a filter path [A,
                    // B, P, F2] and a request [A, B, P] compare A, B and P. Without exactMatch, a
                    // filter under the requested path is removed.
                    for (int i = 0; i < Math.Min(Filter[y].LocationID.IDNode.Length, locationid.IDNode.Length); i++)
                    {
                        if (!Filter[y].LocationID.IDNode[i].Equals(locationid.IDNode[i]))
                        {
                            match = false;
                            break;
                        }
                    }
                    if (match && !exactMatch)
                    {
                        Filter[y] = null;
                        filterSet = true;
                    }
                    else
                    {
                        // This runs when the paths differ or when exactMatch is set, so nested
                        // objects under the filter can still be removed.
                        Filter[y].RemoveObjectAndChildren(locationid, exactMatch);
                    }
                }
            }
            if (filterSet)
            {
                // A removed slot gets a fresh default filter with the slot's index, so the
                // remaining filters keep their slots and the array keeps its fifteen slots.
                for (int y = 0; y < _Filter.Length; y++)
                {
                    if (_Filter[y] == null)
                        _Filter[y] = new CFilter { ObjectIndex = (uint)y };
                }
                OnPropertyChanged("Filter");
            }

            // An exact match replaces a part with a fresh default instance through its property
            // setter, which raises the change notification. Without a match, the removal is passed
            // down into the part.
            if (Compressor.LocationID.Equals(locationid))
            {
                Compressor = new CCompressor();
            }
            else
            {
                Compressor.RemoveObjectAndChildren(locationid, exactMatch);
            }

            if (FeedbackElimination.LocationID.Equals(locationid))
            {
                FeedbackElimination = new CFeedbackElimination();
            }
            else
            {
                FeedbackElimination.RemoveObjectAndChildren(locationid, exactMatch);
            }

            if (Delay.LocationID.Equals(locationid))
            {
                Delay = new CDelay();
            }
            else
            {
                Delay.RemoveObjectAndChildren(locationid, exactMatch);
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
        /// Assigns a part by property name through the setters, so notifications fire. A value of
        /// the wrong type throws InvalidCastException from the cast. Unknown names go to the base
        /// and return the base result.
        /// </summary>
        public override bool SetObjectProperty(string name, object obj)
        {
            bool bRes = true;

            switch (name)
            {
                case "Filter":
                    Filter = (CFilter[])obj;
                    break;
                case "Compressor":
                    Compressor = (CCompressor)obj;
                    break;
                case "FeedbackElimination":
                    FeedbackElimination = (CFeedbackElimination)obj;
                    break;
                case "Delay":
                    Delay = (CDelay)obj;
                    break;
                case "ProcLevelMeter":
                    ProcLevelMeter = (CProcLevelMeter)obj;
                    break;
                default:
                    bRes = base.SetObjectProperty(name, obj);
                    break;
            }

            return bRes;
        }

        /// <summary>
        /// Returns the part for a known name; other names are looked up by the base.
        /// </summary>
        public override object GetObjectProperty(string name)
        {
            switch (name)
            {
                case "Filter":
                    return Filter;
                case "Compressor":
                    return Compressor;
                case "FeedbackElimination":
                    return FeedbackElimination;
                case "Delay":
                    return Delay;
                case "ProcLevelMeter":
                    return ProcLevelMeter;
                default:
                    return base.GetObjectProperty(name);
            }
        }

        /// <summary>
        /// The element is named "ProcBlock", or name plus "_ProcBlock" when a name is given, and
        /// carries its array index. The base writes the channel content into this element. Kept
        /// unknown attributes come next, then filters 0 to 14 with their slot index, then the four
        /// parts, then kept unknown elements.
        /// </summary>
        public override bool ToXml(ref XElement rootNode, string name = "", uint index = 0)
        {
            if (rootNode == null)
                return false;

            bool bRes;

            try
            {
                XElement node = new XElement(string.IsNullOrEmpty(name) ? "ProcBlock" : (name + "_ProcBlock"));
                node.SetAttributeValue("XmlArrayIndex", index);
                bRes = base.ToXml(ref node);
                // Any child failure returns false before the element is added, so rootNode gets no
                // partial block.
                if (!bRes)
                    return bRes;

                foreach (XAttribute attribute in _UnknownAttributes)
                {
                    node.SetAttributeValue(attribute.Name, attribute.Value);
                }

                if (this.Filter[0] != null)
                {
                    bRes = Filter[0].ToXml(ref node, "Filter", 0);
                    if (!bRes)
                        return bRes;
                }
                if (this.Filter[1] != null)
                {
                    bRes = Filter[1].ToXml(ref node, "Filter", 1);
                    if (!bRes)
                        return bRes;
                }
                if (this.Filter[2] != null)
                {
                    bRes = Filter[2].ToXml(ref node, "Filter", 2);
                    if (!bRes)
                        return bRes;
                }
                if (this.Filter[3] != null)
                {
                    bRes = Filter[3].ToXml(ref node, "Filter", 3);
                    if (!bRes)
                        return bRes;
                }
                if (this.Filter[4] != null)
                {
                    bRes = Filter[4].ToXml(ref node, "Filter", 4);
                    if (!bRes)
                        return bRes;
                }
                if (this.Filter[5] != null)
                {
                    bRes = Filter[5].ToXml(ref node, "Filter", 5);
                    if (!bRes)
                        return bRes;
                }
                if (this.Filter[6] != null)
                {
                    bRes = Filter[6].ToXml(ref node, "Filter", 6);
                    if (!bRes)
                        return bRes;
                }
                if (this.Filter[7] != null)
                {
                    bRes = Filter[7].ToXml(ref node, "Filter", 7);
                    if (!bRes)
                        return bRes;
                }
                if (this.Filter[8] != null)
                {
                    bRes = Filter[8].ToXml(ref node, "Filter", 8);
                    if (!bRes)
                        return bRes;
                }
                if (this.Filter[9] != null)
                {
                    bRes = Filter[9].ToXml(ref node, "Filter", 9);
                    if (!bRes)
                        return bRes;
                }
                if (this.Filter[10] != null)
                {
                    bRes = Filter[10].ToXml(ref node, "Filter", 10);
                    if (!bRes)
                        return bRes;
                }
                if (this.Filter[11] != null)
                {
                    bRes = Filter[11].ToXml(ref node, "Filter", 11);
                    if (!bRes)
                        return bRes;
                }
                if (this.Filter[12] != null)
                {
                    bRes = Filter[12].ToXml(ref node, "Filter", 12);
                    if (!bRes)
                        return bRes;
                }
                if (this.Filter[13] != null)
                {
                    bRes = Filter[13].ToXml(ref node, "Filter", 13);
                    if (!bRes)
                        return bRes;
                }
                if (this.Filter[14] != null)
                {
                    bRes = Filter[14].ToXml(ref node, "Filter", 14);
                    if (!bRes)
                        return bRes;
                }
                if (this.Compressor != null)
                {
                    bRes = Compressor.ToXml(ref node, "Compressor");
                    if (!bRes)
                        return bRes;
                }
                if (this.FeedbackElimination != null)
                {
                    bRes = FeedbackElimination.ToXml(ref node, "FeedbackElimination");
                    if (!bRes)
                        return bRes;
                }
                if (this.Delay != null)
                {
                    bRes = Delay.ToXml(ref node, "Delay");
                    if (!bRes)
                        return bRes;
                }
                if (this.ProcLevelMeter != null)
                {
                    bRes = ProcLevelMeter.ToXml(ref node, "ProcLevelMeter");
                    if (!bRes)
                        return bRes;
                }

                foreach (XElement elem in _UnknownNodes)
                {
                    node.Add(elem);
                }

                // The element is attached only after every part has written successfully.
                rootNode.Add(node);
            }
            catch (ArgumentException)
            {
                bRes = false;
            }

            return bRes;
        }

        /// <summary>
        /// Clears the kept unknown attributes and elements first, so a second read does not add to
        /// the items kept from the first. Children are read in document order and each one is sent
        /// to its part by element name. Both plain names and doubled names such as "Filter_Filter"
        /// are accepted. Any other element is kept and written back by ToXml.
        /// </summary>
        public override bool FromXml(XElement rootNode, string name = "", bool isCopy = false, bool sendNotifications = true)
        {
            Constants.InitPropertyTypeMapping();

            if (rootNode == null)
                return false;

            bool bRes = true;
            uint index = 0;
            _UnknownAttributes.Clear();
            _UnknownNodes.Clear();

            foreach (XAttribute elem in rootNode.Attributes())
            {
                if (elem.Name.LocalName == "XmlArrayIndex")
                {
                    // Numbers are parsed with en-US culture so the result does not depend on the
                    // machine's locale.
                    if (!String.IsNullOrEmpty(elem.Value) && !String.IsNullOrWhiteSpace(elem.Value))
                        index = Convert.ToUInt32(elem.Value, new CultureInfo("en-US"));
                    continue;
                }
                _UnknownAttributes.Add(elem);
            }
            foreach (XElement node in rootNode.Elements())
            {
                switch (node.Name.LocalName)
                {
                    case "Channel":
                    case "Channel_Channel":
                        bRes = base.FromXml(node, "", isCopy, sendNotifications);
                        if (!bRes)
                            return bRes;
                        break;
                    case "Filter":
                    case "Filter_Filter":
                        // The filter slot comes from the child's own XmlArrayIndex attribute. A
                        // Filter element without that attribute throws here, and an index above 14
                        // makes the array access throw; neither is caught.
                        index = Convert.ToUInt32(node.Attributes("XmlArrayIndex").FirstOrDefault().Value, new CultureInfo("en-US"));
                        bRes = Filter[index].FromXml(node, "", isCopy, sendNotifications);
                        if (!bRes)
                            return bRes;
                        break;
                    case "Compressor":
                    case "Compressor_Compressor":
                        bRes = Compressor.FromXml(node, "", isCopy, sendNotifications);
                        if (!bRes)
                            return bRes;
                        break;
                    case "FeedbackElimination":
                    case "FeedbackElimination_FeedbackElimination":
                        bRes = FeedbackElimination.FromXml(node, "", isCopy, sendNotifications);
                        if (!bRes)
                            return bRes;
                        break;
                    case "Delay":
                    case "Delay_Delay":
                        bRes = Delay.FromXml(node, "", isCopy, sendNotifications);
                        if (!bRes)
                            return bRes;
                        break;
                    case "ProcLevelMeter":
                    case "ProcLevelMeter_ProcLevelMeter":
                        bRes = ProcLevelMeter.FromXml(node, "", isCopy, sendNotifications);
                        if (!bRes)
                            return bRes;
                        break;
                    default:
                        _UnknownNodes.Add(node);
                        break;
                }
            }

            // When notifications were held back during the read, the flag is turned back on and
            // one notification named "CProcBlock" is raised for the whole block.
            if (!sendNotifications)
            {
                _SendNotification = true;
                OnPropertyChanged("CProcBlock");
            }

            return bRes;
        }

        /// <summary>
        /// Drops the kept unknown XML from this block and every part, so the next ToXml writes only
        /// known content.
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
            Compressor.ClearExtraNodes();
            FeedbackElimination.ClearExtraNodes();
            Delay.ClearExtraNodes();
            ProcLevelMeter.ClearExtraNodes();
        }

        /// <summary>
        /// Returns false for null or a different length. Otherwise it compares slot by slot and
        /// stops at the first difference. Two empty arrays would give true.
        /// </summary>
        public bool FilterEquals(CFilter[] other)
        {
            var result = true;
            if (other == null || Filter.Length != other.Length)
                return false;

			for (int i = 0; i < other.Length; i++)
			{				
				result = Filter[i].Equals(other[i]);
				if (!result)
                    break;
			}

            return result;
        }

        public bool CompressorEquals(CCompressor other)
        {
            return Compressor.Equals(other);
        }

        public bool FeedbackEliminationEquals(CFeedbackElimination other)
        {
            return FeedbackElimination.Equals(other);
        }

        public bool DelayEquals(CDelay other)
        {
            return Delay.Equals(other);
        }

        public bool ProcLevelMeterEquals(CProcLevelMeter other)
        {
            return ProcLevelMeter.Equals(other);
        }

        #endregion //public members

        #region protected members

        /// <summary>
        /// Asks the base first, so objects owned by the channel part come before the filters and
        /// the other parts. The first non-null result wins.
        /// </summary>
        protected override CBaseObject GetObjectFromChild(CLocationID locationid)
        {
            CBaseObject obj = null;

            obj = base.GetObjectFromChild(locationid);
            if (obj != null)
                return obj;

            if (obj == null)
            {
                for (int i = 0; i < _Filter.Length; i++)
                {
                    obj = Filter[i].GetObject(locationid);
                    if (obj != null) break;
                }
            }
            if (obj == null)
                obj = Compressor.GetObject(locationid);
            if (obj == null)
                obj = FeedbackElimination.GetObject(locationid);
            if (obj == null)
                obj = Delay.GetObject(locationid);
            if (obj == null)
                obj = ProcLevelMeter.GetObject(locationid);

            return obj;
        }
        /// <summary>
        /// Uses the same order as GetObjectFromChild, but searches by room location.
        /// </summary>
        protected override object GetRoomObjectFromChild(CLocationID roomlocationid)
        {
            object obj = null;

            obj = base.GetRoomObjectFromChild(roomlocationid);
            if (obj != null)
                return obj;

            if (obj == null)
            {
                for (int i = 0; i < _Filter.Length; i++)
                {
                    obj = Filter[i].GetRoomObject(roomlocationid);
                    if (obj != null) break;
                }
            }
            if (obj == null)
                obj = Compressor.GetRoomObject(roomlocationid);
            if (obj == null)
                obj = FeedbackElimination.GetRoomObject(roomlocationid);
            if (obj == null)
                obj = Delay.GetRoomObject(roomlocationid);
            if (obj == null)
                obj = ProcLevelMeter.GetRoomObject(roomlocationid);

            return obj;
        }

        #endregion //protected members

        #region object members

        /// <summary>
        /// A block with no name falls back to the base text. Otherwise the text is the name
        /// followed by the location path and then the room path, each pair written as ObjectID|Type
        /// with a trailing space. For example, name "Main" with path nodes 1|4 and 2|9 and an empty
        /// room path gives "Main (1|4 2|9 ) ()".
        /// </summary>
        public override string ToString()
        {
            string s = Name;
            if (String.IsNullOrEmpty(s))
                s = base.ToString();
            else
            {
                s += " (";
                for (int i = 0; i < LocationID.IDNode.Length; i++)
                {
                    s += $"{LocationID.IDNode[i].ObjectID}|{LocationID.IDNode[i].Type} ";
                }
                s += ")";
                s += " (";
                for (int i = 0; i < RoomLocationID.IDNode.Length; i++)
                {
                    s += $"{RoomLocationID.IDNode[i].ObjectID}|{RoomLocationID.IDNode[i].Type} ";
                }
                s += ")";
            }

            return s;
        }

        #endregion object members

        #region extended members

        /// <summary>
        /// Do our CProcBlock initialization of the Filters ObservableCollection
        /// and the ProcLevelMeter.
        /// This method is called at the end of the constructors.
        /// </summary>
        public override void ExtInitializer()
        {
            // Each call creates a new collection from the current array, so anything bound to the
            // old collection is no longer tied to this block's filters.
            Filters = new ObservableCollection<CFilter>();
            foreach (CFilter filter in this.Filter)
            {
                Filters.Add(filter);
            }
            // The meter type is set here and not in SetDefaultValues, so it is applied after
            // construction and after the copy in the copy constructor.
            ProcLevelMeter.MeterType = (byte)EMeterType.ProcLevel;
            base.ExtInitializer();
        }

        /// <summary>
        /// Filters is a fake property - so we need to use the DisplayName attribute
        /// so that we can access it as a property in C# binding statements.
        /// </summary>
        [System.ComponentModel.DisplayName("Filters")]
        public ObservableCollection<CFilter> Filters 
        {
            // The setter is private, so only ExtInitializer replaces the collection.
            get;private set;
        }

        /// <summary>
        /// Runs Dispose(true) and suppresses finalization. Dispose(bool) does nothing in this
        /// class, so any cleanup belongs to an override.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        protected virtual void Dispose(bool disposing)
        {
        }

        #endregion extended members
    }

}
