/*
 * Holds the fields of a GetLogCmd payload (a name, a success flag, a binary log with a declared
 * length, an optional XML log, a file name, a message and a boomerang flag) and moves them between
 * objects and XML. Each property setter runs a static IsValid check, keeps the old value when the
 * check fails, and raises PropertyChanged either way. ToXml writes the fields as attributes of one
 * element with child nodes, and FromXml reads them back. Anything FromXml does not recognise goes
 * into the inherited unknown-attribute and unknown-node lists, so a later ToXml writes it out
 * again. SetValues backs the copy constructor, which Clone uses to return a copy with its own
 * SystemLog array.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using System.ComponentModel;
using System.Globalization;
namespace WeldeNor
{
    /// <summary>
    /// Fills the ICmd role through Clone and PayloadType; OnPropertyChanged, _SendNotification and
    /// the unknown-item lists used below come from CBaseObject.
    /// </summary>
    public class CGetLogCmd : CBaseObject, ICmd, INotifyPropertyChanged
    {
        private string _Name;
        /// <summary>
        /// A null value or a string longer than 64 characters is refused and the previous name
        /// stays. The constructor starts this field at an empty string, so this setter never makes
        /// it null.
        /// </summary>
        public virtual string Name
        {
            get
            {
                return _Name;
            }
            set 
            {
                if (value != _Name)
                {
                    var newName = value;
                    if (IsValidName(newName))
                    {
                        _Name = newName;                    }
                    OnPropertyChanged("Name");
                }
            }
        }

        private bool _SuccessStatus;
        public virtual bool SuccessStatus
        {
            get
            {
                return _SuccessStatus;
            }
            set 
            {
                if (value != _SuccessStatus)
                {
                    var newSuccessStatus = value;
                    if (IsValidSuccessStatus(newSuccessStatus))
                    {
                        _SuccessStatus = newSuccessStatus;                    }
                    OnPropertyChanged("SuccessStatus");
                }
            }
        }

        private uint _SystemLogLength;
        /// <summary>
        /// Values above 20971520 are clamped before validation. For example, 30000000 is stored and
        /// read back as 20971520. The length is never compared with SystemLog.Length.
        /// </summary>
        public virtual uint SystemLogLength
        {
            get
            {
                return _SystemLogLength;
            }
            set 
            {
                if (value != _SystemLogLength)
                {
                    var newSystemLogLength = value;                    // Sichert die Einhaltung minimaler und maximaler Grenzen.
                    if (newSystemLogLength > 20971520)
                    {
                        newSystemLogLength = 20971520;                    }
                    if (newSystemLogLength < 0)
                    {
                        newSystemLogLength = 0;                    }
                    if (IsValidSystemLogLength(newSystemLogLength))
                    {
                        _SystemLogLength = newSystemLogLength;                    }
                    OnPropertyChanged("SystemLogLength");
                }
            }
        }

        private byte[] _SystemLog;
        /// <summary>
        /// A null array or one longer than 20971520 bytes is refused and the old array stays. An
        /// accepted array is stored by reference, so later changes the caller makes to it are
        /// visible here.
        /// </summary>
        public virtual byte[] SystemLog
        {
            get
            {
                return _SystemLog;
            }
            set 
            {
                if (value != _SystemLog)
                {
                    var newSystemLog = value;
                    if (IsValidSystemLog(newSystemLog))
                    {
                        _SystemLog = newSystemLog;                    }
                    OnPropertyChanged("SystemLog");
                }
            }
        }

        private XElement _XSystemLog;
        /// <summary>
        /// Unlike the other properties, it has no validation and no equality guard, so every
        /// assignment stores the element and raises PropertyChanged. SetValues does not copy it,
        /// Equals does not compare it and SetDefaultValues does not reset it.
        /// </summary>
        public XElement XSystemLog
        {
            get
            {
                return _XSystemLog;
            }
            set 
            {
                _XSystemLog = value;                OnPropertyChanged("XSystemLog");
            }
        }

        private string _BinaryFilename;
        public virtual string BinaryFilename
        {
            get
            {
                return _BinaryFilename;
            }
            set 
            {
                if (value != _BinaryFilename)
                {
                    var newBinaryFilename = value;
                    if (IsValidBinaryFilename(newBinaryFilename))
                    {
                        _BinaryFilename = newBinaryFilename;                    }
                    OnPropertyChanged("BinaryFilename");
                }
            }
        }

        private string _Message;
        public virtual string Message
        {
            get
            {
                return _Message;
            }
            set 
            {
                if (value != _Message)
                {
                    var newMessage = value;
                    if (IsValidMessage(newMessage))
                    {
                        _Message = newMessage;                    }
                    OnPropertyChanged("Message");
                }
            }
        }

        private bool _Boomeranged;
        public virtual bool Boomeranged
        {
            get
            {
                return _Boomeranged;
            }
            set 
            {
                if (value != _Boomeranged)
                {
                    var newBoomeranged = value;
                    if (IsValidBoomeranged(newBoomeranged))
                    {
                        _Boomeranged = newBoomeranged;                    }
                    OnPropertyChanged("Boomeranged");
                }
            }
        }


        /// <summary>
        /// The strings and SystemLog start as empty values. SetDefaultValues then resets every
        /// field it covers and lets the base reset its own.
        /// </summary>
        public CGetLogCmd()
            : base()
        {
            Name = String.Empty;
            SystemLog = Array.Empty<byte>();
            BinaryFilename = String.Empty;
            Message = String.Empty;

            SetDefaultValues();
        }
        public CGetLogCmd(CGetLogCmd getlogcmd)
            : this()
        {
            SetValues(getlogcmd);
        }
        /// <summary>
        /// Builds a default object and exports it into rootNode with ToXml, appending a GetLogCmd
        /// element (or name_GetLogCmd when a name is given). Nothing is read from rootNode.
        /// </summary>
        public CGetLogCmd(ref XElement rootNode, string name = "")
            : this()
        {
            ToXml(ref rootNode, name);
        }

        /// <summary>
        /// Set the default values
        /// </summary>
        public override void SetDefaultValues()
        {
            // The base resets first, and then this class resets its own fields.
            base.SetDefaultValues();
            
            Name = "";
            SuccessStatus = false;
            SystemLogLength = (uint)0;
            SystemLog = Array.Empty<byte>();
            
            BinaryFilename = "";
            Message = "";
            Boomeranged = false;
        }

        /// <summary>
        /// Copy member values from obj if obj not null
        /// </summary>
        public override void SetValues(CBaseObject obj)
        {
            CGetLogCmd setObj;
            // A null argument, or one that is not a CGetLogCmd, leaves this object unchanged.
            if (obj == null || (setObj = (obj as CGetLogCmd)) == null)
            {
                return; // Problem: Failed to overwrite values.
            }

            base.SetValues(setObj);

            Name = setObj.Name;
            SuccessStatus = setObj.SuccessStatus;
            SystemLogLength = setObj.SystemLogLength;
            // A fresh array keeps the two objects from sharing one buffer. The copied values still
            // go through the setters, so the length limits apply again.
            SystemLog = new byte[setObj.SystemLog.Length];
            setObj.SystemLog.CopyTo(SystemLog, 0);

            BinaryFilename = setObj.BinaryFilename;
            Message = setObj.Message;
            Boomeranged = setObj.Boomeranged;
        }

        /// <summary>
        /// Check for equality with 'other'
        /// </summary>
        public override bool Equals(object other) // override
        {
            // SystemLog and XSystemLog are not part of the comparison, so two objects whose log
            // bytes differ are equal when all other fields match and the base agrees.
            var obj = other as CGetLogCmd;
            if (obj == null)
            {
                return false;
            }

            return (
        base.Equals(other) &&
        Name == obj.Name &&
        SuccessStatus == obj.SuccessStatus &&
        SystemLogLength == obj.SystemLogLength &&
        BinaryFilename == obj.BinaryFilename &&
        Message == obj.Message &&
        Boomeranged == obj.Boomeranged
      );
        }    // override Equals

        /// <summary> 
        /// As this class is using Equals method, it is needed to implement GetHashCode too. 
        /// </summary>
        public override int GetHashCode() // override
        {
            // Only the base hash is used, and none of the fields this class compares in Equals
            // feed into it.
            return base.GetHashCode();
        }

        /// <summary>
        /// Provides overhead to system method ToString()
        /// </summary>
        public override string ToString() // override
        {
            string ret = this.Name;
            if (String.IsNullOrEmpty(ret))                ret = base.ToString();

            return ret;
        }

        /// <summary>
        /// Test if this object is valid.
        /// Returns false if a property of this object does not satisfy
        /// defined range constraints.
        /// </summary>
        public override bool IsValid() // override
        {
            // The checks short-circuit, so the first failing property ends evaluation.
            return
        base.IsValid() &&
        IsValidName(this.Name) &&
        IsValidSuccessStatus(this.SuccessStatus) &&
        IsValidSystemLogLength(this.SystemLogLength) &&
        IsValidSystemLog(this.SystemLog) &&
        IsValidBinaryFilename(this.BinaryFilename) &&
        IsValidMessage(this.Message) &&
        IsValidBoomeranged(this.Boomeranged)
      ;
        }    // override IsValid

        /// <summary>
        /// Goes through the copy constructor, so the clone gets its own SystemLog array but not
        /// XSystemLog.
        /// </summary>
        public ICmd Clone()
        {
            return new CGetLogCmd(this);
        }

        public Constants.EPayloadType PayloadType
        {
            get
            {
                return Constants.EPayloadType.GetLogCmd;
            }
        }

        /// <summary>
        /// Exports the values of this class to an XElement.
        /// If rootnode == null, returns false, else true.
        /// </summary>
        public override bool ToXml(ref XElement rootNode, string name = "", uint index = 0u) // override
        {
            if (rootNode == null)                return false; // Problem: Export of the XElement root node failed.

            bool result;
            try
            {
                // The element name is GetLogCmd when no name is given; for the name "Reply" it
                // becomes "Reply_GetLogCmd".
                XElement node = new XElement(string.IsNullOrEmpty(name) ? "GetLogCmd" : (name + "_" + "GetLogCmd"));
                node.SetAttributeValue("XmlArrayIndex", index);
            
                // When the base export fails, this method returns before the node is added, so
                // rootNode stays unchanged.
                result = base.ToXml(ref node);
                if (!result)                       return result; // Problem: XML export failed.
                
                node.SetAttributeValue("Name", Name);
                node.SetAttributeValue("SuccessStatus", SuccessStatus);
                node.SetAttributeValue("SystemLogLength", SystemLogLength);
                // The bytes are written as Base64. An empty array gives an empty attribute, which
                // FromXml skips, so an import leaves SystemLog as it was.
                node.SetAttributeValue("SystemLog", Convert.ToBase64String(SystemLog));
                if (XSystemLog != null)
                {
                    // The XML log goes inside an XSystemLog wrapper element, and FromXml takes the
                    // first descendant of that wrapper.
                    XElement xElementXSystemLog = new XElement("XSystemLog");
                    xElementXSystemLog.Add(XSystemLog);
                    node.Add(xElementXSystemLog);
                }
                node.SetAttributeValue("BinaryFilename", BinaryFilename);
                
                node.SetAttributeValue("Message", Message);
                node.SetAttributeValue("Boomeranged", Boomeranged);

                // Attributes and nodes that an earlier FromXml did not recognise are written back,
                // so they survive an import and export round trip.
                foreach (XAttribute xAttr in this._UnknownAttributes)
                {
                    node.SetAttributeValue(xAttr.Name, xAttr.Value);
                }
                foreach (XElement element in this._UnknownNodes)
                {
                    node.Add(element);
                }
                // The node is attached last, so a failure at any earlier step leaves rootNode
                // untouched.
                rootNode.Add(node);
            }
            catch (ArgumentException)
            {
                // An ArgumentException raised while building the node is reported as false, and
                // the node never reaches rootNode.
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Imports the values of this class from an XElement.
        /// If rootnode == null, returns false, else true.
        /// </summary>
        public override bool FromXml(XElement rootNode, string name = "", bool isCopy = false, bool sendNotifications = true) // override
        {
            Constants.InitPropertyTypeMapping(); // Necessary for successful mapping of property values.

            if (rootNode == null)                return false; // Problem: XElement rootNode == null !

            bool result = true;

            // The lists are cleared first so that unknown items from an earlier import are not
            // written out again.
            _UnknownAttributes.Clear();
            _UnknownNodes.Clear();

            // With notifications off, the setters below raise nothing until the single summary
            // notification at the end.
            if(!sendNotifications) _SendNotification = false;
            string localName;
            foreach (XAttribute attr in rootNode.Attributes())
            {
                localName = attr.Name.LocalName;
		switch (localName)
		{
                    case "Name":
                    // Empty or whitespace attributes are skipped, so the property keeps its
                    // current value instead of being cleared.
                    if (!(String.IsNullOrEmpty(attr.Value) || String.IsNullOrWhiteSpace(attr.Value)))
                       {
                        string vName = Convert.ToString(attr.Value, new CultureInfo("en-US"));
                        Name = vName;
                    }
                    break;   
                    case "SuccessStatus":
                    if (!(String.IsNullOrEmpty(attr.Value) || String.IsNullOrWhiteSpace(attr.Value)))
                       {
                        // Convert.ToBoolean accepts "true" or "false" in any case, which covers
                        // the lowercase text ToXml writes. Other text throws a FormatException
                        // that this method does not catch.
                        bool vSuccessStatus = Convert.ToBoolean(attr.Value, new CultureInfo("en-US"));
                        SuccessStatus = vSuccessStatus;
                    }
                    break;   
                    case "SystemLogLength":
                    if (!(String.IsNullOrEmpty(attr.Value) || String.IsNullOrWhiteSpace(attr.Value)))
                       {
                        // Text outside the uint range throws from Convert.ToUInt32. An in-range
                        // value above 20971520 is clamped by the setter.
                        uint vSystemLogLength = Convert.ToUInt32(attr.Value, new CultureInfo("en-US"));
                        SystemLogLength = vSystemLogLength;
                    }
                    break;   
                    case "SystemLog":
                    if (!(String.IsNullOrEmpty(attr.Value) || String.IsNullOrWhiteSpace(attr.Value)))
                       {
                        // Text that is not valid Base64 throws a FormatException out of this
                        // method.
                        byte[] vSystemLog = Convert.FromBase64String(attr.Value);
		        SystemLog = vSystemLog;
                    }
                    break;   
                    case "BinaryFilename":
                    if (!(String.IsNullOrEmpty(attr.Value) || String.IsNullOrWhiteSpace(attr.Value)))
                       {
                        string vBinaryFilename = Convert.ToString(attr.Value, new CultureInfo("en-US"));
                        BinaryFilename = vBinaryFilename;
                    }
                    break;   
                    case "Message":
                    if (!(String.IsNullOrEmpty(attr.Value) || String.IsNullOrWhiteSpace(attr.Value)))
                       {
                        string vMessage = Convert.ToString(attr.Value, new CultureInfo("en-US"));
                        Message = vMessage;
                    }
                    break;   
                    case "Boomeranged":
                    if (!(String.IsNullOrEmpty(attr.Value) || String.IsNullOrWhiteSpace(attr.Value)))
                       {
                        bool vBoomeranged = Convert.ToBoolean(attr.Value, new CultureInfo("en-US"));
                        Boomeranged = vBoomeranged;
                    }
                    break;   
                    // Matched here so the index attribute ToXml writes does not end up in the
                    // unknown list. The parsed value is not kept.
                    case "XmlArrayIndex":
                    if (!(String.IsNullOrEmpty(attr.Value) || String.IsNullOrWhiteSpace(attr.Value)))
                       {
                        uint uiXmlArrayIndex = Convert.ToUInt32(attr.Value, new CultureInfo("en-US"));
                    }
                    break;
                    default:
			_UnknownAttributes.Add( attr );
			break;
		}
            }
            foreach (XElement node in rootNode.Elements())
            {
                localName = node.Name.LocalName;
                switch (localName)
                {
                    // These element names are handed to the base import. A base failure returns
                    // false immediately.
                    case "":
                    case "_":
                    case "BaseObject":
                    case "BaseObject_BaseObject":
                        result = base.FromXml(node, "", isCopy, sendNotifications);
                        if (!result)                               return result; // Problem: Base object could not be imported correctly.
                        break;

                    case "XSystemLog":
                        // First() throws InvalidOperationException when the XSystemLog element has
                        // no descendants.
                        XSystemLog = node.Descendants().First();
                        break;
		default:
			// Child elements that are not recognised are kept as they are and written back by
			// ToXml.
			this._UnknownNodes.Add( node );
			break;
		}
            }
            // Notifications are turned back on, and one change event named after the class
            // replaces the per-property events suppressed above.
            if(!sendNotifications) 
            {
                _SendNotification = true;
                OnPropertyChanged( "CGetLogCmd" );
            }
            return result;
        }


        /// <summary>
        /// Accepts any non-null string of 0 to 64 characters.
        /// </summary>
        protected static bool IsValidName(string name)
        {
            bool isValid = true;
            if (name == null || name.Length < 0 || name.Length > 64)            {
                // Problem: 'Name' should have a length of maximal 64.
                isValid = false;
            }
            return isValid;
        }

        protected static bool IsValidSuccessStatus(bool successstatus)
        {
            bool isValid = true;
            if (successstatus != true && successstatus != false)            {
                // Problem: 'SuccessStatus' must be 'true or 'false'.
                isValid = false;
            }
            return isValid;
        }

        /// <summary>
        /// Accepts 0 through 20971520 inclusive, which is the same bound the setter clamps to.
        /// </summary>
        protected static bool IsValidSystemLogLength(uint systemloglength)
        {
            bool isValid = true;
            if (systemloglength < 0 || systemloglength > 20971520)            {
                // Problem: 'SystemLogLength' is out of bounds.
                isValid = false;
            }
            else if (systemloglength % 1 != 0 && systemloglength != 20971520)            {
                // Problem: 'SystemLogLength' must to be a multiple of 1.
                isValid = false;
            }
            return isValid;
        }

        /// <summary>
        /// Accepts any non-null array of up to 20971520 bytes, including an empty one.
        /// </summary>
        protected bool IsValidSystemLog(byte[] systemlog)
        {
            bool isValid = true;
            if (systemlog == null || systemlog.Length > 20971520)            {
                // Problem: 'SystemLog' could not be assigned length 20971520.
                isValid = false;
            }
            return isValid;
        }

        /// <summary>
        /// Accepts any non-null string of up to 256 characters.
        /// </summary>
        protected static bool IsValidBinaryFilename(string binaryfilename)
        {
            bool isValid = true;
            if (binaryfilename == null || binaryfilename.Length < 0 || binaryfilename.Length > 256)            {
                // Problem: 'BinaryFilename' should have a length of maximal 256.
                isValid = false;
            }
            return isValid;
        }

        /// <summary>
        /// Accepts any non-null string of up to 256 characters, the same limit as BinaryFilename.
        /// </summary>
        protected static bool IsValidMessage(string message)
        {
            bool isValid = true;
            if (message == null || message.Length < 0 || message.Length > 256)            {
                // Problem: 'Message' should have a length of maximal 256.
                isValid = false;
            }
            return isValid;
        }

        protected static bool IsValidBoomeranged(bool boomeranged)
        {
            bool isValid = true;
            if (boomeranged != true && boomeranged != false)            {
                // Problem: 'Boomeranged' must be 'true or 'false'.
                isValid = false;
            }
            return isValid;
        }
    }    // class CGetLogCmd
}    // namespace WeldeNor
