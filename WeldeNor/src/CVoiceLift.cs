/*
 * Models a voice-lift channel that owns one gate, twelve zones and one post-gate meter, and keeps
 * a byte route type limited to 0 or 1. Most operations fan out from the lift to these children in
 * a fixed order: gate, zones by slot index, then the post-gate meter. Lookups stop at the first
 * child that answers. Location paths are built top-down: the lift extends the path it is given and
 * hands the result to each child, so SetLocationNodes and its room form must run before path-based
 * lookups can find anything. Reads and writes by numeric property ID, by name and through XML all
 * pass RouteType through its clamping setter, and XML this class does not recognise is kept and
 * written back out.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using System.Collections.ObjectModel;
using System.Collections.Concurrent;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Globalization;

namespace WeldeNor
{
    public class CVoiceLift : CChannel, INotifyPropertyChanged, IDisposable, DataModels.IHaveGate, DataModels.IZones
    {

        #region Fields

        /// <summary>
        /// Backing value for RouteType. The setter keeps it inside RouteTypeMin..RouteTypeMax, so
        /// it only ever holds 0 or 1.
        /// </summary>
        private byte _RouteType;
        private CGate _Gate = new CGate();
        /// <summary>
        /// Always twelve slots. The Zone setter reallocates to this same length, and each slot's
        /// index doubles as that zone's ObjectIndex and as its XmlArrayIndex in XML.
        /// </summary>
        private CZone[] _Zone = new CZone[12];
        private CPostGateMeter _PostGateMeter = new CPostGateMeter();

        #endregion


        #region Constructors

        /// <summary>
        /// The twelve zones are created before SetDefaultValues runs, so that method finds no null
        /// slots. ExtInitializer then builds the Zones collection over those same instances and
        /// sets the post-gate meter type.
        /// </summary>
        public CVoiceLift()
        {
            _Zone[0] = new CZone();
            _Zone[1] = new CZone();
            _Zone[2] = new CZone();
            _Zone[3] = new CZone();
            _Zone[4] = new CZone();
            _Zone[5] = new CZone();
            _Zone[6] = new CZone();
            _Zone[7] = new CZone();
            _Zone[8] = new CZone();
            _Zone[9] = new CZone();
            _Zone[10] = new CZone();
            _Zone[11] = new CZone();

            SetDefaultValues();
            ExtInitializer();
        }

        /// <summary>
        /// this() first builds a complete default lift. SetValues then copies the source into the
        /// lift's own children rather than sharing them. ExtInitializer runs again afterwards,
        /// rebuilding Zones, so the post-gate meter type ends at 8 after the copy.
        /// </summary>
        public CVoiceLift(CVoiceLift voicelift)
            : this()
        {
            SetValues(voicelift);
            ExtInitializer();
        }

        public CVoiceLift(ref XElement rootNode, string name = "")
            : this()
        {
            ToXml(ref rootNode, name, 0);
        }
        #endregion


        #region Properties

        /// <summary>
        /// The same enum value is cast to uint and used as the node type that SetLocationNodes
        /// appends for this lift.
        /// </summary>
        public override Constants.EDataType DataType
        {
            get
            {
                return Constants.EDataType.VoiceLift;
            }
        }

        public virtual byte RouteType
        {
            get
            {
                return _RouteType;
            }
            set
            {
                if (value == _RouteType)
                    return;

                // Clamping runs before validation, so out-of-range input is stored as the nearest
                // bound rather than rejected: setting 7 stores 1. Since a byte is never below 0,
                // only the upper clamp can change a value.
                byte temp = value;
                if (temp > RouteTypeMax) temp = RouteTypeMax;
                if (temp < RouteTypeMin) temp = RouteTypeMin;

                if (IsValidRouteType(temp))
                {
                    _RouteType = temp;
                }

                // Raised whenever the incoming value differs from the stored one, even if clamping
                // lands back on the old value: with 1 stored, setting 7 stores 1 and still
                // notifies. An identical value returns earlier with no notification.
                OnPropertyChanged("RouteType");
            }
        }

        /// <summary>
        /// Stores the caller's reference rather than copying values, so the given object becomes
        /// this lift's child as it is.
        /// </summary>
        public CGate Gate
        {
            get { return _Gate; }
            set
            {
                _Gate = value;
                OnPropertyChanged("Gate");
            }
        }

        /// <summary>
        /// A null value is ignored. Otherwise the elements are copied into a fresh array of the
        /// current length, so the caller's array is not shared, though the CZone objects in it are.
        /// A longer input makes CopyTo throw ArgumentException. A shorter one leaves the trailing
        /// slots null: ten zones leave slots 10 and 11 null.
        /// </summary>
        public CZone[] Zone
        {
            get
            {
                return _Zone;
            }
            set
            {
                if (value == null) { return; }
                _Zone = new CZone[_Zone.Length];
                value.CopyTo(_Zone, 0);
                OnPropertyChanged("Zone");
            }
        }

        public CPostGateMeter PostGateMeter
        {
            get { return _PostGateMeter; }
            set
            {
                _PostGateMeter = value;
                OnPropertyChanged("PostGateMeter");
            }
        }

        /// <summary>
        /// RouteType metadata: the range is 0..1 with a step of 1 and a default of 0. The value is
        /// writable and scalar, with an array count of 0.
        /// </summary>
        public static byte RouteTypeMax
        {
            get { return 1; }
        }

        public static byte RouteTypeMin
        {
            get { return 0; }
        }

        public static byte RouteTypeDefault
        {
            get { return 0; }
        }

        public static byte RouteTypeIncrement
        {
            get { return 1; }
        }

        public static byte RouteTypePrecision
        {
            get { return 1; }
        }

        public static bool RouteTypeReadOnly
        {
            get { return false; }
        }

        public static uint RouteTypeArrayCount
        {
            get { return 0; }
        }

        public static String RouteTypeDescription
        {
            get { return "RouteType will state what the route type will be. 0=pre-AEC, 1=post-AEC"; }
        }

        /// <summary>
        /// The numeric ID by which GetValue, SetValue and their room and stack forms recognise
        /// RouteType. Every other ID goes to the base class.
        /// </summary>
        public static uint RouteTypePropertyID
        {
            get { return 514; }
        }
        #endregion


        #region Methods

        /// <summary>
        /// The base state is reset first, then the lift's own values and its children. RouteType
        /// goes through its setter, so it notifies only if the value changes. Each zone slot is
        /// recreated if null and then reset, and its ObjectIndex is rewritten to the slot number,
        /// so a zone placed in a slot carries that slot's index afterwards.
        /// </summary>
        public override void SetDefaultValues()
        {
            base.SetDefaultValues();
            RouteType = 0;


            {
                _Gate.SetDefaultValues();
            }


            {
                if (_Zone[0] == null) { _Zone[0] = new CZone(); }
                _Zone[0].SetDefaultValues();
                _Zone[0].ObjectIndex = 0;
            }

            {
                if (_Zone[1] == null) { _Zone[1] = new CZone(); }
                _Zone[1].SetDefaultValues();
                _Zone[1].ObjectIndex = 1;
            }

            {
                if (_Zone[2] == null) { _Zone[2] = new CZone(); }
                _Zone[2].SetDefaultValues();
                _Zone[2].ObjectIndex = 2;
            }

            {
                if (_Zone[3] == null) { _Zone[3] = new CZone(); }
                _Zone[3].SetDefaultValues();
                _Zone[3].ObjectIndex = 3;
            }

            {
                if (_Zone[4] == null) { _Zone[4] = new CZone(); }
                _Zone[4].SetDefaultValues();
                _Zone[4].ObjectIndex = 4;
            }

            {
                if (_Zone[5] == null) { _Zone[5] = new CZone(); }
                _Zone[5].SetDefaultValues();
                _Zone[5].ObjectIndex = 5;
            }

            {
                if (_Zone[6] == null) { _Zone[6] = new CZone(); }
                _Zone[6].SetDefaultValues();
                _Zone[6].ObjectIndex = 6;
            }

            {
                if (_Zone[7] == null) { _Zone[7] = new CZone(); }
                _Zone[7].SetDefaultValues();
                _Zone[7].ObjectIndex = 7;
            }

            {
                if (_Zone[8] == null) { _Zone[8] = new CZone(); }
                _Zone[8].SetDefaultValues();
                _Zone[8].ObjectIndex = 8;
            }

            {
                if (_Zone[9] == null) { _Zone[9] = new CZone(); }
                _Zone[9].SetDefaultValues();
                _Zone[9].ObjectIndex = 9;
            }

            {
                if (_Zone[10] == null) { _Zone[10] = new CZone(); }
                _Zone[10].SetDefaultValues();
                _Zone[10].ObjectIndex = 10;
            }

            {
                if (_Zone[11] == null) { _Zone[11] = new CZone(); }
                _Zone[11].SetDefaultValues();
                _Zone[11].ObjectIndex = 11;
            }


            {
                _PostGateMeter.SetDefaultValues();
            }
            // Do not set defaults for READ-ONLY properties

        }

        /// <summary>
        /// Returns silently for null or for an object that is not a CVoiceLift. Values are copied
        /// into this lift's existing children slot by slot, so the child instances themselves are
        /// kept rather than replaced by the source's.
        /// </summary>
        public override void SetValues(CBaseObject obj)
        {
            if (obj == null) { return; }
            CVoiceLift other = obj as CVoiceLift;
            if (other == null) { return; }
            base.SetValues(other);

            RouteType = other.RouteType;

            _Gate.SetValues(other.Gate);
            _Zone[0].SetValues(other.Zone[0]);
            _Zone[1].SetValues(other.Zone[1]);
            _Zone[2].SetValues(other.Zone[2]);
            _Zone[3].SetValues(other.Zone[3]);
            _Zone[4].SetValues(other.Zone[4]);
            _Zone[5].SetValues(other.Zone[5]);
            _Zone[6].SetValues(other.Zone[6]);
            _Zone[7].SetValues(other.Zone[7]);
            _Zone[8].SetValues(other.Zone[8]);
            _Zone[9].SetValues(other.Zone[9]);
            _Zone[10].SetValues(other.Zone[10]);
            _Zone[11].SetValues(other.Zone[11]);
            _PostGateMeter.SetValues(other.PostGateMeter);
        }

        /// <summary>
        /// Compares base state, RouteType, the gate, each zone against the zone in the same slot,
        /// then the meter, and returns false at the first difference. Zones are compared by
        /// position, so the same zones held in different slots make two lifts unequal.
        /// </summary>
        public override bool Equals(object obj)
        {
            CVoiceLift other = obj as CVoiceLift;
            if (other == null) { return false; }

            if (base.Equals(obj) == false) { return false; }
            if (RouteType != other.RouteType) { return false; }

            if (_Gate.Equals(other.Gate) == false) { return false; }
            if (_Zone[0].Equals(other.Zone[0]) == false) { return false; }
            if (_Zone[1].Equals(other.Zone[1]) == false) { return false; }
            if (_Zone[2].Equals(other.Zone[2]) == false) { return false; }
            if (_Zone[3].Equals(other.Zone[3]) == false) { return false; }
            if (_Zone[4].Equals(other.Zone[4]) == false) { return false; }
            if (_Zone[5].Equals(other.Zone[5]) == false) { return false; }
            if (_Zone[6].Equals(other.Zone[6]) == false) { return false; }
            if (_Zone[7].Equals(other.Zone[7]) == false) { return false; }
            if (_Zone[8].Equals(other.Zone[8]) == false) { return false; }
            if (_Zone[9].Equals(other.Zone[9]) == false) { return false; }
            if (_Zone[10].Equals(other.Zone[10]) == false) { return false; }
            if (_Zone[11].Equals(other.Zone[11]) == false) { return false; }
            if (_PostGateMeter.Equals(other.PostGateMeter) == false) { return false; }

            return true;
        }

        /// <summary>
        /// The hash uses only base state. Equals requires base.Equals to hold, so equal lifts get
        /// the same hash as long as the base hash follows base equality.
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// Only base state and RouteType are checked here. The gate, zones and meter are not
        /// validated by this method.
        /// </summary>
        public override bool IsValid()
        {
            bool valid = false;

            if (base.IsValid() && IsValidRouteType(RouteType)) { valid = true; }

            return valid;
        }

        /// <summary>
        /// With addNode set, this lift's node (its ObjectIndex and the VoiceLift type) is appended
        /// to the parent path: [A,B] becomes [A,B,L]. With addNode false, the current LocationID is
        /// kept and the passed nodes are not used. Base receives false so it adds no second node.
        /// Children receive true so each appends its own node, which places a zone at [A,B,L,Z].
        /// </summary>
        public override void SetLocationNodes(WeldeNor.CIDNode[] nodes
                                                , bool addNode = true)
        {
            // A null path leaves this lift and all its children unchanged.
            if (nodes == null) { return; }
            if (addNode == true)
            {
                CIDNode node = new CIDNode();
                node.ObjectID = ObjectIndex;
                node.Type = (uint)Constants.EDataType.VoiceLift;
                // The path is copied into a new array one slot longer, so the caller's array is
                // never modified.
                CIDNode[] newNodes = new CIDNode[nodes.Length + 1];
                for (int i = 0; i < nodes.Length; i++)
                {
                    newNodes[i] = nodes[i];
                }
                newNodes[newNodes.Length - 1] = node;
                LocationID.IDNode = newNodes;
            }

            base.SetLocationNodes(LocationID.IDNode, false);

            _Gate.SetLocationNodes(LocationID.IDNode, true);
            foreach (CZone item in _Zone)
            {
                item.SetLocationNodes(LocationID.IDNode, true);
            }
            _PostGateMeter.SetLocationNodes(LocationID.IDNode, true);

        }

        /// <summary>
        /// Matches by path prefix. With this lift at [A,B,L]: a target of [A,B,L] returns this
        /// lift, and [A,B,L,Z] is searched among the children. [A,B] returns null because it is
        /// shorter. [A,C,L,Z] returns null because it differs at index 1.
        /// </summary>
        public override CBaseObject GetObject(CLocationID locationid)
        {
            CBaseObject returnObj = null;
            if (locationid == null) { return returnObj; }

            CLocationID thisLocationID = this.LocationID;
            // This length guard also stops the loop below from reading past the end of the
            // target's path.
            if (thisLocationID.IDNode.Length > locationid.IDNode.Length) { return returnObj; }

            bool isMatch = true;
            for (ushort i = 0; i < thisLocationID.IDNode.Length; i++)
            {
                if (thisLocationID.IDNode[i].Equals(locationid.IDNode[i]) == false)
                {
                    isMatch = false;
                    break;
                }
            }
            if (isMatch == true)
            {
                if (locationid.IDNode.Length > thisLocationID.IDNode.Length)
                {
                    returnObj = GetObjectFromChild(locationid);
                }
                else
                {
                    returnObj = this;
                }
            }
            return returnObj;
        }

        public override bool SetObject(CLocationID locationid, CBaseObject obj)
        {
            bool retVal = false;
            if (locationid == null) { return false; }
            return retVal;
        }
        public override bool SetRoomObject(CLocationID roomlocationid, CBaseObject obj)
        {
            bool retVal = false;
            if (roomlocationid == null) { return false; }
            return retVal;
        }
        /// <summary>
        /// Resolves the target object first and returns null if nothing matches. If the target is
        /// this lift, ID 514 returns RouteType as a boxed byte and other IDs go to base. Any other
        /// object found is called through dynamic, so its GetValue overload is picked at run time
        /// from its actual type. An object without a matching method throws RuntimeBinderException.
        /// </summary>
        public override object GetValue(CLocationID locationid, uint propertyid)
        {
            object retObj = null;

            object o = GetObject(locationid);
            if (o != null)
            {
                if (o is CVoiceLift)
                {
                    if (propertyid == RouteTypePropertyID)
                    {
                        retObj = RouteType;
                    }
                    else
                    {
                        retObj = base.GetValue(locationid, propertyid);
                    }
                }
                else
                {
                    retObj = ((dynamic)o).GetValue(locationid, propertyid);
                }
            }
            return retObj;
        }
        /// <summary>
        /// Uses the same dispatch as GetValue, but the target is resolved through room paths with
        /// GetRoomObject.
        /// </summary>
        public override object GetRoomValue(CLocationID roomlocationid, uint propertyid)
        {
            object retObj = null;

            object o = GetRoomObject(roomlocationid);
            if (o != null)
            {
                if (o is CVoiceLift)
                {
                    if (propertyid == RouteTypePropertyID)
                    {
                        retObj = RouteType;
                    }
                    else
                    {
                        retObj = base.GetRoomValue(roomlocationid, propertyid);
                    }
                }
                else
                {
                    retObj = ((dynamic)o).GetRoomValue(roomlocationid, propertyid);
                }
            }
            return retObj;
        }
        /// <summary>
        /// Uses the same dispatch as GetValue, but the target is resolved through stack paths with
        /// GetStackObject.
        /// </summary>
        public override object GetStackValue(CLocationID stacklocationid, uint propertyid)
        {
            object retObj = null;

            object o = GetStackObject(stacklocationid);
            if (o != null)
            {
                if (o is CVoiceLift)
                {
                    if (propertyid == RouteTypePropertyID)
                    {
                        retObj = RouteType;
                    }
                    else
                    {
                        retObj = base.GetStackValue(stacklocationid, propertyid);
                    }
                }
                else
                {
                    retObj = ((dynamic)o).GetStackValue(stacklocationid, propertyid);
                }
            }
            return retObj;
        }
        /// <summary>
        /// For RouteType, the value is converted with en-US rules, so "1" becomes 1. Values beyond
        /// the byte range, such as 300, throw OverflowException, and non-numeric strings throw
        /// FormatException. In-range values above 1 are clamped to 1 by the setter and still return
        /// true. Returns false when no object matches the path.
        /// </summary>
        public override bool SetValue(CLocationID locationid, uint propertyid, object value)
        {
            bool retVal = false;

            object o = GetObject(locationid);
            if (o != null)
            {
                if (o is CVoiceLift)
                {
                    if (propertyid == RouteTypePropertyID)
                    {
                        RouteType = Convert.ToByte(value, new CultureInfo("en-US"));
                        retVal = true;
                    }
                    else
                    {
                        retVal = base.SetValue(locationid, propertyid, value);
                    }
                }
                else
                {
                    retVal = ((dynamic)o).SetValue(locationid, propertyid, value);
                }
            }
            return retVal;
        }
        /// <summary>
        /// The room-path form of SetValue, with the same conversion, clamping and exceptions.
        /// </summary>
        public override bool SetRoomValue(CLocationID roomlocationid, uint propertyid, object value)
        {
            bool retVal = false;
            object o = GetRoomObject(roomlocationid);
            if (o != null)
            {
                if (o is CVoiceLift)
                {
                    if (propertyid == RouteTypePropertyID)
                    {
                        RouteType = Convert.ToByte(value, new CultureInfo("en-US"));
                        retVal = true;
                    }
                    else
                    {
                        retVal = base.SetRoomValue(roomlocationid, propertyid, value);
                    }
                }
                else
                {
                    retVal = ((dynamic)o).SetRoomValue(roomlocationid, propertyid, value);
                }
            }
            return retVal;
        }
        /// <summary>
        /// The stack-path form of SetValue, with the same conversion, clamping and exceptions.
        /// </summary>
        public override bool SetStackValue(CLocationID stacklocationid, uint propertyid, object value)
        {
            bool retVal = false;
            object o = GetStackObject(stacklocationid);
            if (o != null)
            {
                if (o is CVoiceLift)
                {
                    if (propertyid == RouteTypePropertyID)
                    {
                        RouteType = Convert.ToByte(value, new CultureInfo("en-US"));
                        retVal = true;
                    }
                    else
                    {
                        retVal = base.SetStackValue(stacklocationid, propertyid, value);
                    }
                }
                else
                {
                    retVal = ((dynamic)o).SetStackValue(stacklocationid, propertyid, value);
                }
            }
            return retVal;
        }

        /// <summary>
        /// Produces a deep copy through the copy constructor: new child objects that carry copied
        /// values.
        /// </summary>
        public override CBaseObject Clone()
        {
            return new CVoiceLift(this);
        }

        /// <summary>
        /// An exact match on this lift's room path returns the lift itself. Otherwise the gate, the
        /// zones in slot order and the meter are asked in turn. The first non-null answer wins, so
        /// if two children answer the same path, the earlier one in that order is returned.
        /// </summary>
        public override CBaseObject GetRoomObject(CLocationID locationid)
        {
            CBaseObject retObj = null;
            if (RoomLocationID.Equals(locationid))
            {
                retObj = this;
            }
            else
            {
                if (retObj == null)
                {
                    retObj = _Gate.GetRoomObject(locationid);
                }
                if (retObj == null)
                {
                    foreach (CZone item in _Zone)
                    {
                        retObj = item.GetRoomObject(locationid);
                        if (retObj != null) { break; }
                    }
                }
                if (retObj == null)
                {
                    retObj = _PostGateMeter.GetRoomObject(locationid);
                }
            }

            return retObj;
        }

        /// <summary>
        /// A null object returns false before any child sees it. Otherwise the object is offered to
        /// the gate, then the zones in order, then the meter, stopping at the first child that
        /// accepts it, so at most one child takes it.
        /// </summary>
        public override bool SetRoomObjectByParent(CLocationID parentlocationid, CBaseObject obj)
        {
            bool retVal = false;
            if (obj == null) { return false; }
            if (retVal == false)
            {
                retVal = _Gate.SetRoomObjectByParent(parentlocationid, obj);
            }
            if (retVal == false)
            {
                foreach (CZone item in _Zone)
                {
                    retVal = item.SetRoomObjectByParent(parentlocationid, obj);
                    if (retVal == true) { break; }
                }
            }
            if (retVal == false)
            {
                retVal = _PostGateMeter.SetRoomObjectByParent(parentlocationid, obj);
            }

            return retVal;
        }

        /// <summary>
        /// The gate is always asked. The zone loop stops at the first zone that reports a removal,
        /// and the meter is always asked. The bool returned is the meter's answer.
        /// </summary>
        public override bool RemoveRoomObject(CLocationID parentlocationid, CLocationID rmlocationid)
        {
            _Gate.RemoveRoomObject(parentlocationid, rmlocationid);
            foreach (CZone item in _Zone)
            {
                if (item.RemoveRoomObject(parentlocationid, rmlocationid)) { break; }
            }
            return _PostGateMeter.RemoveRoomObject(parentlocationid, rmlocationid);
        }

        /// <summary>
        /// Builds the room path from the given nodes. With addParentNode, the whole location path
        /// is appended: nodes [R] with LocationID [A,B,L] give [R,A,B,L]. Otherwise, with addNode,
        /// only the last location node is appended, giving [R,L]. With neither flag, the nodes are
        /// used as given, and addParentNode wins if both are set. The addNode branch needs a
        /// non-empty LocationID, so SetLocationNodes must run first.
        /// </summary>
        public override void SetRoomLocationNodes(CIDNode[] nodes, bool addNode = true, bool addParentNode = false)
        {
            if (nodes == null) { return; }
            CIDNode[] n1 = nodes;
            if (addParentNode == true)
            {
                n1 = nodes.Concat(LocationID.IDNode).ToArray();
            }
            else if (addNode == true)
            {
                var lastUserNode = LocationID.IDNode[LocationID.IDNode.Length - 1];
                n1 = nodes.Append(lastUserNode).ToArray();
            }
            base.SetRoomLocationNodes(n1, false);

            // The gate and meter append their own node. Zones receive addParentNode true, so each
            // zone's room path carries its full location path after the room nodes.
            _Gate.SetRoomLocationNodes(n1, true);
            foreach (CZone item in _Zone)
            {
                if (item != null)
                {
                    item.SetRoomLocationNodes(n1, true, true);
                }
            }
            _PostGateMeter.SetRoomLocationNodes(n1, true);

        }

        /// <summary>
        /// The lift adds no node of its own to the stack path. It passes the nodes and addNode
        /// unchanged to each child and skips null zone slots.
        /// </summary>
        public override void SetStackLocationNodes(CIDNode[] nodes, bool addNode = true)
        {
            if (nodes == null) { return; }

            _Gate.SetStackLocationNodes(nodes, addNode);
            foreach (CZone item in _Zone)
            {
                if (item != null)
                {
                    item.SetStackLocationNodes(nodes, addNode);
                }
            }
            _PostGateMeter.SetStackLocationNodes(nodes, addNode);

        }

        /// <summary>
        /// There is no check against the lift's own location. Only the children are searched, in
        /// gate, zone, meter order, and the first match is returned.
        /// </summary>
        public override CBaseObject GetStackObject(CLocationID locationid)
        {
            CBaseObject retObj = null;

            if (retObj == null)
            {
                retObj = _Gate.GetStackObject(locationid);
            }
            if (retObj == null)
            {
                foreach (CZone item in _Zone)
                {
                    retObj = item.GetStackObject(locationid);
                    if (retObj != null) { break; }
                }
            }
            if (retObj == null)
            {
                retObj = _PostGateMeter.GetStackObject(locationid);
            }

            return retObj;
        }
        public override bool SetStackObject(CLocationID stacklocationid, CBaseObject obj)
        {
            bool retVal = false;
            if (stacklocationid == null) { return false; }
            return retVal;
        }

        /// <summary>
        /// Removal runs through base, the gate, each zone and the meter. A gate or meter whose path
        /// equals the target is replaced with a fresh default object through its property setter,
        /// which raises a notification. Otherwise the removal recurses into that child.
        /// </summary>
        public override void RemoveObjectAndChildren(CLocationID locationid, bool exactMatch = false)
        {
            if (locationid == null) { return; }
            base.RemoveObjectAndChildren(locationid, exactMatch);


            {
                if (_Gate.LocationID.Equals(locationid))
                {
                    Gate = new CGate();
                }
                else
                {
                    _Gate.RemoveObjectAndChildren(locationid, exactMatch);
                }
            }

            // Set when any slot is dropped, so the refill and the single "Zone" notification
            // happen once after the loop instead of once per slot.
            bool zoneArrayHasChanged = false;
            for (int i = 0; i < _Zone.Length; i++)
            {
                if (_Zone[i].LocationID.Equals(locationid))
                {
                    Zone[i] = null;
                    zoneArrayHasChanged = true;
                }
                else
                {
                    bool isMatch = true;
                    // Compares every node of the shorter path. For a zone path of 4 nodes and a
                    // target of 4, nodes 0 to 3 are compared. A zone under the target is dropped
                    // unless exactMatch is set.
                    for (ushort j = 0; j < Math.Min(_Zone[i].LocationID.IDNode.Length, locationid.IDNode.Length); j++)
                    {
                        if (_Zone[i].LocationID.IDNode[j].Equals(locationid.IDNode[j]) == false)
                        {
                            isMatch = false;
                            break;
                        }
                    }
                    // With exactMatch true, a zone is never dropped on a prefix match. The call
                    // goes down into the zone instead, so that only what matches inside it is
                    // removed.
                    if (isMatch && !exactMatch)
                    {
                        Zone[i] = null;
                        zoneArrayHasChanged = true;
                    }
                    else
                    {
                        Zone[i].RemoveObjectAndChildren(locationid, exactMatch);
                    }
                }
            }

            if (zoneArrayHasChanged)
            {
                // A freed slot gets a fresh default zone with the slot's index, so the array keeps
                // its twelve zones and no slot is left null.
                for (int i = 0; i < _Zone.Length; i++)
                    if (_Zone[i] == null) _Zone[i] = new CZone { ObjectIndex = (uint)i };
                OnPropertyChanged("Zone");
            }


            if (_PostGateMeter.LocationID.Equals(locationid))
            {
                PostGateMeter = new CPostGateMeter();
            }
            else
            {
                _PostGateMeter.RemoveObjectAndChildren(locationid, exactMatch);
            }


        }

        /// <summary>
        /// Known names use direct casts, so obj must hold the exact type. A boxed int for
        /// "RouteType" throws InvalidCastException, as does any mismatched type for the other
        /// names. "Zone" goes through the array setter, so null is ignored and the array is copied.
        /// Known names always return true; unknown names return base's result.
        /// </summary>
        public override bool SetObjectProperty(string name, object obj)
        {
            bool retVal = true;
            switch (name)
            {
                case "RouteType":
                    RouteType = (byte)obj;
                    break;
                case "Gate":
                    Gate = (CGate)obj;
                    break;
                case "Zone":
                    Zone = (CZone[])obj;
                    break;
                case "PostGateMeter":
                    PostGateMeter = (CPostGateMeter)obj;
                    break;
                default:
                    retVal = base.SetObjectProperty(name, obj);
                    break;
            }
            return retVal;
        }

        /// <summary>
        /// Returns the live objects, including the internal Zone array itself, so edits made
        /// through the result reach this lift without any notification.
        /// </summary>
        public override object GetObjectProperty(string name)
        {
            object retVal = null;
            switch (name)
            {
                case "RouteType":
                    retVal = RouteType;
                    break;
                case "Gate":
                    retVal = Gate;
                    break;
                case "Zone":
                    retVal = Zone;
                    break;
                case "PostGateMeter":
                    retVal = PostGateMeter;
                    break;
                default:
                    retVal = base.GetObjectProperty(name);
                    break;
            }

            return retVal;
        }

        #region xml

        /// <summary>
        /// Builds the lift element separately and adds it to rootNode only after every part has
        /// been written, so a failure leaves no partial lift under rootNode. The element is named
        /// "VoiceLift", or name + "_VoiceLift" when a name is given, e.g. "Main" gives
        /// "Main_VoiceLift". Only ArgumentException is caught and turned into false; other
        /// exceptions reach the caller.
        /// </summary>
        public override bool ToXml(ref XElement rootNode, string name = "", uint index = 0)
        {
            if (rootNode == null) { return false; }

            bool retVal;

            try
            {
                XElement node = new XElement(((string.IsNullOrEmpty(name)) ? "VoiceLift" : name + "_VoiceLift"));
                node.SetAttributeValue("XmlArrayIndex", index);
                // Base state is written into the new element first, and if that fails the write
                // stops there.
                retVal = base.ToXml(ref node, "", 0);
                if (retVal == false)
                {
                    return retVal;
                }
                node.SetAttributeValue("RouteType", RouteType);
                // Attributes and elements kept from the last FromXml are written back, so a
                // load-and-save round trip keeps data this class does not parse.
                foreach (XAttribute attr in _UnknownAttributes)
                {
                    node.SetAttributeValue(attr.Name, attr.Value);
                }

                if (Gate != null)
                {
                    retVal = Gate.ToXml(ref node, "Gate", 0);
                    if (retVal == false)
                    {
                        return retVal;
                    }
                }

                // Each zone is written with its slot number as its index, which FromXml uses to
                // send it back to the same slot. Null slots are skipped.
                if (Zone[0] != null)
                {
                    retVal = Zone[0].ToXml(ref node, "Zone", 0);
                    if (retVal == false)
                    {
                        return retVal;
                    }
                }

                if (Zone[1] != null)
                {
                    retVal = Zone[1].ToXml(ref node, "Zone", 1);
                    if (retVal == false)
                    {
                        return retVal;
                    }
                }

                if (Zone[2] != null)
                {
                    retVal = Zone[2].ToXml(ref node, "Zone", 2);
                    if (retVal == false)
                    {
                        return retVal;
                    }
                }

                if (Zone[3] != null)
                {
                    retVal = Zone[3].ToXml(ref node, "Zone", 3);
                    if (retVal == false)
                    {
                        return retVal;
                    }
                }

                if (Zone[4] != null)
                {
                    retVal = Zone[4].ToXml(ref node, "Zone", 4);
                    if (retVal == false)
                    {
                        return retVal;
                    }
                }

                if (Zone[5] != null)
                {
                    retVal = Zone[5].ToXml(ref node, "Zone", 5);
                    if (retVal == false)
                    {
                        return retVal;
                    }
                }

                if (Zone[6] != null)
                {
                    retVal = Zone[6].ToXml(ref node, "Zone", 6);
                    if (retVal == false)
                    {
                        return retVal;
                    }
                }

                if (Zone[7] != null)
                {
                    retVal = Zone[7].ToXml(ref node, "Zone", 7);
                    if (retVal == false)
                    {
                        return retVal;
                    }
                }

                if (Zone[8] != null)
                {
                    retVal = Zone[8].ToXml(ref node, "Zone", 8);
                    if (retVal == false)
                    {
                        return retVal;
                    }
                }

                if (Zone[9] != null)
                {
                    retVal = Zone[9].ToXml(ref node, "Zone", 9);
                    if (retVal == false)
                    {
                        return retVal;
                    }
                }

                if (Zone[10] != null)
                {
                    retVal = Zone[10].ToXml(ref node, "Zone", 10);
                    if (retVal == false)
                    {
                        return retVal;
                    }
                }

                if (Zone[11] != null)
                {
                    retVal = Zone[11].ToXml(ref node, "Zone", 11);
                    if (retVal == false)
                    {
                        return retVal;
                    }
                }

                if (PostGateMeter != null)
                {
                    retVal = PostGateMeter.ToXml(ref node, "PostGateMeter", 0);
                    if (retVal == false)
                    {
                        return retVal;
                    }
                }

                foreach (XElement el in _UnknownNodes)
                {
                    node.Add(el);
                }

                rootNode.Add(node);
            }
            catch (ArgumentException)
            {
                retVal = false;
            }

            return retVal;
        }

        /// <summary>
        /// Reads attributes first, then child elements. The unknown lists are cleared first so
        /// repeated loads don't pile up stale entries. With sendNotifications false, notifications
        /// are off during the load and one "CVoiceLift" notification follows a successful finish. A
        /// failing child returns false at once, and values applied before it stay in place.
        /// </summary>
        public override bool FromXml(XElement rootNode, string name = "", bool isCopy = false, bool sendNotifications = true)
        {
            Constants.InitPropertyTypeMapping();

            if (rootNode == null) { return false; }
            bool retVal = true;
            uint index = 0;

            _UnknownAttributes.Clear();
            _UnknownNodes.Clear();

            if (sendNotifications == false)
            {
                _SendNotification = false;
            }

            // Iterate through attributes
            foreach (XAttribute attr in rootNode.Attributes())
            {
                switch (attr.Name.LocalName)
                {
                    case "RouteType":
                        if (string.IsNullOrEmpty(attr.Value)
                                || string.IsNullOrWhiteSpace(attr.Value))
                        {
                            break;
                        }
                        else
                        {
                            // Blank values are skipped. Otherwise the value is parsed with en-US
                            // rules and none of the following is caught here: non-numeric text
                            // throws FormatException and values above 255 throw OverflowException.
                            // Values 2..255 are clamped to 1 by the setter.
                            RouteType = Convert.ToByte(attr.Value, new CultureInfo("en-US"));
                        }
                        break;
                    case "XmlArrayIndex":
                        if (string.IsNullOrEmpty(attr.Value)
                                || string.IsNullOrWhiteSpace(attr.Value))
                        {
                            break;
                        }
                        else
                        {
                            index = Convert.ToUInt32(attr.Value, new CultureInfo("en-US"));
                        }
                        break;
                    default:
                        _UnknownAttributes.Add(attr);
                        break;
                }
            }

            // Iterate through child nodes
            foreach (XElement node in rootNode.Elements())
            {
                switch (node.Name.LocalName)
                {
                    case "Channel":
                    case "Channel_Channel":
                        retVal = base.FromXml(node, "", isCopy, sendNotifications);
                        if (retVal == false) { return retVal; }
                        break;
                    case "Gate":
                    case "Gate_Gate":
                        retVal = _Gate.FromXml(node, "", isCopy, sendNotifications);
                        if (retVal == false) { return retVal; }
                        break;
                    case "Zone":
                    case "Zone_Zone":
                        // A zone element needs an XmlArrayIndex from 0 to 11. A missing,
                        // unparseable or out-of-range index fails the whole load with false rather
                        // than skipping that zone: XmlArrayIndex="12" returns false. Zones are
                        // loaded into the existing slot objects, not replaced.
                        XAttribute zoneIndexAttr = node.Attributes("XmlArrayIndex").FirstOrDefault();
                        if (zoneIndexAttr == null
                                || !uint.TryParse(zoneIndexAttr.Value, NumberStyles.Integer, new CultureInfo("en-US"), out index)
                                || index >= _Zone.Length
                                || _Zone[index] == null)
                        {
                            retVal = false;
                            return retVal;
                        }
                        retVal = _Zone[index].FromXml(node, "", isCopy, sendNotifications);
                        if (retVal == false) { return retVal; }
                        break;
                    case "PostGateMeter":
                    case "PostGateMeter_PostGateMeter":
                        retVal = _PostGateMeter.FromXml(node, "", isCopy, sendNotifications);
                        if (retVal == false) { return retVal; }
                        break;

                    default:
                        // Unrecognised child elements are stored so ToXml can write them back
                        // unchanged.
                        _UnknownNodes.Add(node);
                        break;
                }
            }

            if (sendNotifications == false)
            {
                _SendNotification = true;
                OnPropertyChanged("CVoiceLift");
            }
            return retVal;
        }

        #endregion

        /// <summary>
        /// Drops the retained unknown XML here and in every child, so the next ToXml writes only
        /// the data this model holds.
        /// </summary>
        public override void ClearExtraNodes()
        {
            _UnknownNodes.Clear();
            _UnknownAttributes.Clear();


            _Gate.ClearExtraNodes();
            _Zone[0].ClearExtraNodes();
            _Zone[1].ClearExtraNodes();
            _Zone[2].ClearExtraNodes();
            _Zone[3].ClearExtraNodes();
            _Zone[4].ClearExtraNodes();
            _Zone[5].ClearExtraNodes();
            _Zone[6].ClearExtraNodes();
            _Zone[7].ClearExtraNodes();
            _Zone[8].ClearExtraNodes();
            _Zone[9].ClearExtraNodes();
            _Zone[10].ClearExtraNodes();
            _Zone[11].ClearExtraNodes();
            _PostGateMeter.ClearExtraNodes();
        }

        #endregion

        #region Helper Methods

        /// <summary>
        /// The range test is what rejects input: 2 returns false. With an increment of 1 the
        /// remainder is always 0, so the increment test passes every in-range value.
        /// </summary>
        protected static bool IsValidRouteType(byte routetype)
        {
            bool retVal = true;

            // Validate min/max
            if (routetype < RouteTypeMin || routetype > RouteTypeMax)
            {
                return false;
            }

            // Validate increment
            if ((routetype % RouteTypeIncrement != 0) && (routetype != RouteTypeMax))
            {
                retVal = false;
            }

            return retVal;
        }

        public bool GateEquals(CGate other)
        {
            return _Gate.Equals(other);
        }

        /// <summary>
        /// Returns false for null or for any length other than twelve. Zones are compared slot by
        /// slot, and the loop stops at the first mismatch.
        /// </summary>
        public bool ZoneEquals(CZone[] other)
        {
            bool retVal = true;
            if (other == null) { return false; }
            if (_Zone.Length != other.Length) { return false; }
            for (int i = 0; i < other.Length; i++)
            {
                retVal = _Zone[i].Equals(other[i]);
                if (retVal == false) break;
            }
            return retVal;
        }

        public bool PostGateMeterEquals(CPostGateMeter other)
        {
            return _PostGateMeter.Equals(other);
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Called by GetObject once the path prefix matches and the target is deeper than this
        /// lift. Base is tried first, then the gate, the zones in slot order and the meter, and the
        /// first non-null result is returned.
        /// </summary>
        protected override CBaseObject GetObjectFromChild(CLocationID locationid)
        {
            CBaseObject retObj = null;
            retObj = base.GetObjectFromChild(locationid);
            if (retObj != null) { return retObj; }

            if (retObj == null)
            {
                retObj = _Gate.GetObject(locationid);
            }
            if (retObj == null)
            {
                for (int i = 0; i < _Zone.Length; i++)
                {
                    retObj = _Zone[i].GetObject(locationid);
                    if (retObj != null) { break; }
                }
            }
            if (retObj == null)
            {
                retObj = _PostGateMeter.GetObject(locationid);
            }

            return retObj;
        }

        /// <summary>
        /// Searches room paths in the same order as GetObjectFromChild: base, the gate, the zones
        /// by slot, then the meter.
        /// </summary>
        protected override Object GetRoomObjectFromChild(CLocationID roomlocationid)
        {
            Object retObj = null;
            retObj = base.GetRoomObjectFromChild(roomlocationid);
            if (retObj != null) { return retObj; }

            if (retObj == null)
            {
                retObj = _Gate.GetRoomObject(roomlocationid);
            }
            if (retObj == null)
            {
                for (int i = 0; i < _Zone.Length; i++)
                {
                    retObj = _Zone[i].GetRoomObject(roomlocationid);
                    if (retObj != null) { break; }
                }
            }
            if (retObj == null)
            {
                retObj = _PostGateMeter.GetRoomObject(roomlocationid);
            }

            return retObj;
        }

        #endregion

        #region Methods
        /// <summary>
        /// With no name, falls back to the base text. With a name, appends the location path and
        /// then the room path as ObjectID|Type pairs: the name "Lift", location nodes (1,2) and
        /// (0,5), and an empty room path give "Lift (1|2 0|5 ) ()".
        /// </summary>
        public override String ToString()
        {
            String temp = Name;

            if (string.IsNullOrEmpty(temp))
            {
                temp = base.ToString();
            }
            else
            {
                temp += " (";
                for (int i = 0; i < LocationID.IDNode.Length; i++)
                {
                    temp += $"{LocationID.IDNode[i].ObjectID}|{LocationID.IDNode[i].Type} ";
                }
                temp += ")";
                temp += " (";
                for (int i = 0; i < RoomLocationID.IDNode.Length; i++)
                {
                    temp += $"{RoomLocationID.IDNode[i].ObjectID}|{RoomLocationID.IDNode[i].Type} ";
                }
                temp += ")";
            }
            return temp;
        }
        #endregion

        #region Extended Partial Methods

        /// <summary>
        /// Zones holds the same CZone instances as the array at the moment of the call, so edits
        /// through either reach the same zones. Later reassignments of array slots do not change
        /// Zones. The meter type is set before the base initializer runs.
        /// </summary>
        public override void ExtInitializer()
        {
            Zones = new ObservableCollection<CZone>();
            for (int i = 0; i < Zone.Length; i++)
            {
                Zones.Add(Zone[i]);
            }

            PostGateMeter.MeterType = 8;
            base.ExtInitializer();
        }


        #endregion

        #region Dispose

        /// <summary>
        /// Standard dispose pattern. The class declares no finalizer and the hook below has nothing
        /// to release, so this only calls the hook and suppresses finalization.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// An override point for subclasses; it does nothing in this class.
        /// </summary>
        protected virtual void Dispose(Boolean disposing)
        {
        }
        #endregion


        #region CVoiceLift Code

        /// <summary>
        /// Filled by ExtInitializer. The setter is private, so only this class can replace the
        /// collection itself.
        /// </summary>
        public ObservableCollection<CZone> Zones { get; private set; }

        #endregion
	}
}
