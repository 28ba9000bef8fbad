using System;
using System.ComponentModel;
using System.Globalization;
using System.Linq;

namespace WeldeNor{
	/// <summary>
	/// AudioPresence.
	/// </summary>
	public class CAudioPresence : CBaseObject, INotifyPropertyChanged
	{
		
		/// <summary>
		/// Holds 0 (no audio), 1 (audio present) or 2 (clipping). The setter keeps it in that
		/// range.
		/// </summary>
		private byte _PresenceValue;
		/// <summary>
		/// Data type of this object.
		/// </summary>
		public override Constants.EDataType DataType
		{
		get { return Constants.EDataType.AudioPresence; }
		}

		private CLocationID _LocationID = new CLocationID();
		private CLocationID _RoomLocationID = new CLocationID();
		/// <summary>
		/// Constructor.
		/// </summary>
		public CAudioPresence() : base()
		{
			SetDefaultValues();
			ExtInitializer();
		}

		/// <summary>
		/// Constructor with copy.
		/// </summary>
		public CAudioPresence(CAudioPresence audiopresence) : this()
		{
			// this() has already applied the defaults, so members missing from the source keep
			// their default values. ExtInitializer therefore runs twice on this path.
			SetValues(audiopresence);
			ExtInitializer();
		}

		/// <summary>
		/// Constructor with xml root node.
		/// </summary>
		public CAudioPresence(ref System.Xml.Linq.XElement rootNode, string name = "") : this()
		{
			
			
			
			ToXml(ref rootNode, name, 0);
		}

		/// <summary>
		/// PresenceValue.
		/// </summary>
		public virtual byte PresenceValue
		{
			get
			{
				return _PresenceValue;
			}
			set
			{
				if (value == _PresenceValue)
				{
					return;
				}
				// Out-of-range input is clamped rather than rejected. For example, 200 is stored
				// as 2 (clipping). The equality check above compares the raw value, before
				// clamping.
				if (value > 2)
				{
					value = 2;
				}
				if (value < 0) // 0 is 0 minimum
				{
					value = 0;
				}
				if (IsValidPresenceValue(value)) // check range of value with allowed values
				{
					this._PresenceValue = value;
				}
				OnPropertyChanged("PresenceValue");
			}
		}

		/// <summary>
		/// LocationID.
		/// </summary>
		public CLocationID LocationID
		{
			get { return _LocationID; }
			set
			{
				_LocationID = value;
				OnPropertyChanged("LocationID");
			}
		}

		/// <summary>
		/// RoomLocationID.
		/// </summary>
		public CLocationID RoomLocationID
		{
			get { return _RoomLocationID; }
			set
			{
				_RoomLocationID = value;
				OnPropertyChanged("RoomLocationID");
			}
		}

		/// <summary>
		/// Max range for PresenceValue.
		/// </summary>
		public  static byte PresenceValueMax { get { return ((byte) 2);}}
		/// <summary>
		/// Min range for PresenceValue.
		/// </summary>
		public  static byte PresenceValueMin { get { return ((byte) 0);}}
		/// <summary>
		/// Default value for the variable PresenceValue.
		/// </summary>
		public  static byte PresenceValueDefault { get { return ((byte) 0);}}
		/// <summary>
		/// Allowable increment for PresenceValue.
		/// </summary>
		public  static byte PresenceValueIncrement { get { return ((byte) 1);}}
		/// <summary>
		/// Precision for PresenceValue.
		/// </summary>
		public  static byte PresenceValuePrecision { get { return ((byte) 1);}}
		/// <summary>
		/// true if read only, false if can be changed.
		/// </summary>
		public  static bool PresenceValueReadOnly { get { return false;}}
		/// <summary>
		/// array size of the PresenceValue.
		/// </summary>
		public  static uint PresenceValueArrayCount { get { return ((uint) 0);}}
		/// <summary>
		/// description of the PresenceValue.
		/// </summary>
		public  static string PresenceValueDescription { get { return "PresenceValue will hold the value of presence. 0 = no audio present; 1 = audio present; 2 = audio is clipping.";}}
		/// <summary>
		/// value of the property id of the variable PresenceValue.
		/// </summary>
		public  static uint PresenceValuePropertyID { get { return ((uint) 193);}}
		/// <summary>
		/// Sets all members to their default values.
		/// </summary>
		public override void SetDefaultValues()
		{
			base.SetDefaultValues();
			PresenceValue = 0;
			LocationID.SetDefaultValues();
			RoomLocationID.SetDefaultValues();
		}

		/// <summary>
		/// Copies the values of the given object.
		/// </summary>
		public override void SetValues(CBaseObject obj)
		{
			// A null argument or one of another type is ignored silently, and no member changes.
			if (obj == null)
			{
				return;
			}
			var casted_obj = obj as CAudioPresence;
			if (casted_obj == null)
			{
				return;
			}
			
			
			base.SetValues(casted_obj);
			// The location IDs are copied into this object's own CLocationID instances rather than
			// by assigning the source references.
			PresenceValue = casted_obj.PresenceValue;
			LocationID.SetValues(casted_obj.LocationID);
			RoomLocationID.SetValues(casted_obj.RoomLocationID);
		}

		/// <summary>
		/// equality check.
		/// </summary>
		public override bool Equals(object other)
		{
			var temp_AudioPresence = other as CAudioPresence;
			if (temp_AudioPresence == null)
			{
				return false;
			}
			return base.Equals(other)
			 && PresenceValue == temp_AudioPresence.PresenceValue
			 && LocationID.Equals(temp_AudioPresence.LocationID)
			 && RoomLocationID.Equals(temp_AudioPresence.RoomLocationID)
			;
		}

		/// <summary>
		/// GetHashCode.
		/// </summary>
		public override int GetHashCode()
		{
			// The hash uses only base state. Objects that are equal here also pass base.Equals, so
			// hash and equality stay consistent as long as the base pair is.
			return base.GetHashCode();
		}

		/// <summary>
		/// check if no subnodes are populated.
		/// </summary>
		public override bool IsValid()
		{
			return base.IsValid()
			 && IsValidPresenceValue(PresenceValue)
			;
		}

		/// <summary>
		/// sequentially set the nodes going down the chain.
		/// </summary>
		public virtual void SetLocationNodes(CIDNode[] nodes, bool addNode = true)
		{
			if (nodes == null)
			{
				return;
			}
			if (addNode)
			{
				// Extends the parent chain by one node for this object. For example, 3 parent
				// nodes give a 4-node path whose last node carries ObjectIndex and the
				// AudioPresence type. With addNode false the path is left unchanged.
				var tempnode = new CIDNode{ObjectID = ObjectIndex, Type = (uint)Constants.EDataType.AudioPresence};
				var temparr = new CIDNode[nodes.Length + 1];
				for (var i = 0; i < nodes.Length; ++i)
				{
					temparr[i] = nodes[i];
				}
				temparr[temparr.Length - 1] = tempnode;
				LocationID.IDNode = temparr;
				
			}
		}

		/// <summary>
		/// Finds the child object in array.
		/// </summary>
		/// <param name="locationid"></param>
		/// <returns></returns>
		public override CBaseObject GetObject(CLocationID locationid)
		{
			CBaseObject result = null;
			// if null return
			if (locationid == null)
			{
				return result;
			}
			// retrieve the location ID, see child where multiple members
			
			CLocationID tnode = this.LocationID;
			// A match needs this object's path to be a prefix of the requested one. Equal length
			// returns this object; a longer request whose leading nodes match goes to the child
			// lookup. For example, an own path of 3 nodes and a request of 5 nodes with the same
			// first 3 goes to the child. A request shorter than the own path yields null.
			if (tnode.IDNode.Length <= locationid.IDNode.Length)
			{
				var isNodesEqual = true;
				for (ushort i = 0;i < tnode.IDNode.Length;i++)
				{
					if (!tnode.IDNode[i].Equals(locationid.IDNode[i]))
					{
						isNodesEqual = false;
						break;
					}
				}
				if (isNodesEqual)
				{
					if (locationid.IDNode.Length > tnode.IDNode.Length)
					{
						result = GetObjectFromChild(locationid);
					}
					 else
					{
						result = this;
					}
				}
			}
			return result;
		}

		/// <summary>
		/// Finds the child object in array and sets the values.
		/// </summary>
		/// <param name="locationid"></param>
		/// <returns></returns>
		public override bool SetObject(CLocationID locationid, CBaseObject obj)
		{
			var result = false;
			// if null return
			if (locationid == null)
			{
				return false;
			}
			// retrieve the location ID, see child for multiple members
			if (LocationID.Equals(locationid))
			{
				// An exact path match copies into this object. Anything else goes through the
				// prefix lookup in GetObject.
				SetValues(obj);
				result = true;
			}
			else
			{
				CBaseObject subitem = GetObject(locationid);
				if (subitem != null)
				{
					subitem.SetValues(obj);
					result = true;
				}
			}
			return result;
		}

		/// <summary>
		/// Finds the child object in array and sets the values.
		/// </summary>
		/// <param name="roomlocationid"></param>
		/// <returns></returns>
		public override bool SetRoomObject(CLocationID roomlocationid, CBaseObject obj)
		{
			var result = false;
			// if null return
			if (roomlocationid == null)
			{
				return false;
			}
			// retrieve the location ID, see child for multiple members
			if (RoomLocationID.Equals(roomlocationid))
			{
				SetValues(obj);
				result = true;
			}
			else
			{
				CBaseObject subitem = GetRoomObject(roomlocationid);
				if (subitem != null)
				{
					subitem.SetValues(obj);
					result = true;
				}
			}
			return result;
		}

		/// <summary>
		/// Gets the value of the property based on the locationid and propertyID.
		/// </summary>
		/// <param name="locationid"></param>
		/// <param name="propertyid"></param>
		/// <returns></returns>
		public override object GetValue(CLocationID locationid, uint propertyid)
		{
			object result = null;
			var subitem = GetObject(locationid);
			if (subitem != null)
			{
				// When the lookup resolves to an AudioPresence, this object's own PresenceValue is
				// returned. Other property ids give null here rather than going to the base.
				if (subitem is CAudioPresence)
				{
					if (propertyid == PresenceValuePropertyID)
					{
						result = PresenceValue;
					}
				}
				 else
				{
					result = subitem.GetValue(locationid, propertyid);
				}
			}
			return result;
		}
		
		public override object GetRoomValue(CLocationID roomlocationid, uint propertyid)
		{
			object result = null;
			var subitem = GetRoomObject(roomlocationid);
			if (subitem != null)
			{
				if (subitem is CAudioPresence)
				{
					if (propertyid == PresenceValuePropertyID)
					{
						result = PresenceValue;
					}
				}
				 else
				{
					result = subitem.GetRoomValue(roomlocationid, propertyid);
				}
			}
			return result;
		}
		
		public override object GetStackValue(CLocationID stacklocationid, uint propertyid)
		{
			object result = null;
			// GetStackObject in this class returns null, so this returns null unless a subclass
			// overrides it.
			var subitem = GetStackObject(stacklocationid);
			if (subitem != null)
			{
				if (subitem is CAudioPresence)
				{
					if (propertyid == PresenceValuePropertyID)
					{
						result = PresenceValue;
					}
				}
				 else
				{
					result = subitem.GetStackValue(stacklocationid, propertyid);
				}
			}
			return result;
		}

		/// <summary>
		/// Sets the value of the property based on the locationid and propertyID to the value.
		/// </summary>
		/// <param name="locationid"></param>
		/// <param name="propertyid"></param>
		/// <param name="value"></param>
		public override bool SetValue(CLocationID locationid, uint propertyid, object value)
		{
			var blnUpdated = false;
			var subitem = GetObject(locationid);
			if (subitem != null)
			{
				if (subitem is CAudioPresence)
				{
					if (propertyid == PresenceValuePropertyID)
					{
						// The fixed en-US culture makes string input parse the same way whatever
						// the current culture is. Convert.ToByte throws on non-numeric strings and
						// on values outside 0..255. Values from 3 to 255 are then clamped to 2 by
						// the setter.
						this.PresenceValue = Convert.ToByte(value, new CultureInfo("en-US"));
						blnUpdated = true;
					}
					else
					{
						blnUpdated = base.SetValue(locationid, propertyid, value);
					}
				}
				 else
				{
					blnUpdated = subitem.SetValue(locationid, propertyid, value);
				}
			}
			return blnUpdated;
		}
		
		public override bool SetRoomValue(CLocationID roomlocationid, uint propertyid, object value)
		{
			var blnUpdated = false;
			var subitem = GetRoomObject(roomlocationid);
			if (subitem != null)
			{
				if (subitem is CAudioPresence)
				{
					if (propertyid == PresenceValuePropertyID)
					{
						this.PresenceValue = Convert.ToByte(value, new CultureInfo("en-US"));
						blnUpdated = true;
					}
					else
					{
						blnUpdated = base.SetRoomValue(roomlocationid, propertyid, value);
					}
				}
				 else
				{
					blnUpdated = subitem.SetRoomValue(roomlocationid, propertyid, value);
				}
			}
			return blnUpdated;
		}
		
		public override bool SetStackValue(CLocationID stacklocationid, uint propertyid, object value)
		{
			var blnUpdated = false;
			// Because GetStackObject here returns null, this returns false unless a subclass
			// overrides it.
			var subitem = GetStackObject(stacklocationid);
			if (subitem != null)
			{
				if (subitem is CAudioPresence)
				{
					if (propertyid == PresenceValuePropertyID)
					{
						this.PresenceValue = Convert.ToByte(value, new CultureInfo("en-US"));
						blnUpdated = true;
					}
					else
					{
						blnUpdated = base.SetStackValue(stacklocationid, propertyid, value);
					}
				}
				 else
				{
					blnUpdated = subitem.SetStackValue(stacklocationid, propertyid, value);
				}
			}
			return blnUpdated;
		}

		/// <summary>
		/// make a copy of the object.
		/// </summary>
		public override CBaseObject Clone()
		{
			return new CAudioPresence(this);
		}

		/// <summary>
		/// Finds the child object in array.
		/// </summary>
		/// <param name="locationid"></param>
		/// <returns></returns>
		public override CBaseObject GetRoomObject(CLocationID locationid)
		{
			CBaseObject result = null;
			// Only an exact room path match returns this object. No prefix search or descent is
			// done here.
			if (RoomLocationID.Equals(locationid))
			{
				result = this;
			}
			return result;
		}

		/// <summary>
		/// Adds object to the container-objects list member.
		/// </summary>
		/// <param name="obj"></param>
		/// <returns></returns>
		public override bool SetRoomObjectByParent(CLocationID parentlocationid, CBaseObject obj)
		{
			var result = false;
			if (obj == null)
			{
				return false;
			}
			if (!RoomLocationID.Equals(parentlocationid))
			{
				return result;
			}
			
			return result;
		}

		/// <summary>
		/// Removes object from the container-objects list member.
		/// </summary>
		/// <param name="parentlocationid"></param>
		/// <param name="rmlocationid"></param>
		/// <returns></returns>
		public override bool RemoveRoomObject(CLocationID parentlocationid, CLocationID rmlocationid)
		{
			var result = false;
			if (!RoomLocationID.Equals(parentlocationid))
			{
				return result;
			}
			
			return result;
		}

		/// <summary>
		/// sequentially set the nodes going down the chain.
		/// </summary>
		public override void SetRoomLocationNodes(CIDNode[] nodes, bool addNode = true, bool addParentNode = false)
		{
			if (nodes == null)
			{
				return;
			}
			var tarr = nodes;
			if (addNode)
			{
				// When addNode is true, LocationID must already hold at least one node, because
				// its last node (the one SetLocationNodes appends for this object) becomes the
				// final room node; an empty LocationID path makes this index throw.
				tarr = nodes.Append(LocationID.IDNode[LocationID.IDNode.Length-1]).ToArray();
			}
			
			RoomLocationID.IDNode = tarr;
		}

		/// <summary>
		/// sequentially set the nodes going down the chain.
		/// </summary>
		public override void SetStackLocationNodes(CIDNode[] nodes, bool addNode = true)
		{
		}

		/// <summary>
		/// Finds an object within the container in the property.
		/// </summary>
		/// <param name="locationid"></param>
		/// <returns></returns>
		public override CBaseObject GetStackObject(CLocationID locationid)
		{
			return null;
		}

		/// <summary>
		/// Finds the child object in stack and sets the values.
		/// </summary>
		/// <param name="stacklocationid"></param>
		/// <returns></returns>
		public override bool SetStackObject(CLocationID stacklocationid, CBaseObject obj)
		{
			var result = false;
			if (stacklocationid == null)
			{
				return false;
			}
			return result;
		}

		/// <summary>
		/// Removes object from the container-objects list member.
		/// </summary>
		/// <param name="locationid"></param>
		/// <param name="exactMatch"></param>
		public override void RemoveObjectAndChildren(CLocationID locationid, bool exactMatch = false)
		{
			if (locationid == null)
			{
				return;
			}
			// The base members are cleared first. Then each location path equal to the given one
			// is replaced by a fresh CLocationID.
			base.RemoveObjectAndChildren(locationid, exactMatch);
			if (LocationID.Equals(locationid))
			{
				LocationID = new CLocationID();
			}
			if (RoomLocationID.Equals(locationid))
			{
				RoomLocationID = new CLocationID();
			}
		}

		/// <summary>
		/// Sets the object property based on the property name to the parameter object.
		/// </summary>
		/// <param name="name"></param>
		/// <param name="obj"></param>
		/// <returns></returns>
		public override bool SetObjectProperty(string name, object obj)
		{
			var result = true;
			switch (name)
			{
				case "PresenceValue":
					// Direct unboxing cast: obj must be a boxed byte. A boxed int such as 1 throws
					// InvalidCastException instead of converting.
					PresenceValue = (byte)obj;
					break;
				case "LocationID":
					// Assigns the caller's instance by reference, unlike SetValues, which copies
					// into the existing instance.
					LocationID = (CLocationID)obj;
					break;
				case "RoomLocationID":
					RoomLocationID = (CLocationID)obj;
					break;
				default:
					result = base.SetObjectProperty(name, obj);
					break;
			}
			return result;
		}

		/// <summary>
		/// Gets the object of the property based on the property name.
		/// </summary>
		/// <param name="name"></param>
		/// <returns></returns>
		public override object GetObjectProperty(string name)
		{
			switch (name)
			{
				case "PresenceValue":
					return PresenceValue;
				case "LocationID":
					return LocationID;
				case "RoomLocationID":
					return RoomLocationID;
			}
			return base.GetObjectProperty(name);
		}

		/// <summary>
		/// convert property to xml.
		/// </summary>
		public override bool ToXml(ref System.Xml.Linq.XElement rootNode, string name = "", uint index = 0)
		{
			if (rootNode == null)
			{
				return false;
			}
			bool result;
			try
			{
				// For example, name "Input" produces element "Input_AudioPresence"; an empty name
				// produces "AudioPresence".
				var thisNode = new System.Xml.Linq.XElement((string.IsNullOrEmpty(name))?"AudioPresence":name + "_AudioPresence");
				thisNode.SetAttributeValue("XmlArrayIndex", index);
				// The base members are written first. If that fails, nothing has been added to
				// rootNode yet.
				result = base.ToXml(ref thisNode);
				if (!result)
				{
					return result;
				}
				thisNode.SetAttributeValue("PresenceValue", PresenceValue);
				// Attributes not recognised by FromXml are written back, so a load-and-save round
				// trip keeps them.
				foreach (var xa in _UnknownAttributes) 
				{
					thisNode.SetAttributeValue(xa.Name, xa.Value);
				}
				if (LocationID != null)
				{
					result = LocationID.ToXml(ref thisNode, "LocationID");
					if (!result)
					{
						return result;
					}
				}
				if (RoomLocationID != null)
				{
					result = RoomLocationID.ToXml(ref thisNode, "RoomLocationID");
					if (!result)
					{
						return result;
					}
				}
				foreach (var xn in _UnknownNodes) 
				{
					thisNode.Add(xn);
				}
				// The element is attached only after every member is written, so an early failure
				// leaves rootNode unchanged.
				rootNode.Add(thisNode);
			}
			catch (ArgumentException)
			{
				result = false;
			}
			return result;
		}

		/// <summary>
		/// convert xml to properties.
		/// </summary>
		public override bool FromXml(System.Xml.Linq.XElement rootNode, string name = "", bool isCopy = false, bool sendNotifications = true)
		{
			Constants.InitPropertyTypeMapping();
			if (rootNode == null)
			{
				return false;
			}
			var result = true;
			// Cleared first so that loading twice does not accumulate unknown items from the
			// earlier document.
			_UnknownAttributes.Clear();
			_UnknownNodes.Clear();
			// With notifications off, each member change is silent. One "CAudioPresence"
			// notification is raised at the end instead.
			if (!sendNotifications)
			{
				this._SendNotification = false;
			}
			var xattrarr = rootNode.Attributes();
			foreach (var xa in xattrarr)
			{
				switch (xa.Name.LocalName)
				{
					case "PresenceValue":
						if (string.IsNullOrEmpty(xa.Value) || string.IsNullOrWhiteSpace(xa.Value))
						{
							break;
						}
						PresenceValue = Convert.ToByte(xa.Value, new CultureInfo("en-US"));
						break;
					case "XmlArrayIndex":
						if (string.IsNullOrEmpty(xa.Value) || string.IsNullOrWhiteSpace(xa.Value))
						{
							break;
						}
						Convert.ToUInt32(xa.Value, new CultureInfo("en-US"));
						break;
					default:
						this._UnknownAttributes.Add(xa);
						break;
				}
			}
			var xnodarr = rootNode.Elements();
			foreach (System.Xml.Linq.XElement xn in xnodarr) 
			{
				switch(xn.Name.LocalName)
				{
					// Both the bare and the name-prefixed element forms are accepted.
					case "BaseObject":
					case "BaseObject_BaseObject":
						
						result = base.FromXml(xn, "", isCopy, sendNotifications);
						if (!result)
						{
							if (!sendNotifications) this._SendNotification = true;
							 return result;
						}
						 break;
					case "LocationID":
					case "LocationID_LocationID":
						// On a copy, this object keeps its own location paths and the ones in the
						// XML are skipped.
						if (isCopy)
						{
							break;
						}
						
						result = LocationID.FromXml(xn, "", isCopy, sendNotifications);
						if (!result)
						{
							if (!sendNotifications) this._SendNotification = true;
							 return result;
						}
						 break;
					case "RoomLocationID":
					case "RoomLocationID_LocationID":
						if (isCopy)
						{
							break;
						}
						
						result = RoomLocationID.FromXml(xn, "", isCopy, sendNotifications);
						if (!result)
						{
							if (!sendNotifications) this._SendNotification = true;
							 return result;
						}
						 break;
					default:
						this._UnknownNodes.Add(xn);
						break;
				}
			}
			if (!sendNotifications)
			{
				this._SendNotification = true;
				OnPropertyChanged("CAudioPresence"); // notify since it is false for now
			}
			return result;
		}

		/// <summary>
		/// Clear all the extra nodes hanging off all the child objects.
		/// This would be done on objects that got converted from
		/// DB2 objects to smaller objects for bandwidth optimization.
		/// </summary>
		public override void ClearExtraNodes()
		{
			// After this, ToXml emits only the known members.
			this._UnknownNodes.Clear();
			this._UnknownAttributes.Clear();
			LocationID.ClearExtraNodes();
			RoomLocationID.ClearExtraNodes();
		}

		/// <summary>
		/// VALIDATION FUNCTION FOR PresenceValue
		/// 		This function is for the primitive type where it will check
		/// 		for the minimum, maximum, increments, and readonly
		/// </summary>
		protected static bool IsValidPresenceValue(byte presencevalue)
		{
			var result = true;
			if (presencevalue < 0)
			{
				result = false;
			}
			if (presencevalue > 2)
			{
				result = false;
			}
			 else if ((presencevalue % 1 != 0) && (presencevalue != 2))
			{
				result = false;
			}
			return result;
		}

		
		/// <summary>
		/// Standard equality check for LocationID for CAudioPresence
		/// </summary>
		public bool LocationIDEquals(CLocationID other)
		{
			return LocationID.Equals(other);
		}

		/// <summary>
		/// Standard equality check for RoomLocationID for CAudioPresence
		/// </summary>
		public bool RoomLocationIDEquals(CLocationID other)
		{
			return RoomLocationID.Equals(other);
		}

		/// <summary>
		/// Finds the child object in this property.
		/// </summary>
		/// <param name="locationid"></param>
		/// <returns></returns>
		protected override CBaseObject GetObjectFromChild(CLocationID locationid)
		{
			CBaseObject result = null;
			if (result == null)
			{
				result = RoomLocationID.GetObject(locationid);
			}
			return result;
		}


		/// <summary>
		/// Finds an object within the container in the property.
		/// </summary>
		/// <param name="roomlocationid"></param>
		/// <returns></returns>
		protected override object GetRoomObjectFromChild(CLocationID roomlocationid)
		{
			object result = null;
			if (result == null)
			{
				result = LocationID.GetRoomObject(roomlocationid);
			}
			return result;
		}

		/// <summary>
		/// Constructor with location id input.
		/// </summary>
		public CAudioPresence(CLocationID locationID)
		{
			// Does not chain to the parameterless constructor, so SetDefaultValues is not run.
			// RoomLocationID keeps its field initializer, and LocationID is the passed instance
			// itself, including null.
			this.LocationID = locationID;
			ExtInitializer();
		}

		/// <summary>
		/// Extension point for additional initialization.
		/// </summary>
		public void ExtInitializer()
		{
		}
	}
}
