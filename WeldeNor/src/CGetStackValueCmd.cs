/*
 * Holds the fields of a get-stack-value command behind change-notifying setters, and converts the
 * object to and from an XML element. Each setter stores a value only when its IsValid check
 * passes, yet still raises PropertyChanged, and SetDefaultValues, SetValues and FromXml all write
 * through these setters. ToXml writes the base data first, then the scalar fields as attributes,
 * the optional XBinaryBlobData wrapper and the nested StackLocationID. It also writes back any
 * attributes or child elements that the last FromXml call did not recognise, so unknown content
 * survives a read-write round trip. FromXml reverses this and, when asked, clears
 * _SendNotification while it reads, then raises one summary event.
 */
using System.Linq;
using System;
using System.Xml.Linq;
using System.Globalization;
using System.ComponentModel;
using static WeldeNor.Constants;

namespace WeldeNor
{
    /// <summary>
    /// Implements ICmd with PayloadType GetStackValueCmd, and Clone returns an independent copy
    /// that has its own blob array.
    /// </summary>
    public class CGetStackValueCmd : CBaseObject, ICmd, INotifyPropertyChanged
    {
        /// <summary>
        /// Created with the object so that SetDefaultValues, SetValues and FromXml can write into
        /// it in place. The StackLocationID setter can replace it, and ToXml skips it when it is
        /// null.
        /// </summary>
        private CLocationID _StackLocationID = new CLocationID();
        public CGetStackValueCmd()
            : base()
        {
            // The blob and message fields start out null, and their validators reject null, so
            // they get non-null values before SetDefaultValues runs.
            BinaryBlobData = Array.Empty<Byte>();
            Message = string.Empty;
            SetDefaultValues();
        }
        public CGetStackValueCmd(CGetStackValueCmd getstackvaluecmd)
            : this()
        {
            // this() has already applied the defaults, so SetValues overwrites them from the
            // source. A null source leaves the defaults in place.
            SetValues(getstackvaluecmd);
        }
        public CGetStackValueCmd(ref XElement rootNode, string name = "")
            : this()
        {
            // rootNode is passed by ref but is only read. Format errors thrown by FromXml
            // propagate out of this constructor.
            FromXml(rootNode, name);
        }
        #region PROPERTIES
        private uint _BinaryBlobDataLength = 0;
        public virtual uint BinaryBlobDataLength
        {
            get { return _BinaryBlobDataLength; }
            set
            {
                // Returning early on an equal value means no PropertyChanged event is raised when
                // nothing changes. The other guarded setters follow the same pattern.
                if (value == _BinaryBlobDataLength)
                    return;
                var tempValue = value;
                if (tempValue > UInt32.MaxValue)
                    tempValue = UInt32.MaxValue;
                if (tempValue < 0)
                    tempValue = 0;
                // A rejected value is not stored, but the notification below still fires, so
                // listeners can see an event while the old value stays.
                if (IsValidBinaryBlobDataLength(tempValue))
                {
                    _BinaryBlobDataLength = tempValue;
                }
                OnPropertyChanged("BinaryBlobDataLength");
            }
        }

        /// <summary>
        /// Kept separate from BinaryBlobDataLength. No code here keeps the stored length in step
        /// with the array's Length.
        /// </summary>
        private Byte[] _BinaryBlobData;
        public virtual Byte[] BinaryBlobData
        {
            get { return _BinaryBlobData; }
            set
            {
                // Compares references, not contents, so assigning a new array with identical bytes
                // still stores it and raises the event.
                if (value == _BinaryBlobData)
                    return;
                var tempValue = value;
                // IsValidBinaryBlobData rejects null, so assigning null keeps the previous array.
                if (IsValidBinaryBlobData(tempValue))
                {
                    _BinaryBlobData = tempValue;
                }
                OnPropertyChanged("BinaryBlobData");
            }
        }

        private XElement _XBinaryBlobData;
        /// <summary>
        /// Raw XML payload with no validation and no equality guard. ToXml writes it inside an
        /// XBinaryBlobData wrapper, and it takes no part in Equals, IsValid, SetValues or
        /// SetDefaultValues.
        /// </summary>
        public XElement XBinaryBlobData
        {
            get { return _XBinaryBlobData; }
            set
            {
                _XBinaryBlobData = value;
                OnPropertyChanged("XBinaryBlobData");
            }
        }

        private bool _SuccessStatus = false;
        public virtual bool SuccessStatus
        {
            get { return _SuccessStatus; }
            set
            {
                if (value == _SuccessStatus)
                    return;
                var tempValue = value;
                if (IsValidSuccessStatus(tempValue))
                {
                    _SuccessStatus = tempValue;
                }
                OnPropertyChanged("SuccessStatus");
            }
        }

        private uint _PropertyID = 0;
        public virtual uint PropertyID
        {
            get { return _PropertyID; }
            set
            {
                if (value == _PropertyID)
                    return;
                var tempValue = value;
                if (tempValue > UInt32.MaxValue)
                    tempValue = UInt32.MaxValue;
                if (tempValue < 0)
                    tempValue = 0;
                if (IsValidPropertyID(tempValue))
                {
                    _PropertyID = tempValue;
                }
                OnPropertyChanged("PropertyID");
            }
        }

        private Byte _PropertyTypeID = 0;
        public virtual Byte PropertyTypeID
        {
            get { return _PropertyTypeID; }
            set
            {
                if (value == _PropertyTypeID)
                    return;
                var tempValue = value;
                if (tempValue > byte.MaxValue)
                    tempValue = byte.MaxValue;
                if (tempValue < byte.MinValue)
                    tempValue = byte.MinValue;
                if (IsValidPropertyTypeID(tempValue))
                {
                    _PropertyTypeID = tempValue;
                }
                OnPropertyChanged("PropertyTypeID");
            }
        }

        private string _Message;
        public virtual string Message
        {
            get { return _Message; }
            set
            {
                if (value == _Message)
                    return;
                var tempValue = value;
                // IsValidMessage rejects null and any text longer than 256 characters. For
                // example, a 300-character string is dropped and Message keeps its old text, while
                // PropertyChanged still reports Message.
                if (IsValidMessage(tempValue))
                {
                    _Message = tempValue;
                }
                OnPropertyChanged("Message");
            }
        }

        private ushort _PropertyIndex = 0;
        public virtual ushort PropertyIndex
        {
            get { return _PropertyIndex; }
            set
            {
                if (value == _PropertyIndex)
                    return;
                var tempValue = value;
                if (tempValue > ushort.MaxValue)
                    tempValue = ushort.MaxValue;
                if (tempValue < ushort.MinValue)
                    tempValue = ushort.MinValue;
                if (IsValidPropertyIndex(tempValue))
                {
                    _PropertyIndex = tempValue;
                }
                OnPropertyChanged("PropertyIndex");
            }
        }

        private bool _Boomeranged = false;
        public virtual bool Boomeranged
        {
            get { return _Boomeranged; }
            set
            {
                if (value == _Boomeranged)
                    return;
                var tempValue = value;
                if (IsValidBoomeranged(tempValue))
                {
                    _Boomeranged = tempValue;
                }
                OnPropertyChanged("Boomeranged");
            }
        }

        /// <summary>
        /// Unlike the other properties, this setter stores any value, including null, and raises
        /// the event even when the same reference is assigned.
        /// </summary>
        public CLocationID StackLocationID
        {
            get { return _StackLocationID; }
            set
            {
                _StackLocationID = value;
                OnPropertyChanged("StackLocationID");
            }
        }

        #endregion
        #region FUNCTIONS

        /// <summary>
        /// Resets each scalar field through its setter. StackLocationID is reset in place rather
        /// than replaced, so anyone holding that instance sees the reset.
        /// </summary>
        public override void SetDefaultValues()
        {
            base.SetDefaultValues();
            BinaryBlobDataLength = 0;
            // Array.Empty returns a shared cached instance. After the constructor has already
            // assigned it, the setter sees the same reference and returns without raising an
            // event.
            BinaryBlobData = System.Array.Empty<byte>();
            SuccessStatus = false;
            PropertyID = 0;
            PropertyTypeID = 0;
            Message = "";
            PropertyIndex = 0;
            Boomeranged = false;
            StackLocationID.SetDefaultValues();
        }

        public override void SetValues(CBaseObject obj)
        {
            if (obj == null) return;
            // A null argument or an object of another type is ignored, and this instance stays
            // unchanged.
            if (obj is not CGetStackValueCmd otherCGetStackValueCmd) return;
            base.SetValues(otherCGetStackValueCmd);
            BinaryBlobDataLength = otherCGetStackValueCmd.BinaryBlobDataLength;
            // Allocates a fresh array and copies the bytes into it, so the copy and the source
            // never share a blob. For example, a 4-byte source blob produces a new 4-byte array
            // with the same contents.
            BinaryBlobData = new Byte[otherCGetStackValueCmd.BinaryBlobData.Length];
            otherCGetStackValueCmd.BinaryBlobData.CopyTo(BinaryBlobData, 0);
            SuccessStatus = otherCGetStackValueCmd.SuccessStatus;
            PropertyID = otherCGetStackValueCmd.PropertyID;
            PropertyTypeID = otherCGetStackValueCmd.PropertyTypeID;
            Message = otherCGetStackValueCmd.Message;
            PropertyIndex = otherCGetStackValueCmd.PropertyIndex;
            Boomeranged = otherCGetStackValueCmd.Boomeranged;
            // Copies into the existing CLocationID instead of taking the source's instance.
            StackLocationID.SetValues(otherCGetStackValueCmd.StackLocationID);
        }

        /// <summary>
        /// Compares the base state and the backing fields. The contents of BinaryBlobData and
        /// XBinaryBlobData are not compared, so two commands that differ only in blob bytes are
        /// equal.
        /// </summary>
        public override bool Equals(Object other)
        {
            if (other is not CGetStackValueCmd otherCGetStackValueCmd) return false;
            if (!base.Equals(other)) return false;
            if (_BinaryBlobDataLength != otherCGetStackValueCmd._BinaryBlobDataLength) return false;
            if (_SuccessStatus != otherCGetStackValueCmd._SuccessStatus) return false;
            if (_PropertyID != otherCGetStackValueCmd._PropertyID) return false;
            if (_PropertyTypeID != otherCGetStackValueCmd._PropertyTypeID) return false;
            if (_Message != otherCGetStackValueCmd._Message) return false;
            if (_PropertyIndex != otherCGetStackValueCmd._PropertyIndex) return false;
            if (_Boomeranged != otherCGetStackValueCmd._Boomeranged) return false;
            if (!_StackLocationID.Equals(otherCGetStackValueCmd._StackLocationID)) return false;
            return true;
        }

        public override int GetHashCode()
        {
            // Uses only the base hash. This stays consistent with Equals because Equals requires
            // base.Equals to hold first.
            return base.GetHashCode();
        }

        public override bool IsValid()
        {
            // Re-runs each field validator on the stored values together with the base check.
            // StackLocationID is not checked here.
            return base.IsValid() && IsValidBinaryBlobDataLength(_BinaryBlobDataLength) && IsValidBinaryBlobData(_BinaryBlobData) && IsValidSuccessStatus(_SuccessStatus) && IsValidPropertyID(_PropertyID) && IsValidPropertyTypeID(_PropertyTypeID) && IsValidMessage(_Message) && IsValidPropertyIndex(_PropertyIndex) && IsValidBoomeranged(_Boomeranged);
        }

        public ICmd Clone()
        {
            // Goes through the copy constructor, so the clone gets its own blob array and its own
            // location object.
            return new CGetStackValueCmd(this);
        }

        public EPayloadType PayloadType => EPayloadType.GetStackValueCmd;

        public override bool ToXml(ref XElement rootNode, string name = "", uint index = 0)
        {
            if (rootNode == null)
                return false;
            // Sets the element name: "GetStackValueCmd" by default, or the caller's prefix joined
            // with an underscore. For example, name "Reply" gives "Reply_GetStackValueCmd".
            if (string.IsNullOrEmpty(name))
                name = "GetStackValueCmd";
            else
                name += "_GetStackValueCmd";
            var returnValue = false;
            try
            {
                var newNode = new XElement(name);
                // Records the caller's index. FromXml parses this attribute back but does not
                // store the result.
                newNode.SetAttributeValue("XmlArrayIndex", index);
                // Base fields go into the new element first. A false result returns before
                // anything is attached to rootNode.
                returnValue = base.ToXml(ref newNode);
                if (!returnValue) return returnValue;
                newNode.SetAttributeValue("BinaryBlobDataLength", _BinaryBlobDataLength);
                // Bytes are written as Base64 text. An empty array gives an empty attribute, which
                // FromXml skips.
                newNode.SetAttributeValue("BinaryBlobData", Convert.ToBase64String(_BinaryBlobData));
                if (_XBinaryBlobData != null)
                {
                    // The wrapper keeps the payload under a fixed element name, and FromXml
                    // recovers the payload from the wrapper's first descendant.
                    var xtypedpropertyNode1 = new XElement("XBinaryBlobData");
                    xtypedpropertyNode1.Add(_XBinaryBlobData);
                    newNode.Add(xtypedpropertyNode1);
                }

                // Booleans are written as lowercase "true" or "false", which Convert.ToBoolean in
                // FromXml accepts.
                newNode.SetAttributeValue("SuccessStatus", _SuccessStatus);
                newNode.SetAttributeValue("PropertyID", _PropertyID);
                newNode.SetAttributeValue("PropertyTypeID", _PropertyTypeID);
                newNode.SetAttributeValue("Message", _Message);
                newNode.SetAttributeValue("PropertyIndex", _PropertyIndex);
                newNode.SetAttributeValue("Boomeranged", _Boomeranged);
                // Unknown attributes are written after the known ones. SetAttributeValue replaces
                // an attribute that has the same name instead of adding a duplicate.
                foreach (var xAttribute in _UnknownAttributes)
                {
                    newNode.SetAttributeValue(xAttribute.Name, xAttribute.Value);
                }
                if (_StackLocationID != null)
                {
                    // The nested location is written under the name StackLocationID. On failure
                    // the method returns false without adding newNode to rootNode.
                    returnValue = _StackLocationID.ToXml(ref newNode, "StackLocationID");
                    if (!returnValue) return returnValue;
                }
                foreach (var xNode in _UnknownNodes)
                {
                    newNode.Add(xNode);
                }
                // Only a fully built element is attached, so rootNode never receives a partial
                // command.
                rootNode.Add(newNode);
            }
            catch (ArgumentException)
            {
                // ArgumentException from the XML calls becomes a false result. Other exception
                // types propagate to the caller.
                returnValue = false;
            }
            return returnValue;
        }

        public override bool FromXml(XElement rootNode, string name = "", bool isCopy = false, bool sendNotifications = true)
        {
            Constants.InitPropertyTypeMapping();
            if (rootNode == null)
                return false;
            var returnValue = true;
            // Drops extras kept from an earlier read, so ToXml echoes back only this element's
            // unknown content.
            _UnknownAttributes.Clear();
            _UnknownNodes.Clear();
            // When sendNotifications is false, events are suppressed while the fields are set, and
            // one summary event is raised at the end.
            if (!sendNotifications) _SendNotification = false;
            foreach (var attribute in rootNode.Attributes())
            {
                switch (attribute.Name.LocalName)
                {
                    case "BinaryBlobDataLength":
                        // Empty or whitespace values are skipped, so the field keeps its current
                        // value instead of being reset.
                        if (string.IsNullOrEmpty(attribute.Value) || string.IsNullOrWhiteSpace(attribute.Value)) break;
                        // The en-US culture makes number parsing independent of the machine's
                        // culture. Text that is not a number, or that is outside the uint range,
                        // throws FormatException or OverflowException, which this method does not
                        // catch.
                        BinaryBlobDataLength = Convert.ToUInt32(attribute.Value, new CultureInfo("en-US"));
                        break;
                    case "BinaryBlobData":
                        if (string.IsNullOrEmpty(attribute.Value) || string.IsNullOrWhiteSpace(attribute.Value)) break;
                        // Text that is not valid Base64 throws FormatException out of FromXml.
                        var tempBinaryBlobData = System.Convert.FromBase64String(attribute.Value);   
                        BinaryBlobData = tempBinaryBlobData;
                        break;
                    case "SuccessStatus":
                        if (string.IsNullOrEmpty(attribute.Value) || string.IsNullOrWhiteSpace(attribute.Value)) break;
                        // Convert.ToBoolean accepts "true" or "false" in any letter case, which
                        // covers the lowercase text that ToXml writes.
                        SuccessStatus = Convert.ToBoolean(attribute.Value, new CultureInfo("en-US"));
                        break;
                    case "PropertyID":
                        if (string.IsNullOrEmpty(attribute.Value) || string.IsNullOrWhiteSpace(attribute.Value)) break;
                        PropertyID = Convert.ToUInt32(attribute.Value, new CultureInfo("en-US"));
                        break;
                    case "PropertyTypeID":
                        if (string.IsNullOrEmpty(attribute.Value) || string.IsNullOrWhiteSpace(attribute.Value)) break;
                        // Values above 255 throw OverflowException here rather than being clamped
                        // by the setter.
                        PropertyTypeID = Convert.ToByte(attribute.Value, new CultureInfo("en-US"));
                        break;
                    case "Message":
                        if (string.IsNullOrEmpty(attribute.Value) || string.IsNullOrWhiteSpace(attribute.Value)) break;
                        Message = Convert.ToString(attribute.Value, new CultureInfo("en-US"));
                        break;
                    case "PropertyIndex":
                        if (string.IsNullOrEmpty(attribute.Value) || string.IsNullOrWhiteSpace(attribute.Value)) break;
                        PropertyIndex = Convert.ToUInt16(attribute.Value, new CultureInfo("en-US"));
                        break;
                    case "Boomeranged":
                        if (string.IsNullOrEmpty(attribute.Value) || string.IsNullOrWhiteSpace(attribute.Value)) break;
                        Boomeranged = Convert.ToBoolean(attribute.Value, new CultureInfo("en-US"));
                        break;
                     case "XmlArrayIndex":
                        if (string.IsNullOrEmpty(attribute.Value) || string.IsNullOrWhiteSpace(attribute.Value)) break;
                        // Parsed only as a number, and the result is not stored, but malformed
                        // text still throws.
                        var xmlArrayIndex = Convert.ToUInt32(attribute.Value, new CultureInfo("en-US"));
                        break;
                    default:
                        // Anything not recognised is kept so that ToXml can write it back.
                        _UnknownAttributes.Add(attribute);
                        break;
                }
            }
            // Only child elements are read; text and comment nodes are skipped.
            foreach (XElement childNode in rootNode.Elements())
            {
                // Several element names route to base.FromXml. Any failing child returns false at
                // once, and later children are not read.
                switch (childNode.Name.LocalName)
                {
                    case "":
                    case "_":
                        returnValue = base.FromXml(childNode, isCopy: isCopy, sendNotifications: sendNotifications);
                        if (!returnValue) return returnValue;
                        break;
                    case "StackLocationID":
                    case "StackLocationID_LocationID":
                        // Reads into the existing location object rather than creating a new one.
                        returnValue = _StackLocationID.FromXml(childNode, isCopy: isCopy, sendNotifications: sendNotifications);
                        if (!returnValue) return returnValue;
                        break;
                    case "BaseObject":
                    case "BaseObject_BaseObject":
                        returnValue = base.FromXml(childNode, isCopy: isCopy, sendNotifications: sendNotifications);
                        if (!returnValue) return returnValue;
                        break;
                    case "XBinaryBlobData":
                        // Descendants() walks depth first, so First() is the wrapper's first child
                        // element, the one ToXml placed there. An empty wrapper throws
                        // InvalidOperationException.
                        XBinaryBlobData = childNode.Descendants().First();
                        break;
                    default:
                        _UnknownNodes.Add(childNode);
                        break;
                }
            }
            if (!sendNotifications)
            {
                // Turns notifications back on, then raises a single event named after the class so
                // that listeners can refresh all fields at once.
                _SendNotification = true;
                OnPropertyChanged("CGetStackValueCmd");
            }
            return returnValue;
        }
        #endregion
        #region EDIT CHECKS
        /// <summary>
        /// The bounds match the full UInt32 range, so every value passes and the setter stores
        /// whatever it is given.
        /// </summary>
        protected static bool IsValidBinaryBlobDataLength(UInt32 binaryblobdatalength)
        {
            var returnValue = true;
            var minValue = 0;
            var maxValue = 4294967295;
            if (binaryblobdatalength < minValue || binaryblobdatalength > maxValue)
            {
                returnValue = false;
            }
            else if (binaryblobdatalength % 1 != 0 && binaryblobdatalength != UInt32.MaxValue)
            {
                returnValue = false;
            }
            return returnValue;
        }
        protected bool IsValidBinaryBlobData(Byte[] binaryblobdata)
        {
            var returnValue = true;
            // An array's Length is an int and cannot exceed 4294967295, so only a null array fails
            // this check.
            if (binaryblobdata == null || binaryblobdata.Length > 4294967295)
            {
                returnValue = false;
            }
            return returnValue;
        }
        protected static bool IsValidSuccessStatus(bool successstatus)
        {
            var returnValue = true;
            // Returns true for both false and true, so the setter stores either value.
            if (!successstatus && successstatus)
            {
                /* fail if not an expected boolean value */
                returnValue = false;
            }
            return returnValue;
        }
        protected static bool IsValidPropertyID(UInt32 propertyid)
        {
            var returnValue = true;
            var minValue = 0;
            var maxValue = 4294967295;
            if (propertyid < minValue || propertyid > maxValue)
            {
                returnValue = false;
            }
            else if (propertyid % 1 != 0 && propertyid != UInt32.MaxValue)
            {
                returnValue = false;
            }
            return returnValue;
        }
        /// <summary>
        /// The bounds match the full byte range, so every byte passes.
        /// </summary>
        protected static bool IsValidPropertyTypeID(Byte propertytypeid)
        {
            var returnValue = true;
            var minValue = Byte.MinValue;
            var maxValue = Byte.MaxValue;
            if (propertytypeid < minValue || propertytypeid > maxValue)
            {
                returnValue = false;
            }
            else if (propertytypeid % 1 != 0 && propertytypeid != Byte.MaxValue)
            {
                returnValue = false;
            }
            return returnValue;
        }
        protected static bool IsValidMessage(string message)
        {
            var returnValue = true;
            // The limit counts UTF-16 code units through Length. For example, a 256-character
            // string passes and a 257-character string fails.
            if (message == null || message.Length < 0 || message.Length > 256)
            {
                returnValue = false;
            }
            return returnValue;
        }
        /// <summary>
        /// The bounds match the full ushort range, so every value passes.
        /// </summary>
        protected static bool IsValidPropertyIndex(ushort propertyindex)
        {
            var returnValue = true;
            var minValue = ushort.MinValue;
            var maxValue = ushort.MaxValue;
            if (propertyindex < minValue || propertyindex > maxValue)
            {
                returnValue = false;
            }
            else if (propertyindex % 1 != 0 && propertyindex != ushort.MaxValue)
            {
                returnValue = false;
            }
            return returnValue;
        }
        protected static bool IsValidBoomeranged(bool boomeranged)
        {
            var returnValue = true;
            // Returns true for both false and true, so the setter stores either value.
            if (!boomeranged && boomeranged)
            {
                /* fail if not an expected boolean value */
                returnValue = false;
            }
            return returnValue;
        }
        #endregion
        #region SUPPORT METHODS

        public bool StackLocationIDEquals(CLocationID other)
        {
            // Compares through CLocationID.Equals, so the comparison rules are those of that
            // class.
            return _StackLocationID.Equals(other);
        }
        #endregion
    }
}
