#region [ Using Directives ]
using System;
using System.Xml.Linq;
using System.Linq;
using System.Collections.Generic;
using System.Globalization;
#endregion

namespace WeldeNor
{
    /// <summary>
    /// CommitProjectFileCmd is the container class for fields of the CommitProjectFileCmd definition.
    /// </summary>
    [Serializable]
    public class CCommitProjectFileCmd : CBaseObject, ICmd
    {
        private string _Name;
        private uint _BinaryBlobDataLength;
        private byte[] _BinaryBlobData;
        /// <summary>
        /// XBinaryBlobData holds an XML element carried next to the raw bytes. It is serialized as
        /// a wrapped child element and is not part of the copy done by SetValues.
        /// </summary>
        private XElement _XBinaryBlobData;
        private bool _SuccessStatus;
        private string _BinaryFilename;
        private string _Message;
        private bool _Boomeranged;
        /// <summary>
        /// Creates a new <see cref="CCommitProjectFileCmd"/> instance.
        /// </summary>
        public CCommitProjectFileCmd()
        {
            // The reference fields get non-null values before SetDefaultValues runs, so the
            // setters and validators never start from null.
            this.Name = String.Empty;
            // The payload starts as a shared empty array, so Base64 encoding and the copy in
            // SetValues work when no data was ever set.
            this.BinaryBlobData = Array.Empty<byte>();
            this.BinaryFilename = String.Empty;
            this.Message = String.Empty;
            this.SetDefaultValues();
        }

        /// <summary>
        /// Creates a new <see cref="CCommitProjectFileCmd"/> instance.
        /// </summary>
        /// <param name="commitprojectfilecmd">Object to copy values from.</param>
        public CCommitProjectFileCmd(CCommitProjectFileCmd commitprojectfilecmd)
            : this()
        {
            this.SetValues(commitprojectfilecmd);
        }

        /// <summary>
        /// Creates a new <see cref="CCommitProjectFileCmd"/> instance and adds its xml to the specified node.
        /// </summary>
        /// <param name="rootNode">Xml node to add the values to.</param>
        public CCommitProjectFileCmd(ref XElement rootNode, string name = "")
            : this()
        {
            this.ToXml(ref rootNode, name, 0);
        }

        /// <summary>
        /// Gets/sets the Name field.
        /// </summary>
        public virtual string Name
        {
            get
            {
                return this._Name;
            }

            set
            {
                if (value == this._Name)
                {
                    return;
                }

                string name = value;
                if (IsValidName(name))
                {
                    this._Name = name;
                }

                this.OnPropertyChanged("Name");
            }
        }

        /// <summary>
        /// Gets/sets the BinaryBlobDataLength field.
        /// </summary>
        public virtual uint BinaryBlobDataLength
        {
            get
            {
                return this._BinaryBlobDataLength;
            }

            set
            {
                if (value == this._BinaryBlobDataLength)
                {
                    return;
                }

                uint binaryblobdatalength = value;
                // A uint can never exceed UInt32.MaxValue or go below zero, so these clamps never
                // change the value.
                if(binaryblobdatalength > UInt32.MaxValue)
                {
                    binaryblobdatalength = UInt32.MaxValue;
                }

                if(binaryblobdatalength < 0)
                {
                    binaryblobdatalength = 0;
                }

                // Every uint passes this check, so the length is always stored. It is not checked
                // against the real size of BinaryBlobData.
                if (IsValidBinaryBlobDataLength(binaryblobdatalength))
                {
                    this._BinaryBlobDataLength = binaryblobdatalength;
                }

                this.OnPropertyChanged("BinaryBlobDataLength");
            }
        }

        /// <summary>
        /// Gets/sets the BinaryBlobData field.
        /// </summary>
        public virtual byte[] BinaryBlobData
        {
            get
            {
                return this._BinaryBlobData;
            }

            set
            {
                // This compares array references, not contents. Assigning a different array with
                // the same bytes still stores it and raises PropertyChanged.
                if (value == this._BinaryBlobData)
                {
                    return;
                }

                byte[] binaryblobdata = value;
                // A null array is rejected and the earlier array stays. Any non-null array is
                // stored by reference, so later changes to the caller's array show through this
                // property.
                if (IsValidBinaryBlobData(binaryblobdata))
                {
                    this._BinaryBlobData = binaryblobdata;
                }

                this.OnPropertyChanged("BinaryBlobData");
            }
        }
        /// <summary>
        /// Gets/sets the XBinaryBlobData field.
        /// </summary>
        public XElement XBinaryBlobData
        {
            get
            {
                return this._XBinaryBlobData;
            }
            set
            {
                // The element is stored by reference and not validated. Null is allowed and means
                // no XBinaryBlobData child is written.
                this._XBinaryBlobData = value;
                this.OnPropertyChanged("XBinaryBlobData");
            }
        }

        /// <summary>
        /// Gets/sets the SuccessStatus field.
        /// </summary>
        public virtual bool SuccessStatus
        {
            get
            {
                return this._SuccessStatus;
            }

            set
            {
                if (value == this._SuccessStatus)
                {
                    return;
                }

                bool successstatus = value;
                if (IsValidSuccessStatus(successstatus))
                {
                    this._SuccessStatus = successstatus;
                }

                this.OnPropertyChanged("SuccessStatus");
            }
        }

        /// <summary>
        /// Gets/sets the BinaryFilename field.
        /// </summary>
        public virtual string BinaryFilename
        {
            get
            {
                return this._BinaryFilename;
            }

            set
            {
                if (value == this._BinaryFilename)
                {
                    return;
                }

                string binaryfilename = value;
                if (IsValidBinaryFilename(binaryfilename))
                {
                    this._BinaryFilename = binaryfilename;
                }

                this.OnPropertyChanged("BinaryFilename");
            }
        }

        /// <summary>
        /// Gets/sets the Message field.
        /// </summary>
        public virtual string Message
        {
            get
            {
                return this._Message;
            }

            set
            {
                if (value == this._Message)
                {
                    return;
                }

                string message = value;
                // A null Message or one longer than 256 characters is rejected, and the earlier
                // value stays. PropertyChanged is still raised below.
                if (IsValidMessage(message))
                {
                    this._Message = message;
                }

                this.OnPropertyChanged("Message");
            }
        }

        /// <summary>
        /// Gets/sets the Boomeranged field.
        /// </summary>
        public virtual bool Boomeranged
        {
            get
            {
                return this._Boomeranged;
            }

            set
            {
                if (value == this._Boomeranged)
                {
                    return;
                }

                bool boomeranged = value;
                if (IsValidBoomeranged(boomeranged))
                {
                    this._Boomeranged = boomeranged;
                }

                this.OnPropertyChanged("Boomeranged");
            }
        }

        /// <summary>
        /// Sets the values of this CommitProjectFileCmd to their default values.
        /// </summary>
        public override void SetDefaultValues()
        {
            base.SetDefaultValues();

            this.Name = "";
            // The declared length is reset separately from the data, because nothing keeps the two
            // in step.
            this.BinaryBlobDataLength = 0;
            this.BinaryBlobData = Array.Empty<byte>();
            this.SuccessStatus = false;
            this.BinaryFilename = "";
            this.Message = "";
            this.Boomeranged = false;
        }

        /// <summary>
        /// Sets the values of this CommitProjectFileCmd to the values of the specified CommitProjectFileCmd.
        /// </summary>
        /// <param name="obj"></param>
        public override void SetValues(CBaseObject obj)
        {
            if (obj is not CCommitProjectFileCmd commitprojectfilecmd)
            {
                return;
            }

            base.SetValues(commitprojectfilecmd);

            this.Name = commitprojectfilecmd.Name;
            // The length field is copied as given, even if it does not match the array below.
            this.BinaryBlobDataLength = commitprojectfilecmd.BinaryBlobDataLength;
            // A new array is made and the bytes are copied into it, so the copy does not share its
            // buffer with the source. This assumes the source's BinaryBlobData is not null.
            this.BinaryBlobData = new byte[commitprojectfilecmd.BinaryBlobData.Length];
            commitprojectfilecmd.BinaryBlobData.CopyTo(this.BinaryBlobData, 0);
            this.SuccessStatus = commitprojectfilecmd.SuccessStatus;
            this.BinaryFilename = commitprojectfilecmd.BinaryFilename;
            this.Message = commitprojectfilecmd.Message;
            // XBinaryBlobData is not copied. Clones and copies leave it as it was on the target
            // object.
            this.Boomeranged = commitprojectfilecmd.Boomeranged;
        }

        /// <summary>
        /// Determines whether the specified object is equal to the current object.
        /// </summary>
        /// <param name="other">The object to compare with the current object.</param>
        /// <returns>
        /// <c>True</c> if the specified object is equal to the current object; otherwise, <c>False</c>.
        /// </returns>
        public override bool Equals(object other)
        {
            if (other is not CCommitProjectFileCmd commitprojectfilecmd)
            {
                return false;
            }

            if (!base.Equals(other))
            {
                return false;
            }

            // BinaryBlobData and XBinaryBlobData are not compared here. Two commands with
            // different payload bytes are equal if their declared lengths and other fields match.
            if (this.Name != commitprojectfilecmd.Name)
            {
                return false;
            }

            if (this.BinaryBlobDataLength != commitprojectfilecmd.BinaryBlobDataLength)
            {
                return false;
            }

            if (this.SuccessStatus != commitprojectfilecmd.SuccessStatus)
            {
                return false;
            }

            if (this.BinaryFilename != commitprojectfilecmd.BinaryFilename)
            {
                return false;
            }

            if (this.Message != commitprojectfilecmd.Message)
            {
                return false;
            }

            if (this.Boomeranged != commitprojectfilecmd.Boomeranged)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Returns a hashcode for this instance.
        /// </summary>
        /// <returns>A hash code for this instance, suitable for use in hashing algorithms and data structures like a hash table. </returns>
        public override int GetHashCode()
        {
            // The hash code comes only from the base class, which still fits Equals because equal
            // objects hash the same.
            return base.GetHashCode();
        }

        /// <summary>
        /// Returns name in string format of current object.
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            string name = this.Name;
            // An empty Name falls back to the base ToString text, so the result is never empty
            // just because Name is empty.
            if (string.IsNullOrEmpty(name))
            {
                name = base.ToString();
            }
            return name;
        }

        /// <summary>
        /// Determines whether or not the values of this CommitProjectFileCmd are valid.
        /// </summary>
        /// <returns></returns>
        public override bool IsValid()
        {
            // The checks are joined with AND, so the whole object counts as valid only when every
            // check passes.
            return base.IsValid() && IsValidName(this.Name) && IsValidBinaryBlobDataLength(this.BinaryBlobDataLength) && IsValidBinaryBlobData(this.BinaryBlobData) && IsValidSuccessStatus(this.SuccessStatus) && IsValidBinaryFilename(this.BinaryFilename) && IsValidMessage(this.Message) && IsValidBoomeranged(this.Boomeranged);
        }

        /// <summary>
        /// Creates a clone of this instance of CCommitProjectFileCmd.
        /// </summary>
        /// <returns>CCommitProjectFileCmd copy of this instance.</returns>
        public ICmd Clone()
        {
            return new CCommitProjectFileCmd(this);
        }

        /// <summary>
        /// Gets the PayloadType for this CCommitProjectFileCmd.
        /// </summary>
        public Constants.EPayloadType PayloadType
        {
            get
            {
                return Constants.EPayloadType.CommitProjectFileCmd;
            }
        }

        /// <summary>
        /// Generates xml node for this instance.
        /// </summary>
        /// <returns>A node with the values of this instance.</returns>
        public override bool ToXml(ref XElement rootNode, string name = "", uint index = 0)
        {
            // If the node that we are building from has not been created.
            if (rootNode == null)
            {
                return false;
            }
            
            bool success;
            // Try to create a new node with the specified name or "CommitProjectFileCmd".
            try
            {
                // An empty name gives the element "CommitProjectFileCmd". Any other name becomes a
                // prefix, so "P" gives "P_CommitProjectFileCmd".
                XElement node = new XElement((string.IsNullOrEmpty(name) ? "CommitProjectFileCmd" : name + "_CommitProjectFileCmd"));
                node.SetAttributeValue("XmlArrayIndex", index);

                success = base.ToXml(ref node);
                if (!success)
                {
                    return success;
                }

                node.SetAttributeValue("Name", this.Name);
                node.SetAttributeValue("BinaryBlobDataLength", this.BinaryBlobDataLength);
                // The bytes are written as a Base64 attribute. The attribute is always present,
                // and an empty array gives the string "".
                node.SetAttributeValue("BinaryBlobData", Convert.ToBase64String(this.BinaryBlobData));
                // The extra element is wrapped in its own "XBinaryBlobData" child, which FromXml
                // later opens up again.
                if (this.XBinaryBlobData != null)
                {
                    XElement tempxml0 = new XElement("XBinaryBlobData");
                    // XElement.Add copies an element that already has a parent. An element with no
                    // parent is attached directly and then belongs to the new tree.
                    tempxml0.Add(this.XBinaryBlobData);
                    node.Add(tempxml0);
                }
                node.SetAttributeValue("SuccessStatus", this.SuccessStatus);
                node.SetAttributeValue("BinaryFilename", this.BinaryFilename);
                node.SetAttributeValue("Message", this.Message);
                node.SetAttributeValue("Boomeranged", this.Boomeranged);
                // Attributes that were not recognised when the object was read are written back
                // out, so unknown data survives a round trip.
                foreach(XAttribute att in _UnknownAttributes)
                {
                    node.SetAttributeValue(att.Name, att.Value);
                }
                foreach(XElement elem in _UnknownNodes)
                {
                    node.Add(elem);
                }

                // The node is attached to rootNode only after every part was built, so a failure
                // part way through leaves rootNode unchanged.
                rootNode.Add(node);
            }
            catch (ArgumentException)
            {
                // An invalid XML name raises ArgumentException and makes the method return false.
                success = false;
            }
            return success;
        }

        /// <summary>
        /// Creates a field definition from an XmlNode instance using the specified Name.
        /// </summary>
        /// <param name="rootNode"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        public override bool FromXml(XElement rootNode, string name = "", bool isCopy = false, bool sendNotifications = true)
        {
            Constants.InitPropertyTypeMapping();

            if (rootNode == null)
            {
                return false;
            }

            bool success = true;
            // Set this CommitProjectFileCmd instance with properties from the rootNode
            this._UnknownAttributes.Clear();
            this._UnknownNodes.Clear();

            if (!sendNotifications)
            {
                // With notifications off, the setters below raise no events. One summary event is
                // raised at the end instead.
                this._SendNotification = false;
            }

            // Read attributes first
            foreach (XAttribute att in rootNode.Attributes())
            {
                switch (att.Name.LocalName)
                {
                    case "Name":
                        // Blank attributes are skipped. An empty BinaryBlobData attribute, which
                        // is what an empty payload writes, leaves the current array in place.
                        if (String.IsNullOrEmpty(att.Value) || String.IsNullOrWhiteSpace(att.Value))
                        {
                            continue;
                        }
                        this.Name = Convert.ToString(att.Value, new CultureInfo("en-US"));
                        break;
                    case "BinaryBlobDataLength":
                        if (String.IsNullOrEmpty(att.Value) || String.IsNullOrWhiteSpace(att.Value))
                        {
                            continue;
                        }
                        // Text that is not a number throws FormatException, and a value too large
                        // for a uint throws OverflowException. This method catches neither.
                        this.BinaryBlobDataLength = Convert.ToUInt32(att.Value, new CultureInfo("en-US"));
                        break;
                    case "BinaryBlobData":
                        if (String.IsNullOrEmpty(att.Value) || String.IsNullOrWhiteSpace(att.Value))
                        {
                            continue;
                        }
                        // Text that is not valid Base64 throws FormatException, and this method
                        // does not catch it.
                        byte[] tempblob1 = Convert.FromBase64String(att.Value);
                        this.BinaryBlobData = tempblob1;
                        break;
                    case "SuccessStatus":
                        if (String.IsNullOrEmpty(att.Value) || String.IsNullOrWhiteSpace(att.Value))
                        {
                            continue;
                        }
                        this.SuccessStatus = Convert.ToBoolean(att.Value, new CultureInfo("en-US"));
                        break;
                    case "BinaryFilename":
                        if (String.IsNullOrEmpty(att.Value) || String.IsNullOrWhiteSpace(att.Value))
                        {
                            continue;
                        }
                        this.BinaryFilename = Convert.ToString(att.Value, new CultureInfo("en-US"));
                        break;
                    case "Message":
                        if (String.IsNullOrEmpty(att.Value) || String.IsNullOrWhiteSpace(att.Value))
                        {
                            continue;
                        }
                        this.Message = Convert.ToString(att.Value, new CultureInfo("en-US"));
                        break;
                    case "Boomeranged":
                        if (String.IsNullOrEmpty(att.Value) || String.IsNullOrWhiteSpace(att.Value))
                        {
                            continue;
                        }
                        this.Boomeranged = Convert.ToBoolean(att.Value, new CultureInfo("en-US"));
                        break;
                    case "XmlArrayIndex":
                        if (string.IsNullOrEmpty(att.Value) || string.IsNullOrWhiteSpace(att.Value))
                        {
                            continue;
                        }
                        // The index is parsed only to check its format. The value is then thrown
                        // away.
                        uint tempui2 = Convert.ToUInt32(att.Value, new CultureInfo("en-US"));
                        break;
                    default:
                        _UnknownAttributes.Add(att);
                        break;
                }
            }

            // Read nodes after attributes are read
            foreach (XElement elem in rootNode.Elements())
            {
                switch (elem.Name.LocalName)
                {
                    // Choices/unions and fixed length arrays will be just be changed to messages for c#
                    case "": // For unnamed base classes that change to messages
                    case "_":
                        success = base.FromXml(elem, "", isCopy, sendNotifications);
                        if (!success)
                        {
                            return success;
                        }
                        break;
                    case "BaseObject":
                    case "BaseObject_BaseObject":
                        success = base.FromXml(elem, "", isCopy, sendNotifications);
                        if (!success)
                        {
                            return success;
                        }
                        break;
                    case "XBinaryBlobData":
                        // The first element nested inside the wrapper is taken. An empty wrapper
                        // makes First throw InvalidOperationException.
                        this.XBinaryBlobData = elem.Descendants().First();
                        break;
                    default:
                        _UnknownNodes.Add(elem);
                        break;
                }
            }

            if (!sendNotifications)
            {
                // Notifications are switched back on only if this call switched them off.
                this._SendNotification = true;
                this.OnPropertyChanged("CCommitProjectFileCmd");
            }

            return success;
        }
        

        /// <summary>
        /// Determines whether or not Name is valid.
        /// </summary>
        /// <returns></returns>
        protected static bool IsValidName(string name)
        {
            bool valid = true;
            if (name == null)
            {
                valid = false;
            }
            else
            {
                // Names of 0 to 64 characters are valid. The length is never negative, so only the
                // upper bound matters.
                if ((name.Length < 0) || (name.Length > 64))
                {
                    valid = false;
                }
            }
            return valid;
        }
        /// <summary>
        /// Determines whether or not BinaryBlobDataLength is valid.
        /// </summary>
        /// <returns></returns>
        protected static bool IsValidBinaryBlobDataLength(uint binaryblobdatalength)
        {
            bool valid = true;
            // No uint is out of range and every value divides by 1 with no remainder, so every
            // length passes.
            if ((binaryblobdatalength < 0) || (binaryblobdatalength > UInt32.MaxValue))
            {
                valid = false;
            }
            else if (((binaryblobdatalength % 1) != 0) && (binaryblobdatalength != UInt32.MaxValue))
            {
                valid = false;
            }
            return valid;
        }
        /// <summary>
        /// Determines whether or not BinaryBlobData is valid.
        /// </summary>
        /// <returns></returns>
        protected bool IsValidBinaryBlobData(byte[] binaryblobdata)
        {
            bool valid = true;
            if (binaryblobdata == null)
            {
                valid = false;
            }
            else
            {
                // An array length is an int, so it never exceeds UInt32.MaxValue. Only a null
                // array fails this check.
                if (binaryblobdata.Length > UInt32.MaxValue)
                {
                    valid = false;
                }
            }
            return valid;
        }
        /// <summary>
        /// Determines whether or not SuccessStatus is valid.
        /// </summary>
        /// <returns></returns>
        protected static bool IsValidSuccessStatus(bool successstatus)
        {
            bool valid = true;
            // This check accepts every boolean value, so SuccessStatus never fails validation.
            if (!successstatus)   // False is the default for the CommitProjectFileCmd
            {
                if (successstatus != false)
                {
                    valid = false;
                }
            }
            return valid;
        }
        /// <summary>
        /// Determines whether or not BinaryFilename is valid.
        /// </summary>
        /// <returns></returns>
        protected static bool IsValidBinaryFilename(string binaryfilename)
        {
            bool valid = true;
            if (binaryfilename == null)
            {
                valid = false;
            }
            else
            {
                // File names of 0 to 256 characters are valid. A null file name is rejected by the
                // setter.
                if ((binaryfilename.Length < 0) || (binaryfilename.Length > 256))
                {
                    valid = false;
                }
            }
            return valid;
        }
        /// <summary>
        /// Determines whether or not Message is valid.
        /// </summary>
        /// <returns></returns>
        protected static bool IsValidMessage(string message)
        {
            bool valid = true;
            if (message == null)
            {
                valid = false;
            }
            else
            {
                // Messages of 0 to 256 characters are valid.
                if ((message.Length < 0) || (message.Length > 256))
                {
                    valid = false;
                }
            }
            return valid;
        }
        /// <summary>
        /// Determines whether or not Boomeranged is valid.
        /// </summary>
        /// <returns></returns>
        protected static bool IsValidBoomeranged(bool boomeranged)
        {
            bool valid = true;
            // This check accepts every boolean value, so Boomeranged never fails validation.
            if (!boomeranged)   // False is the default for the CommitProjectFileCmd
            {
                if (boomeranged != false)
                {
                    valid = false;
                }
            }
            return valid;
        }
    }
}
