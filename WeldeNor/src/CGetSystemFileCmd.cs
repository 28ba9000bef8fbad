/*
 * Holds the fields of a get-system-file command: a name, a binary blob and its length, an XML
 * blob, a success flag, version, file name, message, file text, a Boomeranged flag and two length
 * counters. Each setter validates its value and raises a change notice, and copying goes through
 * SetValues, which the copy constructor and Clone share. ToXml writes every field as an attribute
 * on one element, and FromXml reads such an element back. Attributes and child elements it does
 * not recognise are kept and written out again, so unknown data survives a round trip. The fixed
 * PayloadType tags the command for dispatch through ICmd.
 */
using System;
using System.Xml.Linq;
using System.Globalization;
using System.Linq;

namespace WeldeNor
{
    /// <summary>
    /// Command data object that raises change notices and validates its own fields, built on
    /// CBaseObject.
    /// </summary>
    public class CGetSystemFileCmd : CBaseObject, ICmd, System.ComponentModel.INotifyPropertyChanged
    {
        private string _Name;

        private uint _BinaryBlobDataLength;

        private byte[] _BinaryBlobData;

        /// <summary>
        /// XML form of the blob. Its setter stores any value, including null, with no validation,
        /// and ToXml writes it only when it is non-null.
        /// </summary>
        private XElement _XBinaryBlobData;

        private bool _SuccessStatus;

        private string _Version;

        private string _BinaryFilename;

        private string _Message;

        private string _FileContents;

        private bool _Boomeranged;

        private uint _TotalLength;

        private uint _CurrentLength;

        /// <summary>
        /// Each string and array property is set to empty before SetDefaultValues runs, so no
        /// getter returns null on a new instance.
        /// </summary>
        public CGetSystemFileCmd()
        {
            Name = string.Empty;
            BinaryBlobData = Array.Empty<byte>();
            Version = string.Empty;
            BinaryFilename = string.Empty;
            Message = string.Empty;
            FileContents = string.Empty;
            SetDefaultValues();
        }

        /// <summary>
        /// Copy constructor: it starts from defaults and then takes every value from the source
        /// through SetValues, which gives the copy its own blob array.
        /// </summary>
        public CGetSystemFileCmd(CGetSystemFileCmd getsystemfilecmd)
            : this()
        {
            SetValues(getsystemfilecmd);
        }

        public CGetSystemFileCmd(ref XElement rootNode, string name = "")
            : this()
        {
            ToXml(ref rootNode, name);
        }

        public virtual string Name
        {
            get
            {
                return _Name;
            }
            set
            {
                // Same-value assignments return early and raise no notice. A value that fails
                // IsValidName (null, or more than 64 characters) leaves the stored name as it was,
                // but the notice is still raised.
                if (!(value == _Name))
                {
                    string text = value;
                    if (IsValidName(text))
                    {
                        _Name = text;
                    }
                    OnPropertyChanged("Name");
                }
            }
        }

        public virtual uint BinaryBlobDataLength
        {
            get
            {
                return _BinaryBlobDataLength;
            }
            set
            {
                // Unchanged values return early. A changed value goes through
                // IsValidBinaryBlobDataLength before it is stored, and the notice fires whether or
                // not it was stored.
                if (value == _BinaryBlobDataLength)
                {
                    return;
                }
                uint num = value;
                if (num > uint.MaxValue)
                {
                    num = uint.MaxValue;
                }
                if (num < 0u)
                {
                    num = 0u;
                }
                if (IsValidBinaryBlobDataLength(num))
                {
                    _BinaryBlobDataLength = num;
                }
                OnPropertyChanged("BinaryBlobDataLength");
            }
        }

        public virtual byte[] BinaryBlobData
        {
            get
            {
                return _BinaryBlobData;
            }
            set
            {
                // Compares array references only: assigning a different array with the same bytes
                // still counts as a change. A null array fails IsValidBinaryBlobData and the old
                // array is kept.
                if (!(value == _BinaryBlobData))
                {
                    byte[] array = value;
                    if (IsValidBinaryBlobData(array))
                    {
                        _BinaryBlobData = array;
                    }
                    OnPropertyChanged("BinaryBlobData");
                }
            }
        }

        public XElement XBinaryBlobData
        {
            get
            {
                return _XBinaryBlobData;
            }
            set
            {
                // No equality check here, so every assignment raises a notice, even one that
                // repeats the current value.
                _XBinaryBlobData = value;
                OnPropertyChanged("XBinaryBlobData");
            }
        }

        public virtual bool SuccessStatus
        {
            get
            {
                return _SuccessStatus;
            }
            set
            {
                if (value == _SuccessStatus)
                {
                    return;
                }
                bool flag = value;
                if (IsValidSuccessStatus(flag))
                {
                    _SuccessStatus = flag;
                }
                OnPropertyChanged("SuccessStatus");
            }
        }

        public virtual string Version
        {
            get
            {
                return _Version;
            }
            set
            {
                if (!(value == _Version))
                {
                    string text = value;
                    if (IsValidVersion(text))
                    {
                        _Version = text;
                    }
                    OnPropertyChanged("Version");
                }
            }
        }

        public virtual string BinaryFilename
        {
            get
            {
                return _BinaryFilename;
            }
            set
            {
                // A file name longer than 256 characters, or null, is rejected and the previous
                // value stays in place.
                if (!(value == _BinaryFilename))
                {
                    string text = value;
                    if (IsValidBinaryFilename(text))
                    {
                        _BinaryFilename = text;
                    }
                    OnPropertyChanged("BinaryFilename");
                }
            }
        }

        public virtual string Message
        {
            get
            {
                return _Message;
            }
            set
            {
                if (!(value == _Message))
                {
                    string text = value;
                    if (IsValidMessage(text))
                    {
                        _Message = text;
                    }
                    OnPropertyChanged("Message");
                }
            }
        }

        public virtual string FileContents
        {
            get
            {
                return _FileContents;
            }
            set
            {
                // File text may be up to 41943040 characters; anything longer, or null, leaves the
                // current contents unchanged.
                if (!(value == _FileContents))
                {
                    string text = value;
                    if (IsValidFileContents(text))
                    {
                        _FileContents = text;
                    }
                    OnPropertyChanged("FileContents");
                }
            }
        }

        public virtual bool Boomeranged
        {
            get
            {
                return _Boomeranged;
            }
            set
            {
                if (value == _Boomeranged)
                {
                    return;
                }
                bool flag = value;
                if (IsValidBoomeranged(flag))
                {
                    _Boomeranged = flag;
                }
                OnPropertyChanged("Boomeranged");
            }
        }

        public virtual uint TotalLength
        {
            get
            {
                return _TotalLength;
            }
            set
            {
                if (value == _TotalLength)
                {
                    return;
                }
                uint num = value;
                // Values above the cap are clamped rather than rejected. For example, 50000000
                // becomes 41943040, passes IsValidTotalLength and is stored, and the notice
                // reports the clamped value.
                if (num > 41943040u)
                {
                    num = 41943040u;
                }
                if (num < 0u)
                {
                    num = 0u;
                }
                if (IsValidTotalLength(num))
                {
                    _TotalLength = num;
                }
                OnPropertyChanged("TotalLength");
            }
        }

        public virtual uint CurrentLength
        {
            get
            {
                return _CurrentLength;
            }
            set
            {
                if (value == _CurrentLength)
                {
                    return;
                }
                uint num = value;
                // Clamped to the same cap as TotalLength. Assigning 41943041 stores 41943040.
                if (num > 41943040u)
                {
                    num = 41943040u;
                }
                if (num < 0u)
                {
                    num = 0u;
                }
                if (IsValidCurrentLength(num))
                {
                    _CurrentLength = num;
                }
                OnPropertyChanged("CurrentLength");
            }
        }

        public override void SetDefaultValues()
        {
            // Base defaults are applied first, then each property goes through its own setter. A
            // property that already holds its default raises no notice.
            base.SetDefaultValues();
            Name = "";
            BinaryBlobDataLength = 0u;
            BinaryBlobData = Array.Empty<byte>();
            SuccessStatus = false;
            Version = "";
            BinaryFilename = "";
            Message = "";
            FileContents = "";
            Boomeranged = false;
            TotalLength = 0u;
            CurrentLength = 0u;
        }

        public override void SetValues(CBaseObject obj)
        {
            // A null source, or one of another type, makes this a silent no-op that leaves every
            // value as it was.
            CGetSystemFileCmd source = obj as CGetSystemFileCmd;
            if (source == null)
            {
                return;
            }
            // Base values are copied before this class's properties.
            base.SetValues(source);
            Name = source.Name;
            BinaryBlobDataLength = source.BinaryBlobDataLength;
            // A fresh array is allocated and filled, so later edits to one instance's blob bytes
            // do not show up in the other.
            BinaryBlobData = new byte[source.BinaryBlobData.Length];
            System.Array.Copy(source.BinaryBlobData, BinaryBlobData, source.BinaryBlobData.Length);
            SuccessStatus = source.SuccessStatus;
            Version = source.Version;
            BinaryFilename = source.BinaryFilename;
            Message = source.Message;
            FileContents = source.FileContents;
            Boomeranged = source.Boomeranged;
            TotalLength = source.TotalLength;
            CurrentLength = source.CurrentLength;
        }

        public override bool Equals(object other)
        {
            CGetSystemFileCmd cGetSystemFileCmd = other as CGetSystemFileCmd;
            // Fails at once for null or another type, then defers to the base comparison before
            // checking this class's values one at a time.
            return cGetSystemFileCmd != null
                && base.Equals(other)
                && Name == cGetSystemFileCmd.Name
                && BinaryBlobDataLength == cGetSystemFileCmd.BinaryBlobDataLength
                && SuccessStatus == cGetSystemFileCmd.SuccessStatus
                && Version == cGetSystemFileCmd.Version
                && BinaryFilename == cGetSystemFileCmd.BinaryFilename
                && Message == cGetSystemFileCmd.Message
                && FileContents == cGetSystemFileCmd.FileContents
                && Boomeranged == cGetSystemFileCmd.Boomeranged
                && TotalLength == cGetSystemFileCmd.TotalLength
                && CurrentLength == cGetSystemFileCmd.CurrentLength;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public override string ToString()
        {
            // Falls back to the base text when Name is null or empty, so the result is never blank
            // because of a missing name.
            string text = Name;
            if (string.IsNullOrEmpty(text))
            {
                text = base.ToString();
            }
            return text;
        }

        public override bool IsValid()
        {
            // Re-runs every field validator on the current values and stops at the first one that
            // fails, starting with the base checks.
            return base.IsValid()
                && IsValidName(Name)
                && IsValidBinaryBlobDataLength(BinaryBlobDataLength)
                && IsValidBinaryBlobData(BinaryBlobData)
                && IsValidSuccessStatus(SuccessStatus)
                && IsValidVersion(Version)
                && IsValidBinaryFilename(BinaryFilename)
                && IsValidMessage(Message)
                && IsValidFileContents(FileContents)
                && IsValidBoomeranged(Boomeranged)
                && IsValidTotalLength(TotalLength)
                && IsValidCurrentLength(CurrentLength);
        }

        public ICmd Clone()
        {
            // Returns an independent copy through the copy constructor, including its own copy of
            // the blob array.
            return new CGetSystemFileCmd(this);
        }

        public Constants.EPayloadType PayloadType
        {
            get
            {
                // Constant tag used by ICmd callers to tell this command apart from other
                // payloads.
                return Constants.EPayloadType.GetSystemFileCmd;
            }
        }

        public override bool ToXml(ref XElement rootNode, string name = "", uint index = 0u)
        {
            // Returns false without writing anything when there is no parent element to add to.
            if (rootNode == null)
            {
                return false;
            }
            bool flag;
            try
            {
                // The element name is prefixed when a name is given. For example, name "Reply"
                // produces "Reply_GetSystemFileCmd", and an empty name produces
                // "GetSystemFileCmd".
                string elementName = string.IsNullOrEmpty(name) ? "GetSystemFileCmd" : name + "_GetSystemFileCmd";
                XElement xElement = new XElement((XName)elementName);
                xElement.SetAttributeValue((XName)"XmlArrayIndex", (object)index);
                // The base class writes into the same new element first. If it fails, the element
                // is never attached to rootNode, so the caller's tree is left unchanged.
                flag = base.ToXml(ref xElement, "", 0u);
                if (!flag)
                {
                    return flag;
                }
                xElement.SetAttributeValue((XName)"Name", (object)Name);
                xElement.SetAttributeValue((XName)"BinaryBlobDataLength", (object)BinaryBlobDataLength);
                // Bytes go out as base64 text. For example, {1, 2, 3} is written as "AQID", and an
                // empty array as an empty string.
                xElement.SetAttributeValue((XName)"BinaryBlobData", (object)Convert.ToBase64String(BinaryBlobData));
                // The XML blob is nested under a wrapper element named XBinaryBlobData, which
                // FromXml looks for by that name.
                if (XBinaryBlobData != null)
                {
                    XElement blobElement = new XElement((XName)"XBinaryBlobData");
                    blobElement.Add(XBinaryBlobData);
                    xElement.Add(blobElement);
                }
                xElement.SetAttributeValue((XName)"SuccessStatus", (object)SuccessStatus);
                xElement.SetAttributeValue((XName)"Version", (object)Version);
                xElement.SetAttributeValue((XName)"BinaryFilename", (object)BinaryFilename);
                xElement.SetAttributeValue((XName)"Message", (object)Message);
                xElement.SetAttributeValue((XName)"FileContents", (object)FileContents);
                xElement.SetAttributeValue((XName)"Boomeranged", (object)Boomeranged);
                xElement.SetAttributeValue((XName)"TotalLength", (object)TotalLength);
                xElement.SetAttributeValue((XName)"CurrentLength", (object)CurrentLength);
                // Attributes and elements kept by the last FromXml are written back, so data this
                // class does not understand survives a read and write cycle.
                foreach (XAttribute unknownAttribute in _UnknownAttributes)
                {
                    xElement.SetAttributeValue(unknownAttribute.Name, (object)unknownAttribute.Value);
                }
                foreach (XElement unknownNode in _UnknownNodes)
                {
                    xElement.Add(unknownNode);
                }
                // The finished element is added to rootNode only at the end, after every attribute
                // and child is in place.
                rootNode.Add(xElement);
            }
            catch (ArgumentException)
            {
                // Exceptions other than ArgumentException are not caught here and reach the
                // caller.
                flag = false;
            }
            return flag;
        }

        public override bool FromXml(XElement rootNode, string name = "", bool isCopy = false, bool sendNotifications = true)
        {
            Constants.InitPropertyTypeMapping();
            if (rootNode == null)
            {
                return false;
            }
            bool flag = true;
            // Cleared first so that loading the same instance twice does not keep leftovers from
            // the earlier load.
            _UnknownAttributes.Clear();
            _UnknownNodes.Clear();
            // Per-property notices are muted during the load. They are switched back on however
            // the load ends; only a successful pass adds one notice named after the class.
            if (!sendNotifications)
            {
                _SendNotification = false;
            }
            try
            {
            CultureInfo culture;
            foreach (XAttribute current in rootNode.Attributes())
            {
                string localName = current.Name.LocalName;
                // Any attribute not on this list is stored for ToXml to write back and is not
                // parsed.
                if (localName != "Name" && localName != "BinaryBlobDataLength" && localName != "BinaryBlobData"
                    && localName != "SuccessStatus" && localName != "Version" && localName != "BinaryFilename"
                    && localName != "Message" && localName != "FileContents" && localName != "Boomeranged"
                    && localName != "TotalLength" && localName != "CurrentLength" && localName != "XmlArrayIndex")
                {
                    _UnknownAttributes.Add(current);
                    continue;
                }
                // A blank or whitespace-only attribute is skipped, leaving that property at its
                // current value rather than clearing it.
                if (string.IsNullOrEmpty(current.Value) || string.IsNullOrWhiteSpace(current.Value))
                {
                    continue;
                }
                // Numbers and booleans are parsed with a fixed culture, so the result does not
                // depend on the culture of the machine.
                culture = new CultureInfo("en-US");
                switch (localName)
                {
                    case "Name":
                        Name = Convert.ToString(current.Value, culture);
                        break;
                    case "BinaryBlobDataLength":
                        // A malformed or out-of-range value such as "-1" throws from Convert and
                        // is not caught in this method. The finally block still restores
                        // notifications.
                        BinaryBlobDataLength = Convert.ToUInt32(current.Value, culture);
                        break;
                    case "BinaryBlobData":
                        // Input that is not valid base64 throws a FormatException, which leaves
                        // the method with the earlier attributes already applied.
                        BinaryBlobData = Convert.FromBase64String(current.Value);
                        break;
                    case "SuccessStatus":
                        // Accepts "True" or "False" in any letter case; text such as "1" throws
                        // instead of being read as true.
                        SuccessStatus = Convert.ToBoolean(current.Value, culture);
                        break;
                    case "Version":
                        Version = Convert.ToString(current.Value, culture);
                        break;
                    case "BinaryFilename":
                        BinaryFilename = Convert.ToString(current.Value, culture);
                        break;
                    case "Message":
                        Message = Convert.ToString(current.Value, culture);
                        break;
                    case "FileContents":
                        FileContents = Convert.ToString(current.Value, culture);
                        break;
                    case "Boomeranged":
                        Boomeranged = Convert.ToBoolean(current.Value, culture);
                        break;
                    case "TotalLength":
                        TotalLength = Convert.ToUInt32(current.Value, culture);
                        break;
                    case "CurrentLength":
                        CurrentLength = Convert.ToUInt32(current.Value, culture);
                        break;
                    case "XmlArrayIndex":
                        Convert.ToUInt32(current.Value, culture);
                        break;
                }
            }
            // Child elements are read only after all attributes, so values loaded by the base
            // class from its element are applied after this class's attribute values.
            foreach (XElement element in rootNode.Elements())
            {
                switch (element.Name.LocalName)
                {
                    case "":
                    case "_":
                    case "BaseObject":
                    case "BaseObject_BaseObject":
                        // Elements with any of these names are handed to the base class. A failed
                        // base load returns false at once and skips the class-wide notice.
                        flag = base.FromXml(element, "", isCopy, sendNotifications);
                        if (!flag)
                        {
                            return flag;
                        }
                        break;
                    case "XBinaryBlobData":
                        // Takes the first descendant in document order, which is the element ToXml
                        // placed inside the wrapper. An empty wrapper makes First throw.
                        XBinaryBlobData = element.Descendants().First();
                        break;
                    default:
                        // Unrecognised child elements are stored as they are, for ToXml to write
                        // back.
                        _UnknownNodes.Add(element);
                        break;
                }
            }
            // On a muted load that succeeds, notices are switched back on and a single notice
            // named after the class is raised.
            if (!sendNotifications)
            {
                _SendNotification = true;
                OnPropertyChanged("CGetSystemFileCmd");
            }
            return flag;
            }
            finally
            {
                // Runs on every exit, including an early return or an exception from a Convert
                // call, so notifications are not left switched off.
                if (!sendNotifications)
                {
                    _SendNotification = true;
                }
            }
        }

        protected static bool IsValidName(string name)
        {
            bool flag = true;
            // A name is valid when it is non-null and at most 64 characters long, so "" passes and
            // 65 characters fail.
            if (name == null || name.Length < 0L || name.Length > 64L)
            {
                flag = false;
            }
            return flag;
        }

        protected static bool IsValidBinaryBlobDataLength(uint binaryblobdatalength)
        {
            bool flag = true;
            if (binaryblobdatalength < 0u || binaryblobdatalength > uint.MaxValue)
            {
                flag = false;
            }
            else if (binaryblobdatalength % 1u != 0u && binaryblobdatalength != uint.MaxValue)
            {
                flag = false;
            }
            return flag;
        }

        protected bool IsValidBinaryBlobData(byte[] binaryblobdata)
        {
            bool arrayTest = true;
            // Only a null array is rejected here.
            if (binaryblobdata == null || binaryblobdata.Length > 4294967295L)
            {
                arrayTest = false;
            }
            return arrayTest;
        }

        protected static bool IsValidSuccessStatus(bool successstatus)
        {
            bool flag = true;
            if (!successstatus)
            {
                if (successstatus)
                {
                    flag = false;
                }
            }
            return flag;
        }

        protected static bool IsValidVersion(string version)
        {
            bool flag = true;
            // Version text is valid when non-null and at most 20 characters.
            if (version == null || version.Length < 0L || version.Length > 20L)
            {
                flag = false;
            }
            return flag;
        }

        protected static bool IsValidBinaryFilename(string binaryfilename)
        {
            bool flag = true;
            // Same rule as Message: non-null and at most 256 characters.
            if (binaryfilename == null || binaryfilename.Length < 0L || binaryfilename.Length > 256L)
            {
                flag = false;
            }
            return flag;
        }

        protected static bool IsValidMessage(string message)
        {
            bool flag = true;
            if (message == null || message.Length < 0L || message.Length > 256L)
            {
                flag = false;
            }
            return flag;
        }

        protected static bool IsValidFileContents(string filecontents)
        {
            bool flag = true;
            // The upper bound matches the cap that TotalLength and CurrentLength clamp to.
            if (filecontents == null || filecontents.Length < 0L || filecontents.Length > 41943040L)
            {
                flag = false;
            }
            return flag;
        }

        protected static bool IsValidBoomeranged(bool boomeranged)
        {
            bool flag = true;
            if (!boomeranged)
            {
                if (boomeranged)
                {
                    flag = false;
                }
            }
            return flag;
        }

        protected static bool IsValidTotalLength(uint totallength)
        {
            bool flag = true;
            // Accepts 0 through 41943040 inclusive. The setter clamps larger values first, so a
            // value set through the property always passes.
            if (totallength < 0u || totallength > 41943040u)
            {
                flag = false;
            }
            else if (totallength % 1u != 0u && totallength != 41943040u)
            {
                flag = false;
            }
            return flag;
        }

        protected static bool IsValidCurrentLength(uint currentlength)
        {
            bool flag = true;
            // Same range as TotalLength. Each counter is checked on its own, with no rule linking
            // CurrentLength to TotalLength.
            if (currentlength < 0u || currentlength > 41943040u)
            {
                flag = false;
            }
            else if (currentlength % 1u != 0u && currentlength != 41943040u)
            {
                flag = false;
            }
            return flag;
        }
    }
}
