/*
 * Holds one file-transfer command (filename, direction flag, file type, message, text contents, a
 * binary blob with its declared length, and status flags) and converts it to and from XML. Every
 * property setter except XBinaryBlobData does the same three things: it returns early on an
 * unchanged value, stores the new value only if its IsValid check passes, and calls
 * OnPropertyChanged either way. Because of this, the constructors, SetDefaultValues, SetValues and
 * FromXml all pass through the same checks. ToXml writes the fields as attributes of one element
 * appended to a caller's root. FromXml reads them back and keeps any attributes and child elements
 * it does not recognize, so a later ToXml writes them out again. Clone and the copy constructor
 * build a separate object through SetValues.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using System.Linq;
using System.ComponentModel;
namespace WeldeNor
{
    /// <summary>
    /// XFER_FILE Command
    /// </summary>
    public class CTransferFileCmd : CBaseObject, ICmd, INotifyPropertyChanged
    {
        #region private members
        private string _Name;
        private uint _BinaryBlobDataLength;                                                                          ///<summary> Identifies the length of the accompanying BinaryBlobData </summary>
        private byte[] _BinaryBlobData;                                                                              ///<summary> This buffer will store all encoded data for a Command contained within this packet </summary>
        /// <summary>
        /// Not touched by SetDefaultValues, SetValues or Equals, so it stays null in a new or
        /// cloned command until it is assigned directly or read by FromXml.
        /// </summary>
        private XElement _XBinaryBlobData;                                                                           ///<summary> Internal use and/or for future support </summary>
        private bool _SuccessStatus;                                                                                 ///<summary> Indicates the status of the command </summary>
        private string _BinaryFilename;                                                                              ///<summary> Filename </summary>
        private bool _ToDevice;                                                                                      ///<summary> Identifies whether the file is intended to DEVICE_TO_GUI or GUI_TO_DEVICE </summary>
        private byte _FileType;                                                                                      ///<summary> Identifies the file type </summary>
        private string _Message;                                                                                     ///<summary> Message </summary>
        private string _FileContents;                                                                                ///<summary> filecontents </summary>
        private bool _Boomeranged;                                                                                   ///<summary> Identifies whether a Boomerang was detected </summary>
        #endregion

        #region constructors
        /// <summary>
        /// Seeds the string and array fields before SetDefaultValues so that none is null when
        /// validators, Equals or ToXml run. Each assignment goes through its setter; for example,
        /// Name moves from null to the empty string, which passes IsValidName.
        /// </summary>
        public CTransferFileCmd()
        {
            Name = String.Empty;                                                                                     // Init Type Name
            BinaryBlobData = new byte[0];
            BinaryFilename = String.Empty;                                                                          // Init Type BinaryFilename
            Message = String.Empty;                                                                                 // Init Type Message
            FileContents = String.Empty;                                                                            // Init Type FileContents
            // Runs last, and it is what sets ToDevice to true. Name, the other strings and the
            // zero or false fields already match their defaults and return early without
            // notification, while BinaryBlobData receives another fresh empty array.
            SetDefaultValues();
        }
        /// <summary>
        /// Starts from defaults, then SetValues overwrites every field except XBinaryBlobData with
        /// the source's values and gives this object its own copy of the blob bytes.
        /// </summary>
        public CTransferFileCmd( CTransferFileCmd transferfilecmd ) : this()
        {
            SetValues( transferfilecmd );
        }
        /// <summary>
        /// Builds a default command and appends its XML form to rootNode through ToXml. Nothing is
        /// read from rootNode, and the bool result of ToXml is not kept.
        /// </summary>
        public CTransferFileCmd(ref XElement rootNode, string name = "" ) : this()
        {
            ToXml(ref rootNode, name);
        }
        #endregion

        #region public properties
        public virtual string Name ///<remarks>  (default, format: ) </remarks>
        {
            get { return _Name; }
            set
            {
                if (value == _Name) return;
                string val = value;
                // A null value or one longer than 64 characters fails IsValidName and is not
                // stored, yet the notification below still fires. For example, assigning a
                // 65-character name leaves the previous name in place.
                if (IsValidName( val ))
                {
                    _Name = val;
                }
                OnPropertyChanged("Name");
            }
        }
        
        /// <summary> Identifies the length of the accompanying BinaryBlobData </summary>
        public virtual uint BinaryBlobDataLength ///<remarks>  (format: 1) </remarks>
        {
            get { return _BinaryBlobDataLength; }
            set
            {
                if (value == _BinaryBlobDataLength) return;
                uint val = value;
                if (val < 0) val = 0;                                                                                // Min Range Check
                if (val > 4294967295U) val = 4294967295U;                                                            // Max Range Check

                // IsValidBinaryBlobDataLength accepts every uint, so any assigned value is stored.
                // Nothing here ties it to BinaryBlobData.Length.
                if (IsValidBinaryBlobDataLength( val ))
                {
                    _BinaryBlobDataLength = val;
                }
                OnPropertyChanged("BinaryBlobDataLength");
            }
        }
        
        /// <summary> This buffer will store all encoded data for a Command contained within this packet </summary>
        public virtual byte[] BinaryBlobData ///<remarks>  (default, format: Varies widely depending on Command) </remarks>
        {
            get { return _BinaryBlobData; }
            set
            {
                // This compares array references, not contents, so assigning a different array
                // holding the same bytes still replaces the field and notifies.
                if (value == _BinaryBlobData) return;
                byte[] val = value;
                // Only null is rejected; assigning null keeps the previous array.
                if (IsValidBinaryBlobData( val ))
                {
                    _BinaryBlobData = val;
                }
                OnPropertyChanged("BinaryBlobData");
            }
        }
        
        /// <summary> Internal use and/or for future support </summary>
        public XElement XBinaryBlobData ///<remarks>  (default, format: ) </remarks>
        {
            get { return _XBinaryBlobData; }
            set 
            {
                // Has no validation and no equality check, so every assignment, including null or
                // the same element, is stored and notified.
                _XBinaryBlobData = value;
                OnPropertyChanged("XBinaryBlobData");
            }
        }
        
        /// <summary> Indicates the status of the command </summary>
        public virtual bool SuccessStatus ///<remarks>  (default, format: ) </remarks>
        {
            get { return _SuccessStatus; }
            set
            {
                if (value == _SuccessStatus) return;
                bool val = value;
                if (IsValidSuccessStatus( val ))
                {
                    _SuccessStatus = val;
                }
                OnPropertyChanged("SuccessStatus");
            }
        }
        
        /// <summary> Filename </summary>
        public virtual string BinaryFilename ///<remarks>  (default, format: ) </remarks>
        {
            get { return _BinaryFilename; }
            set
            {
                if (value == _BinaryFilename) return;
                string val = value;
                if (IsValidBinaryFilename( val ))
                {
                    _BinaryFilename = val;
                }
                OnPropertyChanged("BinaryFilename");
            }
        }
        
        /// <summary> Identifies whether the file is intended to DEVICE_TO_GUI or GUI_TO_DEVICE </summary>
        public virtual bool ToDevice ///<remarks>  (default, format: ) </remarks>
        {
            get { return _ToDevice; }
            set
            {
                if (value == _ToDevice) return;
                bool val = value;
                if (IsValidToDevice( val ))
                {
                    _ToDevice = val;
                }
                OnPropertyChanged("ToDevice");
            }
        }
        
        /// <summary> Identifies the file type </summary>
        [MacroEnabled( EMacroControlType.Combo )]
        [DisplayName( "FilterType" )]
        public virtual byte FileType ///<remarks> \a FilterType () </remarks>
        {
            get { return _FileType; }
            set
            {
                if (value == _FileType) return;
                byte val = value;
                if (val < 0) val = 0;                                                                                // Min Range Check
                if (val > 255) val = 255;                                                                            // Max Range Check

                // IsValidFileType accepts the whole 0 to 255 range, so any byte is stored.
                if (IsValidFileType( val ))
                {
                    _FileType = val;
                }
                OnPropertyChanged("FileType");
            }
        }
        
        /// <summary> Message </summary>
        public virtual string Message ///<remarks>  (default, format: ) </remarks>
        {
            get { return _Message; }
            set
            {
                if (value == _Message) return;
                string val = value;
                // A message over 256 characters, or null, is dropped silently and the old text is
                // kept.
                if (IsValidMessage( val ))
                {
                    _Message = val;
                }
                OnPropertyChanged("Message");
            }
        }
        
        /// <summary> filecontents </summary>
        public virtual string FileContents ///<remarks>  (default, format: ) </remarks>
        {
            get { return _FileContents; }
            set
            {
                if (value == _FileContents) return;
                string val = value;
                // The limit applies to string length in characters, not to an encoded byte size.
                if (IsValidFileContents( val ))
                {
                    _FileContents = val;
                }
                OnPropertyChanged("FileContents");
            }
        }
        
        /// <summary> Identifies whether a Boomerang was detected </summary>
        public virtual bool Boomeranged ///<remarks>  (default, format: ) </remarks>
        {
            get { return _Boomeranged; }
            set
            {
                if (value == _Boomeranged) return;
                bool val = value;
                if (IsValidBoomeranged( val ))
                {
                    _Boomeranged = val;
                }
                OnPropertyChanged("Boomeranged");
            }
        }
        #endregion

        #region public methods
        /// <summary>
        /// Resets the base state first, then each field through its setter. Values that already
        /// equal the default produce no notification, while changed ones do.
        /// </summary>
        public override void SetDefaultValues()
        {
            base.SetDefaultValues();
            Name = "";
            BinaryBlobDataLength = 0;
            // Uses a new empty array rather than a shared one, so a reset never aliases another
            // command's buffer.
            BinaryBlobData = new byte[0];
            SuccessStatus = false;
            BinaryFilename = "";
            ToDevice = true;
            FileType = 0;
            Message = "";
            FileContents = "";
            Boomeranged = false;
        }

        public override void SetValues( CBaseObject obj )
        {
            // A null argument, or any object that is not a CTransferFileCmd, is ignored silently
            // and leaves this command unchanged.
            if (obj == null) return;
            CTransferFileCmd copy = obj as CTransferFileCmd;
            if (copy == null) return;

            base.SetValues( copy );
            Name = copy.Name;
            // The declared length is copied as-is and is not recomputed from the array copied
            // next.
            BinaryBlobDataLength = copy.BinaryBlobDataLength;
            // Allocates a fresh array and copies the bytes into it, so later edits to either
            // command's buffer do not reach the other.
            BinaryBlobData = new byte[copy.BinaryBlobData.Length];
            copy.BinaryBlobData.CopyTo( BinaryBlobData, 0 );
            SuccessStatus = copy.SuccessStatus;
            BinaryFilename = copy.BinaryFilename;
            ToDevice = copy.ToDevice;
            FileType = copy.FileType;
            Message = copy.Message;
            FileContents = copy.FileContents;
            Boomeranged = copy.Boomeranged;
        }
        
        /// <summary>
        /// Requires the same type and base equality, then compares each scalar and string field.
        /// BinaryBlobData and XBinaryBlobData are not part of the comparison, so two commands that
        /// differ only in blob bytes compare equal.
        /// </summary>
        public override bool Equals( Object other )
        {
            CTransferFileCmd val = other as CTransferFileCmd;
            if ( (val != null) && base.Equals(other) &&
                (Name == val.Name) &&
                (BinaryBlobDataLength == val.BinaryBlobDataLength) &&
                (SuccessStatus == val.SuccessStatus) &&
                (BinaryFilename == val.BinaryFilename) &&
                (ToDevice == val.ToDevice) &&
                (FileType == val.FileType) &&
                (Message == val.Message) &&
                (FileContents == val.FileContents) &&
                (Boomeranged == val.Boomeranged))
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        
        public override int GetHashCode()
        {
            unchecked
            {
                // Only the base hash is used, so none of this class's own fields affect the
                // result.
                return base.GetHashCode();
            }
        }
        public override string ToString()
        {
            // A non-empty Name serves as the display text.
            string rv = Name;
            if (string.IsNullOrEmpty(rv))               // If no name found, use the base definition
                rv = base.ToString();
            return rv;
        }

        public override bool IsValid()
        {
            // Re-runs base validation and each field validator against the stored values. The
            // trailing true only closes the chain of conditions.
            return base.IsValid() &&
                IsValidName( Name ) &&
                IsValidBinaryBlobDataLength( BinaryBlobDataLength ) &&
                IsValidBinaryBlobData( BinaryBlobData ) &&
                IsValidSuccessStatus( SuccessStatus ) &&
                IsValidBinaryFilename( BinaryFilename ) &&
                IsValidToDevice( ToDevice ) &&
                IsValidFileType( FileType ) &&
                IsValidMessage( Message ) &&
                IsValidFileContents( FileContents ) &&
                IsValidBoomeranged( Boomeranged ) &&
                true;
        }
        #endregion

        #region ICmd Interface Implementation
        /// <summary> Clone method for interface  </summary>
        public ICmd Clone()
        {
            // Goes through the copy constructor, so the clone gets its own blob array and a null
            // XBinaryBlobData.
            return new CTransferFileCmd( this );
        }
        /// <summary> Identify the type of ICmd </summary>
        public Constants.EPayloadType PayloadType { get { return Constants.EPayloadType.TransferFileCmd; } }
        /// <summary> Serialize data to XML </summary>
        public override bool ToXml( ref XElement rootNode, string name = "", uint index = 0 )
        {
            // A null root returns false and writes nothing.
            if (rootNode == null) return false;
            bool success;
            try
            {
                // The element is named TransferFileCmd, or gets the caller's name as a prefix; for
                // example, name "Reply" gives "Reply_TransferFileCmd".
                XElement xthis = new XElement((String.IsNullOrEmpty(name) ? "TransferFileCmd" : name + "_TransferFileCmd"));
                // Records the item's position for list serialization. FromXml parses this
                // attribute but does not keep its value.
                xthis.SetAttributeValue("XmlArrayIndex", index);
                // Base fields are written into this element before its own attributes. If that
                // step fails, the method returns before rootNode is touched.
                success = base.ToXml( ref xthis, "" );
                if (!success) return success;
                xthis.SetAttributeValue("Name", Name);
                xthis.SetAttributeValue("BinaryBlobDataLength", BinaryBlobDataLength);
                // Raw bytes become Base64 text; for example, bytes {1, 2, 3} are written as
                // "AQID". FromXml reverses this with Convert.FromBase64String.
                xthis.SetAttributeValue("BinaryBlobData", Convert.ToBase64String(BinaryBlobData));
                // The extra XML is nested inside a wrapper element named XBinaryBlobData, which is
                // the name FromXml looks for. Nothing is written when the property is null.
                if (XBinaryBlobData != null)
                {
                    XElement xBinaryBlobData = new XElement("XBinaryBlobData");
                    xBinaryBlobData.Add(XBinaryBlobData);
                    xthis.Add(xBinaryBlobData);
                }
                // XAttribute writes bools in lowercase, as "true" or "false", and writes numbers
                // with invariant formatting.
                xthis.SetAttributeValue("SuccessStatus", SuccessStatus);
                xthis.SetAttributeValue("BinaryFilename", BinaryFilename);
                xthis.SetAttributeValue("ToDevice", ToDevice);
                xthis.SetAttributeValue("FileType", FileType);
                xthis.SetAttributeValue("Message", Message);
                xthis.SetAttributeValue("FileContents", FileContents);
                xthis.SetAttributeValue("Boomeranged", Boomeranged);

                // Attributes and elements that the last FromXml did not recognize are written back
                // unchanged, so an unknown field survives a read-then-write round trip.
                foreach (XAttribute xa in _UnknownAttributes) { xthis.SetAttributeValue(xa.Name, xa.Value); }
                foreach (XElement xe in _UnknownNodes) { xthis.Add(xe); }

                // Appending happens last, so if anything above fails, the caller's root never
                // receives a partial element.
                rootNode.Add(xthis);                                                                                 // Now add your element to the incoming root.
            }
            catch (ArgumentException ) { success = false; };
            // If building the element throws ArgumentException, the catch sets success to false
            // and rootNode is left without the new element.
            return success;
        }
        /// <summary> Deserialize data from XML </summary>
        public override bool FromXml( XElement rootNode, string name = "", bool isCopy = false, bool sendNotifications = true)
        {
            // A fixed en-US culture keeps number and bool parsing independent of the machine's
            // locale.
            System.Globalization.CultureInfo culture = new System.Globalization.CultureInfo("en-US");
            Constants.InitPropertyTypeMapping();
            if (rootNode == null) return false;
            bool success = true;
            _UnknownAttributes.Clear();                                                                              // Start with a fresh copy of the unknown attributes.
            _UnknownNodes.Clear();                                                                                   // Start with a fresh copy of the unknown nodes found when deserializing
            // Clears the inherited _SendNotification flag for the duration of the load. It is set
            // back, and a single CTransferFileCmd change is raised, at the end.
            if(!sendNotifications) _SendNotification = false;
            // Each recognized attribute is parsed and assigned through its setter, so the same
            // validation applies as for assignments made in code.
            foreach (XAttribute xa in rootNode.Attributes())
            {
                string attributeName = xa.Name.LocalName;
                switch (attributeName)
                {
                    case "Name":
                        // Empty or whitespace-only values are skipped and leave the field at its
                        // current value; for example, an XML Name made only of spaces cannot clear
                        // an existing name.
                        if (string.IsNullOrEmpty(xa.Value) || string.IsNullOrWhiteSpace(xa.Value)) continue;
                        Name = Convert.ToString(xa.Value, culture);
                        break;
                    case "BinaryBlobDataLength":
                        if (string.IsNullOrEmpty(xa.Value) || string.IsNullOrWhiteSpace(xa.Value)) continue;
                        // Convert.ToUInt32 throws OverflowException on "-1" and FormatException on
                        // "abc". Neither is caught here, so the exception leaves FromXml with the
                        // attributes read so far already assigned.
                        BinaryBlobDataLength = Convert.ToUInt32(xa.Value, culture);
                        break;
                    case "BinaryBlobData":
                        if (string.IsNullOrEmpty(xa.Value) || string.IsNullOrWhiteSpace(xa.Value)) continue;
                        // Text that is not valid Base64 throws FormatException here.
                        byte[] xBinaryBlobData = Convert.FromBase64String((xa.Value));
                        BinaryBlobData = xBinaryBlobData;
                        break;
                    case "SuccessStatus":
                        if (string.IsNullOrEmpty(xa.Value) || string.IsNullOrWhiteSpace(xa.Value)) continue;
                        // Convert.ToBoolean accepts true or false in any letter case, including
                        // the lowercase form that ToXml writes. Any other text throws.
                        SuccessStatus = Convert.ToBoolean(xa.Value, culture);
                        break;
                    case "BinaryFilename":
                        if (string.IsNullOrEmpty(xa.Value) || string.IsNullOrWhiteSpace(xa.Value)) continue;
                        BinaryFilename = Convert.ToString(xa.Value, culture);
                        break;
                    case "ToDevice":
                        if (string.IsNullOrEmpty(xa.Value) || string.IsNullOrWhiteSpace(xa.Value)) continue;
                        ToDevice = Convert.ToBoolean(xa.Value, culture);
                        break;
                    case "FileType":
                        if (string.IsNullOrEmpty(xa.Value) || string.IsNullOrWhiteSpace(xa.Value)) continue;
                        // A value above 255, such as "300", throws OverflowException instead of
                        // being clamped.
                        FileType = Convert.ToByte(xa.Value, culture);
                        break;
                    case "Message":
                        if (string.IsNullOrEmpty(xa.Value) || string.IsNullOrWhiteSpace(xa.Value)) continue;
                        Message = Convert.ToString(xa.Value, culture);
                        break;
                    case "FileContents":
                        if (string.IsNullOrEmpty(xa.Value) || string.IsNullOrWhiteSpace(xa.Value)) continue;
                        FileContents = Convert.ToString(xa.Value, culture);
                        break;
                    case "Boomeranged":
                        if (string.IsNullOrEmpty(xa.Value) || string.IsNullOrWhiteSpace(xa.Value)) continue;
                        Boomeranged = Convert.ToBoolean(xa.Value, culture);
                        break;
                    case "XmlArrayIndex":
                        if (string.IsNullOrEmpty(xa.Value) || string.IsNullOrWhiteSpace(xa.Value)) continue;
                        // The index is parsed and discarded, but a non-numeric value still throws.
                        Convert.ToUInt32(xa.Value, culture); // ignore symbol name and move on
                        break;
                    default:
                        _UnknownAttributes.Add(xa);                                                                  // We found something, but don't recognize it.  Save it for serialization.
                        continue;
                }
            }
            // Child elements are handled only after all attributes have been applied.
            foreach(XElement xe in rootNode.Elements())
            {
                string name_ = xe.Name.LocalName;
                switch (name_)
                {
                    case "BaseObject":
                    case "BaseObject_BaseObject":
                    case "":
                    case "_":
                        // All four element names route to the base class deserializer, and a false
                        // result from it ends FromXml at once.
                        success = base.FromXml(xe, "", isCopy, sendNotifications);
                        if (!success) return success;
                        break;
                    case "XBinaryBlobData":
                        // Takes the first descendant, which is the first element nested in the
                        // wrapper that ToXml writes. An empty wrapper makes First throw
                        // InvalidOperationException.
                        XBinaryBlobData = xe.Descendants().First();
                        break;
                    default:
                        // Kept so that ToXml writes it back.
                        _UnknownNodes.Add(xe);
                        break;
                }
            }
            if (!sendNotifications)
            {
                // Sets the flag back and raises one change for the whole object in place of the
                // per-property ones.
                _SendNotification = true;
                OnPropertyChanged("CTransferFileCmd");
            }
            // success turns false only through the base element path; attribute problems surface
            // as exceptions instead.
            return success;
        }
        #endregion

        #region Prevalidation
        /// <summary>
        /// Accepts any non-null string of at most 64 characters, including the empty default.
        /// </summary>
        protected static bool IsValidName( string name )
        {
            bool valid = true;
            if (name == null || name.Length < 0 || name.Length > 64)
            {
                valid = false;
            }
            return valid;
        }
        ///<summary> Identifies the length of the accompanying BinaryBlobData </summary>
        protected static bool IsValidBinaryBlobDataLength( uint binaryblobdatalength )
        {
            bool valid = true;
            if (binaryblobdatalength < 0 || binaryblobdatalength > 4294967295)
            {
                valid = false;
            }           
            else if (binaryblobdatalength % 1 != 0 && binaryblobdatalength != 4294967295)
            {
                valid = false;
            }
            return valid;
        }
        ///<summary> This buffer will store all encoded data for a Command contained within this packet </summary>
        protected bool IsValidBinaryBlobData( byte[] binaryblobdata )
        {
            bool valid = true;
            if (binaryblobdata == null || binaryblobdata.Length > 4294967295)
            {
                valid = false;
            }
            return valid;
        }
        ///<summary> Indicates the status of the command </summary>
        protected static bool IsValidSuccessStatus( bool successstatus )
        {
            bool valid = true;
            if (successstatus != true && successstatus != false)
            {
                valid = false;
            }
            return valid;
        }
        ///<summary> Filename </summary>
        protected static bool IsValidBinaryFilename( string binaryfilename )
        {
            bool valid = true;
            if (binaryfilename == null || binaryfilename.Length < 0 || binaryfilename.Length > 256)
            {
                valid = false;
            }
            return valid;
        }
        ///<summary> Identifies whether the file is intended to DEVICE_TO_GUI or GUI_TO_DEVICE </summary>
        protected static bool IsValidToDevice( bool todevice )
        {
            bool valid = true;
            if (todevice != true && todevice != false)
            {
                valid = false;
            }
            return valid;
        }
        ///<summary> Identifies the file type </summary>
        protected static bool IsValidFileType( byte filetype )
        {
            bool valid = true;
            if (filetype < 0 || filetype > 255)
            {
                valid = false;
            }           
            else if (filetype % 1 != 0 && filetype != 255)
            {
                valid = false;
            }
            return valid;
        }
        ///<summary> Message </summary>
        protected static bool IsValidMessage( string message )
        {
            bool valid = true;
            if (message == null || message.Length < 0 || message.Length > 256)
            {
                valid = false;
            }
            return valid;
        }
        ///<summary> filecontents </summary>
        protected static bool IsValidFileContents( string filecontents )
        {
            bool valid = true;
            if (filecontents == null || filecontents.Length < 0 || filecontents.Length > 40 * 1024 * 1024)
            {
                valid = false;
            }
            return valid;
        }
        ///<summary> Identifies whether a Boomerang was detected </summary>
        protected static bool IsValidBoomeranged( bool boomeranged )
        {
            bool valid = true;
            if (boomeranged != true && boomeranged != false)
            {
                valid = false;
            }
            return valid;
        }
        #endregion        
    }
}
