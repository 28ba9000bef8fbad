/*
 * Models a graphic equalizer as an action byte (0 to 2, clamped on set), a path-style LocationID,
 * a RoomLocationID, and an array of band objects that starts with ten slots and can grow or
 * shrink. Lookups such as GetObject, GetValue and SetValue first resolve a node path: they compare
 * it with this object's own path and then hand off to the bands, so SetLocationNodes and
 * SetRoomLocationNodes must build the paths before any lookup can match. SetValues, Equals, Clone
 * and the XML pair copy, compare and round-trip the whole tree. Property changes are reported
 * through OnPropertyChanged.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Xml.Linq;
using System.Runtime.CompilerServices;

namespace WeldeNor
{
    public class CGraphicEqualizer : CBaseObject, INotifyPropertyChanged
    {
        /// <summary>
        /// Backing store for EqEnable; the setter clamps every value it stores into 0 to 2.
        /// </summary>
        byte _EqEnable;
        /// <summary>
        /// Node path of this object in the main tree; SetLocationNodes rebuilds it as the parent
        /// path plus one node for this equalizer.
        /// </summary>
        CLocationID _LocationID = new CLocationID();
        /// <summary>
        /// Node path used by the room lookups; SetRoomLocationNodes builds it from a room path plus
        /// the last node of LocationID.
        /// </summary>
        CLocationID _RoomLocationID = new CLocationID();
        /// <summary>
        /// Starts with ten slots. SetValues, SetRoomObjectByParent and FromXml can append slots,
        /// and RemoveRoomObject can drop them. Equals, SetDefaultValues and ClearExtraNodes work on
        /// slots 0 to 9 only, while SetValues and ToXml also loop over any slots past nine.
        /// </summary>
        CEQBand[] _EQBand = new CEQBand[10];

        /// <summary>
        /// The band slots are filled before SetDefaultValues runs, and SetDefaultValues then gives
        /// each one an ObjectIndex equal to its slot. ExtInitializer runs last, after all defaults
        /// are in place.
        /// </summary>
        public CGraphicEqualizer() : base()
        {
            _EQBand[0] = new CEQBand();
            _EQBand[1] = new CEQBand();
            _EQBand[2] = new CEQBand();
            _EQBand[3] = new CEQBand();
            _EQBand[4] = new CEQBand();
            _EQBand[5] = new CEQBand();
            _EQBand[6] = new CEQBand();
            _EQBand[7] = new CEQBand();
            _EQBand[8] = new CEQBand();
            _EQBand[9] = new CEQBand();
            SetDefaultValues();
            ExtInitializer();
        }
        /// <summary>
        /// this() first builds a fully defaulted object with its own band instances. SetValues then
        /// pushes the source's values into those instances instead of taking over the source's
        /// references.
        /// </summary>
        public CGraphicEqualizer(CGraphicEqualizer graphicequalizer) : this()
        {
            SetValues(graphicequalizer);
            ExtInitializer();
        }
        /// <summary>
        /// Builds a default-valued object and serializes it into rootNode through ToXml, which
        /// appends a new child element there. Nothing is read from rootNode.
        /// </summary>
        public CGraphicEqualizer(ref XElement rootNode, string name = "") : this()
        {
            ToXml(ref rootNode, name);
        }
        public override Constants.EDataType DataType 
        { 
            get { return Constants.EDataType.GraphicEqualizer; } 
        }

        public virtual byte EqEnable
        {
            get
            {
                 return _EqEnable;
            }
            set
            {
                // Assigning the stored value returns early, so no change event fires for it.
                if (value == _EqEnable)
                    return;
                 byte localvalue = value;

                 // Out-of-range input is clamped rather than rejected. For example, assigning 7
                 // when 0 is stored stores 2. The event still fires when the clamped result equals
                 // the stored value, as with 9 assigned over a stored 2.
                 if (localvalue > 2)
                    localvalue = 2;
                 else if (localvalue < 0)
                    localvalue = 0;
                if (IsValidEqEnable(localvalue))
                    _EqEnable = localvalue;
                OnPropertyChanged("EqEnable");
            }
        }
        public CLocationID LocationID
        {
            get
            {
                return _LocationID;
            }
            set
            {
                // The caller's instance is stored as is, so later changes through either reference
                // affect this object.
                _LocationID = value;
                OnPropertyChanged("LocationID");
            }
        }
        public CLocationID RoomLocationID
        {
            get
            {
                return _RoomLocationID;
            }
            set
            {
                _RoomLocationID = value;
                OnPropertyChanged("RoomLocationID");
            }
        }
        public CEQBand[] EQBand
        {
            get
            {
                return _EQBand;
            }
            set
            {
                // A null array is ignored. The new array keeps the current length and receives the
                // caller's band references, which are not cloned. A shorter value leaves the
                // trailing slots null, and Array.CopyTo throws ArgumentException for a longer one.
                if (value == null)
                    return;
                _EQBand = new CEQBand[_EQBand.Length];
                value.CopyTo(_EQBand, 0);
                OnPropertyChanged("EQBand");
            }
        }

        /// <summary>
        /// This group of static members describes EqEnable (limits 0 to 2, default, step,
        /// precision, read-only flag, array count, description) to code that handles properties
        /// generically.
        /// </summary>
        public static byte EqEnableMax 
        { 
            get { return 2; } 
        }
        public static byte EqEnableMin 
        { 
            get { return 0; } 
        }
        public static byte EqEnableDefault 
        { 
            get { return 0; } 
        }
        public static byte EqEnableIncrement 
        {
            get { return 1; } 
        }
        public static byte EqEnablePrecision 
        { 
            get { return (byte) 1; } 
        }
        public static bool EqEnableReadOnly 
        { 
            get { return false; } 
        }
        public static uint EqEnableArrayCount
        { 
            get { return 0; } 
        }
        public static string EqEnableDescription 
        { 
            get { return @"EqAction will tell what action to do to the GEQ. 0 = disable, 1 = enable, 2 = toggle."; } 
        }
        /// <summary>
        /// The id that GetValue, SetValue and their room and stack variants compare against to pick
        /// EqEnable.
        /// </summary>
        public static uint EqEnablePropertyID 
        { 
            get { return 188; } 
        }
        /// <summary>
        /// Any null slot among the first ten is recreated before being reset, and each of those
        /// bands gets ObjectIndex equal to its slot. Slots past nine are left as they are. EqEnable
        /// is set through its setter, so an event fires only if it was not already 0.
        /// </summary>
        public override void SetDefaultValues()
        {
            base.SetDefaultValues();
            EqEnable = 0;
            LocationID.SetDefaultValues();
            RoomLocationID.SetDefaultValues();
            if (_EQBand[0] == null)
                _EQBand[0] = new CEQBand();
            _EQBand[0].SetDefaultValues();
            _EQBand[0].ObjectIndex = 0;
            if (_EQBand[1] == null)
                _EQBand[1] = new CEQBand();
            _EQBand[1].SetDefaultValues();
            _EQBand[1].ObjectIndex = 1;
            if (_EQBand[2] == null)
                _EQBand[2] = new CEQBand();
            _EQBand[2].SetDefaultValues();
            _EQBand[2].ObjectIndex = 2;
            if (_EQBand[3] == null)
                _EQBand[3] = new CEQBand();
            _EQBand[3].SetDefaultValues();
            _EQBand[3].ObjectIndex = 3;
            if (_EQBand[4] == null)
                _EQBand[4] = new CEQBand();
            _EQBand[4].SetDefaultValues();
            _EQBand[4].ObjectIndex = 4;
            if (_EQBand[5] == null)
                _EQBand[5] = new CEQBand();
            _EQBand[5].SetDefaultValues();
            _EQBand[5].ObjectIndex = 5;
            if (_EQBand[6] == null)
                _EQBand[6] = new CEQBand();
            _EQBand[6].SetDefaultValues();
            _EQBand[6].ObjectIndex = 6;
            if (_EQBand[7] == null)
                _EQBand[7] = new CEQBand();
            _EQBand[7].SetDefaultValues();
            _EQBand[7].ObjectIndex = 7;
            if (_EQBand[8] == null)
                _EQBand[8] = new CEQBand();
            _EQBand[8].SetDefaultValues();
            _EQBand[8].ObjectIndex = 8;
            if (_EQBand[9] == null)
                _EQBand[9] = new CEQBand();
            _EQBand[9].SetDefaultValues();
            _EQBand[9].ObjectIndex = 9;
        }
        /// <summary>
        /// Nothing happens when obj is null or not an equalizer. Values are copied into this
        /// object's existing LocationID, RoomLocationID and band instances, so references that
        /// others hold to them stay valid.
        /// </summary>
        public override void SetValues(CBaseObject obj)
        {
            if (obj == null || obj as CGraphicEqualizer == null)
                return;
            CGraphicEqualizer graphicequalizer = obj as CGraphicEqualizer;
            base.SetValues(graphicequalizer);
            this.EqEnable = graphicequalizer.EqEnable;
            this.LocationID.SetValues(graphicequalizer.LocationID);
            this.RoomLocationID.SetValues(graphicequalizer.RoomLocationID);
            this.EQBand[0].SetValues(graphicequalizer.EQBand[0]);
            this.EQBand[1].SetValues(graphicequalizer.EQBand[1]);
            this.EQBand[2].SetValues(graphicequalizer.EQBand[2]);
            this.EQBand[3].SetValues(graphicequalizer.EQBand[3]);
            this.EQBand[4].SetValues(graphicequalizer.EQBand[4]);
            this.EQBand[5].SetValues(graphicequalizer.EQBand[5]);
            this.EQBand[6].SetValues(graphicequalizer.EQBand[6]);
            this.EQBand[7].SetValues(graphicequalizer.EQBand[7]);
            this.EQBand[8].SetValues(graphicequalizer.EQBand[8]);
            this.EQBand[9].SetValues(graphicequalizer.EQBand[9]);
            // Bands past the tenth are copied one by one, and this array grows by one slot
            // whenever the loop reaches its end. For example, with a source of 12 and a target of
            // 10, the loop resizes to 11 at i = 10 and to 12 at i = 11. If the target is longer
            // than the source, its extra slots are left untouched.
            for (int i = 10; i < graphicequalizer.EQBand.Length; i++)
            {
                if (i == _EQBand.Length)
                {
                    Array.Resize(ref _EQBand, i + 1);
                    _EQBand[i] = new CEQBand();
                }
                this.EQBand[i].SetValues(graphicequalizer.EQBand[i]);
            }
        }
        /// <summary>
        /// Equality requires the same runtime type, equal base state, EqEnable, both location paths
        /// and the first ten bands. Slots past nine are not compared.
        /// </summary>
        public override bool Equals(object other)
        {
            CGraphicEqualizer graphicequalizer = other as CGraphicEqualizer;
            return graphicequalizer != null 
                && base.Equals(other)
                && EqEnable == graphicequalizer.EqEnable 
                && LocationID.Equals(graphicequalizer.LocationID) 
                && RoomLocationID.Equals(graphicequalizer.RoomLocationID) 
                && EQBand[0].Equals(graphicequalizer.EQBand[0]) 
                && EQBand[1].Equals(graphicequalizer.EQBand[1]) 
                && EQBand[2].Equals(graphicequalizer.EQBand[2]) 
                && EQBand[3].Equals(graphicequalizer.EQBand[3]) 
                && EQBand[4].Equals(graphicequalizer.EQBand[4]) 
                && EQBand[5].Equals(graphicequalizer.EQBand[5]) 
                && EQBand[6].Equals(graphicequalizer.EQBand[6]) 
                && EQBand[7].Equals(graphicequalizer.EQBand[7]) 
                && EQBand[8].Equals(graphicequalizer.EQBand[8]) 
                && EQBand[9].Equals(graphicequalizer.EQBand[9]);
        }
        /// <summary>
        /// The hash comes from the base alone, so objects that differ only in equalizer fields
        /// share a hash. This stays consistent with Equals, which also requires equal base state.
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
        /// <summary>
        /// EqEnable is the only field validated here; the location IDs and bands are not checked.
        /// </summary>
        public override bool IsValid()
        {
            return base.IsValid() && IsValidEqEnable(EqEnable);
        }
        /// <summary>
        /// A null nodes array returns at once and leaves the bands untouched. With addNode false,
        /// the given nodes are otherwise ignored and the current LocationID path is passed on to
        /// the bands unchanged.
        /// </summary>
        public virtual void SetLocationNodes(CIDNode[] nodes, bool addNode = true)
        {
            int len = 0;
            int i;

            if (nodes == null)
                return;
            if (addNode)
            {
                // This equalizer's own path node is identified by its ObjectIndex and its data
                // type.
                var newnode = new CIDNode{ObjectID = ObjectIndex, Type = (uint)Constants.EDataType.GraphicEqualizer};
                var newIDNode = new CIDNode[nodes.Length + 1];
                // The parent nodes are copied into a one-longer array and the new node goes last;
                // for example, the parent path [A, B] becomes [A, B, self].
                len = nodes.Length;
                for (i = 0; i < len; i++)
                    newIDNode[i] = nodes[i];
                newIDNode[newIDNode.Length - 1] = newnode;
                LocationID.IDNode = newIDNode;
            }
            // Each band receives the full path of this equalizer so it can extend that path with
            // its own node.
            foreach (var id in _EQBand)
            {
                id.SetLocationNodes(LocationID.IDNode);
            }
        }
        /// <summary>
        /// Matches by path prefix. If the own path is [A, B, C], a query for [A, B, C] returns this
        /// object, [A, B, C, D] is searched in the children, and [A, B] or [A, X, C] return null.
        /// </summary>
        public override CBaseObject GetObject(CLocationID locationid)
        {
            CBaseObject obj = null;
            if (locationid == null)
                return obj;
            CLocationID listlocationid = this.LocationID;
            // A query shorter than the own path cannot lie in this subtree, so it skips straight
            // to returning null.
            if(listlocationid.IDNode.Length <= locationid.IDNode.Length)
            {
                bool match = true;
                for(ushort ii = 0; ii < listlocationid.IDNode.Length; ii++)
                {
                    if(!listlocationid.IDNode[ii].Equals(locationid.IDNode[ii]))
                    {
                        match = false;
                        break;
                    }
                }
                if(match)
                {
                    // Only a longer, matching query reaches GetObjectFromChild, which searches
                    // RoomLocationID and then the bands.
                    if (locationid.IDNode.Length > listlocationid.IDNode.Length)
                        obj = GetObjectFromChild(locationid);
                    else
                        obj = this;
                }
            }
            return obj;
        }
        /// <summary>
        /// Returns true when a target at locationid was found and given obj's values. That target
        /// is either this object on an exact path match or a descendant resolved by GetObject.
        /// </summary>
        public override bool SetObject(CLocationID locationid, CBaseObject obj)
        {
            bool ret = false;

            if (locationid == null)
                return false;
            if(this.LocationID.Equals(locationid))
            {
                this.SetValues(obj);
                ret = true;
            }
            else
            {
                CBaseObject targetobj = GetObject(locationid);
                if (targetobj != null)
                {
                    targetobj.SetValues(obj);
                    ret = true;
                }
            }
            return ret;
        }
        /// <summary>
        /// Same as SetObject, but matches against RoomLocationID and searches with GetRoomObject.
        /// </summary>
        public override bool SetRoomObject(CLocationID roomlocationid, CBaseObject obj)
        {
            bool ret = false;

            if (roomlocationid == null)
                return false;
            if (this.RoomLocationID.Equals(roomlocationid))
            {
                this.SetValues(obj);
                ret = true;
            }
            else
            {
                CBaseObject targetobj = GetRoomObject(roomlocationid);
                if (targetobj != null)
                {
                    targetobj.SetValues(obj);
                    ret = true;
                }
            }
            return ret;
        }
        /// <summary>
        /// The value is resolved through GetObject. When that yields an equalizer, only
        /// EqEnablePropertyID produces a value, taken from this object, and any other id gives
        /// null. Any other object is asked for the value with the same locationid through dynamic
        /// dispatch.
        /// </summary>
        public override dynamic GetValue(CLocationID locationid, uint propertyid)
        {
            dynamic value = null;
            dynamic obj = GetObject(locationid);
            if (obj != null)
            {
                if (obj is CGraphicEqualizer)
                {
                    if (propertyid == EqEnablePropertyID)
                        value = this.EqEnable;
                }
                else
                    value = obj.GetValue(locationid, propertyid);
            }
            return value;
        }
        /// <summary>
        /// Room-path counterpart of GetValue, resolving the target through GetRoomObject.
        /// </summary>
        public override dynamic GetRoomValue(CLocationID roomlocationid, uint propertyid)
        {
            dynamic value = null;
            dynamic obj = GetRoomObject(roomlocationid);
            if (obj != null)
            {
                if (obj is CGraphicEqualizer)
                {
                    if (propertyid == EqEnablePropertyID)
                        value = this.EqEnable;
                }
                else
                    value = obj.GetRoomValue(roomlocationid, propertyid);
            }
            return value;
        }
        /// <summary>
        /// Stack-path counterpart of GetValue. GetStackObject searches only the bands, so the
        /// object found comes from a band's own search.
        /// </summary>
        public override dynamic GetStackValue(CLocationID stacklocationid, uint propertyid)
        {
            dynamic value = null;
            dynamic obj = GetStackObject(stacklocationid);
            if (obj != null)
            {
                if (obj is CGraphicEqualizer)
                {
                    if (propertyid == EqEnablePropertyID)
                        value = this.EqEnable;
                }
                else
                    value = obj.GetStackValue(stacklocationid, propertyid);
            }
            return value;
        }
        /// <summary>
        /// When the target is an equalizer and the id is EqEnablePropertyID, the value is stored in
        /// this object's EqEnable and true is returned. Other ids fall to the base class, and the
        /// object cast there binds that call statically rather than at run time. Any other target
        /// handles the call itself.
        /// </summary>
        public override bool SetValue(CLocationID locationid, uint propertyid, dynamic value)
        {
            bool ret = false;
            dynamic obj = GetObject(locationid);
            if (obj != null)
            {
                if (obj is CGraphicEqualizer)
                {
                    if (propertyid == EqEnablePropertyID)
                    {
                        // The value is converted with en-US rules and then passed through the
                        // clamping setter. For example, "1" stores 1, 5 stores 2 and still returns
                        // true, and "300" makes Convert.ToByte throw OverflowException.
                        EqEnable = Convert.ToByte(value, new System.Globalization.CultureInfo("en-US", true));
                        ret = true;
                    }
                    else
                        ret = base.SetValue(locationid, propertyid, (object)value);
                }
                else
                    ret = obj.SetValue(locationid, propertyid, value);
            }
            return ret;
        }
        /// <summary>
        /// Room-path counterpart of SetValue, resolving the target through GetRoomObject.
        /// </summary>
        public override bool SetRoomValue(CLocationID roomlocationid, uint propertyid, dynamic value)
        {
            bool ret = false;
            dynamic obj = GetRoomObject(roomlocationid);
            if (obj != null)
            {
                if (obj is CGraphicEqualizer)
                {
                    if (propertyid == EqEnablePropertyID)
                    {
                        EqEnable = Convert.ToByte(value, new System.Globalization.CultureInfo("en-US", true));
                        ret = true;
                    }
                    else
                        ret = base.SetRoomValue(roomlocationid, propertyid, (object)value);
                }
                else
                    ret = obj.SetRoomValue(roomlocationid, propertyid, value);
            }
            return ret;
        }
        /// <summary>
        /// Stack-path counterpart of SetValue, resolving the target through GetStackObject.
        /// </summary>
        public override bool SetStackValue(CLocationID stacklocationid, uint propertyid, dynamic value)
        {
            bool ret = false;
            dynamic obj = GetStackObject(stacklocationid);
            if (obj != null)
            {
                if (obj is CGraphicEqualizer)
                {
                    if (propertyid == EqEnablePropertyID)
                    {
                        EqEnable = Convert.ToByte(value, new System.Globalization.CultureInfo("en-US", true));
                        ret = true;
                    }
                    else
                        ret = base.SetStackValue(stacklocationid, propertyid, (object)value);
                }
                else
                    ret = obj.SetStackValue(stacklocationid, propertyid, value);
            }
            return ret;
        }
        /// <summary>
        /// Cloning goes through the copy constructor, so the clone has its own band instances that
        /// are filled by SetValues.
        /// </summary>
        public override CBaseObject Clone()
        {
            return new CGraphicEqualizer(this);
        }
        /// <summary>
        /// Returns this object on an exact RoomLocationID match. Otherwise it returns the first
        /// band whose room search succeeds, trying the bands in slot order.
        /// </summary>
        public override CBaseObject GetRoomObject(CLocationID locationid)
        {
            CBaseObject obj = null;
            if (RoomLocationID.Equals(locationid))
                obj = this;
            if (obj == null)
            {
                foreach (CEQBand id in _EQBand)
                {
                    obj = id.GetRoomObject(locationid);
                    if (obj != null)
                        break;
                }
            }
            return obj;
        }
        /// <summary>
        /// When parentlocationid is this object's room path, only an EQBand is accepted. A copy of
        /// it is appended as the new last slot, and any other data type under this parent returns
        /// false without reaching the bands. For any other parent, the call is forwarded to the
        /// bands until one accepts it.
        /// </summary>
        public override bool SetRoomObjectByParent(CLocationID parentlocationid, CBaseObject obj)
        {
            bool ret = false;

            if (obj == null)
                return false;
            if (RoomLocationID.Equals(parentlocationid))
            {
                if (!ret && obj.DataType == Constants.EDataType.EQBand)
                {
                    // For example, ten slots become eleven, and the new band at index 10 gets its
                    // room path by appending to this object's room path.
                    Array.Resize(ref _EQBand, _EQBand.Length + 1);
                    _EQBand[_EQBand.Length - 1] = new CEQBand((CEQBand)obj);
                    _EQBand[_EQBand.Length - 1].SetRoomLocationNodes(RoomLocationID.IDNode, true, true);
                    ret = true;
                }
            }
            else if (!ret)
            {
                foreach (CEQBand id in _EQBand)
                {
                    ret = id.SetRoomObjectByParent(parentlocationid, obj);
                    if (ret)
                        break;
                }
            }
            return ret;
        }
        /// <summary>
        /// When parentlocationid is this object's room path, every band whose room path equals
        /// rmlocationid is dropped and the array shrinks; for example, 11 slots with one match
        /// leave 10. The remaining bands keep their ObjectIndex values, and no change event is
        /// raised. Otherwise the call goes to the bands until one reports a removal.
        /// </summary>
        public override bool RemoveRoomObject(CLocationID parentlocationid, CLocationID rmlocationid)
        {
            bool ret = false;

            if (RoomLocationID.Equals(parentlocationid))
            {
                if (_EQBand.Any(x => x.RoomLocationID.Equals(rmlocationid)))
                {
                    _EQBand = _EQBand.Where(x => !x.RoomLocationID.Equals(rmlocationid))
                        .Select(y => y)
                        .ToArray();
                    ret = true;
                }
            }
            else if (!ret)
            {
                foreach (CEQBand cd in _EQBand)
                {
                    ret = cd.RemoveRoomObject(parentlocationid, rmlocationid);
                    if (ret)
                        break;
                }
            }
            return ret;
        }
        /// <summary>
        /// LocationID must already hold at least one node, because its last node is appended. For
        /// example, room nodes [R1, R2] with LocationID [A, B, G] give [R1, R2, G]. With addNode
        /// false, the given nodes become the room path unchanged.
        /// </summary>
        public override void SetRoomLocationNodes(CIDNode[] nodes, bool addNode = true, bool addParentNode = false)
        {
            CIDNode[] IDNode = nodes;

            if (nodes == null)
                return;
            if (addNode)
                IDNode = nodes.Concat<CIDNode>(new[] { this.LocationID.IDNode.Last() }).ToArray();
            RoomLocationID.IDNode = IDNode;
            // Each non-null band extends the new room path with its own node.
            foreach (CEQBand cd in _EQBand)
            {
                if (cd != null)
                    cd.SetRoomLocationNodes(IDNode, true, true);
            }
        }
        /// <summary>
        /// This object keeps no stack path of its own; the nodes go to every non-null band
        /// unchanged.
        /// </summary>
        public override void SetStackLocationNodes(CIDNode[] nodes, bool addNode = true)
        {
            if (nodes == null)
                return;
            foreach (CEQBand id in _EQBand)
            {
                if (id != null)
                    id.SetStackLocationNodes(nodes, addNode);
            }
        }
        /// <summary>
        /// Only the bands are searched, in slot order, so this equalizer itself is never returned
        /// for a stack path.
        /// </summary>
        public override CBaseObject GetStackObject(CLocationID locationid)
        {
            CBaseObject obj = null;
            if (obj == null)
            {
                foreach (CEQBand id in _EQBand)
                {
                    obj = id.GetStackObject(locationid);
                    if (obj != null)
                        break;
                }
            }
            return obj;
        }
        public override bool SetStackObject(CLocationID stacklocationid, CBaseObject obj)
        {
            bool ret = false;

            if (stacklocationid == null)
                return false;
            return ret;
        }
        /// <summary>
        /// The base class removes its own part first. Then a LocationID or RoomLocationID equal to
        /// locationid is replaced by an empty one. A band is removed if its path equals locationid,
        /// or if, with exactMatch false, either path is a prefix of the other. Otherwise the
        /// removal is passed down to that band.
        /// </summary>
        public override void RemoveObjectAndChildren(CLocationID locationid, bool exactMatch = false)
        {
            if (locationid == null)
                return;
            base.RemoveObjectAndChildren(locationid, exactMatch);
            if (this.LocationID.Equals(locationid))
                LocationID = new CLocationID();
            if (this.RoomLocationID.Equals(locationid))
                RoomLocationID = new CLocationID();
            bool changed = false;
            for (int ii = 0; ii < EQBand.Length; ii++)
            {
                // An exact match removes the band whatever exactMatch says.
                if (EQBand[ii].LocationID.Equals(locationid))
                {
                    EQBand[ii] = null;
                    changed = true;
                    continue;
                }
                bool match = true;
                // An empty locationid gives a length of zero, so match stays true. When exactMatch
                // is false, every band is then removed.
                int minNodeLen = Math.Min(EQBand[ii].LocationID.IDNode.Length, locationid.IDNode.Length);
                // Every node of the shorter path is compared, so the paths match only when one is a
                // prefix of the other.
                for (int jj = 0; jj < minNodeLen; jj++)
                {
                    if (!EQBand[ii].LocationID.IDNode[jj].Equals(locationid.IDNode[jj]))
                    {
                        match = false;
                        break;
                    }
                }
                // Example: a band at [A, B, C, 3] is removed both for [A, B] and for [A, B, C, 3,
                // X] when exactMatch is false. When exactMatch is true, both cases fall through to
                // the band's own removal.
                if (match && !exactMatch)
                {
                    EQBand[ii] = null;
                    changed = true;
                    continue;
                }
                EQBand[ii].RemoveObjectAndChildren(locationid, exactMatch);
            }

            if (changed)
            {
                // Removed bands were set to null in place during the loop and are refilled only
                // here, so indexes stay stable while iterating; each gets a fresh default band with
                // the slot's index, so the array keeps its length and no slot stays null.
                for (int i = 0; i < _EQBand.Length; i++) if (_EQBand[i] == null) _EQBand[i] = new CEQBand { ObjectIndex = (uint)i };
                OnPropertyChanged("EQBand");
            }
        }
        /// <summary>
        /// Known names are assigned through the public setters, so EqEnable is clamped and events
        /// fire. Assignments from the dynamic obj are bound at run time and need a type convertible
        /// to the property type. Unknown names defer to the base and return its result.
        /// </summary>
        public override bool SetObjectProperty(string name, dynamic obj)
        {
            bool ret = true;

            switch (name)
            {
                case "EqEnable":
                    EqEnable = obj;
                    break;
                case "LocationID":
                    LocationID = obj;
                    break;
                case "RoomLocationID":
                    RoomLocationID = obj;
                    break;
                case "EQBand":
                    EQBand = obj;
                    break;
                default:
                    ret = base.SetObjectProperty(name, (object)obj);
                    break;
            }
            return ret;
        }
        /// <summary>
        /// LocationID, RoomLocationID and EQBand are returned by reference; the array itself is
        /// handed out, not a copy.
        /// </summary>
        public override dynamic GetObjectProperty(string name)
        {
            switch (name)
            {
                case "EqEnable":
                    return EqEnable;
                case "LocationID":
                    return LocationID;
                case "RoomLocationID":
                    return RoomLocationID;
                case "EQBand":
                    return EQBand;
                default:
                    return base.GetObjectProperty(name);
            }
        }
        /// <summary>
        /// The element is added to rootNode only after every part has been written. An early return
        /// on a failed part, or an ArgumentException during the build, leaves rootNode unchanged
        /// and returns false.
        /// </summary>
        public override bool ToXml(ref XElement rootNode, string name = "", uint index = 0)
        {
            if (rootNode == null)
                return false;
            bool ret;
            try
            {
                // An empty name gives "GraphicEqualizer", while a name such as "Main" gives
                // "Main_GraphicEqualizer". FromXml accepts both the bare and the prefixed form for
                // each child.
                XElement node = new XElement(string.IsNullOrEmpty(name) ? "GraphicEqualizer" : name + "_GraphicEqualizer");
                // The index records the slot number, which FromXml uses to put each element back
                // into the matching array slot.
                node.SetAttributeValue("XmlArrayIndex", index);

                ret = base.ToXml(ref node);
                if (!ret)
                    return ret;
                node.SetAttributeValue("EqEnable", this.EqEnable);
                // Attributes that FromXml did not recognise are written back, so they survive a
                // read-write round trip.
                foreach (var uattr in _UnknownAttributes)
                    node.SetAttributeValue(uattr.Name, uattr.Value);
                if (this.LocationID != null)
                {
                    ret = this.LocationID.ToXml(ref node, "LocationID");
                    if (!ret)
                        return ret;
                }
                if (this.RoomLocationID != null)
                {
                    ret = this.RoomLocationID.ToXml(ref node, "RoomLocationID");
                    if (!ret)
                        return ret;
                }
                // Null slots are skipped, which leaves gaps in the written indexes; band 0 relies
                // on the default index of 0.
                if (EQBand[0] != null)
                {
                    ret = EQBand[0].ToXml(ref node, "EQBand");
                    if (!ret)
                        return ret;
                }
                if (EQBand[1] != null)
                {
                    ret = EQBand[1].ToXml(ref node, "EQBand", 1);
                    if (!ret)
                        return ret;
                }
                if (EQBand[2] != null)
                {
                    ret = EQBand[2].ToXml(ref node, "EQBand", 2);
                    if (!ret)
                        return ret;
                }
                if (EQBand[3] != null)
                {
                    ret = EQBand[3].ToXml(ref node, "EQBand", 3);
                    if (!ret)
                        return ret;
                }
                if (EQBand[4] != null)
                {
                    ret = EQBand[4].ToXml(ref node, "EQBand", 4);
                    if (!ret)
                        return ret;
                }
                if (EQBand[5] != null)
                {
                    ret = EQBand[5].ToXml(ref node, "EQBand", 5);
                    if (!ret)
                        return ret;
                }
                if (EQBand[6] != null)
                {
                    ret = EQBand[6].ToXml(ref node, "EQBand", 6);
                    if (!ret)
                        return ret;
                }
                if (EQBand[7] != null)
                {
                    ret = EQBand[7].ToXml(ref node, "EQBand", 7);
                    if (!ret)
                        return ret;
                }
                if (EQBand[8] != null)
                {
                    ret = EQBand[8].ToXml(ref node, "EQBand", 8);
                    if (!ret)
                        return ret;
                }
                if (EQBand[9] != null)
                {
                    ret = EQBand[9].ToXml(ref node, "EQBand", 9);
                    if (!ret)
                        return ret;
                }
                // Bands past the tenth are written with their slot number as the index, which lets
                // FromXml grow the array to hold them again.
                for (uint i = 10; i < EQBand.Length; i++)
                {
                    if (EQBand[i] != null)
                    {
                        ret = EQBand[i].ToXml(ref node, "EQBand", i);
                        if (!ret)
                            return ret;
                    }
                }
                // Unrecognised child elements captured by FromXml are re-added after the bands.
                foreach (var unode in _UnknownNodes)
                    node.Add(unode);

                rootNode.Add(node);
            }
            catch (ArgumentException e)
            {
                ret = false;
            }
            return ret;
        }
        /// <summary>
        /// Reads attributes and child elements of rootNode itself; unknown ones are kept for ToXml
        /// to write back. With isCopy set, both location paths are left unchanged. With
        /// sendNotifications false, individual change events are held back and one event named
        /// "CGraphicEqualizer" is raised at the end.
        /// </summary>
        public override bool FromXml(XElement rootNode, string name = "", bool isCopy = false, bool sendNotifications = true)
        {
            Constants.InitPropertyTypeMapping();
            if (rootNode == null)
                return false;

            bool ret = true;
            uint index = 0;
            // Unknown content from an earlier read is discarded, so only the current element's
            // unknown content is written back.
            _UnknownAttributes.Clear();
            _UnknownNodes.Clear();
            if (!sendNotifications)
                _SendNotification = false;
            foreach (var attr in rootNode.Attributes())
            {
                switch (attr.Name.LocalName)
                {
                    case "EqEnable" :
                        // Blank or whitespace values are skipped and leave EqEnable unchanged;
                        // others are parsed with en-US rules and clamped by the setter.
                        if (!string.IsNullOrEmpty(attr.Value) && !string.IsNullOrWhiteSpace(attr.Value))
                           EqEnable = Convert.ToByte(attr.Value, new System.Globalization.CultureInfo("en-US", true));
                        break;
                    case "XmlArrayIndex":
                        if (!string.IsNullOrEmpty(attr.Value) && !string.IsNullOrWhiteSpace(attr.Value))
                            index = Convert.ToUInt32(attr.Value, new System.Globalization.CultureInfo("en-US", true));
                        break;
                    default:
                        _UnknownAttributes.Add(attr);
                        break;
                }
            }
            foreach (var node in rootNode.Elements())
            {
                switch (node.Name.LocalName)
                {
                    case "BaseObject":
            case "BaseObject_BaseObject":
                        ret = base.FromXml(node, sendNotifications:sendNotifications, isCopy: isCopy);
                        if (!ret)
                            return ret;
                        break;
                    case "LocationID":
            case "LocationID_LocationID":
                        // A copy skips the element, so the copied object keeps its own place in
                        // the tree.
                        if (isCopy)
                            break;
                        ret = this.LocationID.FromXml(node, sendNotifications:sendNotifications, isCopy: isCopy);
                        if (!ret)
                            return ret;
                        break;
                    case "RoomLocationID":
            case "RoomLocationID_LocationID":
                        if (isCopy)
                            break;
                        ret = this.RoomLocationID.FromXml(node, sendNotifications:sendNotifications, isCopy: isCopy);
                        if (!ret)
                            return ret;
                        break;
                    case "EQBand":
            case "EQBand_EQBand":
                        // Each band element carries its own XmlArrayIndex, which picks the
                        // existing slot to load into. Bands may therefore appear in any order, and
                        // the instances already in the array are reused rather than replaced. The
                        // index just past the last slot (a band SetRoomObjectByParent added) gets a
                        // new slot.
                        index = Convert.ToUInt32(node.Attributes("XmlArrayIndex").FirstOrDefault().Value, new System.Globalization.CultureInfo("en-US", true));
                        // Bands must arrive with indexes no more than one past the current end.
                        // For example, with ten slots, 10 and then 11 both fit, but 11 before 10
                        // falls outside the array.
                        if (index == _EQBand.Length)
                        {
                            Array.Resize(ref _EQBand, _EQBand.Length + 1);
                            _EQBand[_EQBand.Length - 1] = new CEQBand();
                        }
                        ret = EQBand[index].FromXml(node, sendNotifications:sendNotifications, isCopy: isCopy);
                        if (!ret)
                            return ret;
                        break;
                    default:
                        _UnknownNodes.Add(node);
                        break;
                }
            }
            if (!sendNotifications)
            {
                _SendNotification = true;
                OnPropertyChanged("CGraphicEqualizer");
            }
            return ret;
        }
        /// <summary>
        /// Unknown content is cleared on this object, both location IDs and the first ten bands
        /// only.
        /// </summary>
        public override void ClearExtraNodes()
        {
            _UnknownNodes.Clear();
            _UnknownAttributes.Clear();
            LocationID.ClearExtraNodes();
            RoomLocationID.ClearExtraNodes();
            this.EQBand[0].ClearExtraNodes();
            this.EQBand[1].ClearExtraNodes();
            this.EQBand[2].ClearExtraNodes();
            this.EQBand[3].ClearExtraNodes();
            this.EQBand[4].ClearExtraNodes();
            this.EQBand[5].ClearExtraNodes();
            this.EQBand[6].ClearExtraNodes();
            this.EQBand[7].ClearExtraNodes();
            this.EQBand[8].ClearExtraNodes();
            this.EQBand[9].ClearExtraNodes();
        }


        /// <summary>
        /// Accepts only 0, 1 and 2; these match EqEnableMin and EqEnableMax.
        /// </summary>
        protected static bool IsValidEqEnable(byte eqenable)
        {
            bool retVal = true;
            if (eqenable < 0 || eqenable > 2)
                retVal = false;
            else if (eqenable % 1 != 0 && eqenable != 2)
                retVal = false;
            return retVal;
        }
        public bool LocationIDEquals(CLocationID other)
        {
            return LocationID.Equals(other);
        }
        public bool RoomLocationIDEquals(CLocationID other)
        {
            return RoomLocationID.Equals(other);
        }
        /// <summary>
        /// Arrays of different lengths are unequal; otherwise the bands are compared pair by pair
        /// and the first difference ends the loop. Two empty arrays compare equal.
        /// </summary>
        public bool EQBandEquals(CEQBand[] other)
        {
            bool equal = true;
            if (other == null || EQBand.Length != other.Length)
                return false;
            for (int i = 0; i < other.Length; i++)
            {
                equal = EQBand[i].Equals(other[i]);
                if (!equal)
                    break;
            }
            return equal;
        }

        /// <summary>
        /// GetObject calls this after the query has matched the own path and is longer than it.
        /// RoomLocationID is asked first, then each band in slot order, and the first non-null
        /// result is returned.
        /// </summary>
        protected override CBaseObject GetObjectFromChild(CLocationID locationid)
        {
            CBaseObject obj = null;

            if (obj == null)
                obj = RoomLocationID.GetObject(locationid);
            if (obj == null)
            {
                for (int ii = 0; ii < _EQBand.Length; ii++)
                {
                    obj = EQBand[ii].GetObject(locationid);
                    if (obj != null)
                        break;
                }
            }
            return obj;
        }
        /// <summary>
        /// Room-path counterpart of GetObjectFromChild, with LocationID asked first and then each
        /// band in slot order.
        /// </summary>
        protected override dynamic GetRoomObjectFromChild(CLocationID roomlocationid)
        {
            dynamic obj = null;

            if (obj == null)
                obj = LocationID.GetRoomObject(roomlocationid);
            if (obj == null)
            {
                for (int ii = 0; ii < _EQBand.Length; ii++)
                {
                    obj = EQBand[ii].GetRoomObject(roomlocationid);
                    if (obj != null)
                        break;
                }
            }
            return obj;
        }
        /// <summary>
        /// Runs at the end of the default and copy constructors, after all values are set; its body
        /// is empty.
        /// </summary>
        public void ExtInitializer()
        {
        }
    }
}
