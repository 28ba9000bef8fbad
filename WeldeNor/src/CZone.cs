/*
 * Models a zone that has an on/off flag and an attenuation and sits at two addresses, a device
 * path and a room path, each an array of ID nodes. The setters clamp values to the static ranges
 * and drop an attenuation that is off the increment grid. SetValues, SetValue, SetObjectProperty
 * and FromXml all go through those setters. Device-path lookups match by prefix, room-path lookups
 * need exact equality, and the value accessors resolve the address before dispatching on a
 * property ID through GetOwnValue and SetOwnValue.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;

namespace WeldeNor
{
    /// <summary>
    /// One zone of a voice-lift block: whether it is on and how much it is attenuated. It is
    /// addressed by its device path (LocationID) and its room path (RoomLocationID).
    /// </summary>
    public class CZone : CBaseObject, INotifyPropertyChanged
    {
        /// <summary>
        /// Changed only through the Attenuation setter in this class, which clamps the value and
        /// checks it against the grid.
        /// </summary>
        private decimal _Attenuation;
        private byte _Enable;
        /// <summary>
        /// The zone's device path, built by SetLocationNodes and matched by prefix in GetObject.
        /// </summary>
        private CLocationID _LocationID = new CLocationID();
        /// <summary>
        /// The zone's room path, built by SetRoomLocationNodes and matched only by exact equality
        /// in GetRoomObject.
        /// </summary>
        private CLocationID _RoomLocationID = new CLocationID();

        /// <summary>
        /// The Constructor for the CZone class
        /// </summary>
        public CZone()
            : base()
        {
            SetDefaultValues();
        }

        /// <summary>
        /// The copy constructor for the CZone class
        /// </summary>
        public CZone(CZone zone)
            : this()
        {
            // Defaults are set by the chained constructor before SetValues copies into this zone's
            // own location objects.
            SetValues(zone);
        }

        public override Constants.EDataType DataType
        {
            get { return Constants.EDataType.Zone; }
        }

        /// <summary>
        /// Clamped to the attenuation range; a value off the increment grid is not stored, but
        /// PropertyChanged is still raised.
        /// </summary>
        public virtual decimal Attenuation
        {
            get { return _Attenuation; }
            set
            {
                // An unchanged value returns before clamping, so no notification is raised.
                if (value == _Attenuation)
                {
                    return;
                }
                // A value below AttenuationMin becomes AttenuationMin, which is on the grid
                // because its distance from the minimum is 0, so it is stored. A value half an
                // increment above AttenuationMin is in range but leaves a remainder, so the old
                // value is kept.
                decimal propTmp = Math.Min(Math.Max(value, AttenuationMin), AttenuationMax);
                if (IsValidAttenuation(propTmp))
                {
                    _Attenuation = propTmp;
                }
                OnPropertyChanged("Attenuation");
            }
        }

        /// <summary>
        /// Clamped to 0..1.
        /// </summary>
        public virtual byte Enable
        {
            get { return _Enable; }
            set
            {
                if (value == _Enable)
                {
                    return;
                }
                // Any value above 1, for example 5, becomes 1. The clamp can only produce 0 or 1,
                // so the validity check after it always passes.
                byte propTmp = Math.Min(Math.Max(value, EnableMin), EnableMax);
                if (IsValidEnable(propTmp))
                {
                    _Enable = propTmp;
                }
                OnPropertyChanged("Enable");
            }
        }

        public CLocationID LocationID
        {
            get { return _LocationID; }
            set
            {
                // No equality check here; the given object is stored and shared with the caller.
                _LocationID = value;
                OnPropertyChanged("LocationID");
            }
        }

        public CLocationID RoomLocationID
        {
            get { return _RoomLocationID; }
            set
            {
                _RoomLocationID = value;
                OnPropertyChanged("RoomLocationID");
            }
        }

        public static decimal AttenuationMax { get { return Constants.AttenuationMax; } }

        public static decimal AttenuationMin { get { return Constants.AttenuationMin; } }

        public static decimal AttenuationDefault { get { return Constants.AttenuationDefault; } }

        public static decimal AttenuationIncrement { get { return Constants.AttenuationIncrement; } }

        public static uint AttenuationPropertyID { get { return (uint)Constants.EOverriddenProperty.ZoneAttenuation; } }

        public static byte EnableMax { get { return 1; } }

        public static byte EnableMin { get { return 0; } }

        public static byte EnableDefault { get { return 1; } }

        public static uint EnablePropertyID { get { return (uint)Constants.EOverriddenProperty.ZoneEnable; } }

        public override void SetDefaultValues()
        {
            base.SetDefaultValues();
            Attenuation = AttenuationDefault;
            Enable = EnableDefault;
            // Both paths are reset in place, so the location objects keep their identity.
            LocationID.SetDefaultValues();
            RoomLocationID.SetDefaultValues();
        }

        public override void SetValues(CBaseObject obj)
        {
            CZone temp = obj as CZone;
            // A null argument or one of another type is ignored, and nothing is copied.
            if (temp == null)
            {
                return;
            }
            base.SetValues(temp);
            Attenuation = temp.Attenuation;
            Enable = temp.Enable;
            // The locations are copied into this zone's own objects, not assigned by reference.
            LocationID.SetValues(temp.LocationID);
            RoomLocationID.SetValues(temp.RoomLocationID);
        }

        public override bool Equals(object other)
        {
            CZone temp = other as CZone;
            if (temp == null || !base.Equals(other))
            {
                return false;
            }
            // Attenuation is compared as a decimal, so values such as 1.0 and 1.00 count as equal.
            return Attenuation == temp.Attenuation
                && Enable == temp.Enable
                && LocationID.Equals(temp.LocationID)
                && RoomLocationID.Equals(temp.RoomLocationID);
        }

        public override int GetHashCode()
        {
            // Only the base part feeds the hash, so zones differing in this class's fields alone
            // can collide.
            return base.GetHashCode();
        }

        public override bool IsValid()
        {
            // Checks the stored values against the same ranges the setters use; the two paths are
            // not checked.
            return base.IsValid() && IsValidAttenuation(Attenuation) && IsValidEnable(Enable);
        }

        /// <summary>
        /// Appends this zone's node (type Zone, id ObjectIndex) to the parent's path.
        /// </summary>
        public virtual void SetLocationNodes(CIDNode[] nodes, bool addNode = true)
        {
            if (nodes == null)
            {
                return;
            }
            // Example: parent nodes [A, B] give LocationID [A, B, Z], where Z has ObjectID set to
            // ObjectIndex and type Zone. With addNode false the path is left unchanged. ToArray
            // builds a new array, so the parent's array is not modified.
            if (addNode)
            {
                LocationID.IDNode = nodes.Append(new CIDNode() { ObjectID = ObjectIndex, Type = (uint)Constants.EDataType.Zone }).ToArray();
            }
        }

        /// <summary>
        /// This zone's path must be a prefix of the requested one; an equal path returns this zone.
        /// A zone has no children, so a longer path finds nothing.
        /// </summary>
        public override CBaseObject GetObject(CLocationID locationid)
        {
            // Example with zone path [A, B, Z]: [A, B] is shorter and returns null. [A, B, Y]
            // fails the node comparison and returns null. [A, B, Z] returns this zone. [A, B, Z,
            // X] goes to GetObjectFromChild.
            if (locationid == null || LocationID.IDNode.Length > locationid.IDNode.Length)
            {
                return null;
            }
            for (int i = 0; i < LocationID.IDNode.Length; i++)
            {
                if (!LocationID.IDNode[i].Equals(locationid.IDNode[i]))
                {
                    return null;
                }
            }
            return locationid.IDNode.Length == LocationID.IDNode.Length ? this : GetObjectFromChild(locationid);
        }

        public override bool SetObject(CLocationID locationid, CBaseObject obj)
        {
            // Requires an exact path match, not a prefix. On a match, SetValues copies obj, and
            // true is returned even when obj is not a CZone and nothing was copied.
            if (locationid == null || !LocationID.Equals(locationid))
            {
                return false;
            }
            SetValues(obj);
            return true;
        }

        public override bool SetRoomObject(CLocationID roomlocationid, CBaseObject obj)
        {
            // Same rule as SetObject, applied to the room path.
            if (roomlocationid == null || !RoomLocationID.Equals(roomlocationid))
            {
                return false;
            }
            SetValues(obj);
            return true;
        }

        public override object GetValue(CLocationID locationid, uint propertyid)
        {
            // Only an exact device-path match reaches GetOwnValue. A prefix, a longer path or an
            // unknown property ID gives null.
            return GetObject(locationid) == this ? GetOwnValue(propertyid) : null;
        }

        public override object GetRoomValue(CLocationID roomlocationid, uint propertyid)
        {
            return GetRoomObject(roomlocationid) == this ? GetOwnValue(propertyid) : null;
        }

        public override bool SetValue(CLocationID locationid, uint propertyid, object value)
        {
            if (GetObject(locationid) != this)
            {
                return false;
            }
            // Attenuation and Enable are handled here. Any other ID, ObjectIndex included, goes to
            // the base class with the same location.
            return SetOwnValue(propertyid, value) || base.SetValue(locationid, propertyid, value);
        }

        public override bool SetRoomValue(CLocationID roomlocationid, uint propertyid, object value)
        {
            if (GetRoomObject(roomlocationid) != this)
            {
                return false;
            }
            // Same split as SetValue, resolved by exact room-path match.
            return SetOwnValue(propertyid, value) || base.SetRoomValue(roomlocationid, propertyid, value);
        }

        public override CBaseObject Clone()
        {
            return new CZone(this);
        }

        public override CBaseObject GetRoomObject(CLocationID locationid)
        {
            // Room lookups need exact equality; unlike GetObject there is no prefix walk and no
            // child search.
            return RoomLocationID.Equals(locationid) ? this : null;
        }

        /// <summary>
        /// With addParentNode the whole device path of the zone is appended to the room nodes,
        /// otherwise only its own last node (LocationID must then hold a node).
        /// </summary>
        public override void SetRoomLocationNodes(CIDNode[] nodes, bool addNode = true, bool addParentNode = false)
        {
            if (nodes == null)
            {
                return;
            }
            // Example with room nodes [R] and LocationID [A, B, Z]: addParentNode gives [R, A, B,
            // Z] and takes precedence over addNode. addNode alone gives [R, Z]. With neither flag,
            // the room path becomes the given nodes as they are.
            CIDNode[] newnodes = nodes;
            if (addParentNode)
            {
                newnodes = nodes.Concat(LocationID.IDNode).ToArray();
            }
            else if (addNode)
            {
                newnodes = nodes.Append(LocationID.IDNode[^1]).ToArray();
            }
            RoomLocationID.IDNode = newnodes;
        }

        public override void RemoveObjectAndChildren(CLocationID locationid, bool exactMatch = false)
        {
            if (locationid == null)
            {
                return;
            }
            // A path equal to either address replaces that address with a new empty CLocationID
            // rather than resetting it in place, so holders of the old object keep its nodes. One
            // call can clear both addresses.
            if (LocationID.Equals(locationid))
            {
                LocationID = new CLocationID();
            }
            if (RoomLocationID.Equals(locationid))
            {
                RoomLocationID = new CLocationID();
            }
        }

        public override bool SetObjectProperty(string name, object obj)
        {
            // Values are unboxed by cast, so a boxed value of another type, such as an int for
            // Enable, throws InvalidCastException. Names not listed here go to the base class.
            switch (name)
            {
                case "Attenuation":
                    Attenuation = (decimal)obj;
                    return true;
                case "Enable":
                    Enable = (byte)obj;
                    return true;
                case "LocationID":
                    LocationID = (CLocationID)obj;
                    return true;
                case "RoomLocationID":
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
                case "Attenuation":
                    return Attenuation;
                case "Enable":
                    return Enable;
                case "LocationID":
                    return LocationID;
                case "RoomLocationID":
                    return RoomLocationID;
                default:
                    return base.GetObjectProperty(name);
            }
        }

        /// <summary>
        /// Writes the element "Zone", or for example "Zone_Zone" when name is "Zone".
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
                XElement thisNode = new XElement(string.IsNullOrEmpty(name) ? "Zone" : name + "_Zone");
                thisNode.SetAttributeValue("XmlArrayIndex", index);
                ret = base.ToXml(ref thisNode, "", 0);
                if (!ret)
                {
                    return ret;
                }
                // The en-US culture gives a period as the decimal separator, matching the culture
                // FromXml parses with.
                thisNode.SetAttributeValue("Attenuation", Attenuation.ToString(new CultureInfo("en-US")));
                thisNode.SetAttributeValue("Enable", Enable);
                // Unknown attributes are written before the children; SetAttributeValue replaces
                // any attribute of the same name already set.
                foreach (XAttribute attrib in _UnknownAttributes)
                {
                    thisNode.SetAttributeValue(attrib.Name, attrib.Value);
                }
                // The && short-circuits: if LocationID fails, RoomLocationID is not written and
                // the method returns before thisNode is added to rootNode.
                ret = LocationID.ToXml(ref thisNode, "LocationID", 0) && RoomLocationID.ToXml(ref thisNode, "RoomLocationID", 0);
                if (!ret)
                {
                    return ret;
                }
                foreach (XNode node in _UnknownNodes)
                {
                    thisNode.Add(node);
                }
                // The element is added only after every part succeeds, so a failure leaves nothing
                // under rootNode.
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
            // Cleared so a repeated read does not keep the earlier document's unknown content.
            _UnknownAttributes.Clear();
            _UnknownNodes.Clear();
            // Per-property events are suppressed during the read; a single "CZone" event follows
            // at the end.
            if (!sendNotifications)
            {
                _SendNotification = false;
            }
            foreach (XAttribute attrib in rootNode.Attributes())
            {
                switch (attrib.Name.LocalName)
                {
                    case "Attenuation":
                        if (!string.IsNullOrWhiteSpace(attrib.Value))
                        {
                            // The parsed value still passes through the setter, so an out-of-range
                            // number in the file is clamped and an off-grid one is dropped.
                            Attenuation = Convert.ToDecimal(attrib.Value, new CultureInfo("en-US"));
                        }
                        break;
                    case "Enable":
                        if (!string.IsNullOrWhiteSpace(attrib.Value))
                        {
                            // "2" is clamped to 1 by the setter, while "256" does not fit in a
                            // byte, so Convert.ToByte throws to the caller.
                            Enable = Convert.ToByte(attrib.Value, new CultureInfo("en-US"));
                        }
                        break;
                    case "XmlArrayIndex":
                        break;
                    default:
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
                    case "LocationID":
                    case "LocationID_LocationID":
                        // With isCopy set, both paths are left unchanged, so a zone filled from
                        // another zone's XML keeps its own addresses.
                        if (!isCopy)
                        {
                            ret = LocationID.FromXml(node, "", isCopy, sendNotifications);
                        }
                        break;
                    case "RoomLocationID":
                    case "RoomLocationID_LocationID":
                        if (!isCopy)
                        {
                            ret = RoomLocationID.FromXml(node, "", isCopy, sendNotifications);
                        }
                        break;
                    default:
                        _UnknownNodes.Add(node);
                        break;
                }
                // The first child that fails stops the read and returns false.
                if (!ret)
                {
                    return ret;
                }
            }
            if (!sendNotifications)
            {
                _SendNotification = true;
                OnPropertyChanged("CZone");
            }
            return ret;
        }

        public override void ClearExtraNodes()
        {
            // Also clears the extra content held by both location objects.
            _UnknownNodes.Clear();
            _UnknownAttributes.Clear();
            LocationID.ClearExtraNodes();
            RoomLocationID.ClearExtraNodes();
        }

        protected static bool IsValidAttenuation(decimal attenuation)
        {
            // The decimal remainder is exact, so a value a whole number of increments above
            // AttenuationMin gives 0 and passes, with no floating-point rounding.
            return attenuation >= AttenuationMin && attenuation <= AttenuationMax
                && (attenuation - AttenuationMin) % AttenuationIncrement == 0;
        }

        protected static bool IsValidEnable(byte enable)
        {
            return enable >= EnableMin && enable <= EnableMax;
        }

        public bool LocationIDEquals(CLocationID other)
        {
            return LocationID.Equals(other);
        }

        public bool RoomLocationIDEquals(CLocationID other)
        {
            return RoomLocationID.Equals(other);
        }

        private object GetOwnValue(uint propertyid)
        {
            if (propertyid == AttenuationPropertyID)
            {
                return Attenuation;
            }
            if (propertyid == EnablePropertyID)
            {
                return Enable;
            }
            // Any ID other than these three gives null, which GetValue and GetRoomValue pass on.
            return propertyid == CBaseObject.ObjectIndexPropertyID ? ObjectIndex : null;
        }

        private bool SetOwnValue(uint propertyid, object value)
        {
            if (propertyid == AttenuationPropertyID)
            {
                // Values are converted rather than cast, so a string such as "1.5" is parsed in
                // en-US. The setter may then clamp or drop it, yet true is returned because the ID
                // was handled.
                Attenuation = Convert.ToDecimal(value, new CultureInfo("en-US"));
                return true;
            }
            if (propertyid == EnablePropertyID)
            {
                Enable = Convert.ToByte(value, new CultureInfo("en-US"));
                return true;
            }
            return false;
        }
    }
}
