/*
 * Holds a command with two coordinates, each clamped to ±75 and kept on a 0.01 grid, plus two
 * location IDs, a message and two flags, and carries it to and from an XML element. Each scalar
 * property setter clamps where it applies, checks the value with a static IsValid* method, keeps
 * the old value if the check fails, and raises PropertyChanged. SetDefaultValues, SetValues, the
 * copy constructor and FromXml all assign through those setters, so the same rules apply
 * everywhere. Attributes and child elements that FromXml does not recognise are kept in
 * _UnknownAttributes and _UnknownNodes and written back by ToXml, so unfamiliar content survives a
 * read-then-write round trip.
 */
using WeldeNor;
using System;
using System.ComponentModel;
using System.Xml.Linq;

namespace WeldeNor
{
    /// <summary>
    /// Each property change is announced through OnPropertyChanged with the property's name, so a
    /// listener sees the clamped or retained value after any assignment that differs from the
    /// current one.
    /// </summary>
    public class CCustomBeamCoordCmd : CBaseObject, ICmd, INotifyPropertyChanged
    {
        /// <summary>
        /// Message is set to empty before SetDefaultValues, so _Message is no longer null when
        /// SetDefaultValues and its base call run. SetDefaultValues then assigns the same text, and
        /// its setter returns early.
        /// </summary>
        public CCustomBeamCoordCmd()
        {
            Message = String.Empty;
            SetDefaultValues();
        }

        /// <summary>
        /// Starts from defaults through this() and then copies every property through SetValues.
        /// </summary>
        public CCustomBeamCoordCmd(CCustomBeamCoordCmd custombeamcoordcmd) : this()
        {
            SetValues(custombeamcoordcmd);
        }

        /// <summary>
        /// Starts from defaults and lets FromXml overlay what the element supplies. Attributes that
        /// are missing or blank keep those defaults, such as X and Y at 1.000.
        /// </summary>
        public CCustomBeamCoordCmd(ref XElement rootNode, string name = "") : this()
        {
            FromXml(rootNode, name);
        }


        public virtual bool SuccessStatus
        {
            get => _SuccessStatus;
            // An equal value returns without a notification. Otherwise PropertyChanged is raised
            // even when the validity check rejects the value and the field stays as it was.
            set
            {
                if (value == _SuccessStatus)
                {
                    return;
                }
                var successstatus = value;
                if (IsValidSuccessStatus(successstatus))
                {
                    _SuccessStatus = successstatus;
                }
                OnPropertyChanged(nameof(SuccessStatus));
            }
        }
        private bool _SuccessStatus = false;

        public virtual string Message
        {
            get => _Message;
            // Text that is null or longer than 256 characters fails IsValidMessage, so the
            // previous message stays while PropertyChanged still fires.
            set
            {
                if (value == _Message)
                {
                    return;
                }
                var message = value;
                if (IsValidMessage(message))
                {
                    _Message = message;
                }
                OnPropertyChanged(nameof(Message));
            }
        }
        private string _Message;

        public virtual bool Boomeranged
        {
            get => _Boomeranged;
            set
            {
                if (value == _Boomeranged)
                {
                    return;
                }
                var boomeranged = value;
                if (IsValidBoomeranged(boomeranged))
                {
                    _Boomeranged = boomeranged;
                }
                OnPropertyChanged(nameof(Boomeranged));
            }
        }
        private bool _Boomeranged = false;

        public virtual decimal X
        {
            get => _X;
            // Clamping runs before validation. For example, 80 becomes 75.000 and is stored, while
            // 12.345 stays in range but fails the 0.01 step check and leaves _X unchanged.
            set
            {
                if (value == _X)
                {
                    return;
                }
                var x = value;
                if (x > 75.000M)
                {
                    x = 75.000M;
                }
                if (x < -75.000M)
                {
                    x = -75.000M;
                }
                if (IsValidX(x))
                {
                    _X = x;
                }
                OnPropertyChanged(nameof(X));
            }
        }
        private decimal _X;

        public virtual decimal Y
        {
            get => _Y;
            // Uses the same order as X: clamp to [-75, 75], then the step check. For example, -90
            // is stored as -75.000.
            set
            {
                if (value == _Y)
                {
                    return;
                }
                var y = value;
                if (y > 75.000M)
                {
                    y = 75.000M;
                }
                if (y < -75.000M)
                {
                    y = -75.000M;
                }
                if (IsValidY(y))
                {
                    _Y = y;
                }
                OnPropertyChanged(nameof(Y));
            }
        }
        private decimal _Y;

        public CLocationID LocationID
        {
            get => _LocationID;
            // Unlike the scalar setters, this stores whatever it is given, null included, with no
            // equality check, and always notifies. ToXml skips a null location ID.
            set
            {
                _LocationID = value;
                OnPropertyChanged(nameof(LocationID));
            }
        }
        private CLocationID _LocationID = new CLocationID();

        public CLocationID RoomLocationID
        {
            get => _RoomLocationID;
            set
            {
                _RoomLocationID = value;
                OnPropertyChanged(nameof(RoomLocationID));
            }
        }
        private CLocationID _RoomLocationID = new CLocationID();

        /// <summary>
        /// Base defaults are restored first, then each property through its setter. X and Y default
        /// to 1.000, which is on the 0.01 grid (1000 % 10 == 0). The location IDs are reset in
        /// place, so the same instances are kept.
        /// </summary>
        public override void SetDefaultValues()
        {
            base.SetDefaultValues();
            SuccessStatus = false;
            Message = "";
            Boomeranged = false;
            X = 1.000M;
            Y = 1.000M;
            LocationID.SetDefaultValues();
            RoomLocationID.SetDefaultValues();
        }

        /// <summary>
        /// An argument of any other type is ignored without an error. Location IDs are copied into
        /// this object's own instances with SetValues rather than taking the source's references.
        /// </summary>
        public override void SetValues(CBaseObject obj)
        {
            if (!(obj is CCustomBeamCoordCmd custombeamcoordcmd))
            {
                return;
            }
            base.SetValues(custombeamcoordcmd);
            SuccessStatus = custombeamcoordcmd.SuccessStatus;
            Message = custombeamcoordcmd.Message;
            Boomeranged = custombeamcoordcmd.Boomeranged;
            X = custombeamcoordcmd.X;
            Y = custombeamcoordcmd.Y;
            LocationID.SetValues(custombeamcoordcmd.LocationID);
            RoomLocationID.SetValues(custombeamcoordcmd.RoomLocationID);
        }

        /// <summary>
        /// Equality needs base equality plus the five scalars and both location IDs. Any other
        /// type, null included, compares unequal.
        /// </summary>
        public override bool Equals(object other)
        {
            if (!(other is CCustomBeamCoordCmd custombeamcoordcmd))
            {
                return false;
            }
            return base.Equals(other)
                && SuccessStatus == custombeamcoordcmd.SuccessStatus
                && Message == custombeamcoordcmd.Message
                && Boomeranged == custombeamcoordcmd.Boomeranged
                && X == custombeamcoordcmd.X
                && Y == custombeamcoordcmd.Y
                && LocationID.Equals(custombeamcoordcmd.LocationID)
                && RoomLocationID.Equals(custombeamcoordcmd.RoomLocationID)
            ;
        }

        /// <summary>
        /// Only base state feeds the hash, so two commands that differ only in these properties
        /// hash alike. Objects that are equal here have already passed base.Equals.
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// Checks base validity and the five scalar properties. The two location IDs take no part
        /// in this result.
        /// </summary>
        public override bool IsValid()
        {
            return base.IsValid()
                && IsValidSuccessStatus(SuccessStatus)
                && IsValidMessage(Message)
                && IsValidBoomeranged(Boomeranged)
                && IsValidX(X)
                && IsValidY(Y)
            ;
        }

        /// <summary>
        /// The copy comes from the copy constructor, so it has its own location ID instances filled
        /// from this one.
        /// </summary>
        public ICmd Clone()
        {
            return new CCustomBeamCoordCmd(this);
        }

        /// <summary>
        /// A fixed tag for this command type through ICmd, whatever the instance's values.
        /// </summary>
        public Constants.EPayloadType PayloadType
        {
            get { return Constants.EPayloadType.CustomBeamCoordCmd; }
        }

        #region XML
        // public overrides

        public override bool ToXml(ref XElement rootNode, string name = "", uint index = 0)
        {
            // Builds a child element named "CustomBeamCoordCmd", or "Beam_CustomBeamCoordCmd" for
            // the name "Beam". It is attached to rootNode only at the end, so any step that
            // returns false leaves rootNode untouched.
            if (rootNode == null)
            {
                return false;
            }
            try
            {
                var elementName = string.IsNullOrEmpty(name) ? "CustomBeamCoordCmd" : name + "_CustomBeamCoordCmd";
                var thisRoot = new XElement(elementName);
                thisRoot.SetAttributeValue("XmlArrayIndex", index);
                // The base part is written into the new element first. If it fails, serialisation
                // stops before any attribute of this class is added.
                var result = base.ToXml(ref thisRoot, "", 0);
                if (!result)
                {
                    return result;
                }
                // SetAttributeValue writes the bools as "true"/"false" and the decimals as
                // culture-invariant text. FromXml reads them back with Convert under en-US rules.
                thisRoot.SetAttributeValue("SuccessStatus", SuccessStatus);
                thisRoot.SetAttributeValue("Message", Message);
                thisRoot.SetAttributeValue("Boomeranged", Boomeranged);
                thisRoot.SetAttributeValue("X", X);
                thisRoot.SetAttributeValue("Y", Y);

                // Attributes kept from the last FromXml are written after the known ones. A
                // recognised name never enters that list, so these cannot overwrite SuccessStatus,
                // X or the others.
                foreach (var unknownAttribute in _UnknownAttributes)
                {
                    thisRoot.SetAttributeValue(unknownAttribute.Name, unknownAttribute.Value);
                }

                if (LocationID != null)
                {
                    result = LocationID.ToXml(ref thisRoot, "LocationID");
                    if (!result)
                    {
                        return result;
                    }
                }

                if (RoomLocationID != null)
                {
                    result = RoomLocationID.ToXml(ref thisRoot, "RoomLocationID");
                    if (!result)
                    {
                        return result;
                    }
                }

                // Unknown child elements from the last FromXml are appended after the location
                // IDs, which keeps content this class does not interpret.
                foreach (var unknownElement in _UnknownNodes)
                {
                    thisRoot.Add(unknownElement);
                }

                rootNode.Add(thisRoot);
                return true;
            }
            catch (ArgumentException)
            {
                // An ArgumentException raised while building the element becomes a false result;
                // other exceptions propagate.
                return false;
            }
        }

        // public overrides

        public override bool FromXml(XElement rootNode, string name = "", bool isCopy = false, bool sendNotifications = true)
        {
            // Returns false for a null root or a failing nested FromXml. Fields parsed before such
            // a failure keep their new values. The unknown lists are cleared first, so they
            // reflect only this element.
            Constants.InitPropertyTypeMapping();
            if (rootNode == null)
            {
                return false;
            }
            bool result = true;
            _UnknownAttributes.Clear();
            _UnknownNodes.Clear();
            // With sendNotifications false, per-property notifications are suppressed during the
            // parse. A single PropertyChanged carrying the class name is raised at the end
            // instead.
            if (!sendNotifications)
            {
                _SendNotification = false;
            }
            // Attributes go through the property setters, so clamping and validation apply:
            // X="100" is stored as 75.000, X="12.345" leaves X unchanged, and a blank or
            // whitespace value skips the property. Text that Convert cannot parse, such as "abc",
            // throws a FormatException that leaves this method.
            foreach (var attribute in rootNode.Attributes())
            {
                switch (attribute.Name.LocalName)
                {
                    case "SuccessStatus":
                        if (string.IsNullOrEmpty(attribute.Value) || String.IsNullOrWhiteSpace(attribute.Value))
                        {
                            break;
                        }
                        {
                            SuccessStatus = Convert.ToBoolean(attribute.Value, new System.Globalization.CultureInfo("en-US"));
                        }
                        break;
                    case "Message":
                        if (string.IsNullOrEmpty(attribute.Value) || String.IsNullOrWhiteSpace(attribute.Value))
                        {
                            break;
                        }
                        {
                            Message = Convert.ToString(attribute.Value, new System.Globalization.CultureInfo("en-US"));
                        }
                        break;
                    case "Boomeranged":
                        if (string.IsNullOrEmpty(attribute.Value) || String.IsNullOrWhiteSpace(attribute.Value))
                        {
                            break;
                        }
                        {
                            Boomeranged = Convert.ToBoolean(attribute.Value, new System.Globalization.CultureInfo("en-US"));
                        }
                        break;
                    case "X":
                        if (string.IsNullOrEmpty(attribute.Value) || String.IsNullOrWhiteSpace(attribute.Value))
                        {
                            break;
                        }
                        {
                            X = Convert.ToDecimal(attribute.Value, new System.Globalization.CultureInfo("en-US"));
                        }
                        break;
                    case "Y":
                        if (string.IsNullOrEmpty(attribute.Value) || String.IsNullOrWhiteSpace(attribute.Value))
                        {
                            break;
                        }
                        {
                            Y = Convert.ToDecimal(attribute.Value, new System.Globalization.CultureInfo("en-US"));
                        }
                        break;
                    // Matching XmlArrayIndex here keeps it out of _UnknownAttributes. There ToXml
                    // would write it after, and so over, the index passed to that call.
                    case "XmlArrayIndex":
                        if (string.IsNullOrEmpty(attribute.Value) || String.IsNullOrWhiteSpace(attribute.Value))
                        {
                            break;
                        }
                        {
                            var xmlarrayindex = Convert.ToUInt32(attribute.Value, new System.Globalization.CultureInfo("en-US"));
                        }
                        break;
                    default:
                        _UnknownAttributes.Add(attribute);
                        break;
                }
            }
            // The child names "", "_", "BaseObject" and "BaseObject_BaseObject" go to the base
            // parser. Each location ID accepts its plain name or that name with a "_LocationID"
            // suffix.
            foreach (XElement node in rootNode.Elements())
            {
                switch (node.Name.LocalName)
                {
                    case "":
                    case "_":
                        result = base.FromXml(node, "", isCopy, sendNotifications);
                        if (!result)
                        {
                            return result;
                        }
                        break;
                    case "LocationID":
                    case "LocationID_LocationID":
                        // With isCopy set, both location IDs keep their current contents and their
                        // XML is skipped. It is still not treated as unknown.
                        if (isCopy) { break; }
                        result = LocationID.FromXml(node, "", isCopy, sendNotifications);
                        if (!result)
                        {
                            return result;
                        }
                        break;
                    case "RoomLocationID":
                    case "RoomLocationID_LocationID":
                        if (isCopy) { break; }
                        result = RoomLocationID.FromXml(node, "", isCopy, sendNotifications);
                        if (!result)
                        {
                            return result;
                        }
                        break;
                    case "BaseObject":
                    case "BaseObject_BaseObject":
                        result = base.FromXml(node, "", isCopy, sendNotifications);
                        if (!result)
                        {
                            return result;
                        }
                        break;
                    default:
                        _UnknownNodes.Add(node);
                        break;
                }
            }
            if (!sendNotifications)
            {
                _SendNotification = true;
                OnPropertyChanged(nameof(CCustomBeamCoordCmd));
            }
            return result;
        }

        // protected validation methods

        protected static bool IsValidSuccessStatus(bool successstatus)
        {
            bool result = true;
            if (successstatus == default(bool))
            {
                if (successstatus != default(bool))
                    result = false;
            }
            return result;
        }

        /// <summary>
        /// Null, or more than 256 characters, fails. The empty default passes.
        /// </summary>
        protected static bool IsValidMessage(string message)
        {
            bool result = true;
            if (message == null || message.Length < 0 || message.Length > 256)
                result = false;
            return result;
        }

        protected static bool IsValidBoomeranged(bool boomeranged)
        {
            bool result = true;
            if (boomeranged == default(bool))
            {
                if (boomeranged != default(bool))
                    result = false;
            }
            return result;
        }

        /// <summary>
        /// Scales to thousandths with Convert.ToInt64, which rounds to the nearest integer, then
        /// requires the range -75000..75000 and a multiple of 10. For 12.34, 12340 % 10 == 0
        /// passes. For 12.345, 12345 % 10 == 5 fails. For -0.005, -5 % 10 == -5 fails. Digits below
        /// the thousandths are rounded first, so 12.3401 becomes 12340 and passes.
        /// </summary>
        protected static bool IsValidX(decimal x)
        {
            bool result = true;
            const decimal xMax = 75.000M;
            const decimal xMin = -75.000M;
            const decimal xInc = 0.010M;
            if ((Convert.ToInt64(x * 1000M) < Convert.ToInt64(xMin * 1000M)) || (Convert.ToInt64(x * 1000M) > Convert.ToInt64(xMax * 1000M)))
                result = false;
            else if ((Convert.ToInt64(x * 1000M) % Convert.ToInt64(xInc * 1000M) != 0) && x != xMax)
                result = false;
            return result;
        }

        /// <summary>
        /// Applies the same rule as IsValidX to Y: -75000..75000 in thousandths and a multiple of
        /// 10. So -74.99 (-74990) passes and 0.001 (1) fails.
        /// </summary>
        protected static bool IsValidY(decimal y)
        {
            bool result = true;
            const decimal yMax = 75.000M;
            const decimal yMin = -75.000M;
            const decimal yInc = 0.010M;
            if ((Convert.ToInt64(y * 1000M) < Convert.ToInt64(yMin * 1000M)) || (Convert.ToInt64(y * 1000M) > Convert.ToInt64(yMax * 1000M)))
                result = false;
            else if ((Convert.ToInt64(y * 1000M) % Convert.ToInt64(yInc * 1000M) != 0) && y != yMax)
                result = false;
            return result;
        }

        #endregion members

        /// <summary>
        /// Delegates to CLocationID.Equals, so the comparison follows CLocationID's own rules.
        /// RoomLocationIDEquals below does the same for the room ID.
        /// </summary>
        public bool LocationIDEquals(CLocationID other)
        {
            return LocationID.Equals(other);
        }

        public bool RoomLocationIDEquals(CLocationID other)
        {
            return RoomLocationID.Equals(other);
        }
    }
}
