/*
 * Holds the root record of a project tree. It has a few validated scalar fields (name,
 * description, operation mode, audit state, author, two version strings) and nested version,
 * location, room, settings, checklist, note and user-property objects. Scalar setters clamp and
 * validate before storing and raise change notifications, while nested objects are reset, copied
 * and compared through their own SetDefaultValues, SetValues and Equals. Location lookups walk the
 * children in one fixed order and return the first hit, and the Get/Set value methods switch on
 * numeric property IDs equal to the static PropertyID members. ToXml and FromXml map the tree to
 * an element with scalar attributes and child elements, and keep unrecognised attributes and
 * elements so they are written back out.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Xml.Linq;
using System.Globalization;
namespace WeldeNor
{
    /*
    *
    * CKernel class
    *
    */

    public class CKernel : CBaseObject, INotifyPropertyChanged
    {
        // Fields
        private string _Name;
        private string _Description;
        /// <summary>
        /// Written only through the OperationMode setter, which clamps to
        /// OperationModeMin..OperationModeMax and then validates; SetDefaultValues puts 1 here.
        /// </summary>
        private ulong _OperationMode;
        /// <summary>
        /// Held in 0..3 by the AuditRan setter, which clamps larger values down to AuditRanMax
        /// before storing them.
        /// </summary>
        private byte _AuditRan;
        private string _Author;
        private string _MajorVersion;
        private string _MinorVersion;
        /// <summary>
        /// Paired with _PhysicalRoomsCount; the PhysicalRooms setter updates both together, and
        /// ToXml writes the count as an attribute ahead of the elements.
        /// </summary>
        private CPhysicalRoom[] _PhysicalRooms;
        /// <summary>
        /// Equals the array length after any assignment through the setter. FromXml also writes it
        /// straight from the _PhysicalRoomsCount attribute, and that value caps how many room
        /// elements are read.
        /// </summary>
        private uint _PhysicalRoomsCount;
        /// <summary>
        /// Paired with _ProjectNoteCount in the same way as the room array and its count.
        /// </summary>
        private CProjectNote[] _ProjectNote;
        private uint _ProjectNoteCount;
        /// <summary>
        /// Paired with _UserDefinedProjectPropertyCount in the same way as the room array and its
        /// count.
        /// </summary>
        private CUserDefinedProjectProperty[] _UserDefinedProjectProperty;
        private uint _UserDefinedProjectPropertyCount;
        /// <summary>
        /// Nested objects are created with their fields, so defaults, copies and lookups can call
        /// into them at once; SetDefaultValues and SetValues update these instances in place rather
        /// than replacing them.
        /// </summary>
        private CVersion _OriginalVersion = new CVersion();
        private CVersion _CurrentVersion = new CVersion();
        private CLocationID _StackLocationID = new CLocationID();
        private CPhysicalRoom _SystemRoom = new CPhysicalRoom();
        private CStackSettings _StackSettings = new CStackSettings();
        private CZalviroStackSettings _ZalviroStackSettings = new CZalviroStackSettings();
        private CDeviceProperties _DeviceProperties = new CDeviceProperties();
        private CCheckList _Checklist = new CCheckList();

        // Initialization
        public CKernel()
        {
            // Each string goes through its setter. The fields start as null, so the empty string
            // differs from them, passes validation and is stored, leaving no string field null
            // after construction.
            this.Name = string.Empty;
            this.Description = string.Empty;
            this.Author = string.Empty;
            this.MajorVersion = string.Empty;
            this.MinorVersion = string.Empty;
            // The count is set before the array because the array is sized from it; with zero, all
            // three arrays start empty, so the foreach loops elsewhere run over empty arrays
            // rather than null.
            this._PhysicalRoomsCount = 0;
            this.PhysicalRooms = new CPhysicalRoom[_PhysicalRoomsCount];
            this._ProjectNoteCount = 0;
            this.ProjectNote = new CProjectNote[_ProjectNoteCount];
            this._UserDefinedProjectPropertyCount = 0;
            this.UserDefinedProjectProperty = new CUserDefinedProjectProperty[_UserDefinedProjectPropertyCount];

            // Runs after the arrays exist because it reads their Length; it sets OperationMode to
            // 1 and resets every nested object in place.
            SetDefaultValues();
            ExtInitializer();
        }
        /// <summary>
        /// this() first builds a fully defaulted kernel, and SetValues then overwrites it from the
        /// source. ExtInitializer therefore runs once inside this() and again after the copy.
        /// </summary>
        public CKernel(CKernel kernel) : this()
        {
            SetValues(kernel);
            ExtInitializer();
        }
        /// <summary>
        /// Starts from defaults and then reads the element. The bool returned by FromXml is not
        /// kept, so a read that stops early leaves the members read so far and defaults for the
        /// rest. rootNode is passed by ref but not reassigned.
        /// </summary>
        public CKernel(ref XElement rootNode, string name = "") : this()
        {
            FromXml(rootNode, name);
        }

        // Properties
        public override Constants.EDataType DataType
        {
            // SetRoomLocationNodes casts this value to uint for the CIDNode it appends for the
            // kernel.
            get { return Constants.EDataType.Kernel; }
        }
        public virtual string Name
        {
            get { return _Name; }
            set
            {
                // Assigning the value already held returns before notifying, so repeated identical
                // assignments raise no PropertyChanged.
                if (value == _Name)
                {
                    return;
                }
                string newValue = value;
                // A name that fails IsValidName, such as null or a 65-character string, is not
                // stored and the old name stays, yet the notification below is still raised.
                if (IsValidName(newValue))
                {
                    _Name = newValue;
                }
                OnPropertyChanged("Name");
            }
        }
        public virtual string Description
        {
            get { return _Description; }
            set
            {
                if (value == _Description)
                {
                    return;
                }
                string newValue = value;
                // Descriptions up to 2000 characters are stored; longer or null values leave the
                // field as it was, with the notification still raised.
                if (IsValidDescription(newValue))
                {
                    _Description = newValue;
                }
                OnPropertyChanged("Description");
            }
        }
        public virtual ulong OperationMode
        {
            get { return _OperationMode; }
            set
            {
                if (value == _OperationMode)
                {
                    return;
                }
                ulong newValue = value;
                // OperationModeMin is 0 and OperationModeMax is ulong.MaxValue, so no ulong lies
                // outside the range. Both clamps leave the value as given, and the validity check
                // that follows passes for every value.
                if (newValue > OperationModeMax)
                {
                    newValue = OperationModeMax;
                }
                if (newValue < OperationModeMin)
                {
                    newValue = OperationModeMin;
                }
                if (IsValidOperationMode(newValue))
                {
                    _OperationMode = newValue;
                }
                OnPropertyChanged("OperationMode");
            }
        }
        public virtual byte AuditRan
        {
            get { return _AuditRan; }
            set
            {
                if (value == _AuditRan)
                {
                    return;
                }
                byte newValue = value;
                // Clamps instead of rejecting. If 0 is held and 7 is assigned, 7 differs from 0,
                // is clamped to 3, passes IsValidAuditRan and is stored. If 3 is already held,
                // assigning 7 stores 3 again and still notifies, because the equality test runs
                // before the clamp.
                if (newValue > AuditRanMax)
                {
                    newValue = AuditRanMax;
                }
                if (newValue < AuditRanMin)
                {
                    newValue = AuditRanMin;
                }
                if (IsValidAuditRan(newValue))
                {
                    _AuditRan = newValue;
                }
                OnPropertyChanged("AuditRan");
            }
        }
        public virtual string Author
        {
            get { return _Author; }
            set
            {
                if (value == _Author)
                {
                    return;
                }
                string newValue = value;
                // Author is limited to 32 characters; a 33-character or null value is dropped, but
                // the notification still fires.
                if (IsValidAuthor(newValue))
                {
                    _Author = newValue;
                }
                OnPropertyChanged("Author");
            }
        }
        public virtual string MajorVersion
        {
            get { return _MajorVersion; }
            set
            {
                if (value == _MajorVersion)
                {
                    return;
                }
                string newValue = value;
                // Version strings are free text up to 10 characters. "1.2.3-beta" has exactly 10
                // and is accepted, while "1.2.3-alpha" has 11 and is refused.
                if (IsValidMajorVersion(newValue))
                {
                    _MajorVersion = newValue;
                }
                OnPropertyChanged("MajorVersion");
            }
        }
        public virtual string MinorVersion
        {
            get { return _MinorVersion; }
            set
            {
                if (value == _MinorVersion)
                {
                    return;
                }
                string newValue = value;
                // Shares the 10-character limit and the null rule with MajorVersion.
                if (IsValidMinorVersion(newValue))
                {
                    _MinorVersion = newValue;
                }
                OnPropertyChanged("MinorVersion");
            }
        }

        /// <summary>
        /// Nested-object properties store the reference they are given, with no validation or
        /// equality check, so every assignment notifies. SetDefaultValues and SetValues change the
        /// current instance instead of calling these setters.
        /// </summary>
        public CVersion OriginalVersion
        {
            get { return _OriginalVersion; }
            set
            {
                _OriginalVersion = value;
                OnPropertyChanged("OriginalVersion");
            }
        }

        public CVersion CurrentVersion
        {
            get { return _CurrentVersion; }
            set
            {
                _CurrentVersion = value;
                OnPropertyChanged("CurrentVersion");
            }
        }

        public CLocationID StackLocationID
        {
            get { return _StackLocationID; }
            set
            {
                _StackLocationID = value;
                OnPropertyChanged("StackLocationID");
            }
        }

        public CPhysicalRoom[] PhysicalRooms
        {
            get { return _PhysicalRooms; }
            set
            {
                // A null array is ignored without a notification, which keeps _PhysicalRooms
                // non-null for the loops that iterate it.
                if (value == null)
                {
                    return;
                }
                
                _PhysicalRooms = value;
                // The count follows the new length, so ToXml writes and iterates exactly the
                // elements present.
                _PhysicalRoomsCount = (uint)value.Length;
                
                OnPropertyChanged("PhysicalRooms");
            }
        }

        /// <summary>
        /// Kept apart from the PhysicalRooms array although it has the same type; lookups, copies
        /// and XML handle it as a single child.
        /// </summary>
        public CPhysicalRoom SystemRoom
        {
            get { return _SystemRoom; }
            set
            {
                _SystemRoom = value;
                OnPropertyChanged("SystemRoom");
            }
        }

        public CStackSettings StackSettings
        {
            get { return _StackSettings; }
            set
            {
                _StackSettings = value;
                OnPropertyChanged("StackSettings");
            }
        }

        public CZalviroStackSettings ZalviroStackSettings
        {
            get { return _ZalviroStackSettings; }
            set
            {
                _ZalviroStackSettings = value;
                OnPropertyChanged("ZalviroStackSettings");
            }
        }

        public CDeviceProperties DeviceProperties
        {
            get { return _DeviceProperties; }
            set
            {
                _DeviceProperties = value;
                OnPropertyChanged("DeviceProperties");
            }
        }

        public CCheckList Checklist
        {
            get { return _Checklist; }
            set
            {
                _Checklist = value;
                OnPropertyChanged("Checklist");
            }
        }

        /// <summary>
        /// Behaves like PhysicalRooms: null is ignored, and otherwise the count is taken from the
        /// new length.
        /// </summary>
        public CProjectNote[] ProjectNote
        {
            get { return _ProjectNote; }
            set
            {
                if (value == null)
                {
                    return;
                }
                
                _ProjectNote = value;
                _ProjectNoteCount = (uint)value.Length;
                
                OnPropertyChanged("ProjectNote");
            }
        }

        /// <summary>
        /// Behaves like PhysicalRooms: null is ignored, and otherwise the count is taken from the
        /// new length.
        /// </summary>
        public CUserDefinedProjectProperty[] UserDefinedProjectProperty
        {
            get { return _UserDefinedProjectProperty; }
            set
            {
                if (value == null)
                {
                    return;
                }
                
                _UserDefinedProjectProperty = value;
                _UserDefinedProjectPropertyCount = (uint)value.Length;
                
                OnPropertyChanged("UserDefinedProjectProperty");
            }
        }
        /// <summary>
        /// Per-property metadata. The setters and IsValid methods read the Max, Min and Increment
        /// members, and each PropertyID value is the case label used in GetValue, SetValue and
        /// their room and stack forms.
        /// </summary>
        public static uint NameMax { get { return 64; } }
        public static uint NameMin { get { return 0; } }
        public static string NameDefault { get { return ""; } }
        public static uint NameIncrement { get { return 1; } }
        public static byte NamePrecision { get { return 1; } }
        public static bool NameReadOnly { get { return false; } }
        public static uint NameArrayCount { get { return 0; } }
        public static string NameDescription { get { return @"Name is the user defined name that will be given to an object."; } }
        /// <summary>
        /// Name uses property ID 0; each ID here must stay equal to the case label that reads or
        /// writes the same property in the switch methods.
        /// </summary>
        public static uint NamePropertyID { get { return 0; } }
        /// <summary>
        /// For the string properties, Max and Min bound the string length, not a value.
        /// </summary>
        public static uint DescriptionMax { get { return 2000; } }
        public static uint DescriptionMin { get { return 0; } }
        public static string DescriptionDefault { get { return ""; } }
        public static uint DescriptionIncrement { get { return 1; } }
        public static byte DescriptionPrecision { get { return 1; } }
        public static bool DescriptionReadOnly { get { return false; } }
        public static uint DescriptionArrayCount { get { return 0; } }
        public static string DescriptionDescription { get { return @"Object Description"; } }
        public static uint DescriptionPropertyID { get { return 261; } }
        /// <summary>
        /// The OperationMode range spans the whole ulong type, and its default of 1 is the value
        /// SetDefaultValues assigns.
        /// </summary>
        public static ulong OperationModeMax { get { return ulong.MaxValue; } }
        public static ulong OperationModeMin { get { return 0; } }
        public static ulong OperationModeDefault { get { return 1; } }
        public static ulong OperationModeIncrement { get { return 1; } }
        public static byte OperationModePrecision { get { return 1; } }
        public static bool OperationModeReadOnly { get { return false; } }
        public static uint OperationModeArrayCount { get { return 0; } }
        /// <summary>
        /// The meanings named in this text are not checked anywhere in this class: 2 and 5 are
        /// accepted alike, and only the numeric bounds above apply.
        /// </summary>
        public static string OperationModeDescription { get { return @"OperationMode will state what mode the project file should be in. 0=unknown, 1=simpleRoom, 2=advancedRoom"; } }
        public static uint OperationModePropertyID { get { return 280; } }
        /// <summary>
        /// Here the bound narrows the type: a byte allows 0..255, but the setter clamps to 0..3.
        /// </summary>
        public static byte AuditRanMax { get { return 3; } }
        public static byte AuditRanMin { get { return 0; } }
        public static byte AuditRanDefault { get { return 0; } }
        public static byte AuditRanIncrement { get { return 1; } }
        public static byte AuditRanPrecision { get { return 1; } }
        public static bool AuditRanReadOnly { get { return false; } }
        public static uint AuditRanArrayCount { get { return 0; } }
        public static string AuditRanDescription { get { return @"AuditRan will state whether or not an audit was run on the project file. 0=not run, 1=ran successfully, 2=ran with errors, 3=ran with warnings"; } }
        public static uint AuditRanPropertyID { get { return 322; } }
        /// <summary>
        /// Author strings longer than 32 characters fail IsValidAuthor and are not stored.
        /// </summary>
        public static uint AuthorMax { get { return 32; } }
        public static uint AuthorMin { get { return 0; } }
        public static string AuthorDefault { get { return ""; } }
        public static uint AuthorIncrement { get { return 1; } }
        public static byte AuthorPrecision { get { return 1; } }
        public static bool AuthorReadOnly { get { return false; } }
        public static uint AuthorArrayCount { get { return 0; } }
        public static string AuthorDescription { get { return @"Solution author"; } }
        public static uint AuthorPropertyID { get { return 364; } }
        /// <summary>
        /// MajorVersion and MinorVersion are strings, so their Max of 10 is a length limit, not a
        /// bound on a version number.
        /// </summary>
        public static uint MajorVersionMax { get { return 10; } }
        public static uint MajorVersionMin { get { return 0; } }
        public static string MajorVersionDefault { get { return ""; } }
        public static uint MajorVersionIncrement { get { return 1; } }
        public static byte MajorVersionPrecision { get { return 1; } }
        public static bool MajorVersionReadOnly { get { return false; } }
        public static uint MajorVersionArrayCount { get { return 0; } }
        public static string MajorVersionDescription { get { return @"Major Version is the version given by the user."; } }
        public static uint MajorVersionPropertyID { get { return 365; } }
        public static uint MinorVersionMax { get { return 10; } }
        public static uint MinorVersionMin { get { return 0; } }
        public static string MinorVersionDefault { get { return ""; } }
        public static uint MinorVersionIncrement { get { return 1; } }
        public static byte MinorVersionPrecision { get { return 1; } }
        public static bool MinorVersionReadOnly { get { return false; } }
        public static uint MinorVersionArrayCount { get { return 0; } }
        public static string MinorVersionDescription { get { return @"Minor Version is the version given by the user."; } }
        public static uint MinorVersionPropertyID { get { return 366; } }

        // Set values to their default
        public override void SetDefaultValues()
        {
            // The base object is reset first, then this class's members. The scalar assignments go
            // through the setters, so each notifies only when the value actually changes.
            base.SetDefaultValues();


            this.Name = "";
            this.Description = "";
            this.OperationMode = 1;
            this.AuditRan = 0;
            this.Author = "";
            this.MajorVersion = "";
            this.MinorVersion = "";
            // Nested objects are reset in place, so references to them taken earlier still point
            // at the live objects.
            this.OriginalVersion.SetDefaultValues();
            this.CurrentVersion.SetDefaultValues();
            this.StackLocationID.SetDefaultValues();
            
            // With the count at zero the array is empty and the loop does not run. For a non-zero
            // count, each element would be built, defaulted and given its position as ObjectIndex,
            // so element 2 would carry ObjectIndex 2.
            _PhysicalRoomsCount = 0;
            PhysicalRooms = new CPhysicalRoom[_PhysicalRoomsCount];
            for (int i=0; i<PhysicalRooms.Length; i++)
            {
                PhysicalRooms[i] = new CPhysicalRoom();
                PhysicalRooms[i].SetDefaultValues();
                PhysicalRooms[i].ObjectIndex = (uint)i;
            }
            
            // The single children are reset in place like the version objects.
            this.SystemRoom.SetDefaultValues();
            this.StackSettings.SetDefaultValues();
            this.ZalviroStackSettings.SetDefaultValues();
            this.DeviceProperties.SetDefaultValues();
            this.Checklist.SetDefaultValues();
            
            // Emptied the same way as the room array; the setter sets the count again from the
            // zero length.
            _ProjectNoteCount = 0;
            ProjectNote = new CProjectNote[_ProjectNoteCount];
            for (int i=0; i<ProjectNote.Length; i++)
            {
                ProjectNote[i] = new CProjectNote();
                ProjectNote[i].SetDefaultValues();
                ProjectNote[i].ObjectIndex = (uint)i;
            }
            
            // Emptied the same way as the room array.
            _UserDefinedProjectPropertyCount = 0;
            UserDefinedProjectProperty = new CUserDefinedProjectProperty[_UserDefinedProjectPropertyCount];
            for (int i=0; i<UserDefinedProjectProperty.Length; i++)
            {
                UserDefinedProjectProperty[i] = new CUserDefinedProjectProperty();
                UserDefinedProjectProperty[i].SetDefaultValues();
                UserDefinedProjectProperty[i].ObjectIndex = (uint)i;
            }
            
        }

        // Copy protocol members from supplied object
        public override void SetValues(CBaseObject obj)
        {
            // A null argument, or one that is not a CKernel, returns without changing anything, so
            // copying from another CBaseObject type does nothing.
            CKernel m;
            if (obj == null || (m = (obj as CKernel)) == null)
            {
                return;
            }

            // Base members are copied before this class's own members.
            base.SetValues(m);

            // Scalars go through the setters, so the source's values are validated and clamped
            // again; values that already passed validation copy unchanged.
            this.Name = m.Name;
            this.Description = m.Description;
            this.OperationMode = m.OperationMode;
            this.AuditRan = m.AuditRan;
            this.Author = m.Author;
            this.MajorVersion = m.MajorVersion;
            this.MinorVersion = m.MinorVersion;
            // Single nested objects copy into the existing instances, so this kernel keeps its own
            // objects instead of sharing the source's.
            OriginalVersion.SetValues(m.OriginalVersion);
            CurrentVersion.SetValues(m.CurrentVersion);
            StackLocationID.SetValues(m.StackLocationID);
            
            // The array is rebuilt at the source's length, and each element is constructed from
            // the matching source element, so the two kernels hold different array instances.
            // Assigning through the setter keeps the count equal to the new length.
            this.PhysicalRooms = new CPhysicalRoom[m.PhysicalRooms.Length];
            for (int i=0; i<this.PhysicalRooms.Length; i++)
            {
                this.PhysicalRooms[i] = new CPhysicalRoom(m.PhysicalRooms[i]);
            }
            // SystemRoom and the settings objects copy in place like the version objects.
            this.SystemRoom.SetValues(m.SystemRoom);
            this.StackSettings.SetValues(m.StackSettings);
            this.ZalviroStackSettings.SetValues(m.ZalviroStackSettings);
            this.DeviceProperties.SetValues(m.DeviceProperties);
            this.Checklist.SetValues(m.Checklist);
            
            // Notes and user properties are rebuilt element by element in the same way as the
            // rooms.
            this.ProjectNote = new CProjectNote[m.ProjectNote.Length];
            for (int i=0; i<this.ProjectNote.Length; i++)
            {
                this.ProjectNote[i] = new CProjectNote(m.ProjectNote[i]);
            }
            this.UserDefinedProjectProperty = new CUserDefinedProjectProperty[m.UserDefinedProjectProperty.Length];
            for (int i=0; i<this.UserDefinedProjectProperty.Length; i++)
            {
                this.UserDefinedProjectProperty[i] = new CUserDefinedProjectProperty(m.UserDefinedProjectProperty[i]);
            }
        }
        
        // Equivillance comparison for all supported members
        public override bool Equals (object other) 
        {
            // Checks run in order: type, base members, scalars, single nested objects, then the
            // arrays element by element, and && stops at the first mismatch. Arrays compare by
            // length and position, so the same rooms in another order are unequal.
            CKernel o = other as CKernel;
            return (o != null) && base.Equals(other) && this.Name == o.Name && this.Description == o.Description && this.OperationMode == o.OperationMode && this.AuditRan == o.AuditRan && this.Author == o.Author && this.MajorVersion == o.MajorVersion && this.MinorVersion == o.MinorVersion && this.OriginalVersion.Equals(o.OriginalVersion) && this.CurrentVersion.Equals(o.CurrentVersion) && this.StackLocationID.Equals(o.StackLocationID) && this.PhysicalRoomsEquals(o._PhysicalRooms) && this.SystemRoom.Equals(o.SystemRoom) && this.StackSettings.Equals(o.StackSettings) && this.ZalviroStackSettings.Equals(o.ZalviroStackSettings) && this.DeviceProperties.Equals(o.DeviceProperties) && this.Checklist.Equals(o.Checklist) && this.ProjectNoteEquals(o._ProjectNote) && this.UserDefinedProjectPropertyEquals(o._UserDefinedProjectProperty);
        }

        public override int GetHashCode()
        {
            // Only base members feed the hash, so kernels that differ only in this class's members
            // share a hash code.
            return base.GetHashCode();
        }

        // Make sure all supported members are valid
        public override bool IsValid()
        {
            // Checks the base and this class's scalar fields only; nested objects and array
            // elements are not validated here.
            return base.IsValid() && IsValidName(Name) && IsValidDescription(Description) && IsValidOperationMode(OperationMode) && IsValidAuditRan(AuditRan) && IsValidAuthor(Author) && IsValidMajorVersion(MajorVersion) && IsValidMinorVersion(MinorVersion);
        }

        /// <summary>
        /// The object at locationid below this one: the same lookup as GetObject.
        /// </summary>
        public CBaseObject GetLocalObject(CLocationID locationid)
        {
            // Because GetObject searches only the children, the kernel itself is never returned by
            // this call.
            return GetObject(locationid);
        }

        // Get the object associated with the locationid
        public override CBaseObject GetObject(CLocationID locationid)
        {
            // Only the children are searched, in the order set by GetObjectFromChild. The kernel
            // does not match its own location here, unlike in GetStackObject.
            return GetObjectFromChild(locationid);
        }

        public override bool SetObject(CLocationID locationid, CBaseObject obj)
        {
            bool found = false;
            if (locationid == null)
            {
                return false;
            }
            // The child found for locationid copies obj into itself; the kernel is never the
            // target, because GetObject searches children only.
            CBaseObject child = GetObject(locationid);
            if (child != null)
            {
                child.SetValues(obj);
                found = true;
            }
            return found;
        }

        public override bool SetRoomObject(CLocationID roomlocationid, CBaseObject obj)
        {
            // A null location returns false; any other location also returns false, since no child
            // is searched and nothing is changed.
            bool found = false;
            if (roomlocationid == null)
            {
                return false;
            }
            return found;
        }

        public override object GetValue(CLocationID locationid, uint propertyid)
        {
            object value = null;
            // dynamic lets the else branch call GetValue on whatever child type was found, without
            // a cast; the call is bound at run time.
            dynamic obj = GetObject(locationid);
            if (obj != null)
            {
                // Taken only when the child lookup yields a CKernel, and it then reads this
                // kernel's own fields rather than those of obj.
                if (obj is CKernel)
                {
                    switch (propertyid)
                    {
                        // Case labels equal the static PropertyID values: 0 Name, 261 Description,
                        // 280 OperationMode, 322 AuditRan, 364 Author, 365 MajorVersion and 366
                        // MinorVersion. Any other ID leaves the result null.
                        case 0: // Name
                            value = this.Name;
                            break;
                        case 261: // Description
                            value = this.Description;
                            break;
                        case 280: // OperationMode
                            value = this.OperationMode;
                            break;
                        case 322: // AuditRan
                            value = this.AuditRan;
                            break;
                        case 364: // Author
                            value = this.Author;
                            break;
                        case 365: // MajorVersion
                            value = this.MajorVersion;
                            break;
                        case 366: // MinorVersion
                            value = this.MinorVersion;
                            break;
                        default:
                            break;
                    }
                }
                else
                {
                    // A child that is not a kernel answers the query itself with the same location
                    // and property ID.
                    value = obj.GetValue(locationid, propertyid);
                }
            }
            return value;
        }
        public override object GetRoomValue(CLocationID roomlocationid, uint propertyid)
        {
            object value = null;
            // GetRoomObject searches children only, as GetObject does, and returns the first
            // match.
            dynamic obj = GetRoomObject(roomlocationid);
            if (obj != null)
            {
                if (obj is CKernel)
                {
                    switch (propertyid)
                    {
                        case 0: // Name
                            value = this.Name;
                            break;
                        case 261: // Description
                            value = this.Description;
                            break;
                        case 280: // OperationMode
                            value = this.OperationMode;
                            break;
                        case 322: // AuditRan
                            value = this.AuditRan;
                            break;
                        case 364: // Author
                            value = this.Author;
                            break;
                        case 365: // MajorVersion
                            value = this.MajorVersion;
                            break;
                        case 366: // MinorVersion
                            value = this.MinorVersion;
                            break;
                        default:
                            break;
                    }
                }
                else
                {
                    value = obj.GetRoomValue(roomlocationid, propertyid);
                }
            }
            return value;
        }
        public override object GetStackValue(CLocationID stacklocationid, uint propertyid)
        {
            object value = null;
            // GetStackObject returns this kernel when the location equals StackLocationID, so on
            // this path the switch serves the kernel's own fields. For example,
            // GetStackValue(StackLocationID, 322) returns AuditRan boxed as a byte.
            dynamic obj = GetStackObject(stacklocationid);
            if (obj != null)
            {
                if (obj is CKernel)
                {
                    switch (propertyid)
                    {
                        case 0: // Name
                            value = this.Name;
                            break;
                        case 261: // Description
                            value = this.Description;
                            break;
                        case 280: // OperationMode
                            value = this.OperationMode;
                            break;
                        case 322: // AuditRan
                            value = this.AuditRan;
                            break;
                        case 364: // Author
                            value = this.Author;
                            break;
                        case 365: // MajorVersion
                            value = this.MajorVersion;
                            break;
                        case 366: // MinorVersion
                            value = this.MinorVersion;
                            break;
                        default:
                            break;
                    }
                }
                else
                {
                    value = obj.GetStackValue(stacklocationid, propertyid);
                }
            }
            return value;
        }
        public override bool SetValue(CLocationID locationid, uint propertyid, object value)
        {
            bool found = false;
            dynamic obj = GetObject(locationid);
            if (obj != null)
            {
                // Values are converted with en-US rules and then pass through the setters, so the
                // limits still apply. The int 7 for ID 322 becomes byte 7 and is clamped to 3,
                // while the string "300" makes Convert.ToByte throw OverflowException, which is
                // not caught here.
                if (obj is CKernel)
                {
                    switch (propertyid)
                    {
                        case 0: // Name
                            Name = Convert.ToString(value, new CultureInfo("en-US"));
                            // found is true even when the setter rejects the converted value, so
                            // true means the ID was recognised, not that the stored value changed.
                            found = true;
                            break;
                        case 261: // Description
                            Description = Convert.ToString(value, new CultureInfo("en-US"));
                            found = true;
                            break;
                        case 280: // OperationMode
                            OperationMode = Convert.ToUInt64(value, new CultureInfo("en-US"));
                            found = true;
                            break;
                        case 322: // AuditRan
                            AuditRan = Convert.ToByte(value, new CultureInfo("en-US"));
                            found = true;
                            break;
                        case 364: // Author
                            Author = Convert.ToString(value, new CultureInfo("en-US"));
                            found = true;
                            break;
                        case 365: // MajorVersion
                            MajorVersion = Convert.ToString(value, new CultureInfo("en-US"));
                            found = true;
                            break;
                        case 366: // MinorVersion
                            MinorVersion = Convert.ToString(value, new CultureInfo("en-US"));
                            found = true;
                            break;
                        default:
                            // An ID the kernel does not own falls back to the base class, whose
                            // answer becomes the result.
                            found = base.SetValue(locationid, propertyid, value);
                            break;
                    }
                }
                else
                {
                    // A child that is not a kernel applies the value and reports found itself.
                    found = obj.SetValue(locationid, propertyid, value); 
                }
            }
            return found;
        }
        public override bool SetRoomValue(CLocationID roomlocationid, uint propertyid, object value)
        {
            bool found = false;
            // Same conversions, limits and fallbacks as SetValue, reached through a room lookup of
            // the children.
            dynamic obj = GetRoomObject(roomlocationid);
            if (obj != null)
            {
                if (obj is CKernel)
                {
                    switch (propertyid)
                    {
                        case 0: // Name
                            Name = Convert.ToString(value, new CultureInfo("en-US"));
                            found = true;
                            break;
                        case 261: // Description
                            Description = Convert.ToString(value, new CultureInfo("en-US"));
                            found = true;
                            break;
                        case 280: // OperationMode
                            OperationMode = Convert.ToUInt64(value, new CultureInfo("en-US"));
                            found = true;
                            break;
                        case 322: // AuditRan
                            AuditRan = Convert.ToByte(value, new CultureInfo("en-US"));
                            found = true;
                            break;
                        case 364: // Author
                            Author = Convert.ToString(value, new CultureInfo("en-US"));
                            found = true;
                            break;
                        case 365: // MajorVersion
                            MajorVersion = Convert.ToString(value, new CultureInfo("en-US"));
                            found = true;
                            break;
                        case 366: // MinorVersion
                            MinorVersion = Convert.ToString(value, new CultureInfo("en-US"));
                            found = true;
                            break;
                        default:
                            found = base.SetRoomValue(roomlocationid, propertyid, value);
                            break;
                    }
                }
                else
                {
                    found = obj.SetRoomValue(roomlocationid, propertyid, value); 
                }
            }
            return found;
        }
        public override bool SetStackValue(CLocationID stacklocationid, uint propertyid, object value)
        {
            bool found = false;
            // Here a location equal to StackLocationID selects this kernel, so the cases below
            // write the kernel's own fields.
            dynamic obj = GetStackObject(stacklocationid);
            if (obj != null)
            {
                if (obj is CKernel)
                {
                    switch (propertyid)
                    {
                        case 0: // Name
                            Name = Convert.ToString(value, new CultureInfo("en-US"));
                            found = true;
                            break;
                        case 261: // Description
                            Description = Convert.ToString(value, new CultureInfo("en-US"));
                            found = true;
                            break;
                        case 280: // OperationMode
                            OperationMode = Convert.ToUInt64(value, new CultureInfo("en-US"));
                            found = true;
                            break;
                        case 322: // AuditRan
                            AuditRan = Convert.ToByte(value, new CultureInfo("en-US"));
                            found = true;
                            break;
                        case 364: // Author
                            Author = Convert.ToString(value, new CultureInfo("en-US"));
                            found = true;
                            break;
                        case 365: // MajorVersion
                            MajorVersion = Convert.ToString(value, new CultureInfo("en-US"));
                            found = true;
                            break;
                        case 366: // MinorVersion
                            MinorVersion = Convert.ToString(value, new CultureInfo("en-US"));
                            found = true;
                            break;
                        default:
                            found = base.SetStackValue(stacklocationid, propertyid, value);
                            break;
                    }
                }
                else
                {
                    found = obj.SetStackValue(stacklocationid, propertyid, value); 
                }
            }
            return found;
        }
        public override CBaseObject Clone()
        {
            // Builds the copy through the copying constructor, which starts from defaults and then
            // takes every value SetValues copies.
            return new CKernel(this);
        }
        public override CBaseObject GetRoomObject(CLocationID locationid)
        {
            // Searches children in a fixed order and returns the first non-null result.
            // StackLocationID is not asked here, while GetRoomObjectFromChild does ask it.
            CBaseObject child = null;
            child = OriginalVersion.GetRoomObject(locationid); if (child != null) { return child; }
            child = CurrentVersion.GetRoomObject(locationid); if (child != null) { return child; }
            // break leaves the loop with the hit still in child, and the check after the loop
            // turns that into a return.
            foreach (CPhysicalRoom physicalroom in _PhysicalRooms)
            {
                child = physicalroom.GetRoomObject(locationid); if (child != null) { break; }
            }
            if (child != null) { return child; }
            child = SystemRoom.GetRoomObject(locationid); if (child != null) { return child; }
            child = StackSettings.GetRoomObject(locationid); if (child != null) { return child; }
            child = ZalviroStackSettings.GetRoomObject(locationid); if (child != null) { return child; }
            child = DeviceProperties.GetRoomObject(locationid); if (child != null) { return child; }
            child = Checklist.GetRoomObject(locationid); if (child != null) { return child; }
            foreach (CProjectNote projectnote in _ProjectNote)
            {
                child = projectnote.GetRoomObject(locationid); if (child != null) { break; }
            }
            if (child != null) { return child; }
            // No check follows this loop. child is either the match or null, and when the array is
            // empty it still holds null from the earlier searches.
            foreach (CUserDefinedProjectProperty userdefinedprojectproperty in _UserDefinedProjectProperty)
            {
                child = userdefinedprojectproperty.GetRoomObject(locationid); if (child != null) { break; }
            }

            return child;
        }
        public override bool SetRoomObjectByParent(CLocationID parentlocationid, CBaseObject obj)
        {
            bool found = false;
            // A null object is refused before any child is asked.
            if (obj == null)
            {
                return false;
            }
            // Each child is asked only while nothing has accepted obj, so at most one child takes
            // it: the first in this order.
            if (!found) { found = OriginalVersion.SetRoomObjectByParent(parentlocationid, obj); }
            if (!found) { found = CurrentVersion.SetRoomObjectByParent(parentlocationid, obj); }
            if (!found)
            {
                // Array elements are tried by index, and the loop stops at the first one that
                // accepts.
                for (uint i=0; i<PhysicalRooms.Length; i++)
                {
                    found = PhysicalRooms[i].SetRoomObjectByParent(parentlocationid, obj);
                    if (found) {break;}
                }
            }
            if (!found) { found = SystemRoom.SetRoomObjectByParent(parentlocationid, obj); }
            if (!found) { found = StackSettings.SetRoomObjectByParent(parentlocationid, obj); }
            if (!found) { found = ZalviroStackSettings.SetRoomObjectByParent(parentlocationid, obj); }
            if (!found) { found = DeviceProperties.SetRoomObjectByParent(parentlocationid, obj); }
            if (!found) { found = Checklist.SetRoomObjectByParent(parentlocationid, obj); }
            if (!found)
            {
                for (uint i=0; i<ProjectNote.Length; i++)
                {
                    found = ProjectNote[i].SetRoomObjectByParent(parentlocationid, obj);
                    if (found) {break;}
                }
            }
            if (!found)
            {
                for (uint i=0; i<UserDefinedProjectProperty.Length; i++)
                {
                    found = UserDefinedProjectProperty[i].SetRoomObjectByParent(parentlocationid, obj);
                    if (found) {break;}
                }
            }
            return found;
        }

        public override bool RemoveRoomObject(CLocationID parentlocationid, CLocationID rmlocationid)
        {
            bool found = false;
            // The || short-circuits, so once one child reports a removal the later children are
            // not called. If CurrentVersion removes the object, StackLocationID and every later
            // child are skipped.
            found = OriginalVersion.RemoveRoomObject(parentlocationid, rmlocationid);
            found = found || CurrentVersion.RemoveRoomObject(parentlocationid, rmlocationid);
            found = found || StackLocationID.RemoveRoomObject(parentlocationid, rmlocationid);
            // Inside each loop, a true found skips the call on the current element, and break ends
            // the loop.
            foreach (CPhysicalRoom physicalroom in _PhysicalRooms)
            {
                found = found || physicalroom.RemoveRoomObject(parentlocationid, rmlocationid);
                if (found) {break;}
            }
            found = found || SystemRoom.RemoveRoomObject(parentlocationid, rmlocationid);
            found = found || StackSettings.RemoveRoomObject(parentlocationid, rmlocationid);
            found = found || ZalviroStackSettings.RemoveRoomObject(parentlocationid, rmlocationid);
            found = found || DeviceProperties.RemoveRoomObject(parentlocationid, rmlocationid);
            found = found || Checklist.RemoveRoomObject(parentlocationid, rmlocationid);
            foreach (CProjectNote projectnote in _ProjectNote)
            {
                found = found || projectnote.RemoveRoomObject(parentlocationid, rmlocationid);
                if (found) {break;}
            }
            foreach (CUserDefinedProjectProperty userdefinedprojectproperty in _UserDefinedProjectProperty)
            {
                found = found || userdefinedprojectproperty.RemoveRoomObject(parentlocationid, rmlocationid);
                if (found) {break;}
            }

            return found;
        }
        public override void SetRoomLocationNodes(CIDNode[] nodes, bool addNode = true, bool addParentNode = false)
        {
            // A null node list changes nothing, including the children.
            if (nodes == null)
            {
                return;
            }
            CIDNode[] outnodes = nodes;
            // Concat builds a new array, so the caller's nodes are unchanged. With nodes [A, B],
            // the children receive [A, B, K], where K holds this kernel's ObjectIndex and the
            // Kernel data type.
            if (addNode)
            {
                outnodes = nodes.Concat(new CIDNode[]
                {
                    new CIDNode() { ObjectID = this.ObjectIndex, Type = (uint)DataType }
                }).ToArray();
            }
            // Single children get addParentNode false and array elements get true; every child is
            // passed addNode true, so each appends its own node.
            OriginalVersion.SetRoomLocationNodes(outnodes, true, false);
            CurrentVersion.SetRoomLocationNodes(outnodes, true, false);
            foreach (CPhysicalRoom physicalroom in _PhysicalRooms)
            {
                if (physicalroom != null) {physicalroom.SetRoomLocationNodes(outnodes, true, true);}
            }
            SystemRoom.SetRoomLocationNodes(outnodes, true, false);
            StackSettings.SetRoomLocationNodes(outnodes, true, false);
            ZalviroStackSettings.SetRoomLocationNodes(outnodes, true, false);
            DeviceProperties.SetRoomLocationNodes(outnodes, true, false);
            Checklist.SetRoomLocationNodes(outnodes, true, false);
            foreach (CProjectNote projectnote in _ProjectNote)
            {
                if (projectnote != null) {projectnote.SetRoomLocationNodes(outnodes, true, true);}
            }
            foreach (CUserDefinedProjectProperty userdefinedprojectproperty in _UserDefinedProjectProperty)
            {
                if (userdefinedprojectproperty != null) {userdefinedprojectproperty.SetRoomLocationNodes(outnodes, true, true);}
            }

        }

        public override void SetStackLocationNodes(CIDNode[] nodes, bool addNode = true)
        {
            if (nodes == null)
            {
                return;
            }
            // The extended path is stored in StackLocationID, which GetStackObject compares
            // against; with nodes [A, B] it becomes [A, B, K].
            if (addNode)
            {
                CIDNode addnode = new CIDNode() {ObjectID = this.ObjectIndex, Type = (uint)Constants.EDataType.Kernel };
                CIDNode[] newnodes = new CIDNode[nodes.Length + 1];
                for (uint i=0; i<nodes.Length; i++)
                {
                    newnodes[i] = nodes[i];
                }
                newnodes[newnodes.Length - 1] = addnode;
                StackLocationID.IDNode = newnodes;
            }
            // Children receive the kernel's stored path, not the nodes argument. When addNode is
            // false this is whatever StackLocationID held before, so the argument then matters
            // only for the null check.
            OriginalVersion.SetStackLocationNodes(StackLocationID.IDNode, true);
            CurrentVersion.SetStackLocationNodes(StackLocationID.IDNode, true);
            foreach (CPhysicalRoom physicalroom in _PhysicalRooms)
            {
                // Null array entries are skipped here; such entries can remain after FromXml when
                // the indices it reads leave gaps.
                if (physicalroom != null) {physicalroom.SetStackLocationNodes(StackLocationID.IDNode, true);}
            }
            SystemRoom.SetStackLocationNodes(StackLocationID.IDNode, true);
            StackSettings.SetStackLocationNodes(StackLocationID.IDNode, true);
            ZalviroStackSettings.SetStackLocationNodes(StackLocationID.IDNode, true);
            DeviceProperties.SetStackLocationNodes(StackLocationID.IDNode, true);
            Checklist.SetStackLocationNodes(StackLocationID.IDNode, true);
            foreach (CProjectNote projectnote in _ProjectNote)
            {
                if (projectnote != null) {projectnote.SetStackLocationNodes(StackLocationID.IDNode, true);}
            }
            foreach (CUserDefinedProjectProperty userdefinedprojectproperty in _UserDefinedProjectProperty)
            {
                if (userdefinedprojectproperty != null) {userdefinedprojectproperty.SetStackLocationNodes(StackLocationID.IDNode, true);}
            }

        }

        public override CBaseObject GetStackObject(CLocationID locationid)
        {
            CBaseObject child = null;
            // The kernel's own location is tested first: a match with StackLocationID under
            // CLocationID.Equals returns the kernel.
            if (StackLocationID.Equals(locationid))
            {
                child = this;
            }
            else
            {
                // Otherwise the children are searched in the same order as GetRoomObject, and the
                // first hit wins.
                child = OriginalVersion.GetStackObject(locationid); if (child != null) { return child; }
                child = CurrentVersion.GetStackObject(locationid); if (child != null) { return child; }
                foreach (CPhysicalRoom physicalroom in _PhysicalRooms)
                {
                    child = physicalroom.GetStackObject(locationid); if (child != null) { break; }
                }
                if (child != null) { return child; }
                child = SystemRoom.GetStackObject(locationid); if (child != null) { return child; }
                child = StackSettings.GetStackObject(locationid); if (child != null) { return child; }
                child = ZalviroStackSettings.GetStackObject(locationid); if (child != null) { return child; }
                child = DeviceProperties.GetStackObject(locationid); if (child != null) { return child; }
                child = Checklist.GetStackObject(locationid); if (child != null) { return child; }
                foreach (CProjectNote projectnote in _ProjectNote)
                {
                    child = projectnote.GetStackObject(locationid); if (child != null) { break; }
                }
                if (child != null) { return child; }
                foreach (CUserDefinedProjectProperty userdefinedprojectproperty in _UserDefinedProjectProperty)
                {
                    child = userdefinedprojectproperty.GetStackObject(locationid); if (child != null) { break; }
                }
            }

            return child;
        }
        public override bool SetStackObject(CLocationID stacklocationid, CBaseObject obj)
        {
            bool found = false;
            if (stacklocationid == null)
            {
                return false;
            }
            // A match on the kernel copies obj into this kernel through SetValues. SetValues
            // ignores an obj that is not a CKernel, and found is still reported true.
            if (StackLocationID.Equals(stacklocationid))
            {
                SetValues(obj);
                found = true;
            }
            else
            {
                // Otherwise the stack child found takes the values; a location that matches
                // nothing returns false.
                CBaseObject child = GetStackObject(stacklocationid);
                if (child != null)
                {
                    child.SetValues(obj);
                    found = true;
                }
            }
            
            return found;
        }
        public override void RemoveObjectAndChildren(CLocationID locationid, bool exactMatch = false)
        {
            if (locationid == null)
            {
                return;
            }
            // Base members are handled before the children; every child gets the same locationid
            // and exactMatch flag.
            base.RemoveObjectAndChildren(locationid, exactMatch);

            OriginalVersion.RemoveObjectAndChildren(locationid, exactMatch); // CVersion
            CurrentVersion.RemoveObjectAndChildren(locationid, exactMatch); // CVersion
            // If the kernel's own stack location is the one removed, it is replaced by an empty
            // CLocationID rather than left holding the old path.
            if (StackLocationID.Equals(locationid))
            {
                StackLocationID = new CLocationID();
            }
            bool removedSomething = false;
            for (var i = 0; i < PhysicalRooms.Length; i++) // CPhysicalRoom
            {
                // Each room removes matching objects below it; the room entries themselves stay in
                // the array.
                PhysicalRooms[i].RemoveObjectAndChildren(locationid, exactMatch);
            }
            if(removedSomething)
            {
                PhysicalRooms = PhysicalRooms.Where(x => x != null).ToArray();
            }
            SystemRoom.RemoveObjectAndChildren(locationid, exactMatch); // CPhysicalRoom
            StackSettings.RemoveObjectAndChildren(locationid, exactMatch); // CStackSettings
            ZalviroStackSettings.RemoveObjectAndChildren(locationid, exactMatch); // CZalviroStackSettings
            DeviceProperties.RemoveObjectAndChildren(locationid, exactMatch); // CDeviceProperties
            Checklist.RemoveObjectAndChildren(locationid, exactMatch); // CCheckList
            removedSomething = false;
            for (var i = 0; i < ProjectNote.Length; i++) // CProjectNote
            {
                ProjectNote[i].RemoveObjectAndChildren(locationid, exactMatch);
            }
            if(removedSomething)
            {
                ProjectNote = ProjectNote.Where(x => x != null).ToArray();
            }
            removedSomething = false;
            for (var i = 0; i < UserDefinedProjectProperty.Length; i++) // CUserDefinedProjectProperty
            {
                UserDefinedProjectProperty[i].RemoveObjectAndChildren(locationid, exactMatch);
            }
            if(removedSomething)
            {
                UserDefinedProjectProperty = UserDefinedProjectProperty.Where(x => x != null).ToArray();
            }
        }

        /// <summary>
        /// Direct casts require obj to have exactly the target type. A boxed int for OperationMode
        /// throws InvalidCastException, because unboxing needs a ulong, while a string for Name
        /// passes straight to the setter.
        /// </summary>
        public override bool SetObjectProperty(string name, object obj)
        {
            bool validproperty = true;
            switch (name)
            {
                case "Name":
                    this.Name = (string)obj;
                    break;
                case "Description":
                    this.Description = (string)obj;
                    break;
                case "OperationMode":
                    this.OperationMode = (ulong)obj;
                    break;
                case "AuditRan":
                    this.AuditRan = (byte)obj;
                    break;
                case "Author":
                    this.Author = (string)obj;
                    break;
                case "MajorVersion":
                    this.MajorVersion = (string)obj;
                    break;
                case "MinorVersion":
                    this.MinorVersion = (string)obj;
                    break;
                case "OriginalVersion":
                    // Nested objects are replaced by the given instance, unlike SetValues, which
                    // copies into the existing ones.
                    this.OriginalVersion = (CVersion)obj;
                    break;
                case "CurrentVersion":
                    this.CurrentVersion = (CVersion)obj;
                    break;
                case "StackLocationID":
                    this.StackLocationID = (CLocationID)obj;
                    break;
                case "PhysicalRooms":
                    // A null array reaches the setter and is ignored, yet the method still reports
                    // true.
                    this.PhysicalRooms = (CPhysicalRoom[])obj;
                    break;
                case "SystemRoom":
                    this.SystemRoom = (CPhysicalRoom)obj;
                    break;
                case "StackSettings":
                    this.StackSettings = (CStackSettings)obj;
                    break;
                case "ZalviroStackSettings":
                    this.ZalviroStackSettings = (CZalviroStackSettings)obj;
                    break;
                case "DeviceProperties":
                    this.DeviceProperties = (CDeviceProperties)obj;
                    break;
                case "Checklist":
                    this.Checklist = (CCheckList)obj;
                    break;
                case "ProjectNote":
                    this.ProjectNote = (CProjectNote[])obj;
                    break;
                case "UserDefinedProjectProperty":
                    this.UserDefinedProjectProperty = (CUserDefinedProjectProperty[])obj;
                    break;
                default:
                    // Names the kernel does not own are passed to the base class, whose answer
                    // becomes the result.
                    validproperty = base.SetObjectProperty(name, obj);
                    break;
            }
            return validproperty;
        }

        public override object GetObjectProperty(string name)
        {
            // Returns the live references for nested objects and arrays, so changes made through
            // them act on this kernel.
            switch (name)
            {
                case "Name":
                    return Name;
                case "Description":
                    return Description;
                case "OperationMode":
                    return OperationMode;
                case "AuditRan":
                    return AuditRan;
                case "Author":
                    return Author;
                case "MajorVersion":
                    return MajorVersion;
                case "MinorVersion":
                    return MinorVersion;
                case "OriginalVersion":
                    return OriginalVersion;
                case "CurrentVersion":
                    return CurrentVersion;
                case "StackLocationID":
                    return StackLocationID;
                case "PhysicalRooms":
                    return PhysicalRooms;
                case "SystemRoom":
                    return SystemRoom;
                case "StackSettings":
                    return StackSettings;
                case "ZalviroStackSettings":
                    return ZalviroStackSettings;
                case "DeviceProperties":
                    return DeviceProperties;
                case "Checklist":
                    return Checklist;
                case "ProjectNote":
                    return ProjectNote;
                case "UserDefinedProjectProperty":
                    return UserDefinedProjectProperty;
                default:
                    return base.GetObjectProperty(name);
            }
        }

        // Write supported members to an XML node
        // Only differences with base functionality is noted
        public override bool ToXml(ref XElement rootNode, string name = "", uint index = 0)
        {
            // Verify valid input parameter
            if (rootNode == null)
            {
                return false;
            }
            bool ret = true;
            try
            {
                // The element is named Kernel, or prefixed when a name is given: name "Project"
                // yields "Project_Kernel". FromXml receives the element itself and does not look
                // at this name.
                string nodeName = "Kernel";
                if (!string.IsNullOrEmpty(name))
                {
                    nodeName = name + "_Kernel";
                }
                // The node is built detached and added to rootNode only at the end, so an early
                // false return leaves rootNode without a partial kernel.
                XElement node = new XElement(nodeName);
                // Write index as an attribute
                node.SetAttributeValue("XmlArrayIndex", index);

                // Write the base object
                ret = base.ToXml(ref node);
                if (!ret)
                {
                    return ret;
                }
                
                // Scalars become attributes, which the attribute switch in FromXml reads back by
                // the same names.
                node.SetAttributeValue("Name", Name);
                node.SetAttributeValue("Description", Description);
                node.SetAttributeValue("OperationMode", OperationMode);
                node.SetAttributeValue("AuditRan", AuditRan);
                node.SetAttributeValue("Author", Author);
                node.SetAttributeValue("MajorVersion", MajorVersion);
                node.SetAttributeValue("MinorVersion", MinorVersion);
                // Attributes FromXml did not recognise are written back unchanged, so a read
                // followed by a write keeps them.
                foreach (XAttribute xa in _UnknownAttributes)
                {
                    node.SetAttributeValue(xa.Name, xa.Value);
                }
                
                // Each nested object writes its own element under node with the given name; a
                // failure stops the write and returns false.
                if (OriginalVersion != null)
                {
                    ret = this.OriginalVersion.ToXml(ref node, "OriginalVersion");
                    if (!ret)
                    {
                        return ret;
                    }
                }
                if (CurrentVersion != null)
                {
                    ret = this.CurrentVersion.ToXml(ref node, "CurrentVersion");
                    if (!ret)
                    {
                        return ret;
                    }
                }
                if (StackLocationID != null)
                {
                    ret = this.StackLocationID.ToXml(ref node, "StackLocationID");
                    if (!ret)
                    {
                        return ret;
                    }
                }
                
                // The count attribute is written even when it is zero; FromXml uses it to cap how
                // many elements it places in the array.
                node.SetAttributeValue("_PhysicalRoomsCount", _PhysicalRoomsCount);
                if (_PhysicalRoomsCount>0)
                {
                    // Elements go inside one wrapper element, each tagged with its position i as
                    // XmlArrayIndex. A null entry is skipped but still counted, so the written
                    // indices can have gaps.
                    XElement xe = new XElement("PhysicalRooms");
                    for (uint i=0; i<_PhysicalRoomsCount; i++)
                    {
                        if (PhysicalRooms[i] != null)
                        {
                            ret = this.PhysicalRooms[i].ToXml(ref xe, "PhysicalRooms", i);
                            if (!ret)
                            {
                                return ret;
                            }
                        }
                    }
                    node.Add(xe);
                }
                
                if (SystemRoom != null)
                {
                    ret = this.SystemRoom.ToXml(ref node, "SystemRoom");
                    if (!ret)
                    {
                        return ret;
                    }
                }
                if (StackSettings != null)
                {
                    ret = this.StackSettings.ToXml(ref node, "StackSettings");
                    if (!ret)
                    {
                        return ret;
                    }
                }
                if (ZalviroStackSettings != null)
                {
                    ret = this.ZalviroStackSettings.ToXml(ref node, "ZalviroStackSettings");
                    if (!ret)
                    {
                        return ret;
                    }
                }
                if (DeviceProperties != null)
                {
                    ret = this.DeviceProperties.ToXml(ref node, "DeviceProperties");
                    if (!ret)
                    {
                        return ret;
                    }
                }
                if (Checklist != null)
                {
                    ret = this.Checklist.ToXml(ref node, "Checklist");
                    if (!ret)
                    {
                        return ret;
                    }
                }
                
                node.SetAttributeValue("_ProjectNoteCount", _ProjectNoteCount);
                if (_ProjectNoteCount>0)
                {
                    XElement xe = new XElement("ProjectNote");
                    for (uint i=0; i<_ProjectNoteCount; i++)
                    {
                        if (ProjectNote[i] != null)
                        {
                            // Notes are written into their wrapper with the same index rule as the
                            // rooms.
                            ret = this.ProjectNote[i].ToXml(ref xe, "ProjectNote", i);
                            if (!ret)
                            {
                                return ret;
                            }
                        }
                    }
                    node.Add(xe);
                }
                
                node.SetAttributeValue("_UserDefinedProjectPropertyCount", _UserDefinedProjectPropertyCount);
                if (_UserDefinedProjectPropertyCount>0)
                {
                    XElement xe = new XElement("UserDefinedProjectProperty");
                    for (uint i=0; i<_UserDefinedProjectPropertyCount; i++)
                    {
                        if (UserDefinedProjectProperty[i] != null)
                        {
                            // User properties are written into their wrapper with the same index
                            // rule as the rooms.
                            ret = this.UserDefinedProjectProperty[i].ToXml(ref xe, "UserDefinedProjectProperty", i);
                            if (!ret)
                            {
                                return ret;
                            }
                        }
                    }
                    node.Add(xe);
                }
                
                // Unrecognised child elements are added after all known content, so a round trip
                // keeps them, though not at their first position.
                foreach (XElement xe in _UnknownNodes)
                {
                    node.Add(xe);
                }
                rootNode.Add(node);
            }
            catch (ArgumentException)
            {
                // An ArgumentException raised while building the node becomes a false result;
                // other exception types propagate to the caller.
                ret = false;
            }
            return ret;
        }

        // Read supported members from an XML node
        // Only differences with base functionality is noted
        public override bool FromXml(XElement rootNode, string name = "", bool isCopy = false, bool sendNotifications = true)
        {
            Constants.InitPropertyTypeMapping();
            if (rootNode == null)
            {
                return false;
            }
            bool ret = true;
            uint index = 0;
            // Extras from an earlier read are dropped, so only this element's unknown attributes
            // and nodes are kept for the next ToXml.
            this._UnknownAttributes.Clear();
            this._UnknownNodes.Clear();
            // With notifications off, setters called during the read raise none. The flag is
            // restored before the single CKernel notification at the end, and again in the finally
            // block, so an exception or early return does not leave it off.
            if (false == sendNotifications)
            {
                this._SendNotification = false;
            }
            try
            {
            // All attributes are read before any child element, so the three count fields are
            // known when the arrays are sized.
            foreach (XAttribute xa in rootNode.Attributes())
            {
                switch (xa.Name.LocalName)
                {
                    case "Name":
                        // When isCopy is set, the Name attribute is skipped and the current name
                        // is kept. Empty or whitespace values leave each field unchanged.
                        if (!isCopy && !string.IsNullOrEmpty(xa.Value) && !string.IsNullOrWhiteSpace(xa.Value))
                        { 
                            Name = Convert.ToString(xa.Value, new CultureInfo("en-US"));
                        }
                        break;
                    case "Description":
                        if (!string.IsNullOrEmpty(xa.Value) && !string.IsNullOrWhiteSpace(xa.Value))
                        { 
                            Description = Convert.ToString(xa.Value, new CultureInfo("en-US"));
                        }
                        break;
                    case "OperationMode":
                        if (!string.IsNullOrEmpty(xa.Value) && !string.IsNullOrWhiteSpace(xa.Value))
                        { 
                            // Parse errors are not caught: "abc" makes Convert.ToUInt64 throw
                            // FormatException out of FromXml, after the finally block restores
                            // notifications.
                            OperationMode = Convert.ToUInt64(xa.Value, new CultureInfo("en-US"));
                        }
                        break;
                    case "AuditRan":
                        if (!string.IsNullOrEmpty(xa.Value) && !string.IsNullOrWhiteSpace(xa.Value))
                        { 
                            // A parsed AuditRan above 3 is clamped by the setter, while a value
                            // above 255 makes Convert.ToByte throw OverflowException.
                            AuditRan = Convert.ToByte(xa.Value, new CultureInfo("en-US"));
                        }
                        break;
                    case "Author":
                        if (!string.IsNullOrEmpty(xa.Value) && !string.IsNullOrWhiteSpace(xa.Value))
                        { 
                            Author = Convert.ToString(xa.Value, new CultureInfo("en-US"));
                        }
                        break;
                    case "MajorVersion":
                        if (!string.IsNullOrEmpty(xa.Value) && !string.IsNullOrWhiteSpace(xa.Value))
                        { 
                            MajorVersion = Convert.ToString(xa.Value, new CultureInfo("en-US"));
                        }
                        break;
                    case "MinorVersion":
                        if (!string.IsNullOrEmpty(xa.Value) && !string.IsNullOrWhiteSpace(xa.Value))
                        { 
                            MinorVersion = Convert.ToString(xa.Value, new CultureInfo("en-US"));
                        }
                        break;
                    case "_PhysicalRoomsCount":
                        if (!string.IsNullOrEmpty(xa.Value) && !string.IsNullOrWhiteSpace(xa.Value))
                        { 
                            // The count is stored directly, bypassing the array setter; its role
                            // is to cap the array size chosen when the PhysicalRooms element is
                            // read.
                            _PhysicalRoomsCount = Convert.ToUInt32(xa.Value, new CultureInfo("en-US"));
                        }
                        break;
                    case "_ProjectNoteCount":
                        if (!string.IsNullOrEmpty(xa.Value) && !string.IsNullOrWhiteSpace(xa.Value))
                        { 
                            _ProjectNoteCount = Convert.ToUInt32(xa.Value, new CultureInfo("en-US"));
                        }
                        break;
                    case "_UserDefinedProjectPropertyCount":
                        if (!string.IsNullOrEmpty(xa.Value) && !string.IsNullOrWhiteSpace(xa.Value))
                        { 
                            _UserDefinedProjectPropertyCount = Convert.ToUInt32(xa.Value, new CultureInfo("en-US"));
                        }
                        break;
                    case "XmlArrayIndex":
                        if (!string.IsNullOrEmpty(xa.Value) && !string.IsNullOrWhiteSpace(xa.Value))
                        { 
                            index = Convert.ToUInt32(xa.Value, new CultureInfo("en-US"));
                        }
                        break;
                    default:
                        // Unrecognised attributes are kept so ToXml can write them back.
                        this._UnknownAttributes.Add(xa);
                        break;
                }
            }
            foreach (var element in rootNode.Elements())
            {
                // Only child elements are read; text and comment nodes are skipped.
                XElement subNode = element;
                switch (subNode.Name.LocalName)
                {
                    // Both the bare name and the name with a type suffix are accepted for every
                    // nested element.
                    case "BaseObject":
                    case "BaseObject_BaseObject":
                        // Any failing child read ends the whole read with false and leaves the
                        // members read so far in place.
                        ret = base.FromXml(subNode, "", isCopy, sendNotifications);
                        if (!ret)
                        {
                            return ret;
                        }
                        break;
                    case "OriginalVersion":
                    case "OriginalVersion_Version":
                        ret = this.OriginalVersion.FromXml(subNode, "", isCopy, sendNotifications);
                        if (!ret)
                        {
                            return ret;
                        }
                        break;
                    case "CurrentVersion":
                    case "CurrentVersion_Version":
                        ret = this.CurrentVersion.FromXml(subNode, "", isCopy, sendNotifications);
                        if (!ret)
                        {
                            return ret;
                        }
                        break;
                    case "StackLocationID":
                    case "StackLocationID_LocationID":
                        ret = this.StackLocationID.FromXml(subNode, "", isCopy, sendNotifications);
                        if (!ret)
                        {
                            return ret;
                        }
                        break;
                    case "PhysicalRooms":
                    case "PhysicalRooms_PhysicalRoom":
                        // The array size is the smaller of the count attribute and the number of
                        // child elements. A count of 3 with 5 elements gives 3 slots; a count of 5
                        // with 2 elements gives 2.
                        uint physicalRoomsLength = Math.Min(_PhysicalRoomsCount, (uint)subNode.Elements().Count());
                        // An array that already has that length is reused, so existing rooms are
                        // read into rather than replaced.
                        if (PhysicalRooms.Length != physicalRoomsLength)
                        {
                            PhysicalRooms = new CPhysicalRoom[physicalRoomsLength];
                        }
                        foreach (var subElement in subNode.Elements())
                        {
                            XElement subSubNode = subElement;
                            switch (subSubNode.Name.LocalName)
                            {
                                case "PhysicalRooms":
                                case "PhysicalRooms_PhysicalRoom":
                                    // Each element's XmlArrayIndex selects its slot. An index at
                                    // or past the length fails the whole read, as index 3 would
                                    // with an array of 3 slots.
                                    index = Convert.ToUInt32(subSubNode.Attributes("XmlArrayIndex").FirstOrDefault().Value, new CultureInfo("en-US"));
                                    if (index >= PhysicalRooms.Length)
                                    {
                                        return false;
                                    }
                                    // Slots are created on demand, so an index that never appears
                                    // leaves its slot null.
                                    if (PhysicalRooms[index] == null)
                                    {
                                        PhysicalRooms[index] = new CPhysicalRoom();
                                    }
                                    ret = this.PhysicalRooms[index].FromXml(subSubNode, "", isCopy, sendNotifications);
                                    if (!ret)
                                    {
                                        return ret;
                                    }
                                    break;
                                default:
                                    // Unexpected elements inside the wrapper are stored on the
                                    // kernel itself, so ToXml later writes them as direct children
                                    // of the kernel node, not inside the wrapper.
                                    _UnknownNodes.Add(subSubNode);
                                    break;
                            }
                        }
                        break;
                    case "SystemRoom":
                    case "SystemRoom_PhysicalRoom":
                        ret = this.SystemRoom.FromXml(subNode, "", isCopy, sendNotifications);
                        if (!ret)
                        {
                            return ret;
                        }
                        break;
                    case "StackSettings":
                    case "StackSettings_StackSettings":
                        ret = this.StackSettings.FromXml(subNode, "", isCopy, sendNotifications);
                        if (!ret)
                        {
                            return ret;
                        }
                        break;
                    case "ZalviroStackSettings":
                    case "ZalviroStackSettings_ZalviroStackSettings":
                        ret = this.ZalviroStackSettings.FromXml(subNode, "", isCopy, sendNotifications);
                        if (!ret)
                        {
                            return ret;
                        }
                        break;
                    case "DeviceProperties":
                    case "DeviceProperties_DeviceProperties":
                        ret = this.DeviceProperties.FromXml(subNode, "", isCopy, sendNotifications);
                        if (!ret)
                        {
                            return ret;
                        }
                        break;
                    case "Checklist":
                    case "Checklist_CheckList":
                        ret = this.Checklist.FromXml(subNode, "", isCopy, sendNotifications);
                        if (!ret)
                        {
                            return ret;
                        }
                        break;
                    case "ProjectNote":
                    case "ProjectNote_ProjectNote":
                        // Same sizing, reuse and index rules as the room array.
                        uint projectNoteLength = Math.Min(_ProjectNoteCount, (uint)subNode.Elements().Count());
                        if (ProjectNote.Length != projectNoteLength)
                        {
                            ProjectNote = new CProjectNote[projectNoteLength];
                        }
                        foreach (var subElement in subNode.Elements())
                        {
                            XElement subSubNode = subElement;
                            switch (subSubNode.Name.LocalName)
                            {
                                case "ProjectNote":
                                case "ProjectNote_ProjectNote":
                                    index = Convert.ToUInt32(subSubNode.Attributes("XmlArrayIndex").FirstOrDefault().Value, new CultureInfo("en-US"));
                                    if (index >= ProjectNote.Length)
                                    {
                                        return false;
                                    }
                                    if (ProjectNote[index] == null)
                                    {
                                        ProjectNote[index] = new CProjectNote();
                                    }
                                    ret = this.ProjectNote[index].FromXml(subSubNode, "", isCopy, sendNotifications);
                                    if (!ret)
                                    {
                                        return ret;
                                    }
                                    break;
                                default:
                                    _UnknownNodes.Add(subSubNode);
                                    break;
                            }
                        }
                        break;
                    case "UserDefinedProjectProperty":
                    case "UserDefinedProjectProperty_UserDefinedProjectProperty":
                        // Same sizing, reuse and index rules as the room array.
                        uint userDefinedProjectPropertyLength = Math.Min(_UserDefinedProjectPropertyCount, (uint)subNode.Elements().Count());
                        if (UserDefinedProjectProperty.Length != userDefinedProjectPropertyLength)
                        {
                            UserDefinedProjectProperty = new CUserDefinedProjectProperty[userDefinedProjectPropertyLength];
                        }
                        foreach (var subElement in subNode.Elements())
                        {
                            XElement subSubNode = subElement;
                            switch (subSubNode.Name.LocalName)
                            {
                                case "UserDefinedProjectProperty":
                                case "UserDefinedProjectProperty_UserDefinedProjectProperty":
                                    index = Convert.ToUInt32(subSubNode.Attributes("XmlArrayIndex").FirstOrDefault().Value, new CultureInfo("en-US"));
                                    if (index >= UserDefinedProjectProperty.Length)
                                    {
                                        return false;
                                    }
                                    if (UserDefinedProjectProperty[index] == null)
                                    {
                                        UserDefinedProjectProperty[index] = new CUserDefinedProjectProperty();
                                    }
                                    ret = this.UserDefinedProjectProperty[index].FromXml(subSubNode, "", isCopy, sendNotifications);
                                    if (!ret)
                                    {
                                        return ret;
                                    }
                                    break;
                                default:
                                    _UnknownNodes.Add(subSubNode);
                                    break;
                            }
                        }
                        break;
                    default:
                        // Unknown child elements of the kernel are kept so ToXml can write them
                        // back.
                        this._UnknownNodes.Add(subNode);
                        break;
                }
            }
            if(false == sendNotifications)
            {
                this._SendNotification = true;
                // One CKernel notification stands in for the per-property ones suppressed during
                // the read; it is sent only when the read reaches this point.
                this.OnPropertyChanged("CKernel");
            }
            return ret;
            }
            finally
            {
                if (false == sendNotifications)
                {
                    this._SendNotification = true;
                }
            }
        }
        public override void ClearExtraNodes()
        {
            // Clears stored extras on this kernel and on the single nested objects; array elements
            // keep theirs.
            _UnknownNodes.Clear();
            _UnknownAttributes.Clear();
            OriginalVersion.ClearExtraNodes(); 
            CurrentVersion.ClearExtraNodes(); 
            StackLocationID.ClearExtraNodes();
            SystemRoom.ClearExtraNodes();
            StackSettings.ClearExtraNodes();
            ZalviroStackSettings.ClearExtraNodes();
            DeviceProperties.ClearExtraNodes();
            Checklist.ClearExtraNodes();
        }
        /*
        *
        * Name property will be the user defined name that will be given to an object.
        *  Maximum size: 64
        *  Minimum size: 0
        *  Default value: ""
        *  Increment: 1
        *  Precision: 1
        *  Read Only: False
        *  Array Count: 0
        *
        */
        protected static bool IsValidName(string name)
        {
            bool valid = true;
            // Null fails, and so does a length over NameMax. Since NameMin is 0 the lower bound
            // never fails, so an empty string is valid.
            if (name == null || name.Length < NameMin || name.Length > NameMax)
            {
                valid = false;
            }
            return valid;
        }

        /*
        *
        * Description property will be the user defined Description that will be given to an object.
        *  Maximum size: 2000
        *  Minimum size: 0
        *  Default value: ""
        *  Increment: 1
        *  Precision: 1
        *  Read Only: False
        *  Array Count: 0
        *
        */
        protected static bool IsValidDescription(string description)
        {
            bool valid = true;
            // Same rule as IsValidName, with a limit of 2000 characters.
            if (description == null || description.Length < DescriptionMin || description.Length > DescriptionMax)
            {
                valid = false;
            }
            return valid;
        }

        /*
        *
        * OperationMode property will state what mode the project file should be in.
        * 0=unknown, 1=simpleRoom, 2=advancedRoom,
        *  Maximum value: 18446744073709551615
        *  Minimum value: 0
        *  Default value: 1
        *  Increment: 1
        *  Precision: 1
        *  ReadOnly: False
        *  Array Count: 0
        *
        */
        protected static bool IsValidOperationMode(ulong operationmode)
        {
            bool valid = true;
            // The range covers all of ulong and Increment is 1, so operationmode % 1 is 0 for
            // every value and every value is valid.
            if (operationmode < OperationModeMin || operationmode > OperationModeMax)
            {
                valid = false;
            }
            else if (operationmode % OperationModeIncrement != 0 && operationmode != OperationModeMax)
            {
                valid = false;
            }
            return valid;
        }

        /*
        *
        * AuditRan property will state whether or not an audit was run on the project file.
        * 0=not run, 1=ran successfully, 2=ran with errors, 3=ran with warnings,
        *  Maximum value: 3
        *  Minimum value: 0
        *  Default value: 0
        *  Increment: 1
        *  Precision: 1
        *  ReadOnly: False
        *  Array Count: 0
        *
        */
        protected static bool IsValidAuditRan(byte auditran)
        {
            bool valid = true;
            // Values 0 to 3 pass. With Increment 1 the step test never fails, so only 4 and above
            // are rejected, and the setter's clamp keeps such values from reaching this check.
            if (auditran < AuditRanMin || auditran > AuditRanMax)
            {
                valid = false;
            }
            else if (auditran % AuditRanIncrement != 0 && auditran != AuditRanMax)
            {
                valid = false;
            }
            return valid;
        }

        /*
        *
        * Author property will state who created this project file.
        *  Maximum size: 32
        *  Minimum size: 0
        *  Default value: ""
        *  Increment: 1
        *  Precision: 1
        *  Read Only: False
        *  Array Count: 0
        *
        */
        protected static bool IsValidAuthor(string author)
        {
            bool valid = true;
            // Same rule as IsValidName, with a limit of 32 characters.
            if (author == null || author.Length < AuthorMin || author.Length > AuthorMax)
            {
                valid = false;
            }
            return valid;
        }
        

        /*
        *
        * Major Version property will state what version was set by the user.
        *  Maximum size: 10
        *  Minimum size: 0
        *  Default value: ""
        *  Increment: 1
        *  Precision: 1
        *  Read Only: False
        *  Array Count: 0
        *
        */
        protected static bool IsValidMajorVersion(string majorversion)
        {
            bool valid = true;
            // Length 0 to 10 is valid, and null is not.
            if (majorversion == null || majorversion.Length < MajorVersionMin || majorversion.Length > MajorVersionMax)
            {
                valid = false;
            }
            return valid;
        }

        /*
        *
        * Minor Version property will also state what version was set by the user.
        *  Maximum size: 10
        *  Minimum size: 0
        *  Default value: ""
        *  Increment: 1
        *  Precision: 1
        *  Read Only: False
        *  Array Count: 0
        *
        */
        protected static bool IsValidMinorVersion(string minorversion)
        {
            bool valid = true;
            // Length 0 to 10 is valid, and null is not.
            if (minorversion == null || minorversion.Length < MinorVersionMin || minorversion.Length > MinorVersionMax)
            {
                valid = false;
            }
            return valid;
        }

        private void SetPhysicalRoomsArray()
        {
            // Rebuilds the array from the count field with fresh elements, writing the field
            // directly so neither the setter nor a notification runs. A count of 2 gives two new
            // rooms at indices 0 and 1.
            _PhysicalRooms = new CPhysicalRoom[_PhysicalRoomsCount];
            for (uint i=0; i<_PhysicalRoomsCount; i++)
            {
                _PhysicalRooms[i] = new CPhysicalRoom();
            }
        }


        private void SetProjectNoteArray()
        {
            // Same pattern as SetPhysicalRoomsArray, driven by _ProjectNoteCount.
            _ProjectNote = new CProjectNote[_ProjectNoteCount];
            for (uint i=0; i<_ProjectNoteCount; i++)
            {
                _ProjectNote[i] = new CProjectNote();
            }
        }


        private void SetUserDefinedProjectPropertyArray()
        {
            // Same pattern as SetPhysicalRoomsArray, driven by _UserDefinedProjectPropertyCount.
            _UserDefinedProjectProperty = new CUserDefinedProjectProperty[_UserDefinedProjectPropertyCount];
            for (uint i=0; i<_UserDefinedProjectPropertyCount; i++)
            {
                _UserDefinedProjectProperty[i] = new CUserDefinedProjectProperty();
            }
        }

        public bool OriginalVersionEquals(CVersion other)
        {
            // Delegates to CVersion.Equals; the other single-object helpers below follow the same
            // form.
            return (this.OriginalVersion.Equals(other));
        }

        public bool CurrentVersionEquals(CVersion other)
        {
            return (this.CurrentVersion.Equals(other));
        }

        public bool StackLocationIDEquals(CLocationID other)
        {
            return (this.StackLocationID.Equals(other));
        }

        public bool PhysicalRoomsEquals(CPhysicalRoom[] other)
        {
            bool equals = true;
            // Null or a length mismatch is unequal. Two empty arrays are equal, because the loop
            // never runs and equals stays true.
            if (other == null || this.PhysicalRooms.Length != other.Length)
            {
                return false;
            }
            for (int i = 0; i < other.Length; i++)
            {
                // Elements compare by position, and the loop stops at the first mismatch.
                equals = this.PhysicalRooms[i].Equals(other[i]);
                if (!equals)
                {
                    break;
                }
            }
            return equals;
        }
        public bool SystemRoomEquals(CPhysicalRoom other)
        {
            return (this.SystemRoom.Equals(other));
        }

        public bool StackSettingsEquals(CStackSettings other)
        {
            return (this.StackSettings.Equals(other));
        }

        public bool ZalviroStackSettingsEquals(CZalviroStackSettings other)
        {
            return (this.ZalviroStackSettings.Equals(other));
        }

        public bool DevicePropertiesEquals(CDeviceProperties other)
        {
            return (this.DeviceProperties.Equals(other));
        }

        public bool ChecklistEquals(CCheckList other)
        {
            return (this.Checklist.Equals(other));
        }

        public bool ProjectNoteEquals(CProjectNote[] other)
        {
            bool equals = true;
            // Same length and position rules as PhysicalRoomsEquals.
            if (other == null || this.ProjectNote.Length != other.Length)
            {
                return false;
            }
            for (int i = 0; i < other.Length; i++)
            {
                equals = this.ProjectNote[i].Equals(other[i]);
                if (!equals)
                {
                    break;
                }
            }
            return equals;
        }
        public bool UserDefinedProjectPropertyEquals(CUserDefinedProjectProperty[] other)
        {
            bool equals = true;
            // Same length and position rules as PhysicalRoomsEquals.
            if (other == null || this.UserDefinedProjectProperty.Length != other.Length)
            {
                return false;
            }
            for (int i = 0; i < other.Length; i++)
            {
                equals = this.UserDefinedProjectProperty[i].Equals(other[i]);
                if (!equals)
                {
                    break;
                }
            }
            return equals;
        }

        protected override CBaseObject GetObjectFromChild(CLocationID locationid)
        {
            // The search order is OriginalVersion, CurrentVersion, StackLocationID, rooms,
            // SystemRoom, StackSettings, ZalviroStackSettings, DeviceProperties, Checklist, notes,
            // then user properties. When two children could match, the earlier one wins.
            CBaseObject child = null;
            child = OriginalVersion.GetObject(locationid); 
            if (child != null) { return child; }
            child = CurrentVersion.GetObject(locationid); 
            if (child != null) { return child; }
            child = StackLocationID.GetObject(locationid); 
            if (child != null) { return child; }
            // The loop bound reads the field and the element reads the property; both refer to the
            // same array.
            for (int i = 0; i < _PhysicalRooms.Length; i++)
            {
                child = PhysicalRooms[i].GetObject(locationid);
                if (child!= null) { break; }
            }
            if (child != null) { return child; }
            child = SystemRoom.GetObject(locationid); 
            if (child != null) { return child; }
            child = StackSettings.GetObject(locationid); 
            if (child != null) { return child; }
            child = ZalviroStackSettings.GetObject(locationid); 
            if (child != null) { return child; }
            child = DeviceProperties.GetObject(locationid); 
            if (child != null) { return child; }
            child = Checklist.GetObject(locationid); 
            if (child != null) { return child; }
            for (int i = 0; i < _ProjectNote.Length; i++)
            {
                child = ProjectNote[i].GetObject(locationid);
                if (child!= null) { break; }
            }
            if (child != null) { return child; }
            for (int i = 0; i < _UserDefinedProjectProperty.Length; i++)
            {
                child = UserDefinedProjectProperty[i].GetObject(locationid);
                if (child!= null) { break; }
            }
            return child;
        }
        protected override object GetRoomObjectFromChild(CLocationID roomlocationid)
        {
            // Same order as GetObjectFromChild, but through each child's room lookup; unlike
            // GetRoomObject, this search also asks StackLocationID.
            object obj = null;
            obj = OriginalVersion.GetRoomObject(roomlocationid); 
            if (obj != null) {return obj;}
            obj = CurrentVersion.GetRoomObject(roomlocationid); 
            if (obj != null) {return obj;}
            obj = StackLocationID.GetRoomObject(roomlocationid); 
            if (obj != null) {return obj;}
            for (int i = 0; i < _PhysicalRooms.Length; i++)
            {
                obj = PhysicalRooms[i].GetRoomObject(roomlocationid);
                if (obj!= null) { break; }
            }
            if (obj != null) {return obj;}
            obj = SystemRoom.GetRoomObject(roomlocationid); 
            if (obj != null) {return obj;}
            obj = StackSettings.GetRoomObject(roomlocationid); 
            if (obj != null) {return obj;}
            obj = ZalviroStackSettings.GetRoomObject(roomlocationid); 
            if (obj != null) {return obj;}
            obj = DeviceProperties.GetRoomObject(roomlocationid); 
            if (obj != null) {return obj;}
            obj = Checklist.GetRoomObject(roomlocationid); 
            if (obj != null) {return obj;}
            for (int i = 0; i < _ProjectNote.Length; i++)
            {
                obj = ProjectNote[i].GetRoomObject(roomlocationid);
                if (obj!= null) { break; }
            }
            if (obj != null) {return obj;}
            for (int i = 0; i < _UserDefinedProjectProperty.Length; i++)
            {
                obj = UserDefinedProjectProperty[i].GetRoomObject(roomlocationid);
                if (obj!= null) { break; }
            }
            return obj;
        }
        /// <summary>
        /// Called at the end of the parameterless and copying constructors; its body is empty, so
        /// it adds no state.
        /// </summary>
        public void ExtInitializer()
        {
        }
    }

}
