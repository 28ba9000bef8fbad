using System;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;

namespace WeldeNor
{
	/// <summary>
	/// Represents an instance of a template.
	/// It provides the ability for the server to return a template data, and it provides the ability for the client to save template data.
	/// It can also store the user defined meta data for the template.
	/// </summary>
	public class CC1Template : CBaseObject, INotifyPropertyChanged
	{
		private string _Name;
		private uint _Type;
		private string _Description;
		private uint _DeviceTypes;
		private CBaseObject _BaseObject = new CBaseObject();

		#region Constructors
		/// <summary>
		/// Initializes a new instance of the CC1Template class with default values.
		/// </summary>
		public CC1Template()
		{
			Name = "";
			Description = "";
			SetDefaultValues();
		}

		/// <summary>
		/// Copy constructor.  Initializes a new CC1Template object.  Used when cloning an existing CC1Template object.
		/// </summary>
		/// <param name="c1template">A reference to an instance of CC1Template to copy.</param>
		public CC1Template(CC1Template c1template) : this()
		{
			// The copy is made through the runtime type's own constructor that takes an instance
			// of that type, so a derived settings object keeps its real type instead of becoming a
			// plain CBaseObject.
			BaseObject = (CBaseObject)Activator.CreateInstance(c1template.BaseObject.GetType(), c1template.BaseObject);
			// SetValues runs after the new BaseObject is in place, so its final
			// BaseObject.SetValues call copies into the new instance and not into the default one
			// made by this().
			SetValues(c1template);
		}

		/// <summary>
		/// Initializes a new instance of the CC1Template class based on an XElement.
		/// </summary>
		/// <param name="rootNode">The XElement this instance should use to set its property values.</param>
		/// <param name="name">Passed on to the XML reader.</param>
		public CC1Template(ref XElement rootNode, string name = "") : this()
		{
			// The parameterless constructor runs first, so any attribute missing from the XML
			// keeps its default value.
			FromXml(rootNode, name);
		}

		/// <summary>
		/// Initializes a new instance of the CC1Template class based on parameters.
		/// </summary>
		/// <param name="dataType">The data type enum of the template.</param>
		/// <param name="deviceTypes">The device types the template spans.</param>
		/// <param name="name">The name of the template.</param>
		/// <param name="description">The description of the template.</param>
		public CC1Template(Constants.EDataType dataType, EDeviceTypes deviceTypes, string name, string description)
		{
			// This constructor does not chain to this(), so defaults are set here, on the
			// BaseObject made by the field initializer, before that object is replaced below.
			SetDefaultValues();
			Type = (uint)dataType;
			// The cast to byte keeps only the low 8 bits of the flags, so 0x1FF is stored as 0xFF.
			DeviceTypes = (byte)deviceTypes;
			Name = name;
			Description = description;
			// The settings type is found by name: the enum member name with a "C" in front. If no
			// type in this assembly has that name, BaseObject becomes null.
			BaseObject = CreateTemplateObjectFromElementName($"C{dataType}");
		}

		/// <summary>
		/// Initializes a new instance of the CC1Template class based on parameters.
		/// </summary>
		/// <param name="templateObject">The template object to store in the instance.</param>
		/// <param name="deviceTypes">The device types the template object spans.</param>
		/// <param name="name">The name of the template object.</param>
		/// <param name="description">The description of the template object.</param>
		public CC1Template(CBaseObject templateObject, EDeviceTypes deviceTypes, string name, string description)
		{
			SetDefaultValues();
			// The caller's object is copied into a new instance of its runtime type, so later
			// changes to templateObject do not reach this template.
			BaseObject = (CBaseObject)Activator.CreateInstance(templateObject.GetType(), templateObject);
			BaseObject.SetValues(templateObject);
			// Type is taken from the copied object's DataType, so ApplyTemplate will accept
			// objects of the same kind.
			Type = (uint)BaseObject.DataType;
			DeviceTypes = (byte)deviceTypes;
			Name = name;
			Description = description;
		}
		#endregion Constructors


		#region Other overrides
		public override Constants.EDataType DataType => Constants.EDataType.C1Template;

		/// <summary>
		/// Name of the template.	Contains the user defined name of the template.  Used only for display and organizational purposes.
		/// </summary>
		public virtual string Name
		{
			get
			{
				return _Name;
			}
			set
			{
				// Assigning the current value returns before any notification is raised.
				if (value == _Name)
					return;
				string val = value;
				// A null name, or one longer than NameMax (64) characters, is dropped without any
				// error and the old value stays. Change notification is still raised.
				if (IsValidName(val))
				{
					_Name = val;
				}
				OnPropertyChanged("Name");
			}
		}

		/// <summary>
		/// The type of the template.  Returns 0 for most objects but objects like Schedule and TimeProgram will override this accordingly.
		/// </summary>
		public virtual uint Type
		{
			get
			{
				return _Type;
			}
			set
			{
				if (value == _Type)
					return;
				uint val = value;
				// Values are clamped to the range 0 to 655350 before validation, so 700000 is
				// stored as 655350 rather than being rejected.
				if (val > TypeMax)
				{
					val = TypeMax;
				}
				if (val < TypeMin)
				{
					val = TypeMin;
				}
				if (IsValidType(val))
				{
					_Type = val;
				}
				OnPropertyChanged("Type");
			}
		}

		/// <summary>
		/// Description of the template.	Contains the user defined description of the template.  Used only for display and organizational purposes.
		/// </summary>
		public virtual string Description
		{
			get
			{
				return _Description;
			}
			set
			{
				if (value == _Description)
					return;
				string val = value;
				if (IsValidDescription(val))
				{
					_Description = val;
				}
				OnPropertyChanged("Description");
			}
		}

		/// <summary>
		/// The Device Types the template spans.  A template for Series X2 MBC’s, Series 3 MBC’s, Series 4 MBC’s…etc.
		/// </summary>
		public virtual uint DeviceTypes
		{
			get
			{
				return _DeviceTypes;
			}
			set
			{
				if (value == _DeviceTypes)
					return;
				uint val = value;
				// The value is clamped in the same way as Type, so any input ends up within 0 to
				// DeviceTypesMax.
				if (val > DeviceTypesMax)
				{
					val = DeviceTypesMax;
				}
				if (val < DeviceTypesMin)
				{
					val = DeviceTypesMin;
				}
				if (IsValidDeviceTypes(val))
				{
					_DeviceTypes = val;
				}
				OnPropertyChanged("DeviceTypes");
			}
		}

		/// <summary>
		/// The template object being used by the CC1Template class.
		/// </summary>
		public CBaseObject BaseObject
		{
			get
			{
				return _BaseObject;
			}
			set
			{
				// No equality check is made here, so every assignment raises a notification, even
				// when the same reference is assigned again.
				_BaseObject = value;
				OnPropertyChanged("BaseObject");
			}
		}

		#region Property Constraints
		/// <summary>
		/// The maximum value for the Name property.
		/// </summary>
		public static uint NameMax => 64;

		/// <summary>
		/// The minimum value for the Name property.
		/// </summary>
		public static uint NameMin => 0;

		/// <summary>
		/// The default value for the Name property.
		/// </summary>
		public static string NameDefault => "";

		/// <summary>
		/// The minimum change between values for the Name property.  Changes between values should be a multiple of this value.
		/// </summary>
		public static uint NameIncrement => 1;

		/// <summary>
		/// The accuracy of value for the Name property.
		/// </summary>
		public static byte NamePrecision => 1;

		/// <summary>
		/// The read only status of the Name property.  A value of true will prevent the Name property from being changed by the client.  The server may still be able to change this value.
		/// </summary>
		public static bool NameReadOnly => false;

		/// <summary>
		/// Number of items in the Name array.  A count of zero indicates the Name property is not an array.
		/// </summary>
		public static uint NameArrayCount => 0;

		/// <summary>
		/// A description of the Name property.
		/// </summary>
		public static string NameDescription => "Name is the user defined name that will be given to an object.";

		/// <summary>
		/// The property id of the Name property.
		/// </summary>
		public static uint NamePropertyID => 0;

		/// <summary>
		/// The maximum value for the Type property.
		/// </summary>
		public static uint TypeMax => 655350;

		/// <summary>
		/// The minimum value for the Type property.
		/// </summary>
		public static uint TypeMin => 0;

		/// <summary>
		/// The default value for the Type property.
		/// </summary>
		public static uint TypeDefault => 0;

		/// <summary>
		/// The minimum change between values for the Type property.  Changes between values should be a multiple of this value.
		/// </summary>
		public static uint TypeIncrement => 1;

		/// <summary>
		/// The accuracy of value for the Type property.
		/// </summary>
		public static byte TypePrecision => 1;

		/// <summary>
		/// The read only status of the Type property.  A value of true will prevent the Type property from being changed by the client.  The server may still be able to change this value.
		/// </summary>
		public static bool TypeReadOnly => false;

		/// <summary>
		/// Number of items in the Type array.  A count of zero indicates the Type property is not an array.
		/// </summary>
		public static uint TypeArrayCount => 0;

		/// <summary>
		/// A description of the Type property.
		/// </summary>
		public static string TypeDescription => "Type will store the type of an object.";

		/// <summary>
		/// The property id of the Type property.
		/// </summary>
		public static uint TypePropertyID => 146;

		/// <summary>
		/// The maximum value for the Description property.
		/// </summary>
		public static uint DescriptionMax => 2000;

		/// <summary>
		/// The minimum value for the Description property.
		/// </summary>
		public static uint DescriptionMin => 0;

		/// <summary>
		/// The default value for the Description property.
		/// </summary>
		public static string DescriptionDefault => "";

		/// <summary>
		/// The minimum change between values for the Description property.  Changes between values should be a multiple of this value.
		/// </summary>
		public static uint DescriptionIncrement => 1;

		/// <summary>
		/// The accuracy of value for the Description property.
		/// </summary>
		public static byte DescriptionPrecision => 1;

		/// <summary>
		/// The read only status of the Description property.  A value of true will prevent the Description property from being changed by the client.  The server may still be able to change this value.
		/// </summary>
		public static bool DescriptionReadOnly => false;

		/// <summary>
		/// Number of items in the Description array.  A count of zero indicates the Description property is not an array.
		/// </summary>
		public static uint DescriptionArrayCount => 0;

		/// <summary>
		/// A description of the Description property.
		/// </summary>
		public static string DescriptionDescription => "Object Description";

		/// <summary>
		/// The property id of the Description property.
		/// </summary>
		public static uint DescriptionPropertyID => 261;

		/// <summary>
		/// The maximum value for the DeviceTypes property.
		/// </summary>
		public static uint DeviceTypesMax => 655350;

		/// <summary>
		/// The minimum value for the DeviceTypes property.
		/// </summary>
		public static uint DeviceTypesMin => 0;

		/// <summary>
		/// The default value for the DeviceTypes property.
		/// </summary>
		public static uint DeviceTypesDefault => 0;

		/// <summary>
		/// The minimum change between values for the DeviceTypes property.  Changes between values should be a multiple of this value.
		/// </summary>
		public static uint DeviceTypesIncrement => 1;

		/// <summary>
		/// The accuracy of value for the DeviceTypes property.
		/// </summary>
		public static byte DeviceTypesPrecision => 1;

		/// <summary>
		/// The read only status of the DeviceTypes property.  A value of true will prevent the DeviceTypes property from being changed by the client.  The server may still be able to change this value.
		/// </summary>
		public static bool DeviceTypesReadOnly => false;

		/// <summary>
		/// Number of items in the DeviceTypes array.  A count of zero indicates the DeviceTypes property is not an array.
		/// </summary>
		public static uint DeviceTypesArrayCount => 0;

		/// <summary>
		/// A description of the DeviceTypes property.
		/// </summary>
		public static string DeviceTypesDescription => "DeviceTypes contains a set of EDeviceTypes that the template supports";

		/// <summary>
		/// The property id of the DeviceTypes property.
		/// </summary>
		public static uint DeviceTypesPropertyID => 66364;
		#endregion Property Constraints

		/// <summary>
		/// Initializes the properties of this object to their default values.
		/// </summary>
		public override void SetDefaultValues()
		{
			// The base defaults are set first, and BaseObject is reset last, so the wrapped object
			// is reset in place and not replaced.
			base.SetDefaultValues();
			Name = NameDefault;
			Type = TypeDefault;
			Description = DescriptionDefault;
			DeviceTypes = DeviceTypesDefault;
			BaseObject.SetDefaultValues();
		}

		/// <summary>
		/// Initializes this objects values based on another object.
		/// </summary>
		/// <param name="obj">The object this instance will copy values from.</param>
		public override void SetValues(CBaseObject obj)
		{
			// Objects of any other type are ignored without an error, and this instance keeps its
			// values.
			if (obj is not CC1Template c1templateObj)
				return;
			base.SetValues(c1templateObj);
			Name = c1templateObj.Name;
			Type = c1templateObj.Type;
			Description = c1templateObj.Description;
			DeviceTypes = c1templateObj.DeviceTypes;
			// The values are copied into the existing BaseObject, so its runtime type does not
			// change even when the source wraps a different type.
			BaseObject.SetValues(c1templateObj.BaseObject);
		}

		/// <summary>
		/// Determines whether the specified object is equal/same as this instance.
		/// </summary>
		/// <param name="other">The object to compare with the current instance.</param>
		/// <returns>Returns true if the specified object is equal to the current instance; otherwise, false.</returns>
		public override bool Equals(object other)
		{
			var c1templateObj = other as CC1Template;
			// The wrapped object is compared last, so the cheaper field comparisons can return
			// false first.
			return null != c1templateObj && base.Equals(other)
				&& Name == c1templateObj.Name
				&& Type == c1templateObj.Type
				&& Description == c1templateObj.Description
				&& DeviceTypes == c1templateObj.DeviceTypes
				&& BaseObject.Equals(c1templateObj.BaseObject);
		}

		/// <summary>
		/// Returns the hash code for this instance.
		/// (NOTE: GetHashCode must be overridden and provided when overriding Equals.)
		/// </summary>
		/// <returns>A signed number indicating the total value of all combined properties of the object.</returns>
		public override int GetHashCode()
		{
			// Only base fields feed the hash. This stays consistent with Equals because equal
			// objects must also be equal by base.Equals.
			return base.GetHashCode();
		}

		/// <summary>
		/// Returns whether all properties of this instance contain valid data.
		/// </summary>
		/// <returns>true, when every property contains valid data.  false, when one or more properties contains invalid data.</returns>
		public override bool IsValid()
		{
			return base.IsValid()
				&& IsValidName(Name)
				&& IsValidType(Type)
				&& IsValidDescription(Description)
				&& IsValidDeviceTypes(DeviceTypes)
				;
		}

		/// <summary>
		/// Returns the template object for this instance.
		/// </summary>
		/// <param name="locationid">A reference to a CLocationID that contains location information for the object.</param>
		/// <returns>A reference to the template object specified in the location id; otherwise, returns null.</returns>
		public override CBaseObject GetObject(CLocationID locationid)
		{
			return GetObjectFromChild(locationid);
		}

		/// <summary>
		/// Sets the template object for this instance.
		/// </summary>
		/// <param name="locationid">A reference to a CLocationID that contains location information for the object.</param>
		/// <param name="obj">The object to set in this instance.</param>
		/// <returns>true if the object was properly set; otherwise, false.</returns>
		public override bool SetObject(CLocationID locationid, CBaseObject obj)
		{
			bool retval = false;
			if (locationid == null)
			{
				return false;
			}
			return retval;
		}

		/// <summary>
		/// Sets the room object for this instance.
		/// </summary>
		/// <param name="roomlocationid">A reference to a CLocationID that contains location information for the object.</param>
		/// <param name="obj">The object to set in this instance.</param>
		/// <returns>true if the object was properly set; otherwise, false.</returns>
		public override bool SetRoomObject(CLocationID roomlocationid, CBaseObject obj)
		{
			bool retval = false;
			if (roomlocationid == null)
			{
				return false;
			}
			return retval;
		}

		/// <summary>
		/// Returns the room object held by the template object.
		/// </summary>
		/// <param name="locationid">A reference to a CLocationID that contains location information for the object.</param>
		/// <returns>The room object found in the template object; otherwise, null.</returns>
		public override CBaseObject GetRoomObject(CLocationID locationid)
		{
			CBaseObject retval = null;
			if (retval == null)
			{
				retval = BaseObject.GetRoomObject(locationid);
			}
			return retval;
		}

		/// <summary>
		/// Stores a child object in the correct property based on the passed in parent location id.
		/// </summary>
		/// <param name="parentlocationid">A reference to a CLocationID that contains location information for the parent object.</param>
		/// <param name="obj">A reference to the child object being stored.</param>
		/// <returns>true if the object was stored; otherwise, false.</returns>
		public override bool SetRoomObjectByParent(CLocationID parentlocationid, CBaseObject obj)
		{
			bool retval = false;
			if (obj == null)
			{
				return false;
			}
			if (retval == false)
			{
				retval = BaseObject.SetRoomObjectByParent(parentlocationid, obj);
			}
			return retval;
		}

		/// <summary>
		/// Removes a child object in the correct property based on the passed in parent and location ids.
		/// </summary>
		/// <param name="parentlocationid">A reference to a CLocationID that contains location information for the parent object.</param>
		/// <param name="rmlocationid">A reference to a CLocationID that contains location information for the room, in the parent, to remove.</param>
		/// <returns>true if the object was removed; otherwise, false.</returns>
		public override bool RemoveRoomObject(CLocationID parentlocationid, CLocationID rmlocationid)
		{
			return BaseObject.RemoveRoomObject(parentlocationid, rmlocationid);
		}

		/// <summary>
		/// Uses a list of nodes to set all room location nodes.  Sets all objects with the room nodes.
		/// If an object is SHARED, will update the nodes of the rooms and not the shared object.
		/// </summary>
		/// <param name="nodes">A reference to an array of CIDNode to be copied into all the room location properties.</param>
		/// <param name="addNode">Whether the provided node should be part of the location node.  Will be added before the nodes passed in.</param>
		/// <param name="addParentNode">Whether the provided node should be part of the location node.  Will be added before the parent node.</param>
		public override void SetRoomLocationNodes(CIDNode[] nodes, bool addNode = true, bool addParentNode = false)
		{
			if (nodes == null)
			{
				return;
			}
			CIDNode[] tempNodes = nodes;
			if (addNode)
			{
				// This template's own node is appended after the given nodes. Children always
				// receive addNode = true.
				tempNodes = nodes.Concat(new[] { new CIDNode { ObjectID = ObjectIndex, Type = (uint)DataType } }).ToArray();
			}
			BaseObject.SetRoomLocationNodes(tempNodes, true);
		}

		/// <summary>
		/// Uses a list of nodes to set all stack location nodes.  Sets all objects with the stack nodes.
		/// If an object is SHARED, will update the nodes of the rooms and not the shared object.
		/// </summary>
		/// <param name="nodes">A reference to an array of CIDNode to be placed into all the stack location properties.</param>
		/// <param name="addNode">Whether the provided node should be part of the location node.  Will be added before the nodes passed in.</param>
		public override void SetStackLocationNodes(CIDNode[] nodes, bool addNode = true)
		{
			if (nodes == null)
			{
				return;
			}
			BaseObject.SetStackLocationNodes(nodes, addNode);
		}

		/// <summary>
		/// Returns the value for the specified property id.
		/// </summary>
		/// <param name="locationid">A reference to a CLocationID that contains location information for the object.</param>
		/// <param name="propertyid">The property id of the requested value.</param>
		/// <returns>An object of the requested value of the specified property id.</returns>
		public override object GetValue(CLocationID locationid, uint propertyid)
		{
			// Set default return code.
			object retVal = null;

			// The result is dynamic, so the call in the else branch runs the located object's own
			// override.
			dynamic obj = GetObject(locationid);
			if (null != obj)
			{
				// Check to see if the object is our type.
				if (obj is CC1Template)
				{
					// An unknown id on this template returns null.
					switch (propertyid)
					{
						case var id when id == NamePropertyID:
							retVal = Name;
							break;
						case var id when id == TypePropertyID:
							retVal = Type;
							break;
						case var id when id == DescriptionPropertyID:
							retVal = Description;
							break;
						case var id when id == DeviceTypesPropertyID:
							retVal = DeviceTypes;
							break;
					}
				}
				else
				{
					retVal = obj.GetValue(locationid, propertyid);
				}
			}

			return retVal;
		}

		/// <summary>
		/// Returns the value for the specified property id of the room object.
		/// </summary>
		/// <param name="roomlocationid">A reference to a CLocationID that contains location information for the object.</param>
		/// <param name="propertyid">The property id of the requested value.</param>
		/// <returns>An object of the requested value of the specified property id.</returns>
		public override object GetRoomValue(CLocationID roomlocationid, uint propertyid)
		{
			// Set default return code.
			object retVal = null;

			var room = GetRoomObject(roomlocationid);
			if (null != room)
			{
				// Check to see if the object is our type.
				if (room is CC1Template c1templateObj)
				{
					switch (propertyid)
					{
						case var id when id == NamePropertyID:
							retVal = Name;
							break;
						case var id when id == TypePropertyID:
							retVal = Type;
							break;
						case var id when id == DescriptionPropertyID:
							retVal = Description;
							break;
						case var id when id == DeviceTypesPropertyID:
							retVal = DeviceTypes;
							break;
					}
				}
				else
				{
					retVal = room.GetRoomValue(roomlocationid, propertyid);
				}
			}

			return retVal;
		}

		/// <summary>
		/// Returns the value for the specified property id.
		/// </summary>
		/// <param name="stacklocationid">A reference to a CLocationID that contains location information for the object.</param>
		/// <param name="propertyid">The property id of the requested value.</param>
		/// <returns>An object of the requested value of the specified property id.</returns>
		public override object GetStackValue(CLocationID stacklocationid, uint propertyid)
		{
			// Set default return code.
			object retVal = null;

			var stack = GetStackObject(stacklocationid);
			if (null != stack)
			{
				// Check to see if the object is our type.
				if (stack is CC1Template c1templateObj)
				{
					switch (propertyid)
					{
						case var id when id == NamePropertyID:
							retVal = Name;
							break;
						case var id when id == TypePropertyID:
							retVal = Type;
							break;
						case var id when id == DescriptionPropertyID:
							retVal = Description;
							break;
						case var id when id == DeviceTypesPropertyID:
							retVal = DeviceTypes;
							break;
					}
				}
				else
				{
					retVal = stack.GetStackValue(stacklocationid, propertyid);
				}
			}

			return retVal;
		}

		/// <summary>
		/// Sets the value of the specified property id.
		/// </summary>
		/// <param name="locationid">A reference to a CLocationID that contains location information for the object.</param>
		/// <param name="propertyid">The property id of the requested value.</param>
		/// <param name="value">An object containing the value being set to the specified propertyid.</param>
		/// <returns>True if the value of the specified propertyid was updated; otherwise false.</returns>
		public override bool SetValue(CLocationID locationid, uint propertyid, object value)
		{
			// Set default return code.
			bool retVal = false;

			dynamic obj = GetObject(locationid);
			if (null != obj)
			{
				// Check to see if the object is our type.
				if (obj is CC1Template)
				{
					switch (propertyid)
					{
						case var id when id == NamePropertyID:
							// A fixed en-US culture makes number parsing the same on every
							// machine. A value that cannot be converted throws instead of
							// returning false.
							Name = Convert.ToString(value, new CultureInfo("en-US"));
							retVal = true;
							break;
						case var id when id == TypePropertyID:
							Type = Convert.ToUInt32(value, new CultureInfo("en-US"));
							retVal = true;
							break;
						case var id when id == DescriptionPropertyID:
							Description = Convert.ToString(value, new CultureInfo("en-US"));
							retVal = true;
							break;
						case var id when id == DeviceTypesPropertyID:
							DeviceTypes = Convert.ToUInt32(value, new CultureInfo("en-US"));
							retVal = true;
							break;
						// Base Object case where object is a variable type.  Allows access to the child class.
						default:
							// Unknown ids on this template go to the base handler, not to the
							// wrapped object.
							retVal = base.SetValue(locationid, propertyid, value);
							break;
					}
				}
				else
				{
					retVal = obj.SetValue(locationid, propertyid, value);
				}
			}

			return retVal;
		}

		/// <summary>
		/// Sets the value of the specified property id.
		/// </summary>
		/// <param name="roomlocationid">A reference to a CLocationID that contains location information for the object.</param>
		/// <param name="propertyid">The property id of the requested value.</param>
		/// <param name="value">An object containing the value being set to the specified propertyid.</param>
		/// <returns>True if the value of the specified propertyid was updated; otherwise false.</returns>
		public override bool SetRoomValue(CLocationID roomlocationid, uint propertyid, object value)
		{
			// Set default return code.
			bool retVal = false;

			var room = GetRoomObject(roomlocationid);
			if (null != room)
			{
				// Check to see if the object is our type.
				if (room is CC1Template c1templateObj)
				{
					switch (propertyid)
					{
						case var id when id == NamePropertyID:
							Name = Convert.ToString(value, new CultureInfo("en-US"));
							retVal = true;
							break;
						case var id when id == TypePropertyID:
							Type = Convert.ToUInt32(value, new CultureInfo("en-US"));
							retVal = true;
							break;
						case var id when id == DescriptionPropertyID:
							Description = Convert.ToString(value, new CultureInfo("en-US"));
							retVal = true;
							break;
						case var id when id == DeviceTypesPropertyID:
							DeviceTypes = Convert.ToUInt32(value, new CultureInfo("en-US"));
							retVal = true;
							break;
						// Base Object case where object is a variable type.  Allows access to the child class.
						default:
							retVal = base.SetRoomValue(roomlocationid, propertyid, value);
							break;
					}
				}
				else
				{
					retVal = room.SetRoomValue(roomlocationid, propertyid, value);
				}
			}

			return retVal;
		}

		/// <summary>
		/// Sets the value of the specified property id.
		/// </summary>
		/// <param name="stacklocationid">A reference to a CLocationID that contains location information for the object.</param>
		/// <param name="propertyid">The property id of the requested value.</param>
		/// <param name="value">An object containing the value being set to the specified propertyid.</param>
		/// <returns>True if the value of the specified propertyid was updated; otherwise false.</returns>
		public override bool SetStackValue(CLocationID stacklocationid, uint propertyid, object value)
		{
			// Set default return code.
			bool retVal = false;

			var stack = GetStackObject(stacklocationid);
			if (null != stack)
			{
				// Check to see if the object is our type.
				if (stack is CC1Template c1templateObj)
				{
					switch (propertyid)
					{
						case var id when id == NamePropertyID:
							Name = Convert.ToString(value, new CultureInfo("en-US"));
							retVal = true;
							break;
						case var id when id == TypePropertyID:
							Type = Convert.ToUInt32(value, new CultureInfo("en-US"));
							retVal = true;
							break;
						case var id when id == DescriptionPropertyID:
							Description = Convert.ToString(value, new CultureInfo("en-US"));
							retVal = true;
							break;
						case var id when id == DeviceTypesPropertyID:
							DeviceTypes = Convert.ToUInt32(value, new CultureInfo("en-US"));
							retVal = true;
							break;
						// Base Object case where object is a variable type.  Allows access to the child class.
						default:
							retVal = base.SetStackValue(stacklocationid, propertyid, value);
							break;
					}
				}
				else
				{
					retVal = stack.SetStackValue(stacklocationid, propertyid, value);
				}
			}

			return retVal;
		}

		/// <summary>
		/// Returns a deep copy of this instance.
		/// </summary>
		/// <returns>A instance of CBaseObject containing a deep copy of this instance.</returns>
		public override CBaseObject Clone()
		{
			// This is a deep copy because the copy constructor clones BaseObject by its runtime
			// type.
			return new CC1Template(this);
		}

		/// <summary>
		/// Returns the stack object held by the template object.
		/// </summary>
		/// <param name="locationid">A reference to a CLocationID that contains location information for the object.</param>
		/// <returns>The stack object found in the template object; otherwise, null.</returns>
		public override CBaseObject GetStackObject(CLocationID locationid)
		{
			CBaseObject retval = null;
			if (retval == null)
			{
				retval = BaseObject.GetStackObject(locationid);
			}
			return retval;
		}

		/// <summary>
		/// Sets the stack object for this instance.
		/// </summary>
		/// <param name="stacklocationid">A reference to a CLocationID that contains location information for the object.</param>
		/// <param name="obj">A reference to a CBaseObject to set into the location.</param>
		/// <returns>true if the object was properly set; otherwise, false.</returns>
		public override bool SetStackObject(CLocationID stacklocationid, CBaseObject obj)
		{
			bool retval = false;
			if (stacklocationid == null)
			{
				return false;
			}
			return retval;
		}

		/// <summary>
		/// Removes object and all children of this object.
		/// </summary>
		/// <param name="locationid">A reference to a CLocationID that contains location information for the object.</param>
		/// <param name="exactMatch">Whether the search string should be an exact match.</param>
		public override void RemoveObjectAndChildren(CLocationID locationid, bool exactMatch = false)
		{
			if (locationid == null)
			{
				return;
			}
			base.RemoveObjectAndChildren(locationid, exactMatch);
			BaseObject.RemoveObjectAndChildren(locationid, exactMatch);
		}

		/// <summary>
		/// Sets the value of the specified property name.
		/// </summary>
		/// <param name="name">The name of the requested property.</param>
		/// <param name="obj">An object containing the value being set to the specified property.</param>
		/// <returns>True if the value of the specified property was updated; otherwise false.</returns>
		public override bool SetObjectProperty(string name, object obj)
		{
			bool retVal = true;
			switch (name)
			{
				case "Name":
					// Direct casts are used, so a boxed int passed for Type or DeviceTypes throws
					// InvalidCastException.
					Name = (string)obj;
					break;
				case "Type":
					Type = (uint)obj;
					break;
				case "Description":
					Description = (string)obj;
					break;
				case "DeviceTypes":
					DeviceTypes = (uint)obj;
					break;
				case "BaseObject":
					// The reference is stored as it is, with no copy made, so the caller and this
					// template share the object.
					BaseObject = (CBaseObject)obj;
					break;
				default:
					retVal = base.SetObjectProperty(name, obj);
					break;
			}
			return retVal;
		}

		/// <summary>
		/// Returns the value of the specified property name.
		/// </summary>
		/// <param name="name">The name of the requested property.</param>
		/// <returns>An object containing the value of the specified property.</returns>
		public override object GetObjectProperty(string name)
		{
			object retVal = null;
			switch (name)
			{
				case "Name":
					retVal = Name;
					break;
				case "Type":
					retVal = Type;
					break;
				case "Description":
					retVal = Description;
					break;
				case "DeviceTypes":
					retVal = DeviceTypes;
					break;
				case "BaseObject":
					retVal = BaseObject;
					break;
				default:
					retVal = base.GetObjectProperty(name);
					break;
			}
			return retVal;
		}

		/// <summary>
		/// Adds to an existing XElement all non-default properties of this instance.
		/// </summary>
		/// <param name="rootNode">The XElement this instance will use to set its nodes and attributes.</param>
		/// <param name="name">Prefix for the element name; when empty, the element is named C1Template.</param>
		/// <param name="index">When serializing an array of objects, the index is placed in the XmlArrayIndex attribute of the element.</param>
		/// <returns>true when all nodes are set; otherwise false.</returns>
		public override bool ToXml(ref XElement rootNode, string name = "", uint index = 0)
		{
			if (rootNode == null)
			{
				return false;
			}
			bool retVal;
			try
			{
				// An empty name gives "C1Template". Otherwise the name is used as a prefix, for
				// example "Foo_C1Template".
				var node = new XElement(string.IsNullOrEmpty(name) ? "C1Template" : $"{name}_C1Template");
				node.SetAttributeValue("XmlArrayIndex", index);
				// Base attributes are written first. If they fail, nothing is added to rootNode.
				retVal = base.ToXml(ref node);
				if (!retVal)
					return retVal;
				node.SetAttributeValue("Name", Name);
				node.SetAttributeValue("Type", Type);
				node.SetAttributeValue("Description", Description);
				node.SetAttributeValue("DeviceTypes", DeviceTypes);
				// Attributes kept from the last FromXml are written again, so unknown content
				// survives a load and save.
				foreach (var att in _UnknownAttributes)
				{
					node.SetAttributeValue(att.Name, att.Value);
				}
				if (null != BaseObject)
				{
					// The wrapped object is written as a child, with "BaseObject" as its name
					// prefix. FromXml recognizes it by that part of the element name.
					retVal = BaseObject.ToXml(ref node, "BaseObject");
					if (!retVal)
						return retVal;
				}

				foreach (var xnode in _UnknownNodes)
				{
					node.Add(xnode);
				}
				// The node is attached only after every step has succeeded, so a failure never
				// leaves a partial element in rootNode.
				rootNode.Add(node);
			}
			catch (ArgumentException )
			{
				// XElement throws ArgumentException for an invalid XML name, for example a prefix
				// that contains a space.
				retVal = false;
			}
			return retVal;
		}

		/// <summary>
		/// Sets the properties of this instance based on the provided XElement node.
		/// </summary>
		/// <param name="rootNode">The XElement this instance should use to set its property values.</param>
		/// <param name="name">Unused for this function.</param>
		/// <param name="isCopy">If true, will not copy the Name property.</param>
		/// <param name="sendNotifications">When false, property change notifications are suppressed until the end and a single notification is raised.</param>
		/// <returns>true when all properties are set; otherwise false.</returns>
		public override bool FromXml(XElement rootNode, string name = "", bool isCopy = false, bool sendNotifications = true)
		{
			// The mapping is set up before any parsing, even when rootNode is null.
			Constants.InitPropertyTypeMapping();
			if (rootNode == null)
			{
				return false;
			}
			bool retVal = true;
			// The unknown lists are cleared so that loading twice does not collect duplicates.
			_UnknownAttributes.Clear();
			_UnknownNodes.Clear();
			if (!sendNotifications)
			{
				_SendNotification = false;
			}
			foreach (var att in rootNode.Attributes())
			{
				switch (att.Name.LocalName)
				{
					case "Name":
						// With isCopy, Name keeps its current value. A blank or whitespace
						// attribute is also skipped and leaves the current value in place.
						if (isCopy || string.IsNullOrEmpty(att.Value) || string.IsNullOrWhiteSpace(att.Value))
							break;
						Name = Convert.ToString(att.Value, new CultureInfo("en-US"));
						break;
					case "Type":
						if (string.IsNullOrEmpty(att.Value) || string.IsNullOrWhiteSpace(att.Value))
							break;
						// Invalid numbers throw FormatException or OverflowException here. These
						// exceptions are not caught.
						Type = Convert.ToUInt32(att.Value, new CultureInfo("en-US"));
						break;
					case "Description":
						if (string.IsNullOrEmpty(att.Value) || string.IsNullOrWhiteSpace(att.Value))
							break;
						Description = Convert.ToString(att.Value, new CultureInfo("en-US"));
						break;
					case "DeviceTypes":
						if (string.IsNullOrEmpty(att.Value) || string.IsNullOrWhiteSpace(att.Value))
							break;
						DeviceTypes = Convert.ToUInt32(att.Value, new CultureInfo("en-US"));
						break;
					case "XmlArrayIndex":
						if (string.IsNullOrEmpty(att.Value) || string.IsNullOrWhiteSpace(att.Value))
							break;
						var xmlidx = Convert.ToUInt32(att.Value, new CultureInfo("en-US"));
						break;
					default: // Save for round tripping;
						// The attribute is kept so that ToXml can write it again.
						_UnknownAttributes.Add(att);
						break;
				}
			}
			foreach (XElement nodes in rootNode.Elements())
			{
				switch (nodes.Name.LocalName)
				{
					case "BaseObject":
					case "BaseObject_BaseObject":
						// These element names hold this object's own base data, not the wrapped
						// settings.
						retVal = base.FromXml(nodes, "", isCopy, sendNotifications);
						if (!retVal)
						{
							if (!sendNotifications)
								_SendNotification = true;
							return retVal;
						}

						break;
					default:
						if (nodes.Name.LocalName.Contains("BaseObject"))
						{
							// For a name of the form "Prefix_X", a new object of type "CX"
							// replaces BaseObject. That type must exist in this assembly.
							var parts = nodes.Name.LocalName.Split('_');
							if (parts.Length > 1)
							{
								var att = parts[1];
								string typeName = "C" + att;
								var retType = Assembly.GetExecutingAssembly().GetTypes().Where(x => x.Name == typeName).ToList();
								BaseObject = (CBaseObject)Activator.CreateInstance(retType[0]);
							}
							// Without a type suffix, the element is read into the existing
							// BaseObject.
							retVal = BaseObject.FromXml(nodes, "", isCopy, sendNotifications);
							if (!retVal)
							{
								if (!sendNotifications)
									_SendNotification = true;
								return retVal;
							}
						}
						else // Unknown node, save for round tripping;
						{
							_UnknownNodes.Add(nodes);
						}

						break;
				}
			}
			if (!sendNotifications)
			{
				_SendNotification = true;
				// One notification covers all changes that were suppressed while reading.
				OnPropertyChanged("CC1Template");
			}
			return retVal;
		}

		/// <summary>
		/// Applies a templateObject to the existing templateObject for this instance object.
		/// </summary>
		/// <param name="templateObject">The object to apply to the existing templateObject for this instance object.</param>
		/// <returns>true when the existing object was updated; otherwise false.</returns>
		public virtual bool ApplyTemplate(CBaseObject templateObject)
		{
			// Check the type enums to see if it is the same type of object.
			if ((uint)templateObject.DataType == Type)
			{
				// Store the object as an XElement.
				var rootElement = new XElement("ApplyTemplate");
				// The wrapper element is needed because ToXml adds the object as a child. First()
				// then takes that child.
				BaseObject.ToXml(ref rootElement);
				rootElement = rootElement.Elements().First();

				// Apply all non-default values.
				// No property-by-property copy is required because FromXml only changes 
				// values specified in the XML, and it doesn't overwrite any properties 
				// in templateObject that it doesn't recognize.
				return templateObject.FromXml(rootElement, "", true);
			}
			// A type mismatch makes no change to the target.
			return false;
		}

		/// <summary>
		/// Creates a new object of the specified type.
		/// </summary>
		/// <param name="name">The name of the object to create.</param>
		/// <returns>A reference to a CBaseObject of the specified type otherwise returns null.</returns>
		public virtual CBaseObject CreateTemplateObjectFromElementName(string name)
		{
			CBaseObject retval = null;
			// Only exact, case-sensitive type names in this assembly are matched. If several types
			// share the name, the first one found is used.
			var retType = Assembly.GetExecutingAssembly().GetTypes().Where(x => x.Name == name).ToList();
			if (retType.Count > 0)
			{
				retval = (CBaseObject)Activator.CreateInstance(retType[0]);
			}
			return retval;
		}

		/// <summary>
		/// Clears all _Unknown lists.
		/// </summary>
		public override void ClearExtraNodes()
		{
			_UnknownNodes.Clear();
			_UnknownAttributes.Clear();
			// The wrapped object's extras are cleared too, so neither this template nor its
			// settings carry them into later output.
			BaseObject.ClearExtraNodes();
		}
		#endregion Other overrides

		#region IsValid functions
		/// <summary>
		/// Applies validation to the Name constraints.
		/// </summary>
		/// <param name="name">The value being tested.</param>
		/// <returns>true if the value was valid, false otherwise.</returns>
		protected static bool IsValidName(string name)
		{
			bool retVal = true;
			// Lengths from 0 to 64 are accepted, so an empty string is valid but null is not.
			if (name == null || name.Length < NameMin || name.Length > NameMax)
			{
				retVal = false;
			}
			return retVal;
		}

		/// <summary>
		/// Applies validation to the Type constraints.
		/// </summary>
		/// <param name="type">The value being tested.</param>
		/// <returns>true if the value was valid, false otherwise.</returns>
		protected static bool IsValidType(uint type)
		{
			bool retVal = true;
			if (type < TypeMin || type > TypeMax)
			{
				retVal = false;
			}
			else if (0 != type % TypeIncrement && TypeMax != type)
			{
				retVal = false;
			}
			return retVal;
		}
		/// <summary>
		/// Applies validation to the Description constraints.
		/// </summary>
		/// <param name="description">The value being tested.</param>
		/// <returns>true if the value was valid, false otherwise.</returns>
		protected static bool IsValidDescription(string description)
		{
			bool retVal = true;
			// Empty descriptions are allowed. The maximum is 2000 characters.
			if (description == null || description.Length < DescriptionMin || description.Length > DescriptionMax)
			{
				retVal = false;
			}
			return retVal;
		}

		/// <summary>
		/// Applies validation to the DeviceTypes constraints.
		/// </summary>
		/// <param name="devicetypes">The value being tested.</param>
		/// <returns>true if the value was valid, false otherwise.</returns>
		protected static bool IsValidDeviceTypes(uint devicetypes)
		{
			bool retVal = true;
			if (devicetypes < DeviceTypesMin || devicetypes > DeviceTypesMax)
			{
				retVal = false;
			}
			else if (0 != devicetypes % DeviceTypesIncrement && DeviceTypesMax != devicetypes)
			{
				retVal = false;
			}
			return retVal;
		}
		/// <summary>
		/// Compares the baseObject of CC1Template with the other template instance.
		/// Used to get around the fact that CC1Template has a property with the same name as its base object and cannot call the base object equals directly.
		/// </summary>
		/// <param name="other">The template object to compare to.</param>
		/// <returns>true when the existing object has the same values as the provided argument; otherwise false.</returns>
		public bool BaseObjectEquals(CBaseObject other)
		{
			// Only the wrapped objects are compared. Name, Type and the other fields are not.
			return BaseObject.Equals(other);
		}

		/// <summary>
		/// Returns the object found in the template object for the given location.
		/// </summary>
		/// <param name="locationid">A reference to a CLocationID that contains location information for the object.</param>
		/// <returns>The object found in the template object; otherwise, null.</returns>
		protected override CBaseObject GetObjectFromChild(CLocationID locationid)
		{
			CBaseObject retval = null;
			if (retval == null)
			{
				retval = BaseObject.GetObject(locationid);
			}
			return retval;
		}

		/// <summary>
		/// Returns the room object found in the template object for the given location.
		/// </summary>
		/// <param name="roomlocationid">A reference to a CLocationID that contains location information for the object.</param>
		/// <returns>The room object found in the template object; otherwise, null.</returns>
		protected override object GetRoomObjectFromChild(CLocationID roomlocationid)
		{
			object retval = null;
			if (retval == null)
			{
				retval = BaseObject.GetRoomObject(roomlocationid);
			}
			return retval;
		}
		#endregion IsValid functions

		/// <summary>
		/// Type is cast directly, so a number with no matching enum member still gives an unnamed
		/// enum value.
		/// </summary>
		public Constants.EDataType TemplateType { get => (Constants.EDataType)Type; }
	}
}
