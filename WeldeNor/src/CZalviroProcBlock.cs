/*
 * Models a channel's processing block as fifteen filter slots plus one compressor, feedback
 * elimination, delay and level meter, all created with the block and owned by it. Nearly every
 * operation fans out over these children in one fixed order: filters from slot 0 to 14, then the
 * four single children. Lookups stop at the first child that answers. Three location paths link
 * the tree (the object path, the room path and the stack path), and each is passed down so
 * children extend their parent's path. Values are read and written by first resolving a path to an
 * object. State goes to and from XML, and unrecognised attributes and elements are kept so the
 * next save writes them back.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using System.Linq;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Collections.ObjectModel;
using System.Globalization;
using System.IO.Compression;

namespace WeldeNor
{
    /// <summary>
    /// Most overrides call the CChannel version first, or fall back to it, so the channel's own
    /// state is handled before the children's.
    /// </summary>
    public class CZalviroProcBlock : CChannel, IChannel, INotifyPropertyChanged, IDisposable, IHaveFilters, IHaveCompressor, IHaveFeedbackElimination
    {
        #region Member Decleration

        /// <summary>
        /// Always fifteen slots: the Filter setter and RemoveObjectAndChildren replace the contents
        /// but keep the length. Code that indexes 0 to 14 directly, as SetValues, Equals, ToXml and
        /// ClearExtraNodes do, needs every slot to be non-null.
        /// </summary>
        private CFilter[] _Filter  = new CFilter[15];
        /// <summary>
        /// The single children are created here so that the constructor's SetDefaultValues can
        /// reset them; the property setters can later swap in other objects.
        /// </summary>
        private CCompressor _Compressor  = new CCompressor();
        private CFeedbackElimination _FeedbackElimination  = new CFeedbackElimination();
        private CZalviroDelay _ZalviroDelay  = new CZalviroDelay();
        private CProcLevelMeter _ProcLevelMeter  = new CProcLevelMeter();

        #endregion

        #region Class events

        #endregion

        #region Constructors

        /// <summary>
        /// Every slot is filled before SetDefaultValues resets the children and numbers the slots.
        /// ExtInitializer runs last, so the meter type it sets comes after the meter's reset and
        /// Filters lists the final filter objects.
        /// </summary>
        public CZalviroProcBlock() : base()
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
        /// Copy contructor.
        /// </summary>
        /// <param name="heberprocblock"></param>
        public CZalviroProcBlock(CZalviroProcBlock heberprocblock) : this()
        {
            // this() has already built a default block. SetValues then copies the source's values
            // into this block's own children instead of taking the source's child objects.
            // ExtInitializer runs a second time, so Filters is rebuilt from the slots.
            SetValues(heberprocblock);
            ExtInitializer();
        }

        /// <summary>
        /// Serialize
        /// </summary>
        /// <param name="rootNode"></param>
        /// <param name="name"></param>
        public CZalviroProcBlock(ref XElement rootNode, string name = "") : this()
        {
            // Builds a default block and appends its XML under rootNode, named as ToXml describes;
            // nothing is read from rootNode.
            ToXml(ref rootNode, name, 0);
        }


        #endregion

        #region NotifyPropertyChanged Members

        #endregion

        #region Public methods

        public override Constants.EDataType DataType
        {
            // The same value is stored as the Type of the node this block adds to its path in
            // SetLocationNodes.
            get { return Constants.EDataType.ZalviroProcBlock;}
        }

        public CFilter[] Filter
            {
            get { return _Filter;}
            set 
            {
                // A null array is ignored and no change is raised.
                if (value == null) return;
                // A fresh array of the current length, fifteen, receives the references from
                // value, so the block shares the filter objects with the caller but not the array.
                // A shorter value leaves the remaining slots null, and a longer one makes CopyTo
                // throw. The Filters collection is not rebuilt here and keeps the objects it
                // listed before.
                _Filter = new CFilter[_Filter.Length];
                value.CopyTo(_Filter, 0); 
                OnPropertyChanged("Filter"); 
            }            
        }

        public CCompressor Compressor
            {
            get { return _Compressor;}
            set 
            {
                // Accepts any value, including null, and raises the change even when the same
                // object is assigned again.
                _Compressor = value; 
                OnPropertyChanged("Compressor"); 
            }            
        }

        public CFeedbackElimination FeedbackElimination
            {
            get { return _FeedbackElimination;}
            set 
            {
                _FeedbackElimination = value; 
                OnPropertyChanged("FeedbackElimination"); 
            }            
        }

        public CZalviroDelay ZalviroDelay
            {
            get { return _ZalviroDelay;}
            set 
            {
                _ZalviroDelay = value; 
                OnPropertyChanged("ZalviroDelay"); 
            }            
        }

        public CProcLevelMeter ProcLevelMeter
            {
            get { return _ProcLevelMeter;}
            set 
            {
                _ProcLevelMeter = value; 
                OnPropertyChanged("ProcLevelMeter"); 
            }            
        }

        public override void SetDefaultValues()
        {
            // Base defaults come first. Then each slot is created if empty, reset, and given an
            // ObjectIndex equal to its position, so slot i is always numbered i;
            // RemoveObjectAndChildren keeps the same numbering for fresh filters.
            base.SetDefaultValues();
            if (_Filter[0] == null) _Filter[0] = new CFilter();
            _Filter[0].SetDefaultValues();
            _Filter[0].ObjectIndex = 0;
            if (_Filter[1] == null) _Filter[1] = new CFilter();
            _Filter[1].SetDefaultValues();
            _Filter[1].ObjectIndex = 1;
            if (_Filter[2] == null) _Filter[2] = new CFilter();
            _Filter[2].SetDefaultValues();
            _Filter[2].ObjectIndex = 2;
            if (_Filter[3] == null) _Filter[3] = new CFilter();
            _Filter[3].SetDefaultValues();
            _Filter[3].ObjectIndex = 3;
            if (_Filter[4] == null) _Filter[4] = new CFilter();
            _Filter[4].SetDefaultValues();
            _Filter[4].ObjectIndex = 4;
            if (_Filter[5] == null) _Filter[5] = new CFilter();
            _Filter[5].SetDefaultValues();
            _Filter[5].ObjectIndex = 5;
            if (_Filter[6] == null) _Filter[6] = new CFilter();
            _Filter[6].SetDefaultValues();
            _Filter[6].ObjectIndex = 6;
            if (_Filter[7] == null) _Filter[7] = new CFilter();
            _Filter[7].SetDefaultValues();
            _Filter[7].ObjectIndex = 7;
            if (_Filter[8] == null) _Filter[8] = new CFilter();
            _Filter[8].SetDefaultValues();
            _Filter[8].ObjectIndex = 8;
            if (_Filter[9] == null) _Filter[9] = new CFilter();
            _Filter[9].SetDefaultValues();
            _Filter[9].ObjectIndex = 9;
            if (_Filter[10] == null) _Filter[10] = new CFilter();
            _Filter[10].SetDefaultValues();
            _Filter[10].ObjectIndex = 10;
            if (_Filter[11] == null) _Filter[11] = new CFilter();
            _Filter[11].SetDefaultValues();
            _Filter[11].ObjectIndex = 11;
            if (_Filter[12] == null) _Filter[12] = new CFilter();
            _Filter[12].SetDefaultValues();
            _Filter[12].ObjectIndex = 12;
            if (_Filter[13] == null) _Filter[13] = new CFilter();
            _Filter[13].SetDefaultValues();
            _Filter[13].ObjectIndex = 13;
            if (_Filter[14] == null) _Filter[14] = new CFilter();
            _Filter[14].SetDefaultValues();
            _Filter[14].ObjectIndex = 14;
            // The single children are reset in place rather than replaced.
            Compressor.SetDefaultValues();
            FeedbackElimination.SetDefaultValues();
            ZalviroDelay.SetDefaultValues();
            ProcLevelMeter.SetDefaultValues();
        }

        public override void SetValues(CBaseObject obj)
        {
            // Returns without any change on null or on an object of another type.
            if ((obj == null) || (!(obj is CZalviroProcBlock)))
                return;
            CZalviroProcBlock heberprocblock = (CZalviroProcBlock)obj;
            // Base values first; then each child copies from its counterpart. This block keeps its
            // own child objects and only their values change, and every filter slot on both sides
            // must be non-null.
            base.SetValues(heberprocblock);
            Filter[0].SetValues(heberprocblock.Filter[0]);
            Filter[1].SetValues(heberprocblock.Filter[1]);
            Filter[2].SetValues(heberprocblock.Filter[2]);
            Filter[3].SetValues(heberprocblock.Filter[3]);
            Filter[4].SetValues(heberprocblock.Filter[4]);
            Filter[5].SetValues(heberprocblock.Filter[5]);
            Filter[6].SetValues(heberprocblock.Filter[6]);
            Filter[7].SetValues(heberprocblock.Filter[7]);
            Filter[8].SetValues(heberprocblock.Filter[8]);
            Filter[9].SetValues(heberprocblock.Filter[9]);
            Filter[10].SetValues(heberprocblock.Filter[10]);
            Filter[11].SetValues(heberprocblock.Filter[11]);
            Filter[12].SetValues(heberprocblock.Filter[12]);
            Filter[13].SetValues(heberprocblock.Filter[13]);
            Filter[14].SetValues(heberprocblock.Filter[14]);
            Compressor.SetValues(heberprocblock.Compressor);
            FeedbackElimination.SetValues(heberprocblock.FeedbackElimination);
            ZalviroDelay.SetValues(heberprocblock.ZalviroDelay);
            ProcLevelMeter.SetValues(heberprocblock.ProcLevelMeter);
        }

        public override bool Equals(object other)
        {
            CZalviroProcBlock otherheberprocblock = other as CZalviroProcBlock;
            // Two blocks are equal only when their base parts match and every one of the fifteen
            // filters and four single children matches slot by slot. Null or another type gives
            // false.
            return otherheberprocblock != null &&
                base.Equals(other) && 
                Filter[0].Equals((object)otherheberprocblock.Filter[0]) && 
                Filter[1].Equals((object)otherheberprocblock.Filter[1]) && 
                Filter[2].Equals((object)otherheberprocblock.Filter[2]) && 
                Filter[3].Equals((object)otherheberprocblock.Filter[3]) && 
                Filter[4].Equals((object)otherheberprocblock.Filter[4]) && 
                Filter[5].Equals((object)otherheberprocblock.Filter[5]) && 
                Filter[6].Equals((object)otherheberprocblock.Filter[6]) && 
                Filter[7].Equals((object)otherheberprocblock.Filter[7]) && 
                Filter[8].Equals((object)otherheberprocblock.Filter[8]) && 
                Filter[9].Equals((object)otherheberprocblock.Filter[9]) && 
                Filter[10].Equals((object)otherheberprocblock.Filter[10]) && 
                Filter[11].Equals((object)otherheberprocblock.Filter[11]) && 
                Filter[12].Equals((object)otherheberprocblock.Filter[12]) && 
                Filter[13].Equals((object)otherheberprocblock.Filter[13]) && 
                Filter[14].Equals((object)otherheberprocblock.Filter[14]) && 
                Compressor.Equals((object)otherheberprocblock.Compressor) && 
                FeedbackElimination.Equals((object)otherheberprocblock.FeedbackElimination) && 
                ZalviroDelay.Equals((object)otherheberprocblock.ZalviroDelay) && 
                ProcLevelMeter.Equals((object)otherheberprocblock.ProcLevelMeter);        }

        public override int GetHashCode()
        {
            // Only the base hash is used. Because Equals also requires base.Equals, blocks that
            // compare equal get the same hash as long as the base keeps its own hash and equality
            // consistent.
            return base.GetHashCode();
        }

        public override bool IsValid()
        {
            // No rules beyond the base's are checked, none for the children.
            return base.IsValid();
        }


        #endregion

        #region Object model methods

        public override void SetLocationNodes(CIDNode[] nodes, bool addNode = true)
        {
            // A null path leaves every location unchanged.
            if (nodes == null)
                return;
            if (addNode)
            {
                // With addNode the new path is the parent's nodes plus one node for this block,
                // whose id is ObjectIndex and whose type is ZalviroProcBlock. For example, a
                // two-node parent path gives a three-node path here.
                CIDNode node = new CIDNode { ObjectID = ObjectIndex, Type = (uint)Constants.EDataType.ZalviroProcBlock  };
                CIDNode[] tmpNodes = new CIDNode[nodes.Length + 1];
                for (int i = 0; i < nodes.Length; i++)
                {
                    tmpNodes[i] = nodes[i];
                }
                tmpNodes[tmpNodes.Length - 1] = node;
                LocationID.IDNode = tmpNodes;
            }
            // This call and the children both read LocationID.IDNode, so with addNode false the
            // given nodes are ignored and the stored path is pushed down again. The base gets
            // false because this block's node is already appended. The children get true so each
            // appends its own node under this path.
            base.SetLocationNodes(LocationID.IDNode, false);
            foreach (CFilter filter in _Filter)
            {
                filter.SetLocationNodes(LocationID.IDNode, true);
            }
            Compressor.SetLocationNodes(LocationID.IDNode, true);
            FeedbackElimination.SetLocationNodes(LocationID.IDNode, true);
            ZalviroDelay.SetLocationNodes(LocationID.IDNode, true);
            ProcLevelMeter.SetLocationNodes(LocationID.IDNode, true);

        }

        public override CBaseObject GetObject(CLocationID locationid)
        {
            CBaseObject retVal = null;
            if (locationid == null) return retVal;
            CLocationID objectLocationID = this.LocationID;
            // The request must be at least as long as this block's path and begin with all of its
            // nodes. Example: with a three-node path here, a five-node request sharing those three
            // nodes goes to GetObjectFromChild, an equal three-node request returns this block,
            // and a two-node request returns null.
            if (objectLocationID.IDNode.Length <= locationid.IDNode.Length)
            {
                bool isMatch = true;
                for (ushort i = 0; i < objectLocationID.IDNode.Length; i++)
                {
                    if (!objectLocationID.IDNode[i].Equals(locationid.IDNode[i]))
                    {
                        isMatch = false;
                        break;
                    }
                }
                if (isMatch)
                {
                    if (locationid.IDNode.Length > objectLocationID.IDNode.Length)
                    {
                        retVal = GetObjectFromChild(locationid);
                    }
                    else
                    {
                        retVal = this;
                    }
                }
            }
            return retVal;
        }


        public override bool SetObject(CLocationID locationid, CBaseObject obj)
        {
            // Always returns false for any input; nothing is replaced.
            bool retVal = false;
            if (locationid == null) return retVal;
            return retVal;
        }

        public override bool SetRoomObject(CLocationID roomlocationid, CBaseObject obj)
        {
            bool retVal = false;
            if (roomlocationid == null) return retVal;
            return retVal;
        }

        public override object GetValue(CLocationID locationid, uint propertyid)
        {
            object retVal = null;
            // GetObject resolves the path first, and an unmatched path gives null. When the path
            // names this block, the base reads its own property. Otherwise the call goes to the
            // found child's GetValue with the same full path.
            object obj = GetObject(locationid);
            if (obj != null)
            {
                if (obj is CZalviroProcBlock)
                {
                    retVal = base.GetValue( locationid,  propertyid);
                }
                else
                {
                    // Because the call is dynamic, a target type without a matching GetValue fails
                    // at run time rather than at compile time.
                    retVal = ((dynamic)obj).GetValue( locationid,  propertyid);
                }
            }
            return retVal;
        }


        public override object GetRoomValue(CLocationID roomlocationid, uint propertyid)
        {
            object retVal = null;
            // Same dispatch as GetValue, but the target is found by room path through
            // GetRoomObject, which can match this block's RoomLocationID directly.
            object obj = GetRoomObject(roomlocationid);
            if (obj != null)
            {
                if (obj is CZalviroProcBlock)
                {
                    retVal = base.GetRoomValue( roomlocationid,  propertyid);
                }
                else
                {
                    retVal = ((dynamic)obj).GetRoomValue( roomlocationid,  propertyid);
                }
            }
            return retVal;
        }


        public override object GetStackValue(CLocationID stacklocationid, uint propertyid)
        {
            object retVal = null;
            // GetStackObject here searches only the children, so the branch that reads a block's
            // own stack value is taken only if a child returns a CZalviroProcBlock.
            object obj = GetStackObject(stacklocationid);
            if (obj != null)
            {
                if (obj is CZalviroProcBlock)
                {
                    retVal = base.GetStackValue( stacklocationid,  propertyid);
                }
                else
                {
                    retVal = ((dynamic)obj).GetStackValue( stacklocationid,  propertyid);
                }
            }
            return retVal;
        }


        public override bool SetValue(CLocationID locationid, uint propertyid, object value)
        {
            bool retVal = false;
            // False when nothing matches the path; otherwise whatever the base or the child
            // reports.
            object obj = GetObject(locationid);
            if (obj != null)
            {
                if (obj is CZalviroProcBlock)
                {
                    retVal = base.SetValue( locationid,  propertyid, value);
                }
                else
                {
                    retVal = ((dynamic)obj).SetValue( locationid,  propertyid, value);
                }
            }
            return retVal;
        }


        public override bool SetRoomValue(CLocationID roomlocationid, uint propertyid, object value)
        {
            bool retVal = false;
            // Same dispatch by room path as GetRoomValue, returning whether the write was
            // accepted.
            object obj = GetRoomObject(roomlocationid);
            if (obj != null)
            {
                if (obj is CZalviroProcBlock)
                {
                    retVal = base.SetRoomValue( roomlocationid,  propertyid, value);
                }
                else
                {
                    retVal = ((dynamic)obj).SetRoomValue( roomlocationid,  propertyid, value);
                }
            }
            return retVal;
        }


        public override bool SetStackValue(CLocationID stacklocationid, uint propertyid, object value)
        {
            bool retVal = false;
            // Same dispatch by stack path as GetStackValue, so only children are candidates unless
            // one returns a CZalviroProcBlock.
            object obj = GetStackObject(stacklocationid);
            if (obj != null)
            {
                if (obj is CZalviroProcBlock)
                {
                    retVal = base.SetStackValue( stacklocationid,  propertyid, value);
                }
                else
                {
                    retVal = ((dynamic)obj).SetStackValue( stacklocationid,  propertyid, value);
                }
            }
            return retVal;
        }

        #endregion
        #region Console methods

        #endregion

        public override CBaseObject Clone()
        {
            // Goes through the copy constructor, so the clone has its own child objects holding
            // the copied values.
            return new CZalviroProcBlock(this);
        }
        #region Room object methods


        public override CBaseObject GetRoomObject(CLocationID locationid)
        {
            CBaseObject retVal = null; 
            // The room path is compared as a whole with RoomLocationID, and a match returns this
            // block before any child is asked.
            if (RoomLocationID.Equals(locationid))
            {
                retVal = this;
                return retVal;
            }
            if (retVal == null)
            {
                // Filters are asked from slot 0 upward, then the four single children, and the
                // first non-null answer wins. If two children claim the same room path, the
                // earlier one is returned.
                foreach (CFilter filter in _Filter)
                {
                    retVal = filter.GetRoomObject(locationid);
                    if (retVal != null)
                        break;
                }
            }
            if (retVal == null)
            {
                retVal = Compressor.GetRoomObject(locationid);
            }
            if (retVal == null)
            {
                retVal = FeedbackElimination.GetRoomObject(locationid);
            }
            if (retVal == null)
            {
                retVal = ZalviroDelay.GetRoomObject(locationid);
            }
            if (retVal == null)
            {
                retVal = ProcLevelMeter.GetRoomObject(locationid);
            }
            return retVal;

        }

        public override bool SetRoomObjectByParent(CLocationID parentlocationid, CBaseObject obj)
        {
            bool retVal = false;
            // A null object is rejected at once with false.
            if (obj == null) return retVal; 
            if (!retVal)
            {
                // The object is offered to each child in the usual order until one accepts it. The
                // result tells whether any child did; this block itself never takes it.
                foreach (CFilter filter in _Filter)
                {
                    retVal = filter.SetRoomObjectByParent(parentlocationid, obj);
                    if (retVal)
                        break;
                }
            }
            if (!retVal)
            {
                retVal = Compressor.SetRoomObjectByParent(parentlocationid, obj);
            }
            if (!retVal)
            {
                retVal = FeedbackElimination.SetRoomObjectByParent(parentlocationid, obj);
            }
            if (!retVal)
            {
                retVal = ZalviroDelay.SetRoomObjectByParent(parentlocationid, obj);
            }
            if (!retVal)
            {
                retVal = ProcLevelMeter.SetRoomObjectByParent(parentlocationid, obj);
            }
            return retVal;
        }

        public override bool RemoveRoomObject(CLocationID parentlocationid, CLocationID rmlocationid)
        {

            // The filter loop stops at the first filter that reports a removal, but the four
            // single children are always called. The returned value is only ProcLevelMeter's
            // result, so a removal made by a filter or another child can still return false.
            foreach (CFilter filter in _Filter)
            {
                if (filter.RemoveRoomObject(parentlocationid, rmlocationid))
                    break;
            }
            Compressor.RemoveRoomObject(parentlocationid, rmlocationid);
            FeedbackElimination.RemoveRoomObject(parentlocationid, rmlocationid);
            ZalviroDelay.RemoveRoomObject(parentlocationid, rmlocationid);
            return ProcLevelMeter.RemoveRoomObject(parentlocationid, rmlocationid);
        }

        public override void SetRoomLocationNodes(CIDNode[] nodes, bool addNode = true, bool addParentNode = false)
        {
            if (nodes == null)
                return;
            // Three modes, checked in this order: addParentNode appends this block's whole object
            // path, addNode appends only the last node of that path, and neither passes the nodes
            // on as given. Example: room nodes [R1, R2] and object path [A, B, C] give [R1, R2, A,
            // B, C] with addParentNode and [R1, R2, C] with addNode.
            CIDNode[] tmpNodes = nodes;
            if (addParentNode)
            {
                tmpNodes = nodes.Concat(LocationID.IDNode).ToArray();
            }
            else if (addNode)
            {
                tmpNodes = nodes.Append(LocationID.IDNode[LocationID.IDNode.Length-1]).ToArray();
            }
            // The base receives the finished path with both flags false, so it adds nothing.
            // Filters get both flags true, the four single children get addNode only, and empty
            // filter slots are skipped.
            base.SetRoomLocationNodes(tmpNodes, false, false);
            foreach (CFilter filter in _Filter)
            {
                filter?.SetRoomLocationNodes(tmpNodes, true , true);
            }
            Compressor.SetRoomLocationNodes(tmpNodes, true, false);
            FeedbackElimination.SetRoomLocationNodes(tmpNodes, true, false);
            ZalviroDelay.SetRoomLocationNodes(tmpNodes, true, false);
            ProcLevelMeter.SetRoomLocationNodes(tmpNodes, true, false);

        }

        #endregion

        #region Stack object methods

        public override void SetStackLocationNodes(CIDNode[] nodes, bool addNode = true)
        {
            // No stack path is stored for this block here. The nodes and addNode go unchanged to
            // every child, and empty filter slots are skipped.
            if (nodes == null)
                return;
            foreach (CFilter filter in _Filter)
            {
                filter?.SetStackLocationNodes(nodes, addNode);
            }
            Compressor.SetStackLocationNodes(nodes, addNode);
            FeedbackElimination.SetStackLocationNodes(nodes, addNode);
            ZalviroDelay.SetStackLocationNodes(nodes, addNode);
            ProcLevelMeter.SetStackLocationNodes(nodes, addNode);

        }
        public override CBaseObject GetStackObject(CLocationID locationid)
        {
            // Unlike GetRoomObject, this block never matches itself. Only the children are
            // searched, filters by slot and then the single children, and the first non-null
            // result wins.
            CBaseObject retVal = null;

            if (retVal == null)
            {
                foreach (CFilter filter in _Filter)
                {
                    retVal = filter.GetStackObject(locationid);
                    if (retVal != null)
                        break;
                }
            }
            if (retVal == null)
            {
                retVal = Compressor.GetStackObject(locationid);
            }
            if (retVal == null)
            {
                retVal = FeedbackElimination.GetStackObject(locationid);
            }
            if (retVal == null)
            {
                retVal = ZalviroDelay.GetStackObject(locationid);
            }
            if (retVal == null)
            {
                retVal = ProcLevelMeter.GetStackObject(locationid);
            }
            return retVal;

        }

        public override bool SetStackObject(CLocationID stacklocationid, CBaseObject obj)
        {
            // Always false; nothing is stored.
            bool retVal = false;
            if (stacklocationid == null) return retVal;
            return retVal;
        }

        #endregion

        #region Object manipulation methods

        /// <summary>
        /// Removes the child whose path matches. With exactMatch false, a filter that matches on
        /// the whole shared prefix is removed along with everything under it.
        /// </summary>
        public override void RemoveObjectAndChildren(CLocationID locationid, bool exactMatch = false)
        {
            if (locationid == null) return;
            // The base handles its own parts first; then each filter slot is checked against the
            // path on its own, so one call can reset several slots.
            base.RemoveObjectAndChildren(locationid, exactMatch);
            bool removeExecuted = false;

            for (int i = 0; i < Filter.Length; i++)
            {
                if (Filter[i].LocationID.Equals(locationid))
                {
                    // The slot gets a new default filter with the slot's index, so no slot is left
                    // null.
                    Filter[i] = new CFilter { ObjectIndex = (uint)i };
                    removeExecuted = true;
                    continue;
                }
                bool isMatch = true;
                // Every node of the shorter path is compared, so the paths match only when one is a
                // prefix of the other.
                int count = Math.Min(Filter[i].LocationID.IDNode.Length, locationid.IDNode.Length);
                for (int j = 0; j < count; j++)
                {
                    if (!Filter[i].LocationID.IDNode[j].Equals(locationid.IDNode[j]))
                    {
                        isMatch = false;
                        break;
                    }
                }

                // Example with exactMatch false: a filter at [A, B, F] is reset by a request for
                // [A, B, F, X] inside it, and also by a request for [A] above it, because only the
                // shared prefix is compared. With exactMatch true a slot is reset only by the
                // equality check above; otherwise the request goes down into the filter.
                if (isMatch && !exactMatch)
                {
                    Filter[i] = new CFilter { ObjectIndex = (uint)i };
                    removeExecuted = true;
                }
                else
                {
                    Filter[i].RemoveObjectAndChildren(locationid, exactMatch);
                }
            }
            // One change is raised for the whole array, however many slots were reset. The Filters
            // collection still lists the replaced objects.
            if (removeExecuted)
                OnPropertyChanged("Filter");
            // The single children are replaced only when their path equals the request exactly.
            // The replacement goes through the property setters, so each raises its own change,
            // and a prefix match never resets them.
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
            if (ZalviroDelay.LocationID.Equals(locationid))
            {
                ZalviroDelay = new CZalviroDelay();
            }
            else
            {
                ZalviroDelay.RemoveObjectAndChildren(locationid, exactMatch);
            }
            if (ProcLevelMeter.LocationID.Equals(locationid))
            {
                ProcLevelMeter = new CProcLevelMeter();
            }
            else
            {
                ProcLevelMeter.RemoveObjectAndChildren(locationid, exactMatch);
            }

        } //RemoveObjectAndChildren ends


        #endregion

        #region Get-Set property methods

        public override bool SetObjectProperty(string name, object obj)
        {
            // Known names assign through the property setters and report true, and an object of
            // the wrong type makes the cast throw. Other names go to the base, whose answer is
            // returned.
            bool retVal = true;
            switch (name)
            {
                case "Filter":
                    // Goes through the Filter setter, so null is ignored and the references are
                    // copied into a fifteen-slot array.
                    Filter = (CFilter[])obj;
                    break;
                case "Compressor":
                    Compressor = (CCompressor)obj;
                    break;
                case "FeedbackElimination":
                    FeedbackElimination = (CFeedbackElimination)obj;
                    break;
                case "ZalviroDelay":
                    ZalviroDelay = (CZalviroDelay)obj;
                    break;
                case "ProcLevelMeter":
                    ProcLevelMeter = (CProcLevelMeter)obj;
                    break;
                default:
                    retVal = base.SetObjectProperty(name, obj);
                    break;
            } //switch ends
            return retVal;
        }


        public override object GetObjectProperty(string name)
        {
            // Returns the live objects, not copies; Filter returns the internal array itself.
            switch (name)
            {
                case "Filter":
                    return Filter;
                case "Compressor":
                    return Compressor;
                case "FeedbackElimination":
                    return FeedbackElimination;
                case "ZalviroDelay":
                    return ZalviroDelay;
                case "ProcLevelMeter":
                    return ProcLevelMeter;
                default:
                    return base.GetObjectProperty(name);
            } //switch ends
        }

        #endregion

        #region Serialize/Deserialize methods

        public override bool ToXml(ref XElement rootNode, string name = "", uint index=0)
        {
            // Returns false without writing anything when there is no parent element.
            if (rootNode == null)
                return false;
            bool retVal;
            try
            {
                // With a name, the element becomes name plus "_ZalviroProcBlock", for example
                // Main_ZalviroProcBlock; FromXml on the parent has to match that name.
                XElement node = new XElement(String.IsNullOrEmpty(name) ? "ZalviroProcBlock" : name + "_ZalviroProcBlock");
                // The index lets the parent's FromXml put an element back into the right array
                // slot; filters are written with their slot numbers for the same reason.
                node.SetAttributeValue("XmlArrayIndex", index);
                // The base writes its content into this node. If it fails, nothing is added to
                // rootNode.
                retVal = base.ToXml(ref node, "");
                if (!retVal)
                    return retVal;
                // Attributes kept from the last FromXml are written back, so a load followed by a
                // save keeps them.
                foreach (XAttribute attrib in _UnknownAttributes)
                {
                    node.SetAttributeValue(attrib.Name, attrib.Value);
                }
                if (Filter[0] != null)
                {
                    // Each filter is written under the name Filter with its slot as the index. The
                    // first child that fails ends the method with false before the node is
                    // attached, so rootNode never receives a partial block.
                    retVal = Filter[0].ToXml(ref node, "Filter", 0);
                    if (!retVal)
                        return retVal;
                }
                if (Filter[1] != null)
                {
                    retVal = Filter[1].ToXml(ref node, "Filter", 1);
                    if (!retVal)
                        return retVal;
                }
                if (Filter[2] != null)
                {
                    retVal = Filter[2].ToXml(ref node, "Filter", 2);
                    if (!retVal)
                        return retVal;
                }
                if (Filter[3] != null)
                {
                    retVal = Filter[3].ToXml(ref node, "Filter", 3);
                    if (!retVal)
                        return retVal;
                }
                if (Filter[4] != null)
                {
                    retVal = Filter[4].ToXml(ref node, "Filter", 4);
                    if (!retVal)
                        return retVal;
                }
                if (Filter[5] != null)
                {
                    retVal = Filter[5].ToXml(ref node, "Filter", 5);
                    if (!retVal)
                        return retVal;
                }
                if (Filter[6] != null)
                {
                    retVal = Filter[6].ToXml(ref node, "Filter", 6);
                    if (!retVal)
                        return retVal;
                }
                if (Filter[7] != null)
                {
                    retVal = Filter[7].ToXml(ref node, "Filter", 7);
                    if (!retVal)
                        return retVal;
                }
                if (Filter[8] != null)
                {
                    retVal = Filter[8].ToXml(ref node, "Filter", 8);
                    if (!retVal)
                        return retVal;
                }
                if (Filter[9] != null)
                {
                    retVal = Filter[9].ToXml(ref node, "Filter", 9);
                    if (!retVal)
                        return retVal;
                }
                if (Filter[10] != null)
                {
                    retVal = Filter[10].ToXml(ref node, "Filter", 10);
                    if (!retVal)
                        return retVal;
                }
                if (Filter[11] != null)
                {
                    retVal = Filter[11].ToXml(ref node, "Filter", 11);
                    if (!retVal)
                        return retVal;
                }
                if (Filter[12] != null)
                {
                    retVal = Filter[12].ToXml(ref node, "Filter", 12);
                    if (!retVal)
                        return retVal;
                }
                if (Filter[13] != null)
                {
                    retVal = Filter[13].ToXml(ref node, "Filter", 13);
                    if (!retVal)
                        return retVal;
                }
                if (Filter[14] != null)
                {
                    retVal = Filter[14].ToXml(ref node, "Filter", 14);
                    if (!retVal)
                        return retVal;
                }
                if (Compressor != null)
                {
                    retVal = Compressor.ToXml(ref node, "Compressor");
                    if (!retVal)
                        return retVal;
                }
                if (FeedbackElimination != null)
                {
                    retVal = FeedbackElimination.ToXml(ref node, "FeedbackElimination");
                    if (!retVal)
                        return retVal;
                }
                if (ZalviroDelay != null)
                {
                    retVal = ZalviroDelay.ToXml(ref node, "ZalviroDelay");
                    if (!retVal)
                        return retVal;
                }
                if (ProcLevelMeter != null)
                {
                    retVal = ProcLevelMeter.ToXml(ref node, "ProcLevelMeter");
                    if (!retVal)
                        return retVal;
                }
                // Elements that FromXml did not recognise are appended after the known children.
                foreach (var unknownNode in _UnknownNodes)
                {
                    node.Add(unknownNode);
                }
                // The block is attached only after all of its parts have been written.
                rootNode.Add(node);

            }
            catch (System.ArgumentException)
            {
                // Only an ArgumentException is turned into false; other exceptions propagate to
                // the caller.
                retVal = false;
            }
            return retVal;
        }

        public override bool FromXml(XElement rootNode, string name = "", bool isCopy = false, bool sendNotifications = true)
        {
            // The property type mapping is set up before any child reads its values.
            Constants.InitPropertyTypeMapping();
            if (rootNode == null)
                return false;
            bool retVal = true;
            uint index = 0;
            // Leftovers from an earlier load are dropped, so only this element's unknown parts are
            // kept for ToXml.
            _UnknownAttributes.Clear();
            _UnknownNodes.Clear();
            foreach (XAttribute attrib in rootNode.Attributes())
            {
                if (attrib.Name.LocalName == "XmlArrayIndex")
                {
                    if (!String.IsNullOrEmpty(attrib.Value) && !String.IsNullOrWhiteSpace(attrib.Value))
                    {
                        // Parsed with a fixed en-US culture so the value reads the same on any
                        // machine; a non-numeric value makes Convert throw.
                        index = Convert.ToUInt32(attrib.Value, new CultureInfo("en-US"));
                    }
                    continue;
                } //if (attrib.Name.LocalName == "XmlArrayIndex")
                _UnknownAttributes.Add(attrib);
            }
            foreach (XElement node in rootNode.Elements())
            {
                // Each known child is accepted under its plain name or under the name joined with
                // its type by an underscore, the same pattern ToXml uses for this block's own
                // element.
                switch (node.Name.LocalName)
                {
                    case "Channel":
                    case "Channel_Channel":
                        // The base part is loaded from a child element, not from rootNode itself.
                        retVal = base.FromXml(node, "", isCopy, sendNotifications);
                        if (!retVal)
                            return retVal;
                        break;
                    case "Filter":
                    case "Filter_Filter":
                        // The slot comes from the filter element's own XmlArrayIndex, so an
                        // element with XmlArrayIndex 3 loads into Filter[3]. A missing attribute
                        // or a value of 15 or more throws, and neither case is caught here.
                        index = Convert.ToUInt32(node.Attributes("XmlArrayIndex").FirstOrDefault().Value, new CultureInfo("en-US"));
                        retVal = Filter[index].FromXml(node, "", isCopy, sendNotifications);
                        // A failing child ends the load with false; children read before it keep
                        // their new values.
                        if (!retVal)
                            return retVal;
                        break;
                    case "Compressor":
                    case "Compressor_Compressor":
                        retVal = Compressor.FromXml(node, "", isCopy, sendNotifications);
                        if (!retVal)
                            return retVal;
                        break;
                    case "FeedbackElimination":
                    case "FeedbackElimination_FeedbackElimination":
                        retVal = FeedbackElimination.FromXml(node, "", isCopy, sendNotifications);
                        if (!retVal)
                            return retVal;
                        break;
                    case "ZalviroDelay":
                    case "ZalviroDelay_ZalviroDelay":
                        retVal = ZalviroDelay.FromXml(node, "", isCopy, sendNotifications);
                        if (!retVal)
                            return retVal;
                        break;
                    case "ProcLevelMeter":
                    case "ProcLevelMeter_ProcLevelMeter":
                        retVal = ProcLevelMeter.FromXml(node, "", isCopy, sendNotifications);
                        if (!retVal)
                            return retVal;
                        break;
                    default:
                        // Unrecognised elements are kept whole and written back by ToXml.
                        _UnknownNodes.Add(node);
                        break;
                } //switch ends
            }
            // When the load ran without notifications, the flag is switched back on and a single
            // change named after the class is raised.
            if (!sendNotifications)
            {
                _SendNotification = true;
                OnPropertyChanged("CZalviroProcBlock");
            }
            // fromxml ends
            return retVal;
        }

        #endregion

        #region Clear-up methods

        /// <summary>
        /// Drops the XML leftovers of this block and of every child, so the next ToXml writes only
        /// known content.
        /// </summary>
        public override void ClearExtraNodes()
        {
            _UnknownNodes.Clear();
            _UnknownAttributes.Clear();
            // Indexes all fifteen slots directly.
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
            ZalviroDelay.ClearExtraNodes();
            ProcLevelMeter.ClearExtraNodes();
        }

        #endregion

        #region Additional methods

        public bool FilterEquals(CFilter[] other)
        {
            bool retVal = true;
            // The array must have the same length as Filter, fifteen for this block, and each slot
            // is compared with Filter[i].Equals. A null array or a different length gives false.
            // Example: arrays equal in slots 0 to 13 but different in slot 14 run to i = 14 and
            // give false.
            if (other == null || Filter.Length != other.Length)
                return false;
            for (int i = 0; i < other.Length; i++)
            {
                retVal = Filter[i].Equals(other[i]);
                if (!retVal)
                    break;
            } //for ends
            return retVal;

        } //FilterEquals ends

        public bool CompressorEquals(CCompressor other)
        {
            // This and the three methods below delegate to the child's Equals, so what counts as
            // equal is defined by the child type.
            return Compressor.Equals(other);
        } //CompressorEquals ends

        public bool FeedbackEliminationEquals(CFeedbackElimination other)
        {
            return FeedbackElimination.Equals(other);
        } //FeedbackEliminationEquals ends

        public bool ZalviroDelayEquals(CZalviroDelay other)
        {
            return ZalviroDelay.Equals(other);
        } //ZalviroDelayEquals ends

        public bool ProcLevelMeterEquals(CProcLevelMeter other)
        {
            return ProcLevelMeter.Equals(other);
        } //ProcLevelMeterEquals ends

        protected override CBaseObject GetObjectFromChild(CLocationID locationid)
        {
            CBaseObject retVal = null;
            // The base's own children are searched first, then the filters by slot, then the four
            // single children. Each child's GetObject does its own prefix match, so the first
            // child whose path begins the request answers.
            retVal = base.GetObjectFromChild(locationid);
            if (retVal != null)
                return retVal;

            if (retVal == null)
            {
                for (int i = 0; i < _Filter.Length; i++)
                {
                    retVal = Filter[i].GetObject(locationid);
                    if (retVal != null)
                        break;
                } //for ends
            }
            if (retVal == null)
            {
                retVal = Compressor.GetObject(locationid);
            }
            if (retVal == null)
            {
                retVal = FeedbackElimination.GetObject(locationid);
            }
            if (retVal == null)
            {
                retVal = ZalviroDelay.GetObject(locationid);
            }
            if (retVal == null)
            {
                retVal = ProcLevelMeter.GetObject(locationid);
            }
            return retVal;
        }

        protected override object GetRoomObjectFromChild(CLocationID roomlocationid)
        {
            object retVal = null;
            // Same search order as GetObjectFromChild, but each child is asked by room path.
            retVal = base.GetRoomObjectFromChild(roomlocationid);
            if (retVal != null)
                return retVal;
            if (retVal == null)
            {
                for (int i = 0; i < _Filter.Length; i++)
                {
                    retVal = Filter[i].GetRoomObject(roomlocationid);
                    if (retVal != null)
                        break;
                } //for ends
            }
            if (retVal == null)
            {
                retVal = Compressor.GetRoomObject(roomlocationid);
            }
            if (retVal == null)
            {
                retVal = FeedbackElimination.GetRoomObject(roomlocationid);
            }
            if (retVal == null)
            {
                retVal = ZalviroDelay.GetRoomObject(roomlocationid);
            }
            if (retVal == null)
            {
                retVal = ProcLevelMeter.GetRoomObject(roomlocationid);
            }
            return retVal;
        }


        public override string ToString()
        {
            // Without a name the base text is used. Otherwise the name is followed by the object
            // path and then the room path, each node written as ObjectID|Type with a trailing
            // space. Example: name Ch1, one object node with ObjectID 3 and Type 7, and no room
            // nodes give "Ch1 (3|7 ) ()".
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

       
        #endregion
        #region Methods to support binding in UI Designer

        /// <summary>
        /// Observable collection to bind filters for UI Designer;
        /// Initialized in ExtInitializer method
        /// </summary>
        [DisplayName("Filters")]
        public ObservableCollection<CFilter> Filters { get; private set; }

        #endregion
      
        #region Ext honor methods

        public override void ExtInitializer()
        {
            // A new collection is built on every call and holds the same filter objects as the
            // slots. Changes inside a filter show through it; replacing a slot does not.
            Filters = new ObservableCollection<CFilter>();
            foreach (CFilter filter in Filter)
            {
                Filters.Add(filter);
            }
            // Set on every initialization, after the constructor's defaults, so the meter keeps
            // this type.
            ProcLevelMeter.MeterType = 11;
            // The base initializer runs last.
            base.ExtInitializer();
        } //ExtInitializer ends
      
        public void Dispose()
        {
            // Standard dispose pattern; GC.SuppressFinalize tells the runtime that no finalizer
            // needs to run for this object.
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Releases nothing in this class; a derived class can override it to add cleanup, which
        /// Dispose then calls.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {

        } //Dispose ends
        #endregion
    } //CZalviroProcBlock
} //namespace ends
