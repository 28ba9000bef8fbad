using System;
using System.ComponentModel;
using System.Linq;
using System.Xml.Linq;

#nullable enable

namespace WeldeNor
{
    /// <summary>
    /// Connection holds the SNMP connection information.
    /// </summary>
    public class CConnection : CBaseObject, INotifyPropertyChanged
    {
        /// <summary>
        /// Backing fields for the properties below. After construction they change only through the
        /// property setters, so the length and range limits in the Constants region hold for every
        /// stored value.
        /// </summary>
        private string _Name;
        private string _IPAddress;
        private uint _ObjectID;
        private uint _Type;
        private bool _SuccessStatus;
        private string _Password;
        private string _UserName;

        /// <summary>
        /// Connection()
        /// </summary>
        public CConnection() : base()
        {
            // The string fields start as null. These assignments give them a value first.
            // SetDefaultValues then applies the declared defaults, which for the strings equal
            // what is already stored, so those calls return early without a notification.
            Name = string.Empty;
            IPAddress = string.Empty;
            Password = string.Empty;
            UserName = string.Empty;
            SetDefaultValues();
        }

        /// <summary>
        /// Connection(Connection)
        /// </summary>
        /// <param name="connection">Copy constructor</param>
        public CConnection(CConnection connection) : this()
        {
            // this() has already applied the defaults. A null source makes SetValues return at
            // once and leaves those defaults in place.
            SetValues(connection);
        }

        /// <summary>
        /// Connection(XElement, string)
        /// </summary>
        /// <param name="rootNode">XML to initialize object to.</param>
        /// <param name="name">Optional name for the XML node.</param>
        public CConnection(ref XElement rootNode, string name = "") : this()
        {
            FromXml(rootNode, name);
        }

        /// <summary>
        /// DataType
        /// </summary>
        public override Constants.EDataType DataType => Constants.EDataType.Connection;

        /// <summary>
        /// Name is the user defined name that will be given to an object.
        /// </summary>

        public virtual string Name
        {
            get { return _Name; }
            set
            {
                // Assigning the current value returns here without raising PropertyChanged.
                if (value == _Name)
                    return;

                string newvalue = value;

                // A null name or one longer than NameMax (64 characters) is dropped and the old
                // name kept, but the notification below still fires.
                if (IsValidName(newvalue) == true)
                    _Name = newvalue;

                OnPropertyChanged("Name");
            }
        }  /// <summary>
           /// The format will be 203.0.113.101.
           /// </summary>

        public virtual string IPAddress
        {
            get { return _IPAddress; }
            set
            {
                if (value == _IPAddress)
                    return;

                string newvalue = value;

                if (IsValidIPAddress(newvalue) == true)
                    _IPAddress = newvalue;

                OnPropertyChanged("IPAddress");
            }
        }  /// <summary>
           /// ObjectID is an identifier that will be used in identifying where an object exists within the grand scheme of things.
           /// </summary>

        public virtual uint ObjectID
        {
            get { return _ObjectID; }
            set
            {
                if (value == _ObjectID)
                    return;

                uint newvalue = value;

                if (newvalue > uint.MaxValue)
                    newvalue = uint.MaxValue;

                if (newvalue < 0)
                    newvalue = 0;

                // With limits 0 to uint.MaxValue and a step of 1, every uint passes, so any value
                // assigned is stored.
                if (IsValidObjectID(newvalue) == true)
                    _ObjectID = newvalue;

                OnPropertyChanged("ObjectID");
            }
        }  /// <summary>
           /// Type will store the type of an object.
           /// </summary>

        public virtual uint Type
        {
            get { return _Type; }
            set
            {
                if (value == _Type)
                    return;

                uint newvalue = value;

                // Values above TypeMax are cut down before validation rather than rejected, e.g.
                // 700000 is stored as 655350. This literal has to stay equal to TypeMax.
                if (newvalue > 655350)
                    newvalue = 655350;

                if (newvalue < 0)
                    newvalue = 0;

                if (IsValidType(newvalue) == true)
                    _Type = newvalue;

                OnPropertyChanged("Type");
            }
        }  /// <summary>
           /// SuccessStatus will state the success status for a given operation.
           /// </summary>

        public virtual bool SuccessStatus
        {
            get { return _SuccessStatus; }
            set
            {
                if (value == _SuccessStatus)
                    return;

                bool newvalue = value;

                // Every bool equals either SuccessStatusMin or SuccessStatusMax, so this check
                // never rejects a value.
                if (IsValidSuccessStatus(newvalue) == true)
                    _SuccessStatus = newvalue;

                OnPropertyChanged("SuccessStatus");
            }
        }  /// <summary>
           /// Password will contain the authentication string used to establish a connection to a system.
           /// </summary>

        public virtual string Password
        {
            get { return _Password; }
            set
            {
                if (value == _Password)
                    return;

                string newvalue = value;

                // A null password or one longer than PasswordMax (256 characters) is ignored and
                // the old one kept, while the notification still fires.
                if (IsValidPassword(newvalue) == true)
                    _Password = newvalue;

                OnPropertyChanged("Password");
            }
        }  /// <summary>
           /// UserName will set the SNMP user name.
           /// </summary>

        public virtual string UserName
        {
            get { return _UserName; }
            set
            {
                if (value == _UserName)
                    return;

                string newvalue = value;

                // A null user name or one longer than UserNameMax (32 characters) is ignored and
                // the old one kept, while the notification still fires.
                if (IsValidUserName(newvalue) == true)
                    _UserName = newvalue;

                OnPropertyChanged("UserName");
            }
        }
        #region Constants

        /// <summary>
        /// Name range maximum.
        /// </summary>
        public static uint NameMax => 64;
        /// <summary>
        /// Name range minimum.
        /// </summary>
        public static uint NameMin => 0;
        /// <summary>
        /// Name default value.
        /// </summary>
        public static string NameDefault => "";
        /// <summary>
        /// Name increment step.
        /// </summary>
        public static uint NameIncrement => 1;
        /// <summary>
        /// Name decimal precision.
        /// </summary>
        public static byte NamePrecision => 1;
        /// <summary>
        /// Name read only state.
        /// </summary>
        public static bool NameReadOnly => false;
        /// <summary>
        /// Name array size.
        /// </summary>
        public static uint NameArrayCount => 0;
        /// <summary>
        /// Name description.
        /// </summary>
        public static string NameDescription => @"Name is the user defined name that will be given to an object.";
        /// <summary>
        /// Name property ID.
        /// </summary>
        public static uint NamePropertyID => 0;
        /// <summary>
        /// IPAddress range maximum.
        /// </summary>
        public static uint IPAddressMax => 20;
        /// <summary>
        /// IPAddress range minimum.
        /// </summary>
        public static uint IPAddressMin => 0;
        /// <summary>
        /// IPAddress default value.
        /// </summary>
        public static string IPAddressDefault => "";
        /// <summary>
        /// IPAddress increment step.
        /// </summary>
        public static uint IPAddressIncrement => 1;
        /// <summary>
        /// IPAddress decimal precision.
        /// </summary>
        public static byte IPAddressPrecision => 1;
        /// <summary>
        /// IPAddress read only state.
        /// </summary>
        public static bool IPAddressReadOnly => false;
        /// <summary>
        /// IPAddress array size.
        /// </summary>
        public static uint IPAddressArrayCount => 0;
        /// <summary>
        /// IPAddress description.
        /// </summary>
        public static string IPAddressDescription => @"The format will be 203.0.113.101.";
        /// <summary>
        /// IPAddress property ID.
        /// </summary>
        public static uint IPAddressPropertyID => 36;
        /// <summary>
        /// ObjectID range maximum.
        /// </summary>
        public static uint ObjectIDMax => UInt32.MaxValue;
        /// <summary>
        /// ObjectID range minimum.
        /// </summary>
        public static uint ObjectIDMin => 0;
        /// <summary>
        /// ObjectID default value.
        /// </summary>
        public static uint ObjectIDDefault => 0;
        /// <summary>
        /// ObjectID increment step.
        /// </summary>
        public static uint ObjectIDIncrement => 1;
        /// <summary>
        /// ObjectID decimal precision.
        /// </summary>
        public static byte ObjectIDPrecision => 1;
        /// <summary>
        /// ObjectID read only state.
        /// </summary>
        public static bool ObjectIDReadOnly => false;
        /// <summary>
        /// ObjectID array size.
        /// </summary>
        public static uint ObjectIDArrayCount => 0;
        /// <summary>
        /// ObjectID description.
        /// </summary>
        public static string ObjectIDDescription => @"ObjectID is an identifier that will be used in identifying where an object exists within the grand scheme of things.";
        /// <summary>
        /// ObjectID property ID.
        /// </summary>
        public static uint ObjectIDPropertyID => 143;
        /// <summary>
        /// Type range maximum.
        /// </summary>
        public static uint TypeMax => 655350;
        /// <summary>
        /// Type range minimum.
        /// </summary>
        public static uint TypeMin => 0;
        /// <summary>
        /// Type default value.
        /// </summary>
        public static uint TypeDefault => 0;
        /// <summary>
        /// Type increment step.
        /// </summary>
        public static uint TypeIncrement => 1;
        /// <summary>
        /// Type decimal precision.
        /// </summary>
        public static byte TypePrecision => 1;
        /// <summary>
        /// Type read only state.
        /// </summary>
        public static bool TypeReadOnly => false;
        /// <summary>
        /// Type array size.
        /// </summary>
        public static uint TypeArrayCount => 0;
        /// <summary>
        /// Type description.
        /// </summary>
        public static string TypeDescription => @"Type will store the type of an object.";
        /// <summary>
        /// Type property ID.
        /// </summary>
        public static uint TypePropertyID => 146;
        /// <summary>
        /// SuccessStatus range maximum.
        /// </summary>
        public static bool SuccessStatusMax => true;
        /// <summary>
        /// SuccessStatus range minimum.
        /// </summary>
        public static bool SuccessStatusMin => false;
        /// <summary>
        /// SuccessStatus default value.
        /// </summary>
        public static bool SuccessStatusDefault => false;
        /// <summary>
        /// SuccessStatus increment step.
        /// </summary>
        public static bool SuccessStatusIncrement => false;
        /// <summary>
        /// SuccessStatus decimal precision.
        /// </summary>
        public static byte SuccessStatusPrecision => 1;
        /// <summary>
        /// SuccessStatus read only state.
        /// </summary>
        public static bool SuccessStatusReadOnly => false;
        /// <summary>
        /// SuccessStatus array size.
        /// </summary>
        public static uint SuccessStatusArrayCount => 0;
        /// <summary>
        /// SuccessStatus description.
        /// </summary>
        public static string SuccessStatusDescription => @"SuccessStatus will state the success status for a given operation.";
        /// <summary>
        /// SuccessStatus property ID.
        /// </summary>
        public static uint SuccessStatusPropertyID => 148;
        /// <summary>
        /// Password range maximum.
        /// </summary>
        public static uint PasswordMax => 256;
        /// <summary>
        /// Password range minimum.
        /// </summary>
        public static uint PasswordMin => 0;
        /// <summary>
        /// Password default value.
        /// </summary>
        public static string PasswordDefault => "";
        /// <summary>
        /// Password increment step.
        /// </summary>
        public static uint PasswordIncrement => 1;
        /// <summary>
        /// Password decimal precision.
        /// </summary>
        public static byte PasswordPrecision => 1;
        /// <summary>
        /// Password read only state.
        /// </summary>
        public static bool PasswordReadOnly => false;
        /// <summary>
        /// Password array size.
        /// </summary>
        public static uint PasswordArrayCount => 0;
        /// <summary>
        /// Password description.
        /// </summary>
        public static string PasswordDescription => @"Password will contain the authentication string used to establish a connection to a system.";
        /// <summary>
        /// Password property ID.
        /// </summary>
        public static uint PasswordPropertyID => 302;
        /// <summary>
        /// UserName range maximum.
        /// </summary>
        public static uint UserNameMax => 32;
        /// <summary>
        /// UserName range minimum.
        /// </summary>
        public static uint UserNameMin => 0;
        /// <summary>
        /// UserName default value.
        /// </summary>
        public static string UserNameDefault => "";
        /// <summary>
        /// UserName increment step.
        /// </summary>
        public static uint UserNameIncrement => 1;
        /// <summary>
        /// UserName decimal precision.
        /// </summary>
        public static byte UserNamePrecision => 1;
        /// <summary>
        /// UserName read only state.
        /// </summary>
        public static bool UserNameReadOnly => false;
        /// <summary>
        /// UserName array size.
        /// </summary>
        public static uint UserNameArrayCount => 0;
        /// <summary>
        /// UserName description.
        /// </summary>
        public static string UserNameDescription => @"UserName will set the SNMP user name.";
        /// <summary>
        /// UserName property ID.
        /// </summary>
        public static uint UserNamePropertyID => 353;

        #endregion // Constants

        #region CBaseObject

        /// <summary>
        /// Sets all the properties of the object back to their default values.
        /// </summary>
        public override void SetDefaultValues()
        {
            // Base defaults are applied before this class's own properties. Each assignment goes
            // through its setter, so a property already at its default raises no notification.
            base.SetDefaultValues();

            Name = CConnection.NameDefault;
            IPAddress = CConnection.IPAddressDefault;
            ObjectID = CConnection.ObjectIDDefault;
            Type = CConnection.TypeDefault;
            SuccessStatus = CConnection.SuccessStatusDefault;
            Password = CConnection.PasswordDefault;
            UserName = CConnection.UserNameDefault;
        }

        /// <summary>
        /// Determines whether the specified object is equal to the current object.
        /// </summary>
        /// <param name="other">The object to compare with the current object.</param>
        /// <returns>true if the specified object is equal to the current object; otherwise, false.</returns>
        public override bool Equals(object? other)
        {
            // The type pattern also rejects null.
            if (other is not CConnection)
                return false;

            var temp = (other as CConnection);

            // Base state is compared first. This class's fields matter only when the base parts
            // already match.
            if (!base.Equals(other))
                return false;

            // String comparisons here are ordinal and case-sensitive, so "Lab" and "lab" differ.
            // Password and UserName take part in equality as well.
            if (!Name.Equals(temp.Name))
                return false;
            if (!IPAddress.Equals(temp.IPAddress))
                return false;
            if (!ObjectID.Equals(temp.ObjectID))
                return false;
            if (!Type.Equals(temp.Type))
                return false;
            if (!SuccessStatus.Equals(temp.SuccessStatus))
                return false;
            if (!Password.Equals(temp.Password))
                return false;
            if (!UserName.Equals(temp.UserName))
                return false;

            return true;
        }

        /// <summary>
        /// Returns the hash code of the base object.
        /// </summary>
        public override int GetHashCode()
        {
            // Only base state feeds the hash. Equals requires base.Equals to hold, so equal
            // connections still hash alike as long as the base keeps its own hash and equality
            // consistent. Connections that differ only in this class's fields share a hash and are
            // told apart by Equals.
            return base.GetHashCode();
        }

        /// <summary>
        /// Sets all values of the object to the passed in values.
        /// </summary>
        /// <param name="obj">Object to copy the values from.</param>
        public override void SetValues(CBaseObject? obj)
        {
            // A null source, or one that is not a CConnection, leaves this object unchanged
            // without an error.
            if (obj is null)
                return;

            CConnection? temp = (obj as CConnection);

            if (temp is null)
                return;

            // Base values are copied before this class's values.
            base.SetValues(temp);

            // Copying goes through the setters, so each value is checked again against its limits,
            // and PropertyChanged fires for each property that actually changes.
            Name = temp.Name;
            IPAddress = temp.IPAddress;
            ObjectID = temp.ObjectID;
            Type = temp.Type;
            SuccessStatus = temp.SuccessStatus;
            Password = temp.Password;
            UserName = temp.UserName;
        }

        /// <summary>
        /// Determines if the values contained withing the object are valid.
        /// </summary>
        /// <returns>true if any of the values is valid for this object.</returns>
        public override bool IsValid()
        {
            if (base.IsValid() == true)
                return true;

            if (IsValidName(Name) == true)
                return true;
            if (IsValidIPAddress(IPAddress) == true)
                return true;
            if (IsValidObjectID(ObjectID) == true)
                return true;
            if (IsValidType(Type) == true)
                return true;
            if (IsValidSuccessStatus(SuccessStatus) == true)
                return true;
            if (IsValidPassword(Password) == true)
                return true;
            if (IsValidUserName(UserName) == true)
                return true;

            return false;
        }

        /// <summary>
        /// Retrieves an object based on a location ID. This will check if the location
        /// ID matches the current object by looking at the relative locations
        /// and sub locations relative to the containing object. Root nodes will match 
        /// from their current node, objects will match from the root, and sub objects
        /// will match from the current tree context.
        /// </summary>
        /// <param name="locationid">Location ID to look for.</param>
        /// <returns>Instance of the object if found; otherwise, null</returns>
        public override CBaseObject? GetObject(CLocationID locationid)
        {
            CBaseObject? obj = null;

            obj = GetObjectFromChild(locationid);

            return obj;
        }

        /// <summary>
        /// Copies an object from the specified location ID that is equal to locationid relative
        /// to the current object.
        /// </summary>
        /// <param name="locationid">The location ID that is to be used in finding the object to copy from.
        /// </param>
        /// <param name="obj">The object to copy.</param>
        /// <returns>true if the object was set; otherwise, false.</returns>
        public override bool SetObject(CLocationID locationid, CBaseObject? obj)
        {
            bool success = false;

            if (locationid is null)
                return false;

            return success;
        }

        /// <summary>
        /// Copies an object from the specified room location ID that is equal to roomlocationid relative
        /// to the current object.
        /// </summary>
        /// <param name="roomlocationid">The room location ID that is to be used in finding the object to copy from.
        /// </param>
        /// <param name="obj">The object to copy.</param>
        /// <returns>true if the object was set; otherwise, false.</returns>
        public override bool SetRoomObject(CLocationID roomlocationid, CBaseObject? obj)
        {
            bool success = false;

            if (roomlocationid is null)
                return false;

            return success;
        }

        /// <summary>
        /// Retrieves an object based on a location ID by first passing the parent location
        /// of the current parent so the check can happen. This basically checks whether the
        /// given parent and returns the corresponding object.
        /// </summary>
        /// <param name="locationid">Parent location relative to the parent.</param>
        /// <returns>Copied instance of the object if found; otherwise, null.</returns>
        public override CBaseObject? GetRoomObject(CLocationID locationid)
        {
            return base.GetRoomObject(locationid);
        }

        /// <summary>
        /// Copies an object from the specified location ID that is equal to locationid relative
        /// to the current object by using the object's parent relative location to perform the check.
        /// This basically checks whether the given parent and returns the corresponding object.
        /// </summary>
        /// <param name="parentlocationid">Location ID to the parent.
        /// </param>
        /// <param name="obj">Copied reference to the object if found; otherwise, null.</param>
        /// <returns>true if the object was set; otherwise, false.</returns>
        public override bool SetRoomObjectByParent(CLocationID parentlocationid, CBaseObject obj)
        {
            bool success = false;

            if (obj is null)
                return false;

            return success;
        }

        /// <summary>
        /// Remove all objects matching the location ID starting at the current object and going down.
        /// </summary>
        /// <param name="parentlocationid">Parent location relative to the parent.</param>
        /// <param name="rmlocationid">Remove location ID relative to the child of the parent location.</param>
        /// <returns>true if object was found and removed; otherwise, false.</returns>
        public override bool RemoveRoomObject(CLocationID parentlocationid, CLocationID rmlocationid)
        {
            return false;
        }

        /// <summary>
        /// Set the node ID's based on the array passed in.
        /// </summary>
        /// <param name="nodes">Node ID's to set, this must include the node ID of the current node.</param>
        /// <param name="addNode">Do not modify this.</param>
        /// <param name="addParentNode">Do not modify this.</param>
        public override void SetRoomLocationNodes(CIDNode[] nodes, bool addNode = true, bool addParentNode = false)
        {
            if (nodes is null)
                return;

            if (addNode == true)
                nodes = nodes.Concat(new CIDNode[] { new CIDNode() { ObjectID = ObjectIndex, Type = (uint)DataType } }).ToArray();
        }

        /// <summary>
        /// Retrieves an object based on a location ID. This will check if the stack location
        /// ID matches the current object exists by looking that the object's 
        /// relative stack locations within the containing objects stack. Root
        /// nodes will match from their first stack level, objects will match from their first
        /// stack level, and sub objects will match from their current stack context.
        /// </summary>
        /// <param name="locationid">Location ID to look for in the stack.</param>
        /// <returns>Instance of the object if found; otherwise, null</returns>
        public override CBaseObject? GetStackObject(CLocationID locationid)
        {
            return null;
        }

        /// <summary>
        /// Copies an object from the specified stack location ID that is equal to stacklocationid relative
        /// to the current object.
        /// </summary>
        /// <param name="stacklocationid">The location ID that is to be used in finding the object to copy from.
        /// </param>
        /// <returns>true if the object was set; otherwise, false.</returns>
        public override bool SetStackObject(CLocationID stacklocationid, CBaseObject obj)
        {
            bool success = false;

            if (stacklocationid is null)
                return false;

            return success;
        }

        /// <summary>
        /// Remove all objects matching the location ID starting at the current object and going down.
        /// </summary>
        /// <param name="locationid">Location ID to remove.</param>
        /// <param name="exactMatch">Whether the match should be exact or not.</param>
        public override void RemoveObjectAndChildren(CLocationID locationid, bool exactMatch = false)
        {
            // A null location ID returns before reaching the base.
            if (locationid is null)
                return;

            base.RemoveObjectAndChildren(locationid, exactMatch);
        }

        /// <summary>
        /// Set the node ID's based on the array passed in.
        /// </summary>
        /// <param name="nodes">Node ID's to set, this must include the node ID of the current node.</param>
        /// <param name="addNode">Do not modify this.</param>
        public override void SetStackLocationNodes(CIDNode[] nodes, bool addNode = true)
        {
        }

        /// <summary>
        /// Sets an objects property based on its name.
        /// </summary>
        /// <param name="name">Name of the property to set.</param>
        /// <param name="obj">Object containing the data for the property.</param>
        /// <returns>true if the value was set; otherwise, false.</returns>
        public override bool SetObjectProperty(string name, object obj)
        {
            // success stays true for the seven known names even when the setter rejects the value.
            // Only unknown names use the base's result.
            bool success = true;

            switch (name)
            {
                case "Name":
                    // These are direct casts, so obj must be boxed as exactly the property type. A
                    // boxed int for ObjectID throws InvalidCastException, and a null obj for
                    // ObjectID, Type or SuccessStatus throws NullReferenceException. A null string
                    // passes the cast and is then ignored by the setter.
                    Name = (string)obj;
                    break;
                case "IPAddress":
                    IPAddress = (string)obj;
                    break;
                case "ObjectID":
                    ObjectID = (uint)obj;
                    break;
                case "Type":
                    Type = (uint)obj;
                    break;
                case "SuccessStatus":
                    SuccessStatus = (bool)obj;
                    break;
                case "Password":
                    Password = (string)obj;
                    break;
                case "UserName":
                    UserName = (string)obj;
                    break;
                default:
                    success = base.SetObjectProperty(name, obj);
                    break;
            }

            return success;
        }

        /// <summary>
        /// Gets an object's based on its name.
        /// </summary>
        /// <param name="name">Name of the property to get.</param>
        /// <returns>The value of the property or the object if found;
        /// otherwise, null.</returns>
        public override object GetObjectProperty(string name)
        {
            // Names are matched case-sensitively. Anything not listed goes to the base. ObjectID,
            // Type and SuccessStatus come back boxed.
            switch (name)
            {
                case "Name":
                    return Name;
                case "IPAddress":
                    return IPAddress;
                case "ObjectID":
                    return ObjectID;
                case "Type":
                    return Type;
                case "SuccessStatus":
                    return SuccessStatus;
                case "Password":
                    return Password;
                case "UserName":
                    return UserName;
                default:
                    return base.GetObjectProperty(name);
            }
        }

        /// <summary>
        /// Gets a properties value based on its property ID relative to the provided location ID.
        /// </summary>
        /// <param name="locationid">Location ID of the object to check for this property ID.</param>
        /// <param name="propertyid">Property ID to look for on the object.</param>
        /// <returns>Found property as an object; otherwise, null.</returns>
        public override object? GetValue(CLocationID locationid, uint propertyid)
        {
            object? val = null;
            CBaseObject? foundobj = GetObject(locationid);

            if ((foundobj != null) && (foundobj is CConnection))
            {
                // The case labels must match the *PropertyID constants: Name 0, IPAddress 36,
                // ObjectID 143, Type 146, SuccessStatus 148, Password 302, UserName 353. An ID not
                // listed leaves the result null, and unlike SetValue there is no base fallback.
                switch (propertyid)
                {
                    case 0:
                        val = Name;
                        break;
                    case 36:
                        val = IPAddress;
                        break;
                    case 143:
                        val = ObjectID;
                        break;
                    case 146:
                        val = Type;
                        break;
                    case 148:
                        val = SuccessStatus;
                        break;
                    case 302:
                        val = Password;
                        break;
                    case 353:
                        val = UserName;
                        break;
                }
            }

            return val;
        }

        /// <summary>
        /// Gets a properties value based on its property ID relative to the provided room location ID.
        /// </summary>
        /// <param name="roomlocationid">Location ID of the room containing this object with this property ID.</param>
        /// <param name="propertyid">Property ID to look for on the object.</param>
        /// <returns>Found property as an object; otherwise, null.</returns>
        public override object? GetRoomValue(CLocationID roomlocationid, uint propertyid)
        {
            object? val = null;
            CBaseObject? foundobj = GetRoomObject(roomlocationid);

            if ((foundobj != null) && (foundobj is CConnection))
            {
                // Same ID mapping as GetValue. Keep both in step with the *PropertyID constants.
                switch (propertyid)
                {
                    case 0:
                        val = Name;
                        break;
                    case 36:
                        val = IPAddress;
                        break;
                    case 143:
                        val = ObjectID;
                        break;
                    case 146:
                        val = Type;
                        break;
                    case 148:
                        val = SuccessStatus;
                        break;
                    case 302:
                        val = Password;
                        break;
                    case 353:
                        val = UserName;
                        break;
                }
            }

            return val;
        }

        /// <summary>
        /// Gets a properties value based on its property ID relative to the provided stack location ID.
        /// </summary>
        /// <param name="stacklocationid">Location ID of the stack element containing this object with this property ID.</param>
        /// <param name="propertyid">Property ID to look for on the object.</param>
        /// <returns>Found property as an object; otherwise, null.</returns>
        public override object? GetStackValue(CLocationID stacklocationid, uint propertyid)
        {
            object? val = null;
            CBaseObject? foundobj = GetStackObject(stacklocationid);

            if ((foundobj != null) && (foundobj is CConnection))
            {
                // Same ID mapping as GetValue. Keep both in step with the *PropertyID constants.
                switch (propertyid)
                {
                    case 0:
                        val = Name;
                        break;
                    case 36:
                        val = IPAddress;
                        break;
                    case 143:
                        val = ObjectID;
                        break;
                    case 146:
                        val = Type;
                        break;
                    case 148:
                        val = SuccessStatus;
                        break;
                    case 302:
                        val = Password;
                        break;
                    case 353:
                        val = UserName;
                        break;
                }
            }

            return val;
        }

        /// <summary>
        /// Sets a properties value based on its property ID relative to the provided location ID.
        /// </summary>
        /// <param name="locationid">Location ID of the object to check for this property ID.</param>
        /// <param name="propertyid">Property ID to look for on the object.</param>
        /// <param name="value">Object containing the data for the property to set.</param>
        /// <returns>Found property as an object; otherwise, null.</returns>
        public override bool SetValue(CLocationID locationid, uint propertyid, object value)
        {
            bool success = false;
            CBaseObject? foundobj = GetObject(locationid);

            if ((foundobj != null) && (foundobj is CConnection))
            {
                // IDs match the *PropertyID constants. Conversion uses the en-US culture, so text
                // is read the same way whatever the machine locale. Convert throws on bad input
                // and nothing here catches it: "abc" or "1" to Boolean gives FormatException, and
                // "-1" or "4294967296" to UInt32 gives OverflowException.
                switch (propertyid)
                {
                    case 0:
                        Name = Convert.ToString(value, new System.Globalization.CultureInfo("en-US"));
                        // success reports that the ID was recognised, not that the setter accepted
                        // the value. A 70-character name still returns true and leaves Name
                        // unchanged.
                        success = true;
                        break;
                    case 36:
                        IPAddress = Convert.ToString(value, new System.Globalization.CultureInfo("en-US"));
                        success = true;
                        break;
                    case 143:
                        ObjectID = Convert.ToUInt32(value, new System.Globalization.CultureInfo("en-US"));
                        success = true;
                        break;
                    case 146:
                        Type = Convert.ToUInt32(value, new System.Globalization.CultureInfo("en-US"));
                        success = true;
                        break;
                    case 148:
                        SuccessStatus = Convert.ToBoolean(value, new System.Globalization.CultureInfo("en-US"));
                        success = true;
                        break;
                    case 302:
                        Password = Convert.ToString(value, new System.Globalization.CultureInfo("en-US"));
                        success = true;
                        break;
                    case 353:
                        UserName = Convert.ToString(value, new System.Globalization.CultureInfo("en-US"));
                        success = true;
                        break;
                    default:
                        // Unlisted IDs are passed to the base with the same location ID.
                        success = base.SetValue(locationid, propertyid, value);
                        break;

                }
            }

            return success;
        }

        /// <summary>
        /// Sets a properties value based on its property ID relative to the provided room location ID.
        /// </summary>
        /// <param name="roomlocationid">Location ID of the room containing this object with this property ID.</param>
        /// <param name="propertyid">Property ID to look for on the object.</param>
        /// <param name="value">Object containing the data for the property to set.</param>
        /// <returns>Found property as an object; otherwise, null.</returns>
        public override bool SetRoomValue(CLocationID roomlocationid, uint propertyid, object value)
        {
            bool success = false;
            CBaseObject? foundobj = GetRoomObject(roomlocationid);

            if ((foundobj != null) && (foundobj is CConnection))
            {
                // Same ID mapping and conversion rules as SetValue. success means the ID was
                // recognised, not that the value was stored.
                switch (propertyid)
                {
                    case 0:
                        Name = Convert.ToString(value, new System.Globalization.CultureInfo("en-US"));
                        success = true;
                        break;
                    case 36:
                        IPAddress = Convert.ToString(value, new System.Globalization.CultureInfo("en-US"));
                        success = true;
                        break;
                    case 143:
                        ObjectID = Convert.ToUInt32(value, new System.Globalization.CultureInfo("en-US"));
                        success = true;
                        break;
                    case 146:
                        Type = Convert.ToUInt32(value, new System.Globalization.CultureInfo("en-US"));
                        success = true;
                        break;
                    case 148:
                        SuccessStatus = Convert.ToBoolean(value, new System.Globalization.CultureInfo("en-US"));
                        success = true;
                        break;
                    case 302:
                        Password = Convert.ToString(value, new System.Globalization.CultureInfo("en-US"));
                        success = true;
                        break;
                    case 353:
                        UserName = Convert.ToString(value, new System.Globalization.CultureInfo("en-US"));
                        success = true;
                        break;
                    default:
                        // Unlisted IDs are passed to the base with the same room location ID.
                        success = base.SetRoomValue(roomlocationid, propertyid, value);
                        break;

                }
            }

            return success;
        }

        /// <summary>
        /// Sets a properties value based on its property ID relative to the provided stack location ID.
        /// </summary>
        /// <param name="stacklocationid">Location ID of the stack element containing this object with this property ID.</param>
        /// <param name="propertyid">Property ID to look for on the object.</param>
        /// <param name="value">Object containing the data for the property to set.</param>
        /// <returns>Found property as an object; otherwise, null.</returns>
        public override bool SetStackValue(CLocationID stacklocationid, uint propertyid, object value)
        {
            bool success = false;
            CBaseObject? foundobj = GetStackObject(stacklocationid);

            if ((foundobj != null) && (foundobj is CConnection))
            {
                // Same ID mapping and conversion rules as SetValue. success means the ID was
                // recognised, not that the value was stored.
                switch (propertyid)
                {
                    case 0:
                        Name = Convert.ToString(value, new System.Globalization.CultureInfo("en-US"));
                        success = true;
                        break;
                    case 36:
                        IPAddress = Convert.ToString(value, new System.Globalization.CultureInfo("en-US"));
                        success = true;
                        break;
                    case 143:
                        ObjectID = Convert.ToUInt32(value, new System.Globalization.CultureInfo("en-US"));
                        success = true;
                        break;
                    case 146:
                        Type = Convert.ToUInt32(value, new System.Globalization.CultureInfo("en-US"));
                        success = true;
                        break;
                    case 148:
                        SuccessStatus = Convert.ToBoolean(value, new System.Globalization.CultureInfo("en-US"));
                        success = true;
                        break;
                    case 302:
                        Password = Convert.ToString(value, new System.Globalization.CultureInfo("en-US"));
                        success = true;
                        break;
                    case 353:
                        UserName = Convert.ToString(value, new System.Globalization.CultureInfo("en-US"));
                        success = true;
                        break;
                    default:
                        // Unlisted IDs are passed to the base with the same stack location ID.
                        success = base.SetStackValue(stacklocationid, propertyid, value);
                        break;

                }
            }

            return success;
        }

        /// <summary>
        /// Creates a copy of this object.
        /// </summary>
        /// <returns>Copy of this object.</returns>
        public override CBaseObject Clone()
        {
            // The copy constructor first applies defaults and then copies every value, base state
            // included, through the setters.
            return new CConnection(this);
        }

        /// <summary>
        /// Serialize the object to XML.
        /// </summary>
        /// <param name="rootNode">XML node to add this nodes XML too.</param>
        /// <param name="name">Name of the current node to appear in the XML.</param>
        /// <param name="index">Index to assign the array to for this object.</param>
        /// <returns>true if the object was set; otherwise, false.</returns>
        public override bool ToXml(ref XElement? rootNode, string name = "", uint index = 0)
        {
            // A null target yields false and nothing is written.
            if (rootNode is null)
                return false;

            try
            {
                // The element is named "Connection", or the given name plus "_Connection", e.g.
                // "Primary" gives "Primary_Connection". XmlArrayIndex records the index passed in.
                var element = new XElement((string.IsNullOrEmpty(name) ? "Connection" : name + "_" + "Connection"),
                    new XAttribute("XmlArrayIndex", index));

                // The base part is written into the new element before this class's attributes. A
                // base failure returns false before rootNode is touched.
                bool success = base.ToXml(ref element, "");

                if (success == false)
                    return success;

                element.SetAttributeValue("Name", Name);
                element.SetAttributeValue("IPAddress", IPAddress);
                // LINQ to XML writes uint and bool values in invariant form, e.g. true becomes
                // "true", which FromXml reads back with Convert.ToBoolean.
                element.SetAttributeValue("ObjectID", ObjectID);
                element.SetAttributeValue("Type", Type);
                element.SetAttributeValue("SuccessStatus", SuccessStatus);
                element.SetAttributeValue("Password", Password);
                element.SetAttributeValue("UserName", UserName);

                // Attributes that FromXml did not recognise are written back, so they survive a
                // load and save. SetAttributeValue replaces an attribute of the same name, so an
                // entry here would overwrite a value written above.
                foreach (var attrib in _UnknownAttributes)
                {
                    element.SetAttributeValue(attrib.Name, attrib.Value);
                }

                foreach (XElement node in _UnknownNodes)
                {
                    // When a stored node already has a parent, LINQ to XML adds a clone, so the
                    // document it was loaded from is left as it was.
                    element.Add(node);
                }
                

                // Added last, so an ArgumentException thrown earlier leaves rootNode without a
                // partial element.
                rootNode.Add(element);
            }
            catch (System.ArgumentException)
            {
                // Only ArgumentException is turned into false. Other exceptions propagate to the
                // caller.
                return false;
            }

            return true;
        }

        /// <summary>
        /// Serializes and sets the object with the passed in XML.
        /// </summary>
        /// <param name="rootNode">XML node to serialize from.</param>
        /// <param name="name">Optional name for the XML node name.</param>
        /// <param name="isCopy">Indicates whether this is a copy or load operation. Copy operations will not copy attributes since they are universal.</param>
        /// <param name="sendNotifications">Indicates whether to send notifications. Used to block notifications.</param>
        /// <returns>true if the object was initialized; otherwise, false.</returns>
        public override bool FromXml(XElement rootNode, string name = "", bool isCopy = false, bool sendNotifications = true)
        {
            // This runs before the null check, so it happens even when rootNode is null.
            WeldeNor.Constants.InitPropertyTypeMapping();

            if (rootNode is null)
                return false;

            bool success = true;

            // Cleared first, so repeated loads do not pile up leftovers from an earlier document.
            _UnknownAttributes.Clear();
            _UnknownNodes.Clear();

            // With notifications off, _SendNotification is cleared for the whole load and set
            // again at the end, where one "CConnection" change is raised in place of the
            // per-property ones.
            if (sendNotifications == false)
                _SendNotification = false;

            // Attributes are matched by local name, so a namespace prefix is ignored. Empty or
            // whitespace values are skipped and leave the current value. Values pass through the
            // setters, so out-of-range ones are dropped silently. Text that cannot be converted
            // throws FormatException or OverflowException, and this method does not catch it.
            foreach (var next in rootNode.Attributes())
            {
                string attribName = next.Name.LocalName;

                switch (attribName)
                {
                    case "Name":
                        // When isCopy is true the Name attribute is skipped and this object keeps
                        // its own name. All other attributes are still read.
                        if (isCopy == false && !String.IsNullOrEmpty(next.Value) && !String.IsNullOrWhiteSpace(next.Value))
                            Name = Convert.ToString(next.Value, new System.Globalization.CultureInfo("en-US"));
                            break;
                    case "IPAddress":
                        if (!String.IsNullOrEmpty(next.Value) && !String.IsNullOrWhiteSpace(next.Value))
                            IPAddress = Convert.ToString(next.Value, new System.Globalization.CultureInfo("en-US"));
                            break;
                    case "ObjectID":
                        if (!String.IsNullOrEmpty(next.Value) && !String.IsNullOrWhiteSpace(next.Value))
                            ObjectID = Convert.ToUInt32(next.Value, new System.Globalization.CultureInfo("en-US"));
                            break;
                    case "Type":
                        if (!String.IsNullOrEmpty(next.Value) && !String.IsNullOrWhiteSpace(next.Value))
                            Type = Convert.ToUInt32(next.Value, new System.Globalization.CultureInfo("en-US"));
                            break;
                    case "SuccessStatus":
                        if (!String.IsNullOrEmpty(next.Value) && !String.IsNullOrWhiteSpace(next.Value))
                            SuccessStatus = Convert.ToBoolean(next.Value, new System.Globalization.CultureInfo("en-US"));
                            break;
                    case "Password":
                        if (!String.IsNullOrEmpty(next.Value) && !String.IsNullOrWhiteSpace(next.Value))
                            Password = Convert.ToString(next.Value, new System.Globalization.CultureInfo("en-US"));
                            break;
                    case "UserName":
                        if (!String.IsNullOrEmpty(next.Value) && !String.IsNullOrWhiteSpace(next.Value))
                            UserName = Convert.ToString(next.Value, new System.Globalization.CultureInfo("en-US"));
                            break;
                    case "XmlArrayIndex":
                        if (!String.IsNullOrEmpty(next.Value) && !String.IsNullOrWhiteSpace(next.Value))
                            Convert.ToUInt32(next.Value, new System.Globalization.CultureInfo("en-US"));
                            break;
                    default:
                        //attribName not recognized, store...
                        {
                            // Unrecognised attributes are kept and written back by ToXml.
                            _UnknownAttributes.Add(next);
                            break;
                        }
                }
            }

            foreach (XElement next in rootNode.Elements())
            {
                string nodeName = next.Name.LocalName;

                switch (nodeName)
                {
                    // The base part is accepted under either element name. A base failure returns
                    // false at once. Attributes already applied stay applied, and later child
                    // elements are not read.
                    case "BaseObject":
                    case "BaseObject_BaseObject":
                        success = base.FromXml(next, "", isCopy, sendNotifications);

                        if (success == false)
                            return success;
                        break;
                    default:
                        //Node not recognized, store...
                        {
                            // Unrecognised child elements are kept and written back by ToXml.
                            _UnknownNodes.Add(next);
                            break;
                        }
                }
            }

            if (sendNotifications == false)
            {
                _SendNotification = true;
                OnPropertyChanged("CConnection");
            }

            return success;
        }

        /// <summary>
        /// Clears all the XML elements that have no property containers.
        /// </summary>
        public override void ClearExtraNodes()
        {
            // After this, ToXml writes only the known attributes and the base part.
            _UnknownNodes.Clear();
            _UnknownAttributes.Clear();
        }

        /// <summary>
        /// Determines if the parameter values are considered to be valid for the Name property.
        /// </summary>
        /// <param name="name">Value to test for validity.</param>
        /// <returns>true if the values are valid; otherwise, false.</returns>
        protected static bool IsValidName(string name)
        {
            bool valid = true;

            // Length limits are inclusive, from NameMin to NameMax (0 to 64 characters). A null
            // always fails. With a minimum of 0 the lower bound never rejects a non-null string.
            if ((name is null) || (name.Length < NameMin) || (name.Length > NameMax))
                valid = false;

            return valid;
        }

        /// <summary>
        /// Determines if the parameter values are considered to be valid for the IPAddress property.
        /// </summary>
        /// <param name="ipaddress">Value to test for validity.</param>
        /// <returns>true if the values are valid; otherwise, false.</returns>
        protected static bool IsValidIPAddress(string ipaddress)
        {
            bool valid = true;

            // Inclusive length limits of 0 to 20 characters. The content is not checked against
            // any address format.
            if ((ipaddress is null) || (ipaddress.Length < IPAddressMin) || (ipaddress.Length > IPAddressMax))
                valid = false;

            return valid;
        }

        /// <summary>
        /// Determines if the parameter values are considered to be valid for the ObjectID property.
        /// </summary>
        /// <param name="objectid">Value to test for validity.</param>
        /// <returns>true if the values are valid; otherwise, false.</returns>
        protected static bool IsValidObjectID(uint objectid)
        {
            bool valid = true;

            // The step check applies only below the maximum, so ObjectIDMax is always accepted.
            // With a step of 1 the remainder is always 0, so every uint in range passes.
            if ((objectid < ObjectIDMin) || (objectid > ObjectIDMax))
                valid = false;
            else if (((objectid % ObjectIDIncrement) != 0) && (objectid != ObjectIDMax))
                valid = false;

            return valid;
        }

        /// <summary>
        /// Determines if the parameter values are considered to be valid for the Type property.
        /// </summary>
        /// <param name="type">Value to test for validity.</param>
        /// <returns>true if the values are valid; otherwise, false.</returns>
        protected static bool IsValidType(uint type)
        {
            bool valid = true;

            // Inclusive range 0 to 655350 with a step of 1. The Type setter clamps larger values
            // first, so any value it passes in is in range.
            if ((type < TypeMin) || (type > TypeMax))
                valid = false;
            else if (((type % TypeIncrement) != 0) && (type != TypeMax))
                valid = false;

            return valid;
        }

        /// <summary>
        /// Determines if the parameter values are considered to be valid for the SuccessStatus property.
        /// </summary>
        /// <param name="successstatus">Value to test for validity.</param>
        /// <returns>true if the values are valid; otherwise, false.</returns>
        protected static bool IsValidSuccessStatus(bool successstatus)
        {
            bool valid = true;

            // SuccessStatusMin and SuccessStatusMax together cover both bool values, so valid is
            // never set to false.
            if (successstatus == SuccessStatusMin)
            {
            }
            else if (successstatus == SuccessStatusMax)
            {
            }
            else
                valid = false;

            return valid;
        }

        /// <summary>
        /// Determines if the parameter values are considered to be valid for the Password property.
        /// </summary>
        /// <param name="password">Value to test for validity.</param>
        /// <returns>true if the values are valid; otherwise, false.</returns>
        protected static bool IsValidPassword(string password)
        {
            bool valid = true;

            // Inclusive length limits of 0 to 256 characters. A null always fails.
            if ((password is null) || (password.Length < PasswordMin) || (password.Length > PasswordMax))
                valid = false;

            return valid;
        }

        /// <summary>
        /// Determines if the parameter values are considered to be valid for the UserName property.
        /// </summary>
        /// <param name="username">Value to test for validity.</param>
        /// <returns>true if the values are valid; otherwise, false.</returns>
        protected static bool IsValidUserName(string username)
        {
            bool valid = true;

            // Inclusive length limits of 0 to 32 characters. A null always fails.
            if ((username is null) || (username.Length < UserNameMin) || (username.Length > UserNameMax))
                valid = false;

            return valid;
        }

        /// <summary>
        /// Returns the object based on the provided object index.
        /// </summary>
        /// <param name="locationid">The location ID to look for in this object.</param>
        /// <returns>Instance of the object if found; otherwise, null.</returns>
        protected override CBaseObject? GetObjectFromChild(CLocationID locationid)
        {
            return null;
        }

        /// <summary>
        /// Returns the object based on the provided room location ID.
        /// If not found it will lookup the corresponding child node if any.
        /// </summary>
        /// <param name="roomlocationid">The room location ID to look for in this object.</param>
        /// <returns>Instance if the object were found; otherwise, null.</returns>
        protected override object? GetRoomObjectFromChild(CLocationID roomlocationid)
        {
            return null;
        }


        #endregion // CBaseObject
    }
}
