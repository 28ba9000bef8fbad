/*
 * Holds one bend of a flow-view line as decimal X and Y plus the room path naming it, and carries
 * that through defaults, copying, comparison, room-path lookups and XML. Room calls are gated by
 * GetRoomObject, which answers only for this object's exact path; GetRoomValue and SetRoomValue
 * serve X and Y by property id and leave other ids to the base. ToXml writes the coordinates as
 * en-US attributes and the path as a child element, and FromXml reads them back while keeping
 * anything unrecognised for the next write. The path itself is filled in by SetRoomLocationNodes.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;

namespace WeldeNor
{
    /// <summary>
    /// One bend of a flow-view line: X and Y on the room's canvas. Like the line itself it lives in
    /// the room database only, so it has a room path and no device path.
    /// </summary>
    public class CFVLineElbow : CBaseObject, INotifyPropertyChanged
    {
        private decimal _X;
        private decimal _Y;
        /// <summary>
        /// Exists from construction, so the methods below use it without a null check.
        /// </summary>
        private CLocationID _RoomLocationID = new CLocationID();

        /// <summary>
        /// The Constructor for the CFVLineElbow class
        /// </summary>
        public CFVLineElbow()
            : base()
        {
            // Running defaults here means a new elbow starts at X = 0, Y = 0.
            SetDefaultValues();
        }

        /// <summary>
        /// The copy constructor for the CFVLineElbow class
        /// </summary>
        public CFVLineElbow(CFVLineElbow fvlineelbow)
            : this()
        {
            // Defaults come from this() first; a null fvlineelbow makes SetValues return early,
            // leaving the elbow at 0, 0.
            SetValues(fvlineelbow);
        }

        public override Constants.EDataType DataType
        {
            get { return Constants.EDataType.FVLineElbow; }
        }

        public virtual decimal X
        {
            get { return _X; }
            set
            {
                if (value == _X)
                {
                    return;
                }
                _X = value;
                OnPropertyChanged("X");
            }
        }

        public virtual decimal Y
        {
            get { return _Y; }
            set
            {
                // Because 2.0M == 2M, assigning a value that differs only in scale is dropped with
                // no notification, and the stored scale decides what ToXml writes.
                if (value == _Y)
                {
                    return;
                }
                _Y = value;
                OnPropertyChanged("Y");
            }
        }

        public CLocationID RoomLocationID
        {
            get { return _RoomLocationID; }
            set
            {
                // Every assignment raises a notification, even for the same instance, and the
                // instance is kept by reference.
                _RoomLocationID = value;
                OnPropertyChanged("RoomLocationID");
            }
        }

        public static decimal XDefault { get { return 0M; } }

        public static uint XPropertyID { get { return (uint)Constants.EProperty.X; } }

        public static decimal YDefault { get { return 0M; } }

        public static uint YPropertyID { get { return (uint)Constants.EProperty.Y; } }

        public override void SetDefaultValues()
        {
            base.SetDefaultValues();
            X = XDefault;
            Y = YDefault;
            // The existing path instance is reset in place rather than replaced.
            RoomLocationID.SetDefaultValues();
        }

        public override void SetValues(CBaseObject obj)
        {
            CFVLineElbow temp = obj as CFVLineElbow;
            if (temp == null)
            {
                return;
            }
            base.SetValues(temp);
            X = temp.X;
            Y = temp.Y;
            // Path values go into this elbow's own instance, so source and target do not end up
            // sharing one path object.
            RoomLocationID.SetValues(temp.RoomLocationID);
        }

        public override bool Equals(object other)
        {
            CFVLineElbow temp = other as CFVLineElbow;
            if (temp == null || !base.Equals(other))
            {
                return false;
            }
            // Coordinates compare by decimal value, so 3.0 and 3.00 are equal here; the base data
            // and the room path must match as well.
            return X == temp.X && Y == temp.Y && RoomLocationID.Equals(temp.RoomLocationID);
        }

        public override int GetHashCode()
        {
            // X, Y and the path do not enter the hash, so it stays the same when the elbow moves.
            return base.GetHashCode();
        }

        public override CBaseObject Clone()
        {
            return new CFVLineElbow(this);
        }

        public override object GetRoomValue(CLocationID roomlocationid, uint propertyid)
        {
            if (GetRoomObject(roomlocationid) == null)
            {
                return null;
            }
            if (propertyid == XPropertyID)
            {
                return X;
            }
            if (propertyid == YPropertyID)
            {
                return Y;
            }
            // Property ids other than X and Y fall through to the base, still only for this
            // elbow's own path.
            return base.GetRoomValue(roomlocationid, propertyid);
        }

        public override bool SetRoomValue(CLocationID roomlocationid, uint propertyid, object value)
        {
            if (GetRoomObject(roomlocationid) == null)
            {
                return false;
            }
            if (propertyid == XPropertyID)
            {
                // Converted with en-US, so "7.25" reads as 7.25M and a boxed int 7 as 7M; text
                // that is not a number throws.
                X = Convert.ToDecimal(value, new CultureInfo("en-US"));
                return true;
            }
            if (propertyid == YPropertyID)
            {
                Y = Convert.ToDecimal(value, new CultureInfo("en-US"));
                return true;
            }
            return base.SetRoomValue(roomlocationid, propertyid, value);
        }

        public override bool SetRoomObject(CLocationID roomlocationid, CBaseObject obj)
        {
            // true means the path matched; if obj is not a CFVLineElbow, SetValues returns without
            // copying and the elbow is unchanged.
            if (roomlocationid == null || !RoomLocationID.Equals(roomlocationid))
            {
                return false;
            }
            SetValues(obj);
            return true;
        }

        public override CBaseObject GetRoomObject(CLocationID locationid)
        {
            return RoomLocationID.Equals(locationid) ? this : null;
        }

        /// <summary>
        /// Appends this elbow's node (type FVLineElbow, id ObjectIndex) to the parent's room
        /// path. addParentNode is taken by the signature only: an elbow has no device path.
        /// </summary>
        public override void SetRoomLocationNodes(CIDNode[] nodes, bool addNode = true, bool addParentNode = false)
        {
            if (nodes == null)
            {
                return;
            }
            if (addNode)
            {
                // The caller's array is left as is, since Append builds a new one. Example: [room,
                // line] becomes [room, line, {ObjectID = ObjectIndex, Type = FVLineElbow}]. With
                // addNode false the given array is stored directly.
                nodes = nodes.Append(new CIDNode() { ObjectID = ObjectIndex, Type = (uint)Constants.EDataType.FVLineElbow }).ToArray();
            }
            RoomLocationID.IDNode = nodes;
        }

        public override void RemoveObjectAndChildren(CLocationID locationid, bool exactMatch = false)
        {
            if (locationid == null)
            {
                return;
            }
            if (RoomLocationID.Equals(locationid))
            {
                // exactMatch plays no part; a matching path is replaced by a new CLocationID, so
                // later lookups with the old path miss this elbow.
                RoomLocationID = new CLocationID();
            }
        }

        public override bool SetObjectProperty(string name, object obj)
        {
            switch (name)
            {
                case "X":
                    // Unboxing requires a boxed decimal exactly; passing a boxed double such as
                    // 1.5 throws InvalidCastException.
                    X = (decimal)obj;
                    return true;
                case "Y":
                    Y = (decimal)obj;
                    return true;
                case "RoomLocationID":
                    // Takes the caller's instance by reference, where SetValues copies into the
                    // existing path.
                    RoomLocationID = (CLocationID)obj;
                    return true;
                default:
                    return base.SetObjectProperty(name, obj);
            }
        }

        public override object GetObjectProperty(string name)
        {
            switch (name)
            {
                case "X":
                    return X;
                case "Y":
                    return Y;
                case "RoomLocationID":
                    return RoomLocationID;
                default:
                    return base.GetObjectProperty(name);
            }
        }

        /// <summary>
        /// Writes the element "FVLineElbow", or for example "FVLineElbows_FVLineElbow" when name is
        /// "FVLineElbows".
        /// </summary>
        public override bool ToXml(ref XElement rootNode, string name = "", uint index = 0)
        {
            if (rootNode == null)
            {
                return false;
            }
            bool ret;
            try
            {
                XElement thisNode = new XElement(string.IsNullOrEmpty(name) ? "FVLineElbow" : name + "_FVLineElbow");
                // The caller's index is recorded here and skipped again by FromXml.
                thisNode.SetAttributeValue("XmlArrayIndex", index);
                ret = base.ToXml(ref thisNode, "", 0);
                if (!ret)
                {
                    return ret;
                }
                // Example: X = 4.5M is written as "4.5" whatever the current culture.
                thisNode.SetAttributeValue("X", X.ToString(new CultureInfo("en-US")));
                thisNode.SetAttributeValue("Y", Y.ToString(new CultureInfo("en-US")));
                foreach (XAttribute attrib in _UnknownAttributes)
                {
                    thisNode.SetAttributeValue(attrib.Name, attrib.Value);
                }
                if (RoomLocationID != null)
                {
                    ret = RoomLocationID.ToXml(ref thisNode, "RoomLocationID", 0);
                    if (!ret)
                    {
                        return ret;
                    }
                }
                foreach (XNode node in _UnknownNodes)
                {
                    thisNode.Add(node);
                }
                // rootNode is changed only here, after all writing succeeded, so a failure leaves
                // it as it was.
                rootNode.Add(thisNode);
            }
            catch (ArgumentException)
            {
                ret = false;
            }
            return ret;
        }

        public override bool FromXml(XElement rootNode, string name = "", bool isCopy = false, bool sendNotifications = true)
        {
            Constants.InitPropertyTypeMapping();
            if (rootNode == null)
            {
                return false;
            }
            bool ret = true;
            // Starting from empty lists keeps content from a previous read out of the next write.
            _UnknownAttributes.Clear();
            _UnknownNodes.Clear();
            if (!sendNotifications)
            {
                // The class-named notification at the end replaces per-property ones only when
                // this switch was turned off.
                _SendNotification = false;
            }
            foreach (XAttribute attrib in rootNode.Attributes())
            {
                // Blank X or Y keeps the previous coordinate instead of resetting it;
                // XmlArrayIndex is skipped whether blank or not.
                if (string.IsNullOrWhiteSpace(attrib.Value) && (attrib.Name.LocalName == "X" || attrib.Name.LocalName == "Y" || attrib.Name.LocalName == "XmlArrayIndex"))
                {
                    continue;
                }
                switch (attrib.Name.LocalName)
                {
                    case "X":
                        X = Convert.ToDecimal(attrib.Value, new CultureInfo("en-US"));
                        break;
                    case "Y":
                        Y = Convert.ToDecimal(attrib.Value, new CultureInfo("en-US"));
                        break;
                    case "XmlArrayIndex":
                        break;
                    default:
                        // Any attribute not named X, Y or XmlArrayIndex is kept and written back
                        // unchanged by ToXml.
                        _UnknownAttributes.Add(attrib);
                        break;
                }
            }
            foreach (XElement node in rootNode.Elements())
            {
                switch (node.Name.LocalName)
                {
                    case "BaseObject":
                    case "BaseObject_BaseObject":
                        ret = base.FromXml(node, "", isCopy, sendNotifications);
                        break;
                    case "RoomLocationID":
                    case "RoomLocationID_LocationID":
                        // Reading into a copy keeps the elbow's existing room path instead of the
                        // one in the XML.
                        if (!isCopy)
                        {
                            ret = RoomLocationID.FromXml(node, "", isCopy, sendNotifications);
                        }
                        break;
                    default:
                        _UnknownNodes.Add(node);
                        break;
                }
                // A failed child read stops at once with false; children read before it remain
                // applied.
                if (!ret)
                {
                    return ret;
                }
            }
            if (!sendNotifications)
            {
                _SendNotification = true;
                OnPropertyChanged("CFVLineElbow");
            }
            return ret;
        }

        public override void ClearExtraNodes()
        {
            // Drops kept attributes and elements here and in the path, so the next ToXml writes
            // only known data.
            _UnknownNodes.Clear();
            _UnknownAttributes.Clear();
            RoomLocationID.ClearExtraNodes();
        }

        public bool RoomLocationIDEquals(CLocationID other)
        {
            return RoomLocationID.Equals(other);
        }
    }
}
