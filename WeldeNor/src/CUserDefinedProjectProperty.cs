namespace WeldeNor;

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;
using static WeldeNor.Constants;

public class CUserDefinedProjectProperty: CBaseObject, INotifyPropertyChanged
{

#region Private Properties
#endregion Private Properties

#region Protected data
#endregion Protected data

#region Private data
private string _Name;
private string _PropertyValue;
private CLocationID _StackLocationID = new CLocationID();
#endregion Private data

#region Public Properties

    public CUserDefinedProjectProperty()
    {
        Name = string.Empty;
        PropertyValue = string.Empty;
        SetDefaultValues();
    }

    public CUserDefinedProjectProperty(CUserDefinedProjectProperty userdefinedprojectproperty):this()
    {
        SetValues(userdefinedprojectproperty);
    }

    /// <summary>
	/// Constructor for a CUserDefinedProjectProperty Class
	/// </summary>
	/// <param name="rootNode">XML node for the userdefinedprojectproperty</param>
	/// <param name="name">Name to append to the xml tag</param>
    public CUserDefinedProjectProperty(ref XElement rootNode, string name = "")
        : this()
    {
        // The constructor writes this object's default state into rootNode. It does not read from
        // it; FromXml is the method that loads.
        this.ToXml(ref rootNode, name);
    }

    public override Constants.EDataType DataType => Constants.EDataType.UserDefinedProjectProperty;

    public virtual string Name
    {
        get 
        {
            return _Name;
        }
        set
        {
            // The setter only acts when the value differs. An invalid value (null, or longer than
            // NameMax) leaves _Name unchanged, but the change notification is still raised.
            if (value != _Name)
            {
                string newvalue = value;
                // Check to see if the value is valid.
                if(IsValidName(newvalue))
    	        {
                        _Name = newvalue; 
                }
                OnPropertyChanged("Name");
            }
        }
    }

    public virtual string PropertyValue
    {
        get 
        {
            return _PropertyValue;
        }
        set
        {
            // The same rule applies here: a null value or one longer than PropertyValueMax keeps
            // the old text, and the notification is still raised.
            if (value != _PropertyValue)
            {
                string newvalue = value;
                // Check to see if the value is valid.
                if(IsValidPropertyValue(newvalue))
    	        {
                        _PropertyValue = newvalue; 
                }
                OnPropertyChanged("PropertyValue");
            }
        }
    }

    public CLocationID StackLocationID
    {
        get 
        {
            return _StackLocationID;
        }
        set
        {
            _StackLocationID = value;
            OnPropertyChanged("StackLocationID");
        }
    }
#endregion Public Properties

public static uint NameMax => 64;

public static uint NameMin => 0;

public static string NameDefault => "";

public static uint NameIncrement => 1;

public static byte NamePrecision => 1;

public static bool NameReadOnly => false;

public static uint NameArrayCount => 0;

public static string NameDescription => "Name is the user defined name that will be given to an object.";

public static uint NamePropertyID => 0;

public static uint PropertyValueMax => 10000;

public static uint PropertyValueMin => 0;

public static string PropertyValueDefault => "";

public static uint PropertyValueIncrement => 1;

public static byte PropertyValuePrecision => 1;

public static bool PropertyValueReadOnly => false;

public static uint PropertyValueArrayCount => 0;

public static string PropertyValueDescription => "Value of the custom property";

public static uint PropertyValuePropertyID => 456;

#region Set Values
	public override void SetDefaultValues()
	{
		base.SetDefaultValues();
		Name = "";
		PropertyValue = "";
		StackLocationID.SetDefaultValues();
	}
#endregion Set Values

#region Copies
        public override void SetValues(CBaseObject obj)
        {
            // Objects of any other type are ignored, so the copy is a no-op rather than an
            // exception.
            if (obj is not CUserDefinedProjectProperty refObj)
                return;

            base.SetValues(refObj);

            // Each copied value goes through the validating setters. The stack location is copied
            // in place, so this instance keeps its own CLocationID object.
            this.Name = refObj.Name;
            this.PropertyValue = refObj.PropertyValue;
            this.StackLocationID.SetValues(refObj.StackLocationID);
            }
#endregion Copies 
#region Equals 
    /// <summary>
    /// Determines whether the CUserDefinedProjectProperty is equal to another Object
    /// </summary>
    /// <param name="other">The <see cref="object"/> to compare with the current <see cref="CUserDefinedProjectProperty"/>.</param>
    /// <returns><see langword="true"/> if the specified <see cref="object"/> is equal to the current <see cref="CUserDefinedProjectProperty"/>; otherwise, <see langword="false"/>.</returns>
    public override bool Equals(object other)
    {
        // Two properties are equal only when the base fields, both strings and the stack location
        // all match. GetHashCode uses only the base hash, so equal objects still hash alike.
        if (other is not CUserDefinedProjectProperty otherObj ||
			!base.Equals(other) ||
			this.Name != otherObj.Name ||
			this.PropertyValue != otherObj.PropertyValue ||
			!this.StackLocationID.Equals(otherObj.StackLocationID))
            return false;
        return true;
    }
#endregion Equals

/// <summary>
/// Serves as a hash function for a particular type. 
/// </summary>
/// <returns>A hash code for the current <see cref="CUserDefinedProjectProperty"/>.</returns>
public override int GetHashCode() => base.GetHashCode();

#region Valid
    /// <summary>
    /// Determines if the current values are valid for this object.
    /// </summary>
    /// <returns>True if the base values or any of the values are valid.  False otherwise.</returns>
    public override bool IsValid()
    {
		// The checks return on the first one that passes.
		if (base.IsValid())
			return true;

		if (IsValidName(Name))
			return true;

		if (IsValidPropertyValue(PropertyValue))
			return true;

        return false;
    }
#endregion Valid

/// <summary>
/// Length is never below zero, so only null and lengths over 64 fail. An empty name is accepted,
/// matching NameMin of 0. For example, 64 characters passes and 65 fails.
/// </summary>
protected static bool IsValidName(string name)
 {
  bool valid = true;

  if(name == null)
   valid = false;
  else if(name.Length < 0 || name.Length > 64)
   valid = false;

  return valid;
 }

/// <summary>
/// The rule matches the one for Name, with the limit at PropertyValuePropertyID's maximum of 10000
/// characters.
/// </summary>
protected static bool IsValidPropertyValue(string propertyvalue)
 {
  bool valid = true;

  if(propertyvalue == null)
   valid = false;
  else if(propertyvalue.Length < 0 || propertyvalue.Length > 10000)
   valid = false;

  return valid;
 }
#region GetObject
	public override CBaseObject GetObject(CLocationID locationid)
        {
            // Lookup by location is delegated to the stack location child.
            return GetObjectFromChild(locationid);
        }
#endregion GetObject
#region SetObject
	public override bool SetObject(CLocationID locationid, CBaseObject obj)
        {
            var bRC = false;

            if (locationid == null)
            {
                return false;
            }

            // The existing object at that location has its values overwritten rather than being
            // replaced, so references held elsewhere stay valid.
            var tempObj = GetObject(locationid);
            if (tempObj != null)
            {
                tempObj.SetValues(obj);
                bRC = true;
            }

            return bRC;
        }

	public override bool SetRoomObject( CLocationID roomlocationid, CBaseObject obj)
		{
            var bRC = false;
            // If the passed in location is null return
			if (roomlocationid == null)
			{
				return false;
			}

			return bRC;
		}
#endregion SetObject
#region Get Value
	public override object GetValue(CLocationID locationid, uint propertyid)
	{
		object localValue = null;

		var obj = this.GetObject(locationid);

		if(obj != null)
		{
		// Property IDs 0 and 456 are the values of NamePropertyID and PropertyValuePropertyID. Any
		// other ID yields null.
		if (obj is CUserDefinedProjectProperty)
		{
			switch(propertyid)
			{
				case 0: //Name
					localValue = this.Name;
					break;
				case 456: //Value of the custom property
					localValue = this.PropertyValue;
					break;
				default: //Invalid or unknown Property ID
					break;
			}
		}
		else
		{
			// When the location resolves to a different object, that object answers the read.
			localValue = obj.GetValue(locationid, propertyid);
		}
		}

		return localValue;
	}

	public override object GetRoomValue(CLocationID roomlocationid, uint propertyid)
	{
		object localValue = null;
		// Find the object that is being set using the room location id
		var obj = this.GetRoomObject(roomlocationid);

		if(obj != null)
		{
		if (obj is CUserDefinedProjectProperty)
		{
			switch(propertyid)
			{
				case 0: //Name
					localValue = this.Name;
					break;
				case 456: //Value of the custom property
					localValue = this.PropertyValue;
					break;
				default: //Invalid or unknown Property ID
					break;
			}
		}
		else
		{
			localValue = obj.GetRoomValue(roomlocationid, propertyid);
		}
		}

		return localValue;
	}

	public override object GetStackValue(CLocationID stacklocationid, uint propertyid)
	{
		object localValue = null;

		// A stack lookup resolves only when the location equals this object's StackLocationID.
		var obj = this.GetStackObject(stacklocationid);

		if(obj != null)
		{
		if (obj is CUserDefinedProjectProperty)
		{
			switch(propertyid)
			{
				case 0: //Name
					localValue = this.Name;
					break;
				case 456: //Value of the custom property
					localValue = this.PropertyValue;
					break;
				default: //Invalid or unknown Property ID
					break;
			}
		}
		else
		{
			localValue = obj.GetStackValue(stacklocationid, propertyid);
		}
		}

		return localValue;
	}
#endregion Get Value
#region Set Value
	/// <summary>
	/// Method that will find an object by its location id.  After the object is found the value will be changed if the object is valid.
	/// </summary>
	/// <param name="locationid">Location in which the object sits at.</param>
	/// <param name="propertyid">Id of the property that is going to be changed.</param>
	/// <param name="value">New value of the object.</param>
	/// <returns>True if the value can be changed.  False if the object was not changed.</returns>
	public override bool SetValue( CLocationID locationid, uint propertyid, object value )
	{
		var bRC = false;

                // Find the object that is being set.
		var obj = this.GetObject(locationid);

		if(obj != null)
		{
		if (obj is CUserDefinedProjectProperty)
		{
			switch(propertyid)
			{
				case 0: //Name
					// Values are converted with en-US culture, so numbers and dates written as
					// names format the same on every machine. The setter still applies the
					// 64-character limit, yet the method reports true even when it rejects the
					// value.
					this.Name = Convert.ToString(value, new CultureInfo("en-US")) ;
					bRC = true;
					break;
				case 456: //Value of the custom property
					// The 10000-character limit is enforced by the setter, while the return value
					// stays true.
					this.PropertyValue = Convert.ToString(value, new CultureInfo("en-US")) ;
					bRC = true;
					break;
				default: //Invalid or unknown Property ID
					// Unknown IDs fall through to the base class, which may own further
					// properties.
					bRC = base.SetValue(locationid, propertyid, value);
					break;
			}
		}
		else
		{
			bRC = obj.SetValue(locationid, propertyid, value);
		}
		}
		return bRC;
	}

	/// <summary>
	/// Sets the value for an object based upon a room location id.
	/// </summary>
	/// <param name="roomlocationid">ID of the room where the item is located.</param>
	/// <param name="propertyid">ID of the property that is going to be changed.</param>
	/// <param name="value">Value that is going to be assigned to the property.</param>
	/// <returns><see langword="true" /> if the value was set.  <see langword="false" /> if the value could not be set.</returns>
	public override bool SetRoomValue( CLocationID roomlocationid, uint propertyid, object value )
	{
		var bRC = false;

        // Find the object that is being set using the room location id
        var obj = this.GetRoomObject(roomlocationid);

		if(obj != null)
		{
		if (obj is CUserDefinedProjectProperty)
		{
			switch(propertyid)
			{
				case 0: //Name
					this.Name = Convert.ToString(value, new CultureInfo("en-US")) ;
					bRC = true;
					break;
				case 456: //Value of the custom property
					this.PropertyValue = Convert.ToString(value, new CultureInfo("en-US")) ;
					bRC = true;
					break;
				default: //Invalid or unknown Property ID
					bRC = base.SetRoomValue(roomlocationid, propertyid, value);
					break;
			}
		}
		else
		{
			bRC = obj.SetRoomValue(roomlocationid, propertyid, value);
		}
		}
		return bRC;
	}

	public override bool SetStackValue( CLocationID stacklocationid, uint propertyid, object value )
	{
		var bRC = false;

                // Find the object that is being set.
		var obj = this.GetStackObject(stacklocationid);

		if(obj != null)
		{
		if (obj is CUserDefinedProjectProperty)
		{
			switch(propertyid)
			{
				case 0: //Name
					this.Name = Convert.ToString(value, new CultureInfo("en-US")) ;
					bRC = true;
					break;
				case 456: //Value of the custom property
					this.PropertyValue = Convert.ToString(value, new CultureInfo("en-US")) ;
					bRC = true;
					break;
				default: //Invalid or unknown Property ID
					bRC = base.SetStackValue(stacklocationid, propertyid, value);
					break;
			}
		}
		else
		{
			bRC = obj.SetStackValue(stacklocationid, propertyid, value);
		}
		}

		return bRC;
	}
#endregion Set Value
#region Clone
	public override CBaseObject Clone()
	{
		// The clone is built through the copy constructor, so it goes through the same validation
		// and copies the stack location into a fresh CLocationID.
		CUserDefinedProjectProperty returnObj = new CUserDefinedProjectProperty(this);

        return returnObj;
	}
#endregion
#region ID Special Functions
#endregion ID Special Functions

#region Room Functions
    public override CBaseObject GetRoomObject(CLocationID locationid)
    {
    	return null;
    }

	public override bool SetRoomObjectByParent(CLocationID parentlocationid, CBaseObject obj)
	{
    	var bRC = false;
		// If the passed in object is null return
		if (obj == null)
		{
			return false;
		}

		return bRC;
	}

	public override bool RemoveRoomObject(CLocationID parentlocationid, CLocationID rmlocationid)
	{
		// Room removal is handed to the stack location.
		return StackLocationID.RemoveRoomObject(parentlocationid, rmlocationid);
	}

	public override void SetRoomLocationNodes(CIDNode[] nodes, bool addNode = true, bool addParentNode = false)
	{
		if (nodes == null)
		{
			return;
		}

		if (addNode)
		{
			var localnodes = nodes.Concat(new[] { new CIDNode { ObjectID = this.ObjectIndex, Type = (uint)this.DataType } }).ToArray();
		}
	}
#endregion Room Functions
#region Stack Functions

	public override void SetStackLocationNodes(CIDNode[] nodes, bool addNode = true)
	{
		if (nodes == null)
		{
			return;
		}

		// If this is to be added to the nodes passed in then add it.
		if (addNode)
		{
			// The node type 1117 is given as a literal here, while room nodes use DataType.
			var newIDNode = new CIDNode { ObjectID = this.ObjectIndex, Type = (uint)Constants.EDataType.UserDefinedProjectProperty };

			// Create the array of CIDNode.
			var idNode = new CIDNode[nodes.Length + 1];

			// Copy the current nodes
			for (var i = 0; i < nodes.Length; i++)
			{
				idNode[i] = nodes[i];
			}

			// Add the new CIDNode
			idNode[idNode.Length- 1] = newIDNode;

			// Set the nodes to the newidnodes
			this.StackLocationID.IDNode = idNode;
		}
	}

	public override CBaseObject GetStackObject(CLocationID locationid)
	{
		CBaseObject returnObj = null;

		if(this.StackLocationID.Equals(locationid))
		{
			returnObj = this;
		}

		return returnObj;
	}

	public override bool SetStackObject(CLocationID stacklocationid, CBaseObject obj)
	{
		var bRC = false;

        // If the passed in stacklocationid are null return false
        if (stacklocationid == null)
        {
            return false;
        }

        // If the location ids are the same then just set all the values.
	    if((this.StackLocationID.Equals(stacklocationid) == true))
	    {
	        this.SetValues(obj);
	            bRC = true;
	    }
        else
        {
            // Find the object that is being set.
            var tempObj = this.GetStackObject(stacklocationid);
            if (tempObj != null)
            {
                tempObj.SetValues(obj);
                bRC = true;
            }
        }

		return bRC;
	}
#endregion Stack Functions
#region Updates
		public override void RemoveObjectAndChildren(CLocationID locationid, bool exactMatch = false)
		{
			if (locationid == null)
				return;

			// The base class removes its own parts first. This object's stack location is then
			// reset to an empty CLocationID, not null, so later calls can still dereference it.
			base.RemoveObjectAndChildren(locationid, exactMatch);

			if(StackLocationID.Equals(locationid))
   				StackLocationID = new CLocationID();
		}
#endregion Updates


#region Get/Set Extra Data
		public override  bool SetObjectProperty(string name, object obj)
		{
			var returnValue = true;
			switch(name)
            {
                case ("Name"):
                    // The casts throw InvalidCastException if obj is of another type. A null obj
                    // casts without error, and the setter then rejects it.
                    this.Name = (string)obj;
                    break;
                case ("PropertyValue"):
                    this.PropertyValue = (string)obj;
                    break;
                case ("StackLocationID"):
                    // This replaces the reference itself, unlike SetValues, which copies into the
                    // existing instance.
                    this.StackLocationID = (CLocationID)obj;
                    break;
                default:
                    returnValue = base.SetObjectProperty(name, obj);
                    break;
            }
            return returnValue;
		}

		public override object GetObjectProperty(string name)
		{
			object returnValue;
			switch(name)
            {
                case ("Name"):
                    returnValue = this.Name;
                    break;
                case ("PropertyValue"):
                    returnValue = this.PropertyValue;
                    break;
                case ("StackLocationID"):
                    returnValue = this.StackLocationID;
                    break;
                default:
                    returnValue = base.GetObjectProperty(name);
                    break;
            }
            return returnValue;
		}
#endregion Get/Set Extra Data

#region XML Functions
	#region To XML
		/// <summary>
		/// Stores the data members of CUserDefinedProjectProperty to an XML node.
		/// </summary>
		/// <param name="rootNode">XML node to which CUserDefinedProjectProperty will be stored under.</param>
		/// <param name="name">Name to be assigned for this node instance. Null can be passed in.</param>
		/// <param name="index">Index for arrayed nodes, if required.</param>
		/// <returns>True if CUserDefinedProjectProperty is stored to the XML node successfully.</returns>
		public override bool ToXml(ref XElement rootNode, string name = "", uint index = 0)
		{
			if (rootNode == null)
			{
				return false;
			}

			var bRC = true;
			try
			{
				// The element is named "UserDefinedProjectProperty", or
				// "{name}_UserDefinedProjectProperty" when a name is given. For example, a name of
				// "Custom" gives "Custom_UserDefinedProjectProperty".
				var baseNode = new XElement(string.IsNullOrEmpty(name) ? "UserDefinedProjectProperty" : name + "_" + "UserDefinedProjectProperty");
				// Add the index number
				baseNode.SetAttributeValue("XmlArrayIndex", index);

				//Store members of base class
				bRC = base.ToXml(ref baseNode);
				// If the base fails, the method returns before baseNode is added, so rootNode is
				// left untouched.
				if (!bRC)
				{
					return bRC;
				}
				baseNode.SetAttributeValue("Name", this.Name);
				baseNode.SetAttributeValue("PropertyValue", this.PropertyValue);
				// Save all the unknown attributes
				foreach(var attr in _UnknownAttributes)
				{
					baseNode.SetAttributeValue(attr.Name, attr.Value);
				}

				if(this.StackLocationID != null)
				{
					bRC = this.StackLocationID.ToXml(ref baseNode, "StackLocationID");
					if (!bRC)
					{
						return bRC;
					}
				}
			    
				// Save all the unknown nodes
				foreach(var element in this._UnknownNodes)
				{
					baseNode.Add(element);
				}

				
				// The node is attached only after every part succeeded, so a failure never leaves
				// a partial element under rootNode.
				rootNode.Add(baseNode);
			}
			catch (ArgumentException)
			{
				bRC = false;
			}

			return bRC;
		}

	#endregion

	#region From XMl

		/// <summary>
		/// Reads the data members of CUserDefinedProjectProperty from an XML node.
		/// </summary>
		/// <param name="rootNode">XML node for the userdefinedprojectproperty</param>
		/// <param name="name">Name to append to the xml tag</param>
		/// <param name="isCopy">Does not copy the Name if true</param>
		/// <param name="sendNotifications">Does not send property changed notifications if false</param>
		public override bool FromXml(XElement rootNode, string name = "", bool isCopy = false, bool sendNotifications = true)
		{
			// ReSharper disable once HeuristicUnreachableCode
			Constants.InitPropertyTypeMapping();
			if (rootNode == null)
			{
				return false;
			}

			var bRC = true;

			// Clear the unknown nodes and attributes.
			_UnknownAttributes.Clear();
			_UnknownNodes.Clear();

			// Notifications are suppressed for the whole load and restored at the end with one
			// combined event. An early return on failure skips that restore.
			if(!sendNotifications)
				_SendNotification = false;

			// Start reading the attributes
			foreach (var xAttribute in rootNode.Attributes())
			{
				switch (xAttribute.Name.LocalName)
				{
					case ("Name"):
						// When isCopy is set the name is kept, so a copied object does not take
						// the source's name. A blank or whitespace-only attribute leaves the
						// current value in place.
						if ((!isCopy) && !(string.IsNullOrEmpty(xAttribute.Value) || string.IsNullOrWhiteSpace(xAttribute.Value)))
						this.Name = Convert.ToString(xAttribute.Value, new CultureInfo("en-US"));
						// Null or blank just return the default value
						break;
					case ("PropertyValue"):
						// Null or blank just return the default value
						if(!(string.IsNullOrEmpty(xAttribute.Value) || string.IsNullOrWhiteSpace(xAttribute.Value)))
						this.PropertyValue = Convert.ToString(xAttribute.Value, new CultureInfo("en-US"));
						break;
					case ("XmlArrayIndex"):
						// Null or blank just return the default value
						if(!(string.IsNullOrEmpty(xAttribute.Value) || string.IsNullOrWhiteSpace(xAttribute.Value)))
						{
							// Convert.ToUInt32 throws FormatException or OverflowException on a
							// non-numeric or out-of-range index.
							var tempIndex = Convert.ToUInt32(xAttribute.Value, new CultureInfo("en-US"));
						}
						break;
					default: //Unknown Element, save it in case we need to write it out later.
						// The attribute is kept so that ToXml can emit it again.
						_UnknownAttributes.Add(xAttribute);
						break;
				} // end of switch
			} // end of foreach

			// Loop through the nodes
			foreach (XElement xNode in rootNode.Elements())
			{
				switch (xNode.Name.LocalName)
				{
					// Both the bare tag and the "name_Type" form are accepted, matching how ToXml
					// names child elements.
					case ("BaseObject"):
					case ("BaseObject_BaseObject"):
						bRC = base.FromXml(xNode, "", isCopy, sendNotifications);
						if (!bRC)
						{
							return bRC;
						}
						break;
					case ("StackLocationID"):
					case ("StackLocationID_LocationID"):
						bRC = this.StackLocationID.FromXml(xNode, "", isCopy, sendNotifications);
						if (!bRC)
						{
							return bRC;
						}
						break;
					default: // Unknown node, save it for later use.
						_UnknownNodes.Add(xNode);
						break;
				} // end of the switch
			}

			if(!sendNotifications)
			{
				_SendNotification = true;
				// The single notification carries the class name rather than a property name, so
				// listeners should refresh everything.
				OnPropertyChanged("CUserDefinedProjectProperty");
			}

			return bRC;
		}

	#endregion

#region Mods
#endregion Mods
#endregion XML Functions
public override void ClearExtraNodes()
{
	this._UnknownNodes.Clear();
	this._UnknownAttributes.Clear();

	// The child's extras are cleared too, so the stack location is also saved without unknown
	// content.
	this.StackLocationID.ClearExtraNodes();
}

public bool StackLocationIDEquals(CLocationID other)
{
	return this.StackLocationID.Equals(other);
}

		protected override CBaseObject GetObjectFromChild(CLocationID locationid)
		{
			CBaseObject retObj = null;

			// retObj is always null at this point, so the child is always consulted.
			if(retObj == null)
				retObj = this.StackLocationID.GetObject(locationid);

			return retObj;
		}


		protected override object GetRoomObjectFromChild(CLocationID roomlocationid)
		{
			object retObj = null;

			if(retObj == null)
				retObj = this.StackLocationID.GetRoomObject(roomlocationid);
			return retObj;
		}
}
