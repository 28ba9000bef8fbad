/*
 * Carries a command payload made of a name, a byte blob with a separately stored length, an
 * optional embedded XML fragment, texts, two flags, a status and a nested CKernel, and converts it
 * to and from XML. Setters apply static range rules and raise PropertyChanged, and
 * SetDefaultValues, SetValues and FromXml assign through them. ToXml writes the blob as a Base64
 * attribute and the XML fragment inside a wrapper child, and FromXml reverses both. Unrecognised
 * attributes and elements are kept and written back on the next ToXml.
 */
using System.Xml.Linq;
using System.ComponentModel;
using System;
using System.Globalization;
using System.Linq;

#pragma warning disable 108 // Suppress NON-DmsMember Declarations Hides AbstractClass Warning


namespace WeldeNor
{
    /// <summary>
    /// ToString returns Name when it is set. GetHashCode uses only the base hash, and Clone returns
    /// a copy built through SetValues.
    /// </summary>
    public class CSetSystemFileCmd : CBaseObject, ICmd, INotifyPropertyChanged
    {
        private string _Name;
        /// <summary>
        /// Set independently of BinaryBlobData: nothing in this class derives it from the array
        /// length.
        /// </summary>
        private UInt32 _BinaryBlobDataLength;
        /// <summary>
        /// Starts as an empty array and cannot be set to null through the property, because
        /// IsValidBinaryBlobData rejects null.
        /// </summary>
        private byte[] _BinaryBlobData;
        /// <summary>
        /// Holds an XML fragment carried alongside the blob, with no range rule. ToXml writes it
        /// inside an XBinaryBlobData wrapper element.
        /// </summary>
        private XElement _XBinaryBlobData;
        private bool _SuccessStatus;
        private string _BinaryFilename;
        private string _Message;
        private bool _Reset;
        private bool _Boomeranged;
        /// <summary>
        /// Created eagerly so that defaults, copies and loads fill this instance in place.
        /// </summary>
        private CKernel _Kernel = new CKernel();

        #region Constructors
        /// <summary>
        /// Every string field and the blob start non-null: each string is empty and the array has
        /// zero length.
        /// </summary>
        public CSetSystemFileCmd() : base()
        {
            Name = String.Empty;
            BinaryBlobData = new byte[0];
            BinaryFilename = String.Empty;
            Message = String.Empty;

            SetDefaultValues();
        }

        /// <summary>
        /// Used by Clone. The blob bytes are copied into a new array and Kernel is copied into this
        /// object's own instance.
        /// </summary>
        public CSetSystemFileCmd(CSetSystemFileCmd setsystemfilecmd)
            : this()
        {
            SetValues(setsystemfilecmd);
        }

        public CSetSystemFileCmd(ref XElement rootNode, String name = "")
            : this()
        {
            ToXml(ref rootNode, name);
        }
        #endregion

        #region Properties
        /// <summary>
        /// Holds at most 64 characters. A longer or null value is ignored, but PropertyChanged
        /// still fires. This is also the value ToString returns.
        /// </summary>
        public virtual string Name
        {
            get
            {
                return _Name;
            }
            set
            {
                if (value == _Name) return;

                // execute range check
                string inputvalue = value;   //create temp string to allow for cloning for check 

                // range check allows for cloning or adjusting the input
                if (IsValidName(inputvalue))
                    _Name = inputvalue;

                OnPropertyChanged("Name");
            }
        }
        /// <summary>
        /// Every uint value passes IsValidBinaryBlobDataLength.
        /// </summary>
        public virtual UInt32 BinaryBlobDataLength
        {
            get
            {
                return _BinaryBlobDataLength;
            }
            set
            {
                if (value == _BinaryBlobDataLength) return;

                // execute range check
                uint inputvalue = value;   //create temp uint to allow for cloning for check 

                // early input copy check
                if (inputvalue > uint.MaxValue)
                    inputvalue = uint.MaxValue;

                // early input copy check
                if (inputvalue < 0)
                    inputvalue = 0;


                // range check allows for cloning or adjusting the input
                if (IsValidBinaryBlobDataLength(inputvalue))
                    _BinaryBlobDataLength = inputvalue;

                OnPropertyChanged("BinaryBlobDataLength");
            }
        }
        /// <summary>
        /// Compared by reference, so assigning a new array with the same bytes still counts as a
        /// change. Null is rejected and the old array is kept.
        /// </summary>
        public virtual byte[] BinaryBlobData
        {
            get
            {
                return _BinaryBlobData;
            }
            set
            {
                if (value == _BinaryBlobData) return;

                // execute range check
                byte[] inputvalue = value;   //create temp ByteArray to allow for cloning for check 

                // range check allows for cloning or adjusting the input
                if (IsValidBinaryBlobData(inputvalue))
                    _BinaryBlobData = inputvalue;

                OnPropertyChanged("BinaryBlobData");
            }
        }
        /// <summary>
        /// Has no equality check or range rule: every assignment, even of the same element, raises
        /// PropertyChanged.
        /// </summary>
        public XElement XBinaryBlobData
        {
            get
            {
                return _XBinaryBlobData;
            }
            set
            {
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
                if (value == _SuccessStatus) return;

                // execute range check
                bool inputvalue = value;   //create temp bool to allow for cloning for check 

                // range check allows for cloning or adjusting the input
                if (IsValidSuccessStatus(inputvalue))
                    _SuccessStatus = inputvalue;

                OnPropertyChanged("SuccessStatus");
            }
        }
        /// <summary>
        /// Holds 0 to 256 characters; null is rejected.
        /// </summary>
        public virtual string BinaryFilename
        {
            get
            {
                return _BinaryFilename;
            }
            set
            {
                if (value == _BinaryFilename) return;

                // execute range check
                string inputvalue = value;   //create temp string to allow for cloning for check 

                // range check allows for cloning or adjusting the input
                if (IsValidBinaryFilename(inputvalue))
                    _BinaryFilename = inputvalue;

                OnPropertyChanged("BinaryFilename");
            }
        }
        /// <summary>
        /// Holds 0 to 256 characters; null is rejected.
        /// </summary>
        public virtual string Message
        {
            get
            {
                return _Message;
            }
            set
            {
                if (value == _Message) return;

                // execute range check
                string inputvalue = value;   //create temp string to allow for cloning for check 

                // range check allows for cloning or adjusting the input
                if (IsValidMessage(inputvalue))
                    _Message = inputvalue;

                OnPropertyChanged("Message");
            }
        }
        public virtual bool Reset
        {
            get
            {
                return _Reset;
            }
            set
            {
                if (value == _Reset) return;

                // execute range check
                bool inputvalue = value;   //create temp bool to allow for cloning for check 

                // range check allows for cloning or adjusting the input
                if (IsValidReset(inputvalue))
                    _Reset = inputvalue;

                OnPropertyChanged("Reset");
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
                if (value == _Boomeranged) return;

                // execute range check
                bool inputvalue = value;   //create temp bool to allow for cloning for check 

                // range check allows for cloning or adjusting the input
                if (IsValidBoomeranged(inputvalue))
                    _Boomeranged = inputvalue;

                OnPropertyChanged("Boomeranged");
            }
        }
        /// <summary>
        /// Replaces the instance and always raises PropertyChanged.
        /// </summary>
        public CKernel Kernel
        {
            get
            {
                return _Kernel;
            }
            set
            {
                _Kernel = value;

                OnPropertyChanged("Kernel");
            }
        }
        #endregion

        #region Methods
        /// <summary>
        /// XBinaryBlobData is not touched here, so any fragment set earlier survives a reset.
        /// Kernel is reset in place.
        /// </summary>
        public override void SetDefaultValues()
        {
            base.SetDefaultValues();

            Name = "";
            BinaryBlobDataLength = 0;
            BinaryBlobData = new byte[0];
            SuccessStatus = false;
            BinaryFilename = "";
            Message = "";
            Reset = false;
            Boomeranged = false;
            Kernel.SetDefaultValues();
        }
        /// <summary>
        /// Ignores a null or differently typed obj. The blob is deep copied: a 3-byte source
        /// produces a new byte[3] that CopyTo fills, so later edits to the source bytes do not
        /// reach this copy. Kernel is copied field by field into the existing instance.
        /// </summary>
        public override void SetValues(CBaseObject obj)
        {
            CSetSystemFileCmd setsystemfilecmdobj = obj as CSetSystemFileCmd;
            if (setsystemfilecmdobj == null)
                return;

            base.SetValues(setsystemfilecmdobj);

            Name = setsystemfilecmdobj.Name;
            BinaryBlobDataLength = setsystemfilecmdobj.BinaryBlobDataLength;
            BinaryBlobData = new byte[setsystemfilecmdobj.BinaryBlobData.Length];
            setsystemfilecmdobj.BinaryBlobData.CopyTo(BinaryBlobData, 0);
            SuccessStatus = setsystemfilecmdobj.SuccessStatus;
            BinaryFilename = setsystemfilecmdobj.BinaryFilename;
            Message = setsystemfilecmdobj.Message;
            Reset = setsystemfilecmdobj.Reset;
            Boomeranged = setsystemfilecmdobj.Boomeranged;
            Kernel.SetValues(setsystemfilecmdobj.Kernel);
        }
        public override bool Equals(object other)
        {
            CSetSystemFileCmd p = other as CSetSystemFileCmd;
            if (p == null)
                return false;

            // Combines base.Equals with the listed fields. Kernel comparison is left to
            // CKernel.Equals.
            return base.Equals(other) &&
                Name == p.Name &&
                BinaryBlobDataLength == p.BinaryBlobDataLength &&
                SuccessStatus == p.SuccessStatus &&
                BinaryFilename == p.BinaryFilename &&
                Message == p.Message &&
                Reset == p.Reset &&
                Boomeranged == p.Boomeranged &&
                Kernel.Equals(p.Kernel);
        }
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
        /// <summary>
        /// For example, Name "boot" returns "boot", while an empty Name falls back to
        /// base.ToString().
        /// </summary>
        public override string ToString()
        {
            // special case where we dynamically return the name of the current instance rather than a property,
            // leave it up to each implementor to override this method with a proper OOAD override
            string returnValue = Name;
            if (String.IsNullOrEmpty(returnValue))
            {
                returnValue = base.ToString();
            }

            return returnValue;
        }
        public override bool IsValid()
        {
            return (base.IsValid() ||
                IsValidName(Name) ||
                IsValidBinaryBlobDataLength(BinaryBlobDataLength) ||
                IsValidBinaryBlobData(BinaryBlobData) ||
                IsValidSuccessStatus(SuccessStatus) ||
                IsValidBinaryFilename(BinaryFilename) ||
                IsValidMessage(Message) ||
                IsValidReset(Reset) ||
                IsValidBoomeranged(Boomeranged));
        }

        // clone method
        public ICmd Clone()
        {
            // The result owns its own blob array and its own CKernel.
            return new CSetSystemFileCmd(this);
        }
        #endregion

        #region Protocol Stuff
        public Constants.EPayloadType PayloadType
        {
            // A fixed tag for this command type that does not depend on any field value.
            get { return Constants.EPayloadType.SetSystemFileCmd; }
        }
        #endregion Protocol Stuff

        #region Xml Stuff
        /// <summary>
        /// Builds the element fully before attaching it, so a false return leaves rootNode
        /// unchanged. An empty name produces an element named SetSystemFileCmd, and a name such as
        /// "A" produces A_SetSystemFileCmd.
        /// </summary>
        public override bool ToXml(ref XElement rootNode, String name = "", UInt32 index = 0)
        {
            if (rootNode == null) return false;

            bool retVal;

            try
            {
                XElement newRootNode = new
                    XElement((string.IsNullOrEmpty(name) ? "SetSystemFileCmd" : name + "_SetSystemFileCmd"));
                newRootNode.SetAttributeValue("XmlArrayIndex", index);

                retVal = base.ToXml(ref newRootNode);
                if (retVal == false) return retVal;

                newRootNode.SetAttributeValue("Name", Name);
                newRootNode.SetAttributeValue("BinaryBlobDataLength", BinaryBlobDataLength);
                // Standard Base64: the bytes 1, 2, 3 become "AQID". An empty blob becomes "",
                // which FromXml skips, leaving that object's current array in place.
                newRootNode.SetAttributeValue("BinaryBlobData", Convert.ToBase64String(BinaryBlobData));

                // The fragment goes inside a wrapper named XBinaryBlobData so FromXml can find it
                // by that name. Add clones the fragment when it already belongs to another tree.
                if (XBinaryBlobData != null)
                {
                    XElement newChild0 = new XElement("XBinaryBlobData");
                    newChild0.Add(XBinaryBlobData);
                    newRootNode.Add(newChild0);
                }
                newRootNode.SetAttributeValue("SuccessStatus", SuccessStatus);
                newRootNode.SetAttributeValue("BinaryFilename", BinaryFilename);
                newRootNode.SetAttributeValue("Message", Message);
                newRootNode.SetAttributeValue("Reset", Reset);
                newRootNode.SetAttributeValue("Boomeranged", Boomeranged);

                // unknown attributes are ones that are no part of this version's schema
                // but potentially were in a previous or future version
                foreach (XAttribute ua in _UnknownAttributes)
                {
                    // SetAttributeValue replaces an attribute with the same name. FromXml collects
                    // only names it does not handle, so these do not overwrite the fields above.
                    newRootNode.SetAttributeValue(ua.Name, ua.Value);
                }

                if (Kernel != null)
                {
                    // Passing "Kernel" as the name lets FromXml route the child back into Kernel.
                    // A false result aborts before attaching.
                    retVal = Kernel.ToXml(ref newRootNode, "Kernel");
                    if (retVal == false) return retVal;
                }

                // unknown nodes are ones that are no part of this version's schema
                // but potentially were in a previous or future version
                foreach (XElement un in _UnknownNodes)
                {
                    // Kept nodes that still belong to their source document are cloned by Add
                    // rather than moved.
                    newRootNode.Add(un);
                }

                rootNode.Add(newRootNode);
            }
            catch (ArgumentException)
            {
                retVal = false;
            }

            return retVal;
        }
        /// <summary>
        /// Reads every attribute first and then the child elements. An empty or whitespace
        /// attribute value leaves the current field unchanged. A failing base or Kernel block ends
        /// the load with false.
        /// </summary>
        public override bool FromXml(XElement rootNode, String name = "", bool isCopy = false, bool sendNotifications = true)
        {
            Constants.InitPropertyTypeMapping();

            if (rootNode == null) return false;

            bool retVal = true;

            // Cleared so that repeated loads do not pile up passthrough data from earlier
            // documents.
            _UnknownAttributes.Clear();
            _UnknownNodes.Clear();

            // When sendNotifications is false, the flag is cleared for the load and restored at
            // the end with a single class-named event.
            if (sendNotifications == false)
            {
                _SendNotification = false;
            }

            // attributes
            foreach (XAttribute attr in rootNode.Attributes())
            {
                switch (attr.Name.LocalName)
                {
                    case "Name":
                        if (String.IsNullOrEmpty(attr.Value)) break;
                        if (String.IsNullOrWhiteSpace(attr.Value)) break;

                        Name = Convert.ToString(attr.Value, new CultureInfo("en-US"));
                        break;

                    case "BinaryBlobDataLength":
                        if (String.IsNullOrEmpty(attr.Value)) break;
                        if (String.IsNullOrWhiteSpace(attr.Value)) break;

                        // Non-numeric or out-of-range text throws FormatException or
                        // OverflowException, which are not caught, so fields read earlier stay
                        // updated.
                        BinaryBlobDataLength = Convert.ToUInt32(attr.Value, new CultureInfo("en-US"));
                        break;

                    case "BinaryBlobData":
                        if (String.IsNullOrEmpty(attr.Value)) break;
                        if (String.IsNullOrWhiteSpace(attr.Value)) break;

                        // Invalid Base64 throws FormatException, which is not caught here.
                        // BinaryBlobDataLength is not updated from the decoded length.
                        byte[] bytes = Convert.FromBase64String(attr.Value);
                        BinaryBlobData = bytes;
                        break;

                    case "SuccessStatus":
                        if (String.IsNullOrEmpty(attr.Value)) break;
                        if (String.IsNullOrWhiteSpace(attr.Value)) break;

                        // Accepts "True" or "false" in any letter case; "1" throws
                        // FormatException.
                        SuccessStatus = Convert.ToBoolean(attr.Value, new CultureInfo("en-US"));
                        break;

                    case "BinaryFilename":
                        if (String.IsNullOrEmpty(attr.Value)) break;
                        if (String.IsNullOrWhiteSpace(attr.Value)) break;

                        BinaryFilename = Convert.ToString(attr.Value, new CultureInfo("en-US"));
                        break;

                    case "Message":
                        if (String.IsNullOrEmpty(attr.Value)) break;
                        if (String.IsNullOrWhiteSpace(attr.Value)) break;

                        Message = Convert.ToString(attr.Value, new CultureInfo("en-US"));
                        break;

                    case "Reset":
                        if (String.IsNullOrEmpty(attr.Value)) break;
                        if (String.IsNullOrWhiteSpace(attr.Value)) break;

                        // Parsed the same way as SuccessStatus.
                        Reset = Convert.ToBoolean(attr.Value, new CultureInfo("en-US"));
                        break;

                    case "Boomeranged":
                        if (String.IsNullOrEmpty(attr.Value)) break;
                        if (String.IsNullOrWhiteSpace(attr.Value)) break;

                        Boomeranged = Convert.ToBoolean(attr.Value, new CultureInfo("en-US"));
                        break;

                    case "XmlArrayIndex":
                        UInt32 index = 0;
                        if (String.IsNullOrEmpty(attr.Value)) break;
                        if (String.IsNullOrWhiteSpace(attr.Value)) break;

                        // non-overloaded property so we can just do a convert
                        index = Convert.ToUInt32(attr.Value, new CultureInfo("en-US"));
                        // set properties and values that are unique to this list element
                        // so far there are none.
                        break;

                    default:
                        // Any other attribute is kept for ToXml to write back.
                        _UnknownAttributes.Add(attr);
                        break;
                } //switch (attr.Name.LocalName)
            } //foreach (XAttribute attr in rootNode.Attributes())

            // elements
            foreach (XElement e in rootNode.Elements())
            {
                switch (e.Name.LocalName)
                {
                    case "BaseObject":
                    case "BaseObject_BaseObject":
                    case "_":
                    case "":
                        // All four names are treated as the base-object block, and a failure there
                        // ends the load.
                        retVal = base.FromXml(e, "", isCopy, sendNotifications);
                        if (retVal == false) return retVal;
                        break;

                    case "Kernel":
                    case "Kernel_Kernel":
                        // Loads into the existing CKernel in place; the bare and suffixed names
                        // are both accepted.
                        retVal = Kernel.FromXml(e, "", isCopy, sendNotifications);
                        if (retVal == false) return retVal;
                        break;

                    case "XBinaryBlobData":
                        // Takes the first descendant in document order, which is the element ToXml
                        // wrapped. An empty wrapper makes First throw InvalidOperationException.
                        // The stored element keeps its parent in the source document.
                        XBinaryBlobData = e.Descendants().First();
                        break;

                    default:
                        // Unrecognised children are kept for ToXml to write back.
                        _UnknownNodes.Add(e);
                        break;
                } //switch (e.Name.LocalName)
            } //foreach (XElement e in rootNode.Elements())

            if (sendNotifications == false)
            {
                // Restores notifications and raises one PropertyChanged instead of one per field.
                _SendNotification = true;
                OnPropertyChanged("CSetSystemFileCmd");
            }

            return retVal;
        }
        #endregion

        #region Data Range Rules
        /// <summary>
        /// Rejects null and anything over 64 characters, so a 64-character name passes and a
        /// 65-character one fails. The empty string is accepted.
        /// </summary>
        protected static bool IsValidName(string name)
        {
            bool retVal = true;

            // range check required based upon parent schema
            if (name == null)
                retVal = false;
            else if (name.Length < 0)
                retVal = false;
            else if (name.Length > 64)
                retVal = false;
            else
            {
            }

            return retVal;
        }
        /// <summary>
        /// Every uint value passes this rule.
        /// </summary>
        protected static bool IsValidBinaryBlobDataLength(UInt32 binaryblobdatalength)
        {
            bool retVal = true;

            // range check required based upon parent schema
            if (binaryblobdatalength < 0)
                retVal = false;
            else if (binaryblobdatalength > uint.MaxValue)
                retVal = false;
            else if (((binaryblobdatalength % 1) != 0) && (binaryblobdatalength != uint.MaxValue))
                retVal = false;
            else
            {
            }

            return retVal;
        }
        /// <summary>
        /// Rejects only null, because an array's int Length never exceeds 4294967295. A zero-length
        /// array passes.
        /// </summary>
        protected bool IsValidBinaryBlobData(byte[] binaryblobdata)
        {
            bool retVal = true;

            // range check required based upon parent schema
            if (binaryblobdata == null)
                retVal = false;
            else if (binaryblobdata.Length > 4294967295)
                retVal = false;
            else
            {
            }

            return retVal;
        }
        protected static bool IsValidSuccessStatus(bool successstatus)
        {
            bool retVal = true;

            // range check required based upon parent schema
            if (successstatus == false)
            {
                if (successstatus == true)
                    retVal = false;
            }

            return retVal;
        }
        /// <summary>
        /// Accepts 0 to 256 characters and rejects null.
        /// </summary>
        protected static bool IsValidBinaryFilename(string binaryfilename)
        {
            bool retVal = true;

            // range check required based upon parent schema
            if (binaryfilename == null)
                retVal = false;
            else if (binaryfilename.Length < 0)
                retVal = false;
            else if (binaryfilename.Length > 256)
                retVal = false;
            else
            {
            }

            return retVal;
        }
        /// <summary>
        /// Accepts 0 to 256 characters and rejects null.
        /// </summary>
        protected static bool IsValidMessage(string message)
        {
            bool retVal = true;

            // range check required based upon parent schema
            if (message == null)
                retVal = false;
            else if (message.Length < 0)
                retVal = false;
            else if (message.Length > 256)
                retVal = false;
            else
            {
            }

            return retVal;
        }
        protected static bool IsValidReset(bool reset)
        {
            bool retVal = true;

            // range check required based upon parent schema
            if (reset == false)
            {
                if (reset == true)
                    retVal = false;
            }

            return retVal;
        }
        protected static bool IsValidBoomeranged(bool boomeranged)
        {
            bool retVal = true;

            // range check required based upon parent schema
            if (boomeranged == false)
            {
                if (boomeranged == true)
                    retVal = false;
            }

            return retVal;
        }

        #endregion

        #region Composite Helpers
        /// <summary>
        /// Delegates to CKernel.Equals, so the comparison follows that type's rules.
        /// </summary>
        public bool KernelEquals(CKernel other)
        {
            return Kernel.Equals(other);
        }
        #endregion
    }
}
