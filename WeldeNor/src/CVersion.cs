using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.ComponentModel;
using System.Xml.Linq;
using System.Globalization;

// DO NOT EDIT THIS AUTO-GENERATED FILE. ALL CHANGES WILL BE LOST WHEN THIS FILE IS REGENERATED!
namespace WeldeNor
{
    /// <summary>
    /// CVersion is the main struct/class for the Version.
    /// </summary>
    public class CVersion : CBaseObject, INotifyPropertyChanged
    {

        private byte _Major; // 0 - 255, 8 bits. Major is the first number in the Version.
        private byte _Minor; // 0 - 255, 8 bits. Minor is the second number in the Version.
        private byte _Revision; // 0 - 255, 8 bits. Revision is the third number in the Version.
        private uint _Build; // 0 - 4294967295, 32 bits. Build is the fourth number in the Version.

        /// <summary>
        /// The constructor that takes initializes the class with default values.
        /// </summary>
        public CVersion()
        {
            SetDefaultValues();
        }

        /// <summary>
        /// The constructor that sets the class based on the passed in version.
        /// </summary>
        /// <param name="version">The version to base the new version on.</param>
        public CVersion(CVersion version) : this()
        {
            SetValues(version);
        }

        /// <summary>
        /// The constructor that sets the class based on the passed in XElement and optional name.
        /// </summary>
        /// <param name="rootNode">The XElement node to base the class on.</param>
        /// <param name="name">The optional name for the root node to base the class on (E.G. calling it something other than the default name for the class such as for inherited classes).</param>
        public CVersion(ref XElement rootNode, string name = "") : this()
        {
            FromXml(rootNode, name);
        }
        #region Properties

        /// <summary>
        /// The data type/class type of this class - the value of the data type is from the Constants EDataType enum.
        /// </summary>
        public override Constants.EDataType DataType
        {
            get
            {
                return Constants.EDataType.Version;
            }
        }

        /// <summary>
        /// Major is the first number in the Version.
        /// </summary>
        public virtual byte Major
        {
            get
            {
                return _Major;
            }
            set
            {
                if (value == _Major)
                {
                    return;
                }
                byte temp = value;
                if (temp > CVersion.MajorMax)
                {
                    temp = CVersion.MajorMax;
                }
                if (temp < CVersion.MajorMin)
                {
                    temp = CVersion.MajorMin;
                }
                if (IsValidMajor(temp))
                {
                    _Major = temp;
                }
                OnPropertyChanged("Major");
            }
        }
        /// <summary>
        /// Minor is the second number in the Version.
        /// </summary>
        public virtual byte Minor
        {
            get
            {
                return _Minor;
            }
            set
            {
                if (value == _Minor)
                {
                    return;
                }
                byte temp = value;
                if (temp > CVersion.MinorMax)
                {
                    temp = CVersion.MinorMax;
                }
                if (temp < CVersion.MinorMin)
                {
                    temp = CVersion.MinorMin;
                }
                if (IsValidMinor(temp))
                {
                    _Minor = temp;
                }
                OnPropertyChanged("Minor");
            }
        }
        /// <summary>
        /// Revision is the third number in the Version.
        /// </summary>
        public virtual byte Revision
        {
            get
            {
                return _Revision;
            }
            set
            {
                if (value == _Revision)
                {
                    return;
                }
                byte temp = value;
                if (temp > CVersion.RevisionMax)
                {
                    temp = CVersion.RevisionMax;
                }
                if (temp < CVersion.RevisionMin)
                {
                    temp = CVersion.RevisionMin;
                }
                if (IsValidRevision(temp))
                {
                    _Revision = temp;
                }
                OnPropertyChanged("Revision");
            }
        }
        /// <summary>
        /// Build is the fourth number in the Version.
        /// </summary>
        public virtual uint Build
        {
            get
            {
                return _Build;
            }
            set
            {
                if (value == _Build)
                {
                    return;
                }
                uint temp = value;
                if (temp > CVersion.BuildMax)
                {
                    temp = CVersion.BuildMax;
                }
                if (temp < CVersion.BuildMin)
                {
                    temp = CVersion.BuildMin;
                }
                if (IsValidBuild(temp))
                {
                    _Build = temp;
                }
                OnPropertyChanged("Build");
            }
        }

        /// <summary>
        /// The maximum value that a byte can have.
        /// </summary>       
        public static byte MajorMax
        {
            get
            {
                return 255;
            }
        }
        /// <summary>
        /// The minimum value that a byte can have.
        /// </summary>         
        public static byte MajorMin
        {
            get
            {
                return 0;
            }
        }
        /// <summary>
        /// The default value that a byte can have.
        /// </summary>      
        public static byte MajorDefault
        {
            get
            {
                return 0;
            }
        }
        /// <summary>
        /// The increments value that a byte can have.
        /// </summary>     
        public static byte MajorIncrement
        {
            get
            {
                return 1;
            }
        }
        /// <summary>
        /// The precision value that a byte can have.
        /// </summary>         
        public static byte MajorPrecision
        {
            get
            {
                return 1;
            }
        }
        /// <summary>
        /// Whether the property is shown read-only in the UI.
        /// </summary>
        public static bool MajorReadOnly
        {
            get
            {
                return false;
            }
        }
        /// <summary>
        /// If this property is an array, this returns the array count. Zero means it is not an array.
        /// </summary>
        public static uint MajorArrayCount
        {
            get
            {
                return 0;
            }
        }
        /// <summary>
        /// The description of this property.
        /// </summary>
        public static string MajorDescription
        {
            get
            {
                return "Major is the first number in the Version.";
            }
        }
        /// <summary>
        /// The PropertyID of the Major property on the Version object.
        /// </summary>
        public static uint MajorPropertyID
        {
            get
            {
                return 65642;
            }
        }

        /// <summary>
        /// The maximum value that a byte can have.
        /// </summary>       
        public static byte MinorMax
        {
            get
            {
                return 255;
            }
        }
        /// <summary>
        /// The minimum value that a byte can have.
        /// </summary>         
        public static byte MinorMin
        {
            get
            {
                return 0;
            }
        }
        /// <summary>
        /// The default value that a byte can have.
        /// </summary>      
        public static byte MinorDefault
        {
            get
            {
                return 0;
            }
        }
        /// <summary>
        /// The increments value that a byte can have.
        /// </summary>     
        public static byte MinorIncrement
        {
            get
            {
                return 1;
            }
        }
        /// <summary>
        /// The precision value that a byte can have.
        /// </summary>         
        public static byte MinorPrecision
        {
            get
            {
                return 1;
            }
        }
        /// <summary>
        /// Whether the property is shown read-only in the UI.
        /// </summary>
        public static bool MinorReadOnly
        {
            get
            {
                return false;
            }
        }
        /// <summary>
        /// If this property is an array, this returns the array count. Zero means it is not an array.
        /// </summary>
        public static uint MinorArrayCount
        {
            get
            {
                return 0;
            }
        }
        /// <summary>
        /// The description of this property.
        /// </summary>
        public static string MinorDescription
        {
            get
            {
                return "Minor is the second number in the Version.";
            }
        }
        /// <summary>
        /// The PropertyID of the Minor property on the Version object.
        /// </summary>
        public static uint MinorPropertyID
        {
            get
            {
                return 65643;
            }
        }

        /// <summary>
        /// The maximum value that a byte can have.
        /// </summary>       
        public static byte RevisionMax
        {
            get
            {
                return 255;
            }
        }
        /// <summary>
        /// The minimum value that a byte can have.
        /// </summary>         
        public static byte RevisionMin
        {
            get
            {
                return 0;
            }
        }
        /// <summary>
        /// The default value that a byte can have.
        /// </summary>      
        public static byte RevisionDefault
        {
            get
            {
                return 0;
            }
        }
        /// <summary>
        /// The increments value that a byte can have.
        /// </summary>     
        public static byte RevisionIncrement
        {
            get
            {
                return 1;
            }
        }
        /// <summary>
        /// The precision value that a byte can have.
        /// </summary>         
        public static byte RevisionPrecision
        {
            get
            {
                return 1;
            }
        }
        /// <summary>
        /// Whether the property is shown read-only in the UI.
        /// </summary>
        public static bool RevisionReadOnly
        {
            get
            {
                return false;
            }
        }
        /// <summary>
        /// If this property is an array, this returns the array count. Zero means it is not an array.
        /// </summary>
        public static uint RevisionArrayCount
        {
            get
            {
                return 0;
            }
        }
        /// <summary>
        /// The description of this property.
        /// </summary>
        public static string RevisionDescription
        {
            get
            {
                return "Revision is the third number in the Version.";
            }
        }
        /// <summary>
        /// The PropertyID of the Revision property on the Version object.
        /// </summary>
        public static uint RevisionPropertyID
        {
            get
            {
                return 65644;
            }
        }

        /// <summary>
        /// The maximum value that a uint can have.
        /// </summary>       
        public static uint BuildMax
        {
            get
            {
                return 4294967295;
            }
        }
        /// <summary>
        /// The minimum value that a uint can have.
        /// </summary>         
        public static uint BuildMin
        {
            get
            {
                return 0;
            }
        }
        /// <summary>
        /// The default value that a uint can have.
        /// </summary>      
        public static uint BuildDefault
        {
            get
            {
                return 0;
            }
        }
        /// <summary>
        /// The increments value that a uint can have.
        /// </summary>     
        public static uint BuildIncrement
        {
            get
            {
                return 1;
            }
        }
        /// <summary>
        /// The precision value that a uint can have.
        /// </summary>         
        public static byte BuildPrecision
        {
            get
            {
                return 1;
            }
        }
        /// <summary>
        /// Whether the property is shown read-only in the UI.
        /// </summary>
        public static bool BuildReadOnly
        {
            get
            {
                return false;
            }
        }
        /// <summary>
        /// If this property is an array, this returns the array count. Zero means it is not an array.
        /// </summary>
        public static uint BuildArrayCount
        {
            get
            {
                return 0;
            }
        }
        /// <summary>
        /// The description of this property.
        /// </summary>
        public static string BuildDescription
        {
            get
            {
                return "Build is the fourth number in the Version.";
            }
        }
        /// <summary>
        /// The PropertyID of the Build property on the Version object.
        /// </summary>
        public static uint BuildPropertyID
        {
            get
            {
                return 65645;
            }
        }
        #endregion

#region Methods

        /// <summary>
        /// Sets the default values of the class.
        /// </summary>
        public override void SetDefaultValues()
        {
            base.SetDefaultValues();

            Major = CVersion.MajorDefault;
            Minor = CVersion.MinorDefault;
            Revision = CVersion.RevisionDefault;
            Build = CVersion.BuildDefault;
        }

        /// <summary>
        /// Sets the values of this class based on a compatible passed in object.
        /// </summary>
        /// <param name="obj">An object that has a CBaseObject base (such as a derived object).</param>        
        public override void SetValues(CBaseObject obj)
        {
            CVersion newobj = obj as CVersion;
            if (newobj == null)
            {
                return;
            }
            
            base.SetValues(newobj);
            
            Major = newobj.Major;
            Minor = newobj.Minor;
            Revision = newobj.Revision;
            Build = newobj.Build;
        }

        /// <summary>
        /// Determines whether this instance and another specific Object are equal.
        /// </summary>
        /// <param name="other">Another object to compare to.</param>
        /// <returns>Returns 'true' if they are equal, or 'false' if not.</returns>
        public override bool Equals(object other)
        {
            // If parameter is null, return false.
            if (other == null)
                return false;

            CVersion vers = other as CVersion;
            return (vers != null &&
                base.Equals(other) &&
                (Major == vers.Major) &&
                (Minor == vers.Minor) &&
                (Revision == vers.Revision) &&
                (Build == vers.Build));
        }

        /// <summary>
        /// Gets the hashcode of this object instance.
        /// </summary>
        /// <returns>Returns hashcode</returns>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// Determines whether this instance is valid for all values it contains.
        /// </summary>
        /// <returns>Returns 'true' if everything is valid, otherwise returns 'false'.</returns>
        public override bool IsValid()
        {
            return (base.IsValid() &&
                    IsValidMajor(Major) &&
                    IsValidMinor(Minor) &&
                    IsValidRevision(Revision) &&
                    IsValidBuild(Build));
        }
        
        // Template: Get from This Class Object
        /// <summary>
        /// Gets an object instance from this class based on the CLocationID.
        /// </summary>
        /// <param name="locationid">The node details to locate an object instance.</param>
        /// <returns>An instance of the CBaseObject if found, otherwise null.</returns>
        public override CBaseObject GetObject(CLocationID locationid)
        {                  
            return GetObjectFromChild(locationid);
        }
        
        // Template: Set from This Class Object
        /// <summary>
        /// Sets an object in this class based on the passed in CLocationID.
        /// </summary>
        /// <param name="locationid">The node details to locate the object instance to set.</param>
        /// <param name="obj">The object to be set.</param>
        /// <returns>Returns 'true' if the object was successfully set, otherwise 'false'.</returns>
        public override bool SetObject(CLocationID locationid, CBaseObject obj)
        {
            bool rValue = false;
            if (locationid == null)
            {
                return rValue;
            }
                                  
            return rValue;
        }
        
        
        // Template: Set from Container
        /// <summary>
        /// Sets an object in this class based on the passed in CLocationID from a container object.
        /// </summary>
        /// <param name="roomlocationid">The node details to locate the object instance to set from a container object.</param>
        /// <param name="obj">The object to be set.</param>
        /// <returns>Returns 'true' if the object was successfully set, otherwise 'false'.</returns>
        public override bool SetRoomObject(CLocationID roomlocationid, CBaseObject obj)
        {
            bool rValue = false;
            if (roomlocationid == null)
            {
                return rValue;
            }
                  
            return rValue;
        }
        
        #region Get Values

        /// <summary>
        /// Gets a property value for the passed in node locationid and property ID.
        /// </summary>
        /// <param name="locationid">The node location.</param>
        /// <param name="propertyid">The property ID of the class.</param>
        /// <returns>The property value if exists, otherwise null.</returns>
        public override object GetValue(CLocationID locationid, uint propertyid)
        {
            object rValue = null;
            dynamic tempValue = GetObject(locationid);
            if (tempValue != null && tempValue is CVersion)
            {
                switch (propertyid)
                {
                        case 65642u: //Major
                        rValue = Major;
                        return rValue;
                        case 65643u: //Minor
                        rValue = Minor;
                        return rValue;
                        case 65644u: //Revision
                        rValue = Revision;
                        return rValue;
                        case 65645u: //Build
                        rValue = Build;
                        return rValue;
                    default:
                        break;
                }
            }
            return rValue;
        }

        /// <summary>
        /// Gets a property value for the passed in node locationid and property ID in the context of the Room Client.
        /// </summary>
        /// <param name="roomlocationid">The node location.</param>
        /// <param name="propertyid">The property ID of the class.</param>
        /// <returns>The property value if exists, otherwise null.</returns>
        public override object GetRoomValue(CLocationID roomlocationid, uint propertyid)
        {
            object rValue = null;
            dynamic tempValue = GetRoomObject(roomlocationid);
            if ((tempValue != null) && (tempValue is CVersion))
            {
                switch (propertyid)
                {
                        case 65642u: //Major
                        rValue = Major;
                        return rValue;
                        case 65643u: //Minor
                        rValue = Minor;
                        return rValue;
                        case 65644u: //Revision
                        rValue = Revision;
                        return rValue;
                        case 65645u: //Build
                        rValue = Build;
                        return rValue;
                    default:
                        break;
                }
            }
            return rValue;
        }

        /// <summary>
        /// Gets a property value for the passed in node location and property ID in the context of the Stack Server.
        /// </summary>
        /// <param name="stacklocationid">The node location.</param>
        /// <param name="propertyid">The property ID of the class.</param>
        /// <returns>The property value if exists, otherwise null.</returns>
        public override object GetStackValue(CLocationID stacklocationid, uint propertyid)
        {
            object rValue = null;
            dynamic tempValue = GetStackObject(stacklocationid);
            if (tempValue != null && tempValue is CVersion)
            {
                switch (propertyid)
                {
                        case 65642u: //Major
                        rValue = Major;
                        return rValue;
                        case 65643u: //Minor
                        rValue = Minor;
                        return rValue;
                        case 65644u: //Revision
                        rValue = Revision;
                        return rValue;
                        case 65645u: //Build
                        rValue = Build;
                        return rValue;
                    default:
                        break;
                }
            }
            return rValue;
        }

        #endregion

        #region Set Values

        /// <summary>
        /// Sets a property value for the passed in node locationid and property ID.
        /// </summary>
        /// <param name="locationid">The node location.</param>
        /// <param name="propertyid">The property ID of the class.</param>
        /// <param name="value">The value of the property to set.</param>
        /// <returns>Returns 'true' if the property was set successfully, otherwise 'false'.</returns>
        public override bool SetValue(CLocationID locationid, uint propertyid, object value)
        {
            bool rValue = false;
            dynamic tempValue = GetObject(locationid);
            if (tempValue != null && tempValue is CVersion)
            {
                switch (propertyid)
                {
                        case 65642u: //Major
                        Major = Convert.ToByte(value, new CultureInfo("en-US"));
                        rValue = true;
                        return rValue;
                        case 65643u: //Minor
                        Minor = Convert.ToByte(value, new CultureInfo("en-US"));
                        rValue = true;
                        return rValue;
                        case 65644u: //Revision
                        Revision = Convert.ToByte(value, new CultureInfo("en-US"));
                        rValue = true;
                        return rValue;
                        case 65645u: //Build
                        Build = Convert.ToUInt32(value, new CultureInfo("en-US"));
                        rValue = true;
                        return rValue;
                    default:
                        rValue = base.SetValue(locationid, propertyid, value);
                        break;
                }
            }
            return rValue;
        }

        /// <summary>
        /// Sets a property value for the passed in node locationid and property ID in the context of the Room Client.
        /// </summary>
        /// <param name="roomlocationid">The node location.</param>
        /// <param name="propertyid">The property ID of the class.</param>
        /// <param name="value">The value of the property to set.</param>
        /// <returns>Returns 'true' if the property was set successfully, otherwise 'false'.</returns>
        public override bool SetRoomValue(CLocationID roomlocationid, uint propertyid, object value)
        {
            bool rValue = false;
            dynamic tempValue = GetRoomObject(roomlocationid);
            if ((tempValue != null) && (tempValue is CVersion))
            {
                switch (propertyid)
                {
                        case 65642u: //Major
                        Major = Convert.ToByte(value, new CultureInfo("en-US"));
                        rValue = true;
                        return rValue;
                        case 65643u: //Minor
                        Minor = Convert.ToByte(value, new CultureInfo("en-US"));
                        rValue = true;
                        return rValue;
                        case 65644u: //Revision
                        Revision = Convert.ToByte(value, new CultureInfo("en-US"));
                        rValue = true;
                        return rValue;
                        case 65645u: //Build
                        Build = Convert.ToUInt32(value, new CultureInfo("en-US"));
                        rValue = true;
                        return rValue;
                    default:
                        rValue = base.SetRoomValue(roomlocationid, propertyid, value);
                        break;
                }
            }
            return rValue;
        }

        /// <summary>
        /// Sets a property value for the passed in node location and property ID in the context of the Stack Server.
        /// </summary>
        /// <param name="stacklocationid">The node location.</param>
        /// <param name="propertyid">The property ID of the class.</param>
        /// <param name="value">The value of the property to set.</param>
        /// <returns>Returns 'true' if the property was set successfully, otherwise 'false'.</returns>
        public override bool SetStackValue(CLocationID stacklocationid, uint propertyid, object value)
        {
            bool rValue = false;
            dynamic tempValue = GetStackObject(stacklocationid);
            if (tempValue != null && tempValue is CVersion)
            {
                switch (propertyid)
                {
                        case 65642u: //Major
                        Major = Convert.ToByte(value, new CultureInfo("en-US"));
                        rValue = true;
                        return rValue;
                        case 65643u: //Minor
                        Minor = Convert.ToByte(value, new CultureInfo("en-US"));
                        rValue = true;
                        return rValue;
                        case 65644u: //Revision
                        Revision = Convert.ToByte(value, new CultureInfo("en-US"));
                        rValue = true;
                        return rValue;
                        case 65645u: //Build
                        Build = Convert.ToUInt32(value, new CultureInfo("en-US"));
                        rValue = true;
                        return rValue;
                    default:
                        rValue = base.SetStackValue(stacklocationid, propertyid, value);
                        break;
                }
            }
            return rValue;
        }
        #endregion


        /// <summary>
        /// Clones this class to a new object.
        /// </summary>
        /// <returns></returns>
        public override CBaseObject Clone()
        {
            CVersion returnobj = new CVersion(this);
            
            return returnobj;
        }
        
        #region DataModels Specific Functions
        // GetRoomObject from this class (not children)
        /// <summary>
        /// Gets a room object based on the passed in room location from this class.
        /// </summary>
        /// <param name="locationid">A node details for the room object to return.</param>
        /// <returns>The object found at the specified locationid.</returns>
        public override CBaseObject GetRoomObject(CLocationID locationid)
        {
            return base.GetRoomObject(locationid);
        }
        
        // Template: Set Room Object From This Class
        /// <summary>
        /// Sets an room object within this class based on the passed in parent node details.
        /// </summary>
        /// <param name="parentlocationid">A parent node details for the room object to set.</param>
        /// <param name="obj">An object instance of a room object to set within this class.</param>
        /// <returns>Returns 'true' if the room object was successfully set, otherwise 'false'.</returns>
        public override bool SetRoomObjectByParent(CLocationID parentlocationid, CBaseObject obj)
        {
            bool rValue = false;
            if (obj == null)
            {
                return rValue;
            }
                  
            return rValue;
        }
        
        // Template: Remove Room Object From This Class
        /// <summary>
        /// Removes an room object from within this class based on the passed in parent node details and room object node details.
        /// </summary>
        /// <param name="parentlocationid">A parent node details for the room object to set.</param>
        /// <param name="rmlocationid">A node details for the room object to remove.</param>
        /// <returns>Returns 'true' if the room object was successfully removed, otherwise 'false'.</returns>
        public override bool RemoveRoomObject(CLocationID parentlocationid, CLocationID rmlocationid)
        {
            bool rValue = false;
                                                                  
            return rValue;
        }
          
        // SetRoomLocationNodes
        /// <summary>
        /// Sets the room node details within this class, optionally including a new node details and optionally including a parent node details.
        /// </summary>
        /// <param name="nodes">An array of node details.</param>
        /// <param name="addNode">'true' to add a new CIDNode to the additional node details for this class, otherwise 'false'.</param>
        /// <param name="addParentNode">'true' to add a new Parent CIDNode to the additional parent node details for this class, otherwise 'false'. (optional).</param>
        public override void SetRoomLocationNodes(CIDNode[] nodes, bool addNode = true, bool addParentNode = false)
        {
            if (nodes == null)
            {
                return;
            }
            if (addNode)
            {

                nodes = nodes.Concat(new[] {
                    new CIDNode
                    {
                        ObjectID = ObjectIndex,
                        Type = (uint) DataType,
                    }
                }).ToArray();
            }
            
        }
        
        // SetStackLocationNodes
        /// <summary>
        /// Sets the room node details within this class, optionally including a new node details.
        /// </summary>
        /// <param name="nodes">An array of node details.</param>
        /// <param name="addNode">'true' to add a new CIDNode to the additional node details for this class, otherwise 'false'.</param>
        public override void SetStackLocationNodes(CIDNode[] nodes, bool addNode = true)
        {
                 
        }
        
        // Template: Get from Container
        /// <summary>
        /// Gets an object instance of an object from a container object based on the passed in node location.
        /// </summary>
        /// <param name="locationid">The node details to locate an object instance.</param>
        /// <returns>An instance of the CBaseObject if found, otherwise null.</returns>
        public override CBaseObject GetStackObject(CLocationID locationid)
        {
            return null;
        }
        
        // Template: Get from Container
        /// <summary>
        /// Sets an object instance within this class from the container passed in to the location based on the locationid.
        /// </summary>
        /// <param name="stacklocationid">The node details to locate the object instance to set from this container.</param>
        /// <param name="obj">The container passed in that contains objects and children.</param>
        /// <returns>Returns 'true' if the object was successfully set, otherwise 'false'.</returns>
        public override bool SetStackObject(CLocationID stacklocationid, CBaseObject obj)
        {
            bool rValue = false;
            if (stacklocationid == null)
            {
                return false;
            }
                  
            return rValue;
        }
        
        
        // Template: From This Class RemoveObject
        /// <summary>
        /// Removes an object and all children from within this class based on the passed in object node details, optionally exactly matching the node details.
        /// </summary>
        /// <param name="locationid">A node details for the object to remove.</param>
        /// <param name="exactMatch">'true' to remove only an exact matching node details object (and children), otherwise 'false' to remove any matches based on children nodes.</param>
        public override void RemoveObjectAndChildren(CLocationID locationid, bool exactMatch = false)
        {
            if (locationid == null)
            {
                return;
            }
           
            base.RemoveObjectAndChildren(locationid, exactMatch);
        }
        
        /// <summary>
        /// Sets an object property based on the passed in property name and the object value.
        /// </summary>
        /// <param name="name">The property name.</param>
        /// <param name="obj">The value of the property to set.</param>
        public override bool SetObjectProperty(string name, object obj)
        {
            bool rValue = true;
            switch (name)
            {
                            case "Major":
                                Major = (byte)obj;
                                break;
                            case "Minor":
                                Minor = (byte)obj;
                                break;
                            case "Revision":
                                Revision = (byte)obj;
                                break;
                            case "Build":
                                Build = (uint)obj;
                                break;
                 default:
                    rValue = base.SetObjectProperty(name, obj);
                    break;
            }
            return rValue;
        }

        /// <summary>
        /// Gets an object property value based on the passed in property name.
        /// </summary>
        /// <param name="name">The name of the property to get.</param>
        /// <returns>An object representing the property requested if exists and is valid otherwise null.</returns>
        public override object GetObjectProperty(string name)
        {
            switch (name)
            {
                            case "Major":
                                return Major;
                            case "Minor":
                                return Minor;
                            case "Revision":
                                return Revision;
                            case "Build":
                                return Build;
                default:
                    return base.GetObjectProperty(name);
            }
        }
        
        /// <summary>
        /// Used to serialize the object data to a XElement object for serialization e.g. File, XML, JSON, or other output method for transmission.
        /// </summary>
        /// <param name="rootNode">A root node to place the data within.</param>
        /// <param name="name">An optional name e.g. represents the object name.</param>
        /// <param name="index">An optional index for the object to be used to represent arrays.</param>
        /// <returns>An XML node object with the object data.</returns>
        public override bool ToXml(ref XElement rootNode, string name = "", uint index = 0)
        {
            if (rootNode == null)
            {
                return false;
            }
            bool bResult;
            try
            {
                XElement returnNode = new XElement((string.IsNullOrEmpty(name) ? "Version" : name + "_Version"));
                returnNode.SetAttributeValue("XmlArrayIndex", index);
                bResult = base.ToXml(ref returnNode);
                if (!bResult) return bResult;
                
                returnNode.SetAttributeValue("Major", Major);
                returnNode.SetAttributeValue("Minor", Minor);
                returnNode.SetAttributeValue("Revision", Revision);
                returnNode.SetAttributeValue("Build", Build);
                // Add any unexpected attributes that may need to be serialized
                foreach (XAttribute attr in _UnknownAttributes)
                {
                    returnNode.SetAttributeValue(attr.Name, attr.Value);
                }
                // Add any unexpected nodes that may need to be serialized
                foreach (XElement xel in _UnknownNodes)
                {
                    returnNode.Add(xel);
                }
                rootNode.Add(returnNode);
            }
            catch (ArgumentException)
            {
                bResult = false;
            }
            return bResult;
        }

        /// <summary>
        /// Used to de-serialize the object data from a XElement object for deserialization e.g. File, XML, JSON, or other output method for transmission.
        /// </summary>
        /// <param name="rootNode">A root node to retrieve the object data from.</param>
        /// <param name="name">This can be used optionally to determine what the name of the node this object can retrieve the data from i.e. Object 1, or Object 2, etc.</param>
        /// <param name="isCopy">'true' if this is a copy function so only certain elements should be copied, otherwise 'false'.</param>
        /// <param name="sendNotifications">Specifies whether or not this operation should send notifications.</param>
        /// <returns></returns>
        public override bool FromXml(XElement rootNode, string name = "", bool isCopy = false, bool sendNotifications = true)
        {
            Constants.InitPropertyTypeMapping();
            if (rootNode == null)
            {
                return false;
            }            
            bool rValue = true;
            _UnknownAttributes.Clear();
            _UnknownNodes.Clear();
            if (!sendNotifications)
            {
                _SendNotification = false;
            }
            // Serialize members that are not arrays
            string actionType;
            foreach (XAttribute attr in rootNode.Attributes())
            {
                actionType = attr.Name.LocalName;
                switch (actionType)
                {
                    case "Major":
                        if (!(string.IsNullOrEmpty(attr.Value) || string.IsNullOrWhiteSpace(attr.Value)))
                        {
                            Major = Convert.ToByte(attr.Value, new CultureInfo("en-US"));
                        }
                        break;
                    case "Minor":
                        if (!(string.IsNullOrEmpty(attr.Value) || string.IsNullOrWhiteSpace(attr.Value)))
                        {
                            Minor = Convert.ToByte(attr.Value, new CultureInfo("en-US"));
                        }
                        break;
                    case "Revision":
                        if (!(string.IsNullOrEmpty(attr.Value) || string.IsNullOrWhiteSpace(attr.Value)))
                        {
                            Revision = Convert.ToByte(attr.Value, new CultureInfo("en-US"));
                        }
                        break;
                    case "Build":
                        if (!(string.IsNullOrEmpty(attr.Value) || string.IsNullOrWhiteSpace(attr.Value)))
                        {
                            Build = Convert.ToUInt32(attr.Value, new CultureInfo("en-US"));
                        }
                        break;
                    case "XmlArrayIndex":
                        if (!(string.IsNullOrEmpty(attr.Value) || string.IsNullOrWhiteSpace(attr.Value)))
                        {
                            Convert.ToUInt32(attr.Value, new CultureInfo("en-US"));
                        }
                        break;
                    default:
                        _UnknownAttributes.Add(attr);
                        break;
                }
            }
            // Retrieve array members
            foreach (XElement node in rootNode.Elements())
            {
                actionType = node.Name.LocalName;
                if (actionType == "BaseObject" || actionType == "BaseObject_BaseObject")
                {
                    rValue = base.FromXml(node, "", isCopy, sendNotifications);
                    if (!rValue) return rValue;
                }
                else
                {
                    _UnknownNodes.Add(node);
                }
            }                             
            if (!sendNotifications)
            {
                _SendNotification = true;
                OnPropertyChanged("CVersion");
            }
            return rValue;
        }

        /// <summary>
        /// Clears any unknown nodes and attributes.
        /// </summary>
        public override void ClearExtraNodes()
        {
            _UnknownNodes.Clear();
            _UnknownAttributes.Clear();
        }
        
        #region Static Validation
        
        /// <summary>
        /// Returns whether the Major can be set.
        /// </summary>
        /// <param name="major">The value to validate.</param>
        /// <returns>True if valid, otherwise false.</returns>
        protected static bool IsValidMajor(byte major)
        {
            bool bResult = true;
            if (major < CVersion.MajorMin || major > CVersion.MajorMax)
            {
                bResult = false;
            }
            else if (major % CVersion.MajorPrecision != 0 && major != CVersion.MajorMax)
            {
                bResult = false;
            }
            return bResult;
        }
        
        /// <summary>
        /// Returns whether the Minor can be set.
        /// </summary>
        /// <param name="minor">The value to validate.</param>
        /// <returns>True if valid, otherwise false.</returns>
        protected static bool IsValidMinor(byte minor)
        {
            bool bResult = true;
            if (minor < CVersion.MinorMin || minor > CVersion.MinorMax)
            {
                bResult = false;
            }
            else if (minor % CVersion.MinorPrecision != 0 && minor != CVersion.MinorMax)
            {
                bResult = false;
            }
            return bResult;
        }
        
        /// <summary>
        /// Returns whether the Revision can be set.
        /// </summary>
        /// <param name="revision">The value to validate.</param>
        /// <returns>True if valid, otherwise false.</returns>
        protected static bool IsValidRevision(byte revision)
        {
            bool bResult = true;
            if (revision < CVersion.RevisionMin || revision > CVersion.RevisionMax)
            {
                bResult = false;
            }
            else if (revision % CVersion.RevisionPrecision != 0 && revision != CVersion.RevisionMax)
            {
                bResult = false;
            }
            return bResult;
        }
        
        /// <summary>
        /// Returns whether the Build can be set.
        /// </summary>
        /// <param name="build">The value to validate.</param>
        /// <returns>True if valid, otherwise false.</returns>
        protected static bool IsValidBuild(uint build)
        {
            bool bResult = true;
            if (build < CVersion.BuildMin || build > CVersion.BuildMax)
            {
                bResult = false;
            }
            else if (build % CVersion.BuildPrecision != 0 && build != CVersion.BuildMax)
            {
                bResult = false;
            }
            return bResult;
        }
        
        #endregion
        
        
        protected override CBaseObject GetObjectFromChild(CLocationID locationid)
        {
                            
            return null;
        }

        /// <summary>
        /// Gets an object from a child based on the parent node details passed in.
        /// </summary>
        /// <param name="roomlocationid">The node details to locate an object instance to get.</param>
        /// <returns></returns>
        protected override object GetRoomObjectFromChild(CLocationID roomlocationid)
        {
                            
            return null;
        }
#endregion
#endregion
    }

}
