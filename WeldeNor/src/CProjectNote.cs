/*
 * Holds one project note of three length-checked strings (a date, an author and the note text)
 * together with a location ID under which the note can be found in a stack of objects. Callers
 * reach the values in three ways: directly through the properties, by numeric property ID through
 * the Get/Set*Value methods after a location lookup, or by property name through
 * Get/SetObjectProperty. Every write goes through the property setters, so the same validation and
 * change notification apply whichever path is used. ToXml and FromXml carry the note to and from
 * an XML element and keep any attributes and child elements they do not recognise, so those are
 * written back out again.
 */
using System;
using System.Xml.Linq;
using System.Globalization;
using System.Linq;
using System.ComponentModel;

namespace WeldeNor
{
    /// <summary>
    /// Derives shared behaviour such as validity, copying, location lookup and the unknown-XML
    /// lists from CBaseObject, and raises PropertyChanged through the inherited OnPropertyChanged.
    /// </summary>
    public class CProjectNote : CBaseObject, INotifyPropertyChanged
    {
        // Member Variables
        protected string _Date;
        protected string _Author;
        protected string _Note;

        /// <summary>
        /// Starts as an empty location; SetStackLocationNodes later fills its node path, and
        /// RemoveObjectAndChildren swaps it for a new empty one.
        /// </summary>
        protected CLocationID _StackLocationID = new CLocationID();

        /// <summary>
        /// Each setter runs once, then SetDefaultValues runs them again and also resets the base
        /// state and the location ID.
        /// </summary>
        public CProjectNote()
        {
            Date = String.Empty;
            Author = String.Empty;
            Note = String.Empty;
            SetDefaultValues();
        }

        /// <summary>
        /// The parameterless constructor runs first, so any field that SetValues skips, for example
        /// because the source is null, keeps its default.
        /// </summary>
        public CProjectNote(CProjectNote projectnote) : this()
        {
            SetValues(projectnote);
        }

        /// <summary>
        /// Writes this freshly defaulted note as a new child element of rootNode through ToXml; it
        /// does not read anything from rootNode.
        /// </summary>
        public CProjectNote(ref XElement rootNode, string name = "") : this()
        {
            ToXml(ref rootNode, name);
        }

        // Properties
        public override Constants.EDataType DataType
        {
            get { return Constants.EDataType.ProjectNote; }
        }

        /// <summary>
        /// A value longer than DateMax characters, or null, is not stored, but PropertyChanged is
        /// still raised; the caller gets no error and the old value stays. Assigning the current
        /// value returns early with no notification.
        /// </summary>
        public virtual string Date
        {
            get { return _Date; }
            set
            {
                if (value == _Date) return;
                string tmp = value;

                if (IsValidDate(tmp))
                {
                    _Date = tmp;
                }
                OnPropertyChanged("Date");
            }
        }

        /// <summary>
        /// Same pattern as Date with a limit of AuthorMax; for example a 33-character author is
        /// dropped and Author keeps its earlier value.
        /// </summary>
        public virtual string Author
        {
            get { return _Author; }
            set
            {
                if (value == _Author) return;
                string tmp = value;

                if (IsValidAuthor(tmp))
                {
                    _Author = tmp;
                }
                OnPropertyChanged("Author");
            }
        }

        /// <summary>
        /// Same pattern as Date with the much larger NoteMax limit.
        /// </summary>
        public virtual string Note
        {
            get { return _Note; }
            set
            {
                if (value == _Note) return;
                string tmp = value;

                if (IsValidNote(tmp))
                {
                    _Note = tmp;
                }
                OnPropertyChanged("Note");
            }
        }

        /// <summary>
        /// Unlike the string properties, this setter does no equality check or validation and
        /// always raises PropertyChanged.
        /// </summary>
        public CLocationID StackLocationID
        {
            get { return _StackLocationID; }
            set { _StackLocationID = value; OnPropertyChanged("StackLocationID"); }
        }

        // Methods
        public static uint DateMax { get { return 50; } }
        /// <summary>
        /// Each property's metadata group gives limits, a default, a description and a numeric ID.
        /// In this class only the Max values are read, by the validators, and the ID values match
        /// the case labels in the Get/Set*Value switches.
        /// </summary>
        public static uint DateMin { get { return 0; } }
        public static string DateDefault { get { return ""; } }
        public static uint DateIncrement { get { return 1; } }
        public static byte DatePrecision { get { return 1; } }
        public static bool DateReadOnly { get { return false; } }
        public static uint DateArrayCount { get { return 0; } }
        public static string DateDescription { get { return "Date will store the date and time in a property."; } }
        public static uint DatePropertyID { get { return 310; } }
        public static uint AuthorMax { get { return 32; } }
        public static uint AuthorMin { get { return 0; } }
        public static string AuthorDefault { get { return ""; } }
        public static uint AuthorIncrement { get { return 1; } }
        public static byte AuthorPrecision { get { return 1; } }
        public static bool AuthorReadOnly { get { return false; } }
        public static uint AuthorArrayCount { get { return 0; } }
        public static string AuthorDescription { get { return "Solution author"; } }
        public static uint AuthorPropertyID { get { return 364; } }
        public static uint NoteMax { get { return 1000000; } }
        public static uint NoteMin { get { return 0; } }
        public static string NoteDefault { get { return ""; } }
        public static uint NoteIncrement { get { return 1; } }
        public static byte NotePrecision { get { return 1; } }
        public static bool NoteReadOnly { get { return false; } }
        public static uint NoteArrayCount { get { return 0; } }
        public static string NoteDescription { get { return "Text of the note"; } }
        public static uint NotePropertyID { get { return 457; } }

        /// <summary>
        /// The base defaults are applied before the note's own fields, and the location ID is reset
        /// in place rather than replaced.
        /// </summary>
        public override void SetDefaultValues()
        {
            base.SetDefaultValues();
            Date = "";
            Author = "";
            Note = "";
            StackLocationID.SetDefaultValues();
        }

        /// <summary>
        /// Input that is null or not a CProjectNote is ignored without an error. Otherwise the base
        /// state and each field are copied through their setters, so validation and notifications
        /// apply, and the location is copied into the existing StackLocationID object.
        /// </summary>
        public override void SetValues(CBaseObject obj)
        {
            if (obj == null) return; // Not going to do any type conversion
            CProjectNote val = obj as CProjectNote;
            if (val == null) return;
            base.SetValues(val);
            Date = val.Date;
            Author = val.Author;
            Note = val.Note;
            StackLocationID.SetValues(val.StackLocationID);
        }

        /// <summary>
        /// Two notes are equal only if the base comparison passes and the three strings and both
        /// location IDs match.
        /// </summary>
        public override bool Equals(object other)
        {
            CProjectNote val = other as CProjectNote;
            return (val != null &&
                base.Equals(other) &&
                Date == val.Date &&
                Author == val.Author &&
                Note == val.Note &&
                StackLocationID.Equals(val.StackLocationID));
        }

        /// <summary>
        /// Only the base state goes into the hash, so notes that differ only in Date, Author, Note
        /// or location can share a hash code.
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// Rechecks all three strings with the same rules the setters use.
        /// </summary>
        public override bool IsValid()
        {
            return (base.IsValid() && IsValidDate(Date) && IsValidAuthor(Author) && IsValidNote(Note));
        }

        /// <summary>
        /// The lookup goes through the location ID via GetObjectFromChild, not through this note.
        /// </summary>
        public override CBaseObject GetObject(CLocationID locationid)
        {
            return GetObjectFromChild(locationid);
        }

        /// <summary>
        /// Finds the target with GetObject and copies obj into it with SetValues; the result is
        /// false when the location is null or nothing is found at it.
        /// </summary>
        public override bool SetObject(CLocationID locationid, CBaseObject obj)
        {
            bool success = false;
            if (locationid == null) return false;
            CBaseObject tmpObj = GetObject(locationid);
            if (tmpObj != null)
            {
                tmpObj.SetValues(obj);
                success = true;
            }
            return success;
        }

        /// <summary>
        /// Has no room storage, so after the null check the result is false for every input.
        /// </summary>
        public override bool SetRoomObject(CLocationID roomlocationid, CBaseObject obj)
        {
            bool success = false;
            if (roomlocationid == null) return false;

            return success;
        }

        /// <summary>
        /// If the lookup returns a CProjectNote, the property ID selects one of this instance's own
        /// strings (310 Date, 364 Author, 457 Note) and any other ID gives null. Any other object
        /// that is found is asked for the value itself through a dynamic call, and a failed lookup
        /// gives null.
        /// </summary>
        public override object GetValue(CLocationID locationid, uint propertyid)
        {
            object retVal = null;
            dynamic tmpObj = this.GetObject(locationid);
            if (tmpObj != null)
            {
                if (tmpObj is CProjectNote)
                {
                    switch (propertyid)
                    {
                        case 310:
                            retVal = this.Date;
                            break;
                        case 364:
                            retVal = this.Author;
                            break;
                        case 457:
                            retVal = this.Note;
                            break;
                        default:
                            retVal = null;
                            break;
                    }
                }
                else
                {
                    retVal = tmpObj.GetValue(locationid, propertyid);
                }
            }
            return retVal;
        }

        public override object GetRoomValue(CLocationID roomlocationid, uint propertyid)
        {
            object retVal = null;
            // GetRoomObject in this class always returns null, so this lookup fails and the method
            // returns null.
            dynamic tmpObj = this.GetRoomObject(roomlocationid);
            if (tmpObj != null)
            {
                if (tmpObj is CProjectNote)
                {
                    switch (propertyid)
                    {
                        case 310:
                            retVal = this.Date;
                            break;
                        case 364:
                            retVal = this.Author;
                            break;
                        case 457:
                            retVal = this.Note;
                            break;
                        default:
                            retVal = null;
                            break;
                    }
                }
                else
                {
                    retVal = tmpObj.GetRoomValue(roomlocationid, propertyid);
                }
            }
            return retVal;
        }

        public override object GetStackValue(CLocationID stacklocationid, uint propertyid)
        {
            object retVal = null;
            // GetStackObject returns this note only when stacklocationid equals StackLocationID,
            // so a match reads this instance's fields and a mismatch gives null.
            dynamic tmpObj = this.GetStackObject(stacklocationid);
            if (tmpObj != null)
            {
                if (tmpObj is CProjectNote)
                {
                    switch (propertyid)
                    {
                        case 310:
                            retVal = this.Date;
                            break;
                        case 364:
                            retVal = this.Author;
                            break;
                        case 457:
                            retVal = this.Note;
                            break;
                        default:
                            retVal = null;
                            break;
                    }
                }
                else
                {
                    retVal = tmpObj.GetStackValue(stacklocationid, propertyid);
                }
            }
            return retVal;
        }

        /// <summary>
        /// Values are turned into strings with US-English formatting, so a number such as 1.5
        /// becomes "1.5" whatever the machine's culture; a null value becomes an empty string.
        /// Success only means the ID was recognised: a string that then fails validation is dropped
        /// by the setter while this still returns true. IDs this class does not know are passed to
        /// the base.
        /// </summary>
        public override bool SetValue(CLocationID locationid, uint propertyid, object value)
        {
            bool success = false;
            dynamic tmpObj = this.GetObject(locationid);
            if (tmpObj != null)
            {
                if (tmpObj is CProjectNote)
                {
                    switch (propertyid)
                    {
                        case 310:
                            this.Date = Convert.ToString(value, new CultureInfo("en-US"));
                            success = true;
                            break;
                        case 364:
                            this.Author = Convert.ToString(value, new CultureInfo("en-US"));
                            success = true;
                            break;
                        case 457:
                            this.Note = Convert.ToString(value, new CultureInfo("en-US"));
                            success = true;
                            break;
                        default:
                            success = base.SetValue(locationid, propertyid, value);
                            break;
                    }
                }
                else
                {
                    success = tmpObj.SetValue(locationid, propertyid, value);
                }
            }
            return success;
        }

        /// <summary>
        /// Follows the same steps as SetValue, but through GetRoomObject, which returns null here,
        /// so the result is false.
        /// </summary>
        public override bool SetRoomValue(CLocationID roomlocationid, uint propertyid, object value)
        {
            bool success = false;
            dynamic tmpObj = this.GetRoomObject(roomlocationid);
            if (tmpObj != null)
            {
                if (tmpObj is CProjectNote)
                {
                    switch (propertyid)
                    {
                        case 310:
                            this.Date = Convert.ToString(value, new CultureInfo("en-US"));
                            success = true;
                            break;
                        case 364:
                            this.Author = Convert.ToString(value, new CultureInfo("en-US"));
                            success = true;
                            break;
                        case 457:
                            this.Note = Convert.ToString(value, new CultureInfo("en-US"));
                            success = true;
                            break;
                        default:
                            success = base.SetRoomValue(roomlocationid, propertyid, value);
                            break;
                    }
                }
                else
                {
                    success = tmpObj.SetRoomValue(roomlocationid, propertyid, value);
                }
            }
            return success;
        }

        /// <summary>
        /// Follows the same steps as SetValue, but the target must be this note, matched by
        /// StackLocationID, or the result is false.
        /// </summary>
        public override bool SetStackValue(CLocationID stacklocationid, uint propertyid, object value)
        {
            bool success = false;
            dynamic tmpObj = this.GetStackObject(stacklocationid);
            if (tmpObj != null)
            {
                if (tmpObj is CProjectNote)
                {
                    switch (propertyid)
                    {
                        case 310:
                            this.Date = Convert.ToString(value, new CultureInfo("en-US"));
                            success = true;
                            break;
                        case 364:
                            this.Author = Convert.ToString(value, new CultureInfo("en-US"));
                            success = true;
                            break;
                        case 457:
                            this.Note = Convert.ToString(value, new CultureInfo("en-US"));
                            success = true;
                            break;
                        default:
                            success = base.SetStackValue(stacklocationid, propertyid, value);
                            break;
                    }
                }
                else
                {
                    success = tmpObj.SetStackValue(stacklocationid, propertyid, value);
                }
            }
            return success;
        }

        /// <summary>
        /// Builds the copy with the copy constructor, so it goes through SetValues and its
        /// validation.
        /// </summary>
        public override CBaseObject Clone()
        {
            return new CProjectNote(this);
        }

        // Room Storage access
        public override CBaseObject GetRoomObject(CLocationID locationid)
        {
            return null;
        }

        // Room Base Methods
        public override bool SetRoomObjectByParent(CLocationID parentlocationid, CBaseObject obj)
        {
            bool success = false;
            if (obj == null) return false;
            return success;
        }

        /// <summary>
        /// The removal is handed to the location ID object, whose result is returned unchanged.
        /// </summary>
        public override bool RemoveRoomObject(CLocationID parentlocationid, CLocationID rmlocationid)
        {
            return StackLocationID.RemoveRoomObject(parentlocationid, rmlocationid);
        }

        /// <summary>
        /// Does nothing if nodes is null.
        /// </summary>
        public override void SetRoomLocationNodes(CIDNode[] nodes, bool addNode = true, bool addParentNode = false)
        {
            if (nodes == null) return;

            if (addNode)
            {
                nodes.Concat(new CIDNode[] { new CIDNode { ObjectID = this.ObjectIndex, Type = (uint)this.DataType } }).ToArray();
            }
        }

        // Stack Member Functions
        public override void SetStackLocationNodes(CIDNode[] nodes, bool addNode = true)
        {
            // When addNode is true, the location path becomes a copy of nodes with one more node
            // for this note at the end. For example, two parent nodes give a three-node path whose
            // last node holds this ObjectIndex and the ProjectNote type. The caller's array is
            // left unchanged.
            if (nodes == null) return;
            CIDNode ptrNode;

            if (addNode)
            {
                ptrNode = new CIDNode
                {
                    ObjectID = ObjectIndex,
                    Type = (uint)Constants.EDataType.ProjectNote
                };

                CIDNode[] tmpnode = new CIDNode[nodes.Length + 1];
                for (int i = 0; i < nodes.Length; i++)
                {
                    tmpnode[i] = nodes[i];
                }
                tmpnode[tmpnode.Length - 1] = ptrNode;
                this.StackLocationID.IDNode = tmpnode;
            }
        }

        public override CBaseObject GetStackObject(CLocationID locationid)
        {
            CBaseObject retObj = null;
            // Matches only this note's own location; there are no child objects to search.
            if (StackLocationID.Equals(locationid))
            {
                retObj = this;
            }
            return retObj;
        }

        /// <summary>
        /// On a location match the values are copied with SetValues and the result is true, even if
        /// SetValues ignored obj because it was null or not a CProjectNote.
        /// </summary>
        public override bool SetStackObject(CLocationID stacklocationid, CBaseObject obj)
        {
            bool success = false;
            if (stacklocationid == null) return false;
            if (StackLocationID.Equals(stacklocationid))
            {
                SetValues(obj);
                success = true;
            }
            else
            {
                CBaseObject tmpObj = GetStackObject(stacklocationid);
                if (tmpObj != null)
                {
                    tmpObj.SetValues(obj);
                    success = true;
                }
            }
            return success;
        }

        /// <summary>
        /// The base removal runs first; then, if the location is this note's own, StackLocationID
        /// is replaced by an empty location so this note no longer answers to that location.
        /// </summary>
        public override void RemoveObjectAndChildren(CLocationID locationid, bool exactMatch = false)
        {
            if (locationid == null) return;

            base.RemoveObjectAndChildren(locationid, exactMatch);
            
            if (this.StackLocationID.Equals(locationid))
            {
                this.StackLocationID = new CLocationID();
            }
        }

        /// <summary>
        /// The value is cast directly, so an object of the wrong type throws InvalidCastException,
        /// while null is accepted and then handled by the setter's validation. Names this class
        /// does not know are passed to the base.
        /// </summary>
        public override bool SetObjectProperty(string name, object obj)
        {
            switch (name)
            {
                case "Date":
                    this.Date = (string)obj;
                    break;
                case "Author":
                    this.Author = (string)obj;
                    break;
                case "Note":
                    this.Note = (string)obj;
                    break;
                case "StackLocationID":
                    this.StackLocationID = (CLocationID)obj;
                    break;
                default:
                    return base.SetObjectProperty(name, obj);
            }
            return true;
        }

        /// <summary>
        /// Uses the same property names as SetObjectProperty; unknown names are passed to the base.
        /// </summary>
        public override object GetObjectProperty(string name)
        {
            switch (name)
            {
                case "Date":
                    return this.Date;
                case "Author":
                    return this.Author;
                case "Note":
                    return this.Note;
                case "StackLocationID":
                    return this.StackLocationID;
                default:
                    return base.GetObjectProperty(name);
            }
        }

        // XML Serialization
        public override bool ToXml(ref XElement rootNode, string name = "", uint index = 0)
        {
            // rootNode only gets the new element once every part has been written; an early
            // failure leaves rootNode unchanged.
            if (rootNode == null) return false;
            bool success;

            try
            {
                // With no name the element is called "ProjectNote"; a name such as "Main" gives
                // "Main_ProjectNote".
                string elementName = String.IsNullOrEmpty(name) ? "ProjectNote" : name + "_ProjectNote";
                XElement ptrNode = new XElement(elementName);
                ptrNode.SetAttributeValue("XmlArrayIndex", index);

                // The base writes its state into the new element before the note's own attributes
                // are added.
                success = base.ToXml(ref ptrNode);
                if (!success) return success;

                ptrNode.SetAttributeValue("Date", Date);
                ptrNode.SetAttributeValue("Author", Author);
                ptrNode.SetAttributeValue("Note", Note);

                // Attributes kept from the last FromXml are written after the known ones, so an
                // unknown attribute with the same name would overwrite a known value.
                foreach(XAttribute attrib in _UnknownAttributes)
                {
                    ptrNode.SetAttributeValue(attrib.Name, attrib.Value);
                }

                if (StackLocationID != null)
                {
                    success = StackLocationID.ToXml(ref ptrNode, "StackLocationID");
                    if (!success) return success;
                }

                // Child elements kept from the last FromXml are added after the location element,
                // so they come out at the end.
                foreach(XElement node in _UnknownNodes)
                {
                    ptrNode.Add(node);
                }
                rootNode.Add(ptrNode);
            }
            catch (ArgumentException)
            {
                success = false;
            }

            return success;
        }

        public override bool FromXml(XElement rootNode, string name = "", bool isCopy = false, bool sendNotifications = true)
        {
            Constants.InitPropertyTypeMapping();

            if (rootNode == null) return false;
            bool success = true;
            // Clears what was kept from an earlier load, so only what this element holds remains
            // after this call.
            _UnknownAttributes.Clear();
            _UnknownNodes.Clear();

            // When notifications are off, the setters below update fields without raising events
            // one by one; a single event is raised at the end instead.
            if (!sendNotifications) _SendNotification = false;

            foreach (XAttribute attrib in rootNode.Attributes())
            {
                switch (attrib.Name.LocalName)
                {
                    case "Date":
                        // Empty or whitespace-only values are skipped, so the field keeps its
                        // current value rather than being cleared.
                        if (!String.IsNullOrEmpty(attrib.Value) && !String.IsNullOrWhiteSpace(attrib.Value))
                            this.Date = Convert.ToString(attrib.Value, new CultureInfo("en-US"));
                        break;
                    case "Author":
                        if (!String.IsNullOrEmpty(attrib.Value) && !String.IsNullOrWhiteSpace(attrib.Value))
                            this.Author = Convert.ToString(attrib.Value, new CultureInfo("en-US"));
                        break;
                    case "Note":
                        if (!String.IsNullOrEmpty(attrib.Value) && !String.IsNullOrWhiteSpace(attrib.Value))
                            this.Note = Convert.ToString(attrib.Value, new CultureInfo("en-US"));
                        break;
                    case "XmlArrayIndex":
                        // The index is only read as a number and nothing from it is stored.
                        if (!String.IsNullOrEmpty(attrib.Value) && !String.IsNullOrWhiteSpace(attrib.Value))
                            Convert.ToUInt32(attrib.Value, new CultureInfo("en-US"));
                        break;
                    default:
                        // Any other attribute is kept so that ToXml can write it back out.
                        _UnknownAttributes.Add(attrib);
                        break;
                }
            }

            foreach (XElement node in rootNode.Elements())
            {
                switch (node.Name.LocalName)
                {
                    // The base state and the location are each accepted under two element names; a
                    // failure in either stops the load and returns false at once.
                    case "BaseObject":
                    case "BaseObject_BaseObject":
                        success = base.FromXml(node, "", isCopy, sendNotifications);
                        if (!success) return success;
                        break;
                    case "StackLocationID":
                    case "StackLocationID_LocationID":
                        success = StackLocationID.FromXml(node, "", isCopy, sendNotifications);
                        if (!success) return success;
                        break;
                    default:
                        _UnknownNodes.Add(node);
                        break;
                }
            }

            // Turns notifications back on and raises one "CProjectNote" change in place of the
            // events held back during the load.
            if (!sendNotifications)
            {
                _SendNotification = true;
                OnPropertyChanged("CProjectNote");
            }
            return success;
        }

        /// <summary>
        /// Drops all XML kept from the last load, including what the location object kept, so the
        /// next ToXml writes only the known values.
        /// </summary>
        public override void ClearExtraNodes()
        {
            _UnknownNodes.Clear();
            _UnknownAttributes.Clear();
            this.StackLocationID.ClearExtraNodes();
        }

        // Member Variable Validation
        protected static bool IsValidDate(string date)
        {
            bool valid = true;
            // The limits are compared as UInt64. With a minimum of 0 only null or a length above
            // DateMax fails; for example 50 characters pass and 51 fail.
            if (date == null || (UInt64)date.Length < DateMin || (UInt64)date.Length > DateMax) valid = false;
            return valid;
        }

        protected static bool IsValidAuthor(string author)
        {
            bool valid = true;
            if (author == null || (UInt64)author.Length < AuthorMin || (UInt64)author.Length > AuthorMax) valid = false;
            return valid;
        }

        protected static bool IsValidNote(string note)
        {
            bool valid = true;
            if (note == null || (UInt64)note.Length < NoteMin || (UInt64)note.Length > NoteMax) valid = false;
            return valid;
        }

        // Children Member Variable Validation
        public bool StackLocationIDEquals(CLocationID other)
        {
            return StackLocationID.Equals(other);
        }

        // Class Helpers
        protected override CBaseObject GetObjectFromChild(CLocationID locationid)
        {
            CBaseObject retObj = null;
            if (retObj == null)
            {
                retObj = StackLocationID.GetObject(locationid);
            }
            return retObj;
        }

        /// <summary>
        /// Room lookups are handed to the location ID object in the same way, and the result is
        /// dynamic.
        /// </summary>
        protected override dynamic GetRoomObjectFromChild(CLocationID roomlocationid)
        {
            dynamic retObj = null;
            if (retObj == null)
            {
                retObj = StackLocationID.GetRoomObject(roomlocationid);
            }
            return retObj;
        }

    }
}
