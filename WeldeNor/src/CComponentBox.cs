/*
 * Models a box component with a name, an opacity, a colour string, a variable array of
 * CFVDimension children, a label position and a room location, and raises PropertyChanged when
 * these are set. The generic accessors (GetValue, SetValue and their room and stack forms) look up
 * a target by location, either among the children or, for room lookups, this box itself, and then
 * read or write the three scalar properties by numeric ID or forward the call to the target.
 * Room-tree edits add, remove or locate children by comparing RoomLocationID values, and
 * SetRoomLocationNodes pushes the node path down to every child. ToXml and FromXml write and read
 * the same element layout. Attributes and elements they don't recognise are kept in
 * _UnknownAttributes and _UnknownNodes so they can be written out again.
 */
using System;
using System.Linq;
using System.Xml.Linq;
using System.ComponentModel;

namespace WeldeNor
{
	public class CComponentBox : CBaseObject, INotifyPropertyChanged
	{
		private String _Name;
		
		private Decimal _Opacity;
		
		private String _Color;
		
		/// <summary>
		/// Backing array for FVDimensions; structural edits below replace or resize it directly, so
		/// they raise no PropertyChanged.
		/// </summary>
		private CFVDimension[] _FVDimensions;
		
		/// <summary>
		/// Mirrors _FVDimensions.Length after every array change and is the loop bound in ToXml;
		/// FromXml reads it from the "_FVDimensionsCount" attribute before sizing the array.
		/// </summary>
		private UInt32 _FVDimensionsCount;
		
		/// <summary>
		/// Name and Color start as null, so assigning the empty string here passes the setters'
		/// equality check and stores it; the array starts empty and SetDefaultValues then sets
		/// Opacity to 1.0.
		/// </summary>
		public CComponentBox() : base()
		{
			Name = String.Empty;
			Color = String.Empty;
			_FVDimensionsCount = 0;
			FVDimensions = new CFVDimension[_FVDimensionsCount];
			SetDefaultValues();
		}
		
		/// <summary>
		/// Builds a deep copy: this() sets defaults first, then SetValues copies the source's
		/// fields over them.
		/// </summary>
		public CComponentBox(CComponentBox componentbox) : this()
		{
			SetValues(componentbox);
		}
		
		/// <summary>
		/// Runs ToXml on the default-initialised instance, so rootNode gains one child element that
		/// describes a default box; nothing is read from rootNode.
		/// </summary>
		public CComponentBox(ref XElement rootNode, string name = "") : this()
		{ 
			ToXml(ref rootNode, name, 0);
		}
		
		public override Constants.EDataType DataType => Constants.EDataType.ComponentBox;
		
		public virtual String Name 
		{
			get => _Name;
		
			// Assigning the current value returns without notifying; a value IsValidName rejects
			// (null or over 64 characters) leaves _Name unchanged but still raises
			// PropertyChanged.
			set
			{
				if (value == _Name)
					return;

				var newValue = value;
	
				if (IsValidName(newValue))
				{
					_Name = newValue;
				}
				OnPropertyChanged(nameof(Name));
			}
		}
		
		public virtual Decimal Opacity 
		{
			get => _Opacity;
		
			// The equality check runs before clamping, so out-of-range input is clamped and then
			// validated. Example: 1.7 becomes 1.0 and is stored; 0.25 passes the clamp but fails
			// IsValidOpacity (250 % 100 = 50), so the old value stays and a notification is still
			// raised.
			set
			{
				if (value == _Opacity)
					return;

				var newValue = value;
	if(newValue > 1.0M)
	{
		newValue = 1.0M;
	}
	if(newValue < 0.0M)
	{
		newValue = 0.0M;
	}

				if (IsValidOpacity(newValue))
				{
					_Opacity = newValue;
				}
				OnPropertyChanged(nameof(Opacity));
			}
		}
		
		public virtual String Color 
		{
			get => _Color;
		
			// Same pattern as Name: a null or longer-than-10-character value is rejected silently,
			// and PropertyChanged still fires.
			set
			{
				if (value == _Color)
					return;

				var newValue = value;
	
				if (IsValidColor(newValue))
				{
					_Color = newValue;
				}
				OnPropertyChanged(nameof(Color));
			}
		}
		
		public CFVDimension[] FVDimensions 
		{
			get => _FVDimensions;
		
			// A null array is ignored without notification; otherwise the given array is stored by
			// reference and the count is resynchronised from its length.
			set
			{
				if (value == null)
					return;

				_FVDimensions = value;
				_FVDimensionsCount = (UInt32) value.Length;
	
				OnPropertyChanged(nameof(FVDimensions));
			}
		}
		
		
		/// <summary>
		/// No null or equality check here, so every assignment raises PropertyChanged; several
		/// methods below call members on LabelPosition and need it non-null.
		/// </summary>
		public CFVDimension LabelPosition
		{
			get => _LabelPosition;
			set
			{
			   _LabelPosition = value;
			   OnPropertyChanged(nameof(LabelPosition));
			}
		}
		
		public CLocationID RoomLocationID
		{
			get => _RoomLocationID;
			set
			{
			   _RoomLocationID = value;
			   OnPropertyChanged(nameof(RoomLocationID));
			}
		}
		
		/// <summary>
		/// Initialised at declaration so the object exists before the constructor body calls
		/// SetDefaultValues on it.
		/// </summary>
		private CFVDimension _LabelPosition = new CFVDimension();
		
		private CLocationID _RoomLocationID = new CLocationID();
		
		/// <summary>
		/// Static metadata for each scalar property. The PropertyID values 0, 291 and 292 are the
		/// IDs the GetValue and SetValue switches use, and NameMax and ColorMax equal the length
		/// limits in IsValidName and IsValidColor.
		/// </summary>
		public static uint NameMax => 64; 
		public static uint NameMin => 0; 
		public static string NameDefault => ""; 
		public static uint NameIncrement => 1; 
		public static byte NamePrecision => 1; 
		public static bool NameReadOnly => false; 
		public static uint NameArrayCount => 0; 
		public static string NameDescription => "Name is the user defined name that will be given to an object."; 
		public static uint NamePropertyID => 0; 
		public static decimal OpacityMax => 1.0M; 
		public static decimal OpacityMin => 0.0M; 
		public static decimal OpacityDefault => 1.0M; 
		public static decimal OpacityIncrement => 0.1M; 
		public static byte OpacityPrecision => 1; 
		public static bool OpacityReadOnly => false; 
		public static uint OpacityArrayCount => 0; 
		public static string OpacityDescription => "Opacity is used to describe the opacity of a color"; 
		public static uint OpacityPropertyID => 291; 
		public static uint ColorMax => 10; 
		public static uint ColorMin => 0; 
		public static string ColorDefault => ""; 
		public static uint ColorIncrement => 1; 
		public static byte ColorPrecision => 1; 
		public static bool ColorReadOnly => false; 
		public static uint ColorArrayCount => 0; 
		public static string ColorDescription => "Color will store the color value as a string. Example: ffddee99"; 
		public static uint ColorPropertyID => 292; 
		
		/// <summary>
		/// The array is recreated with length 0, so the loop body never runs; LabelPosition and
		/// RoomLocationID are reset in place rather than replaced.
		/// </summary>
		public override void SetDefaultValues()
		{
			base.SetDefaultValues();
			
			Name = ""; 
			Opacity = 1.0M; 
			Color = ""; 
			_FVDimensionsCount = 0;
			FVDimensions = new CFVDimension[_FVDimensionsCount];
			for (int i = 0; i < _FVDimensions.Length; i++)
			{
				FVDimensions[i] = new CFVDimension();
				FVDimensions[i].SetDefaultValues();
				FVDimensions[i].ObjectIndex = (uint) i;
			}
			LabelPosition.SetDefaultValues();
			RoomLocationID.SetDefaultValues();
		}
		
		/// <summary>
		/// Objects that are not a CComponentBox are ignored. Children in FVDimensions are
		/// deep-copied into a new array, while LabelPosition and RoomLocationID keep their own
		/// instances and copy values in.
		/// </summary>
		public override void SetValues(CBaseObject obj)
		{
			if (obj == null || !(obj is CComponentBox))
				return;
			var tempobj = (CComponentBox) obj;
			base.SetValues(tempobj);
			
			Name = tempobj.Name;
			Opacity = tempobj.Opacity;
			Color = tempobj.Color;
			FVDimensions = new CFVDimension[tempobj.FVDimensions.Length];
			for (Int32 i = 0; i < FVDimensions.Length; i++)
				FVDimensions[i] = new CFVDimension(tempobj.FVDimensions[i]); 
			LabelPosition.SetValues(tempobj.LabelPosition);
			RoomLocationID.SetValues(tempobj.RoomLocationID);
		}
		
		/// <summary>
		/// Equality requires base equality plus matching scalars, an element-wise match of the
		/// FVDimensions arrays in the same order, and equal label and room location objects.
		/// </summary>
		public override bool Equals(object other)
        {
            CComponentBox obj = other as CComponentBox;
 
           return (obj != null &&
                base.Equals(other) &&
                   this.Name == obj.Name &&
                   this.Opacity == obj.Opacity &&
                   this.Color == obj.Color &&
                   this.FVDimensionsEquals(obj._FVDimensions) &&
                   this.LabelPosition.Equals(obj.LabelPosition) &&
                   this.RoomLocationID.Equals(obj.RoomLocationID));
        }
		
		/// <summary>
		/// Only the base hash is used, so the fields declared here do not affect the hash code.
		/// </summary>
		public override int GetHashCode()
 		{
			return base.GetHashCode();
 		}
		
		/// <summary>
		/// Checks the scalar properties against the same rules as their setters; the children in
		/// FVDimensions are not validated here.
		/// </summary>
		public override bool IsValid()
		{
	        return base.IsValid() && IsValidName(this.Name) && IsValidOpacity(this.Opacity) && IsValidColor(this.Color);
		}
		
		public override CBaseObject GetObject(CLocationID locationid)
		{
			return GetObjectFromChild(locationid);
		}
		
		/// <summary>
		/// Returns true when GetObject finds a target and its SetValues is called; whether the copy
		/// took effect depends on the target's SetValues, which for a CComponentBox ignores objects
		/// of another type.
		/// </summary>
		public override bool SetObject(CLocationID locationid, CBaseObject obj)
		{
			bool returnVal = false;
			
			if (locationid == null)
				return false;
			
			var tempobj = GetObject(locationid);
			if(tempobj != null)
			{
				tempobj.SetValues(obj);
				returnVal = true;
			}

			return returnVal;
		}
		
		/// <summary>
		/// A matching RoomLocationID on this box copies obj into the box itself; otherwise the
		/// first match found by GetRoomObject receives the values.
		/// </summary>
		public override bool SetRoomObject(CLocationID roomlocationid, CBaseObject obj)
		{
			bool returnVal = false;
			
			if (roomlocationid == null)
				return false;

			if (this.RoomLocationID.Equals(roomlocationid))
			{
				this.SetValues(obj);
				returnVal = true;
			}
			else
			{
				var tempobj = GetRoomObject(roomlocationid);
				if(tempobj != null)
				{
					tempobj.SetValues(obj);
					returnVal = true;
				}

			}
			return returnVal;
		}
		
		/// <summary>
		/// GetObject searches only the children. When the found object is a CComponentBox, the
		/// switch returns this instance's Name, Opacity or Color, and any other property ID yields
		/// null. Every other target type answers the call itself through dynamic dispatch.
		/// </summary>
		public override object GetValue(CLocationID locationid, uint propertyid)
		{
			object returnObj = null;


			dynamic tempobj = GetObject(locationid);
			if (tempobj != null)
			{
				if(tempobj is CComponentBox)
				{
					switch(propertyid)
					{
					
					case 0:
						returnObj = this.Name;
						break;
					case 291:
						returnObj = this.Opacity;
						break;
					case 292:
						returnObj = this.Color;
						break;
					}
				}
				else
				{
					returnObj = tempobj.GetValue(locationid, propertyid);
				}
			}
			
			return returnObj;
		}
		
		/// <summary>
		/// GetRoomObject returns this box when the room location matches, so this is the path that
		/// reads the box's own properties by room ID.
		/// </summary>
		public override object GetRoomValue(CLocationID roomlocationid, uint propertyid)
		{
			object returnObj = null;
			
			dynamic tempobj = GetRoomObject(roomlocationid);
			if(tempobj != null)
			{
				if(tempobj is CComponentBox)
				{
					switch(propertyid)
					{
					

					case 0:
						returnObj = this.Name;
						break;
					case 291:
						returnObj = this.Opacity;
						break;
					case 292:
						returnObj = this.Color;
						break;
					}
				}
				else
				{
					returnObj = tempobj.GetRoomValue(roomlocationid, propertyid);
				}
			}
			
			return returnObj;
		}
		
		public override object GetStackValue(CLocationID stacklocationid, uint propertyid)
		{
			object returnObj = null;
			
			dynamic tempobj = GetStackObject(stacklocationid);
			if(tempobj != null)
			{
				if(tempobj is CComponentBox)
				{
					switch(propertyid)
					{
				
					case 0:
						returnObj = this.Name;
						break;					
					case 291:
						returnObj = this.Opacity;
						break;					
					case 292:
						returnObj = this.Color;
						break;					
					}
				}
				else
				{
					returnObj = tempobj.GetStackValue(stacklocationid, propertyid);
				}
			}
			
			return returnObj;
		}
		
		/// <summary>
		/// Values are converted with en-US culture, so "0.5" parses with a dot decimal separator
		/// regardless of the machine's locale. A recognised ID returns true even when the setter
		/// then rejects the value, and unrecognised IDs go to the base class.
		/// </summary>
		public override bool SetValue(CLocationID locationid, uint propertyid, object value)
		{
			bool returnVal = false;
			
			dynamic tempobj = GetObject(locationid);
			if(tempobj != null)
			{
				if(tempobj is CComponentBox)
				{
					switch(propertyid)
					{
					
					case 0:
						this.Name = Convert.ToString(value, new System.Globalization.CultureInfo("en-US"));
						returnVal = true;
						break;
					case 291:
						// Convert.ToDecimal throws on non-numeric input such as "abc"; the
						// exception is not caught here.
						this.Opacity = Convert.ToDecimal(value, new System.Globalization.CultureInfo("en-US"));
						returnVal = true;
						break;
					case 292:
						this.Color = Convert.ToString(value, new System.Globalization.CultureInfo("en-US"));
						returnVal = true;
						break;
					default:
						returnVal = base.SetValue(locationid, propertyid, value);
						break;
					}
				}
				else
				{
					returnVal = tempobj.SetValue(locationid, propertyid, value);
				}
			}
			
			return returnVal;
		}
		
		public override bool SetRoomValue(CLocationID roomlocationid, uint propertyid, object value)
		{
			bool returnVal = false;
			
			dynamic tempobj = GetRoomObject(roomlocationid);
			if(tempobj != null)
			{
				if(tempobj is CComponentBox)
				{
					switch(propertyid)
					{
					
					case 0:
						this.Name = Convert.ToString(value, new System.Globalization.CultureInfo("en-US"));
						returnVal = true;
						break;
					case 291:
						this.Opacity = Convert.ToDecimal(value, new System.Globalization.CultureInfo("en-US"));
						returnVal = true;
						break;
					case 292:
						this.Color = Convert.ToString(value, new System.Globalization.CultureInfo("en-US"));
						returnVal = true;
						break;
					default:
						returnVal = base.SetRoomValue(roomlocationid, propertyid, value);
						break;
					}
				}
				else
				{
					returnVal = tempobj.SetRoomValue(roomlocationid, propertyid, value);
				}
			}
			
			return returnVal;
		}
		
		public override bool SetStackValue(CLocationID stacklocationid, uint propertyid, object value)
		{
			bool returnVal = false;
			
			dynamic tempobj = GetStackObject(stacklocationid);
			if(tempobj != null)
			{
				if(tempobj is CComponentBox)
				{
					switch(propertyid)
					{
					
					case 0:
						this.Name = Convert.ToString(value, new System.Globalization.CultureInfo("en-US"));
						returnVal = true;
						break;
					case 291:
						this.Opacity = Convert.ToDecimal(value, new System.Globalization.CultureInfo("en-US"));
						returnVal = true;
						break;
					case 292:
						this.Color = Convert.ToString(value, new System.Globalization.CultureInfo("en-US"));
						returnVal = true;
						break;
					default:
						returnVal = base.SetStackValue(stacklocationid, propertyid, value);
						break;
					}
				}
				else
				{
					returnVal = tempobj.SetStackValue(stacklocationid, propertyid, value);
				}
			}
			
			return returnVal;
		}

		/// <summary>
		/// The clone is a deep copy made by the copy constructor, including new CFVDimension
		/// instances.
		/// </summary>
		public override CBaseObject Clone()
		{
			return new CComponentBox(this);
		}
		
		/// <summary>
		/// The search order is this box, then each FVDimensions entry in array order, then
		/// LabelPosition; the first non-null result wins. RoomLocationID itself is not searched.
		/// </summary>
		public override CBaseObject GetRoomObject(CLocationID locationid)
		{
			CBaseObject returnObj = null;
			
			if(this.RoomLocationID.Equals(locationid))
			{
				returnObj = this;
			}
			else
			{

				if (returnObj == null)
				{
					foreach(CFVDimension obj in this._FVDimensions)
					{
						returnObj = obj.GetRoomObject(locationid);
						if (returnObj != null)
							break;
					}
				}

				if (returnObj == null) 
					returnObj = LabelPosition.GetRoomObject(locationid);

			}

			return returnObj;
		}
		
		/// <summary>
		/// When this box is the parent and obj is an FVDimension, a copy is appended, and its room
		/// path is built from this box's IDNode path. If this box is the parent but obj has another
		/// type, the result is false and children are not searched. Otherwise children are tried in
		/// order until one accepts.
		/// </summary>
		public override bool SetRoomObjectByParent(CLocationID parentlocationid, CBaseObject obj)
		{
			bool returnVal = false;
			
			if (obj == null)
				return false;
			
			if(this.RoomLocationID.Equals(parentlocationid))
			{

					if (!returnVal && obj.DataType == Constants.EDataType.FVDimension)
					{
						// Example: with 2 entries the array grows to 3, and the copy goes into
						// index 2, the last slot.
						Array.Resize(ref this._FVDimensions, _FVDimensions.Count() + 1);
						this._FVDimensions[this._FVDimensions.Count() - 1] = new CFVDimension((CFVDimension) obj);
						this._FVDimensions[this._FVDimensions.Count() - 1].SetRoomLocationNodes(this.RoomLocationID.IDNode, true, true);
						this._FVDimensionsCount = (UInt32)this._FVDimensions.Length;
						returnVal = true;
					}

			}
			else
			{

				if (!returnVal)
				{
					foreach(CFVDimension fvdimension in _FVDimensions)
					{
						returnVal = fvdimension.SetRoomObjectByParent(parentlocationid, obj);
						this._FVDimensionsCount = (UInt32)this._FVDimensions.Length;
						if (returnVal)
							break;
					}

				}

				if (!returnVal)
					returnVal = LabelPosition.SetRoomObjectByParent(parentlocationid, obj);
		
			}
	
			return returnVal;
		}
		
		/// <summary>
		/// When this box is the parent, every FVDimensions entry whose RoomLocationID equals
		/// rmlocationid is filtered out, so duplicates are all removed together; otherwise removal
		/// is delegated to children until one succeeds.
		/// </summary>
		public override bool RemoveRoomObject(CLocationID parentlocationid, CLocationID rmlocationid)
		{
			bool returnVal = false;
			
			if(this.RoomLocationID.Equals(parentlocationid))
			{
				if (_FVDimensions.Any(x => x.RoomLocationID.Equals(rmlocationid)))
				{
					this._FVDimensions = this._FVDimensions.Where(x => !x.RoomLocationID.Equals(rmlocationid)).Select(y => y).ToArray();
					this._FVDimensionsCount = (UInt32) this._FVDimensions.Length;
					returnVal = true;
				}
			}
			else
			{

				if (!returnVal)
				{
					foreach(CFVDimension obj in this._FVDimensions)
					{
						returnVal = obj.RemoveRoomObject(parentlocationid, rmlocationid);
						if (returnVal)
							break;
					}

				}

				if (!returnVal)
					returnVal = LabelPosition.RemoveRoomObject(parentlocationid, rmlocationid);
		
			}
	
			return returnVal;
		}
		
		/// <summary>
		/// With addNode true, this box's node (ObjectIndex and DataType) is appended to a copy of
		/// the incoming path. Example: a 2-node path becomes 3 nodes. That path becomes this
		/// RoomLocationID and the base path for every child. FVDimensions receive addParentNode
		/// true and LabelPosition receives false.
		/// </summary>
		public override void SetRoomLocationNodes(CIDNode [] nodes, bool addNode = true, bool addParentNode = false)
		{
			if (nodes == null)
				return;
			
			CIDNode[] tempNode = nodes;
			
			if (addNode)
			{
				var tempListNode = tempNode.ToList();
				tempListNode.Add(new CIDNode{ObjectID = this.ObjectIndex, Type = (UInt32) this.DataType});
				tempNode = tempListNode.ToArray();
			}
			
			this.RoomLocationID.IDNode = tempNode;
			
			foreach(var obj in _FVDimensions)
			{
				if (obj != null)
					obj.SetRoomLocationNodes(tempNode, true, true);
			}
			LabelPosition.SetRoomLocationNodes(tempNode, true, false);
		}
		
		/// <summary>
		/// The stack path is passed to the children unchanged; this box records no stack location
		/// of its own.
		/// </summary>
		public override void SetStackLocationNodes(CIDNode [] nodes, bool addNode = true)
		{
			if (nodes == null)
				return;
			
			foreach(var obj in _FVDimensions)
			{
				if (obj != null)
					obj.SetStackLocationNodes(nodes, addNode);
			}
			LabelPosition.SetStackLocationNodes(nodes, addNode);
		}
		
		/// <summary>
		/// Only children are searched, FVDimensions first, then LabelPosition, so this box itself
		/// is never returned.
		/// </summary>
		public override CBaseObject GetStackObject(CLocationID locationid)
		{
			CBaseObject returnObj = null;
			

			if (returnObj == null)
			{
				foreach(CFVDimension obj in this._FVDimensions)
				{
					returnObj = obj.GetStackObject(locationid);
					if (returnObj != null)
						break;
				}
			}

			if (returnObj == null) 
				returnObj = LabelPosition.GetStackObject(locationid);

			return returnObj;
		}
		
		/// <summary>
		/// Returns false whether or not stacklocationid is null.
		/// </summary>
		public override bool SetStackObject(CLocationID stacklocationid, CBaseObject obj)
		{
			bool returnVal = false; 
			
			if (stacklocationid == null)
				return false;

			return returnVal;
		}
		
		/// <summary>
		/// The base class runs first, then each child. Last, if this box's own room location
		/// matches, it is replaced with a fresh CLocationID, which raises PropertyChanged.
		/// </summary>
		public override void RemoveObjectAndChildren(CLocationID locationid, bool exactMatch = false)
		{
			if (locationid == null)
				return;
			base.RemoveObjectAndChildren(locationid, exactMatch);
			
			for(int i = 0; i < FVDimensions.Length; i++)
				FVDimensions[i].RemoveObjectAndChildren(locationid, exactMatch);
				
			LabelPosition.RemoveObjectAndChildren(locationid, exactMatch);
				
			if (this.RoomLocationID.Equals(locationid))
				this.RoomLocationID = new CLocationID();
			
		}
		
		/// <summary>
		/// The direct casts throw InvalidCastException for a wrong type. "Opacity" needs a boxed
		/// decimal, so a boxed double fails. Recognised names return true even when the setter
		/// rejects the value.
		/// </summary>
		public override bool SetObjectProperty(string name, object obj)
		{
			bool rslt = true;
			switch(name)
			{
			
				case "Name":
					Name = (String) obj;
					break;
				case "Opacity":
					Opacity = (Decimal) obj;
					break;
				case "Color":
					Color = (String) obj;
					break;
				case "FVDimensions":
					FVDimensions = (CFVDimension[]) obj;
					break;
				case "LabelPosition":
					LabelPosition = (CFVDimension) obj;
					break;
				case "RoomLocationID":
					RoomLocationID = (CLocationID) obj;
					break;
				default:
				{
					rslt = base.SetObjectProperty(name, obj);
				} break;
			}
			return rslt;
		}
		
		/// <summary>
		/// Array and object properties are returned by reference, so changes made through them
		/// affect this box without notification.
		/// </summary>
		public override object GetObjectProperty(string name)
		{
			switch(name)
			{
			
				case "Name":
					return Name;
				case "Opacity":
					return Opacity;
				case "Color":
					return Color;
				case "FVDimensions":
					return FVDimensions;
				case "LabelPosition":
					return LabelPosition;
				case "RoomLocationID":
					return RoomLocationID;
				default:
					return base.GetObjectProperty(name);
			}
		}

		
		/// <summary>
		/// Example: name "Box" gives element "Box_ComponentBox", and an empty name gives
		/// "ComponentBox". The element is built separately and added to rootNode only after every
		/// part succeeds, so a failure leaves rootNode unchanged. An ArgumentException is turned
		/// into a false result.
		/// </summary>
		public override bool ToXml(ref XElement rootNode, string name = "", uint index = 0)
		{
			if (rootNode == null)
				return false;
			bool returnVal = false;
			try
			{
				var tempRootNode = new XElement(string.IsNullOrEmpty(name) ? "ComponentBox" : "" + name + "_ComponentBox");
				tempRootNode.SetAttributeValue("XmlArrayIndex", index);
				returnVal = base.ToXml(ref tempRootNode);
				if (!returnVal)
					return returnVal;
				tempRootNode.SetAttributeValue("Name", Name); 
				tempRootNode.SetAttributeValue("Opacity", Opacity); 
				tempRootNode.SetAttributeValue("Color", Color); 
				
				// Attributes kept from the last FromXml are written back so unrecognised data
				// survives a round trip.
				foreach(var unknownAttr in _UnknownAttributes)
				{
					tempRootNode.SetAttributeValue(unknownAttr.Name, unknownAttr.Value);
				}

				// The count is written even for null entries, which are skipped, so the file can
				// list fewer children than the count; FromXml lowers the count to the number of
				// child elements.
				tempRootNode.SetAttributeValue("_FVDimensionsCount", _FVDimensionsCount); 
				if (_FVDimensionsCount > 0)
				{
					var arrNode = new XElement("FVDimensions");
					for (UInt32 i = 0; i < _FVDimensionsCount; i++)
					{
						if (FVDimensions[i] != null)
						{
							returnVal = FVDimensions[i].ToXml(ref arrNode, "FVDimensions", i);
							if (!returnVal)
								return returnVal;
						}
					}
										tempRootNode.Add(arrNode);
				}
				if (LabelPosition != null)
				{
					returnVal = LabelPosition.ToXml(ref tempRootNode, "LabelPosition");
					if (!returnVal)
						return returnVal;
				}
				if (RoomLocationID != null)
				{
					returnVal = RoomLocationID.ToXml(ref tempRootNode, "RoomLocationID");
					if (!returnVal)
						return returnVal;
				}
				
				foreach (var unknownNode in _UnknownNodes)
				{
					tempRootNode.Add(unknownNode);
				}

				rootNode.Add(tempRootNode);
			
			}
			catch (ArgumentException)
			{
				returnVal = false;
			}
			return returnVal;

		}
		
		/// <summary>
		/// Constants.InitPropertyTypeMapping runs first, and the unknown-data lists are cleared so
		/// repeated loads do not accumulate. With sendNotifications false, setter notifications are
		/// suppressed during the load and replaced by one "CComponentBox" notification at the end.
		/// </summary>
		public override bool FromXml(XElement rootNode, string name = "", bool isCopy = false, bool sendNotifications = true)
		{
			Constants.InitPropertyTypeMapping();
			if (rootNode == null)
				return false;
			bool returnVal = true;
			uint arrayindex = 0;
	
			_UnknownAttributes.Clear();
			_UnknownNodes.Clear();

			if (!sendNotifications)
				_SendNotification = false;

			// All attributes are read before any element, so _FVDimensionsCount is known when the
			// FVDimensions element is sized. Blank or whitespace values leave the current value,
			// and isCopy keeps the current Name.
			foreach(var attribute in rootNode.Attributes())
			{
				switch (attribute.Name.LocalName)
				{
				
					case "Name":
						if (!isCopy && !string.IsNullOrEmpty(attribute.Value) && !string.IsNullOrWhiteSpace(attribute.Value))		
							Name = Convert.ToString(attribute.Value, new System.Globalization.CultureInfo("en-US"));
						break;
					case "Opacity":
						if (!string.IsNullOrEmpty(attribute.Value) && !string.IsNullOrWhiteSpace(attribute.Value))		
							Opacity = Convert.ToDecimal(attribute.Value, new System.Globalization.CultureInfo("en-US"));
						break;
					case "Color":
						if (!string.IsNullOrEmpty(attribute.Value) && !string.IsNullOrWhiteSpace(attribute.Value))		
							Color = Convert.ToString(attribute.Value, new System.Globalization.CultureInfo("en-US"));
						break;
					case "_FVDimensionsCount":
						if (!string.IsNullOrEmpty(attribute.Value) && !string.IsNullOrWhiteSpace(attribute.Value))		
							_FVDimensionsCount = Convert.ToUInt32(attribute.Value, new System.Globalization.CultureInfo("en-US"));
						break;
					case "XmlArrayIndex":
						if (!string.IsNullOrEmpty(attribute.Value) && !string.IsNullOrWhiteSpace(attribute.Value))		
							arrayindex = Convert.ToUInt32(attribute.Value, new System.Globalization.CultureInfo("en-US"));
						break;
					default:
						_UnknownAttributes.Add(attribute);
						break;
				}
			}
			
			foreach(var node in rootNode.Elements())
			{
				// Elements() yields element nodes only, so text and comment nodes are skipped.
				var element = node;
				switch (element.Name.LocalName)
				{
				

					case "BaseObject":
						returnVal = base.FromXml(element, "", isCopy, sendNotifications);
						if (!returnVal)
							return returnVal;
						break;
					case "BaseObject_BaseObject":
						returnVal = base.FromXml(element, "", isCopy, sendNotifications);
						if (!returnVal)
							return returnVal;
						break;
					case "FVDimensions":
					case "FVDimensions_FVDimension":
							// The element count caps the attribute count. Example: the attribute
							// says 5 but 3 children exist, so the array is resized to 3. If the
							// attribute is absent the count keeps its previous value, 0 after
							// defaults, so the array becomes empty and every child is skipped.
							var FVDimensionsElementCount = (UInt32) element.Elements().Count();
							if (_FVDimensionsCount > FVDimensionsElementCount)
								_FVDimensionsCount = FVDimensionsElementCount;
							if (FVDimensions.Length != _FVDimensionsCount)
							Array.Resize(ref this._FVDimensions, (int)_FVDimensionsCount);
							foreach(var FVDimensionsNode in element.Elements())
							{
								var FVDimensionsElement = FVDimensionsNode;
								switch(FVDimensionsElement.Name.LocalName)
								{
									case "FVDimensions":
									case "FVDimensions_FVDimension":
										// Each child must carry an XmlArrayIndex attribute.
										// Indexes at or beyond the array length are ignored, and
										// slots left empty by Array.Resize get a new CFVDimension
										// before loading.
										arrayindex = Convert.ToUInt32(FVDimensionsElement.Attributes("XmlArrayIndex").FirstOrDefault().Value, new System.Globalization.CultureInfo("en-US"));
										if (arrayindex >= FVDimensions.Length)
											break;
										if (FVDimensions[arrayindex] == null)
											FVDimensions[arrayindex] = new CFVDimension();
										returnVal = FVDimensions[arrayindex].FromXml(FVDimensionsElement, "", isCopy, sendNotifications);
										if (!returnVal)
											return returnVal;
										break;
									default:
										_UnknownNodes.Add(FVDimensionsElement);
										break;
								}
							}
						break;
					case "LabelPosition":
						returnVal = LabelPosition.FromXml(element, "", isCopy, sendNotifications);
						if (!returnVal)
							return returnVal;
						break;
					case "LabelPosition_FVDimension":
						returnVal = LabelPosition.FromXml(element, "", isCopy, sendNotifications);
						if (!returnVal)
							return returnVal;
						break;
					case "RoomLocationID":
						// A copy keeps its own room location, so the stored RoomLocationID is
						// skipped.
						if (isCopy)
							continue;
						returnVal = RoomLocationID.FromXml(element, "", isCopy, sendNotifications);
						if (!returnVal)
							return returnVal;
						break;
					case "RoomLocationID_LocationID":
						if (isCopy)
							continue;
						returnVal = RoomLocationID.FromXml(element, "", isCopy, sendNotifications);
						if (!returnVal)
							return returnVal;
						break;
					default:
						_UnknownNodes.Add(element);
						break;
				}
			}
			
			if(!sendNotifications)
			{
				_SendNotification = true;
				OnPropertyChanged("CComponentBox");
			}
			
			return returnVal;
		}
		
		/// <summary>
		/// Clears the preserved unknown data here and in LabelPosition and RoomLocationID; entries
		/// in FVDimensions are not visited.
		/// </summary>
		public override void ClearExtraNodes()
		{
			_UnknownNodes.Clear();
			_UnknownAttributes.Clear();
			LabelPosition.ClearExtraNodes();
			RoomLocationID.ClearExtraNodes();
		}
		
		/// <summary>
		/// Accepts any non-null string up to 64 characters, the empty string included.
		/// </summary>
		protected static bool IsValidName(string name)
		{
			var isValid = true;
			if(name == null || name.Length < 0 || name.Length > 64)
				isValid = false;
			return isValid;
		}

		/// <summary>
		/// Opacity is scaled by 1000 and rounded by Convert.ToInt64, which rounds to the nearest
		/// even integer at a tie. It must fall in 0..1000 and be a multiple of 100. Example: 0.3
		/// gives 300 and is valid, 0.35 gives 350 and is invalid, and 0.3004 gives 300.4, rounds to
		/// 300 and is accepted unrounded.
		/// </summary>
		protected static bool IsValidOpacity(decimal opacity)
		{
			var isValid = true;
			if (Convert.ToInt64(opacity * 1000) < Convert.ToInt64(0.000M) 
			     || Convert.ToInt64(opacity * 1000) > Convert.ToInt64(1000.000M))
				isValid = false;

			else if (Convert.ToInt64(opacity * 1000) % Convert.ToInt64(100.000M) != 0 
			         && (opacity != 1.0M))
			    isValid = false;
			return isValid;
		}
		
		/// <summary>
		/// Accepts any non-null string up to 10 characters, enough for the 8-character example in
		/// ColorDescription.
		/// </summary>
		protected static bool IsValidColor(string color)
		{
			var isValid = true;
			if(color == null || color.Length < 0 || color.Length > 10)
				isValid = false;
			return isValid;
		}
		


		/// <summary>
		/// Rebuilds the array at the current count with fresh default entries, with no
		/// notification.
		/// </summary>
		private void SetFVDimensionsArray()
		{
			_FVDimensions = new CFVDimension[_FVDimensionsCount];
			for (uint i = 0; i < _FVDimensionsCount; i++)
			{
				_FVDimensions[i] = new CFVDimension();
			}
		}
		/// <summary>
		/// Returns false for null or a length mismatch and true for two empty arrays; otherwise
		/// entries are compared pairwise in index order.
		/// </summary>
		public bool FVDimensionsEquals(CFVDimension[] other)
		{
			bool objsEqual = true;
			if (other == null || FVDimensions.Length != other.Length)
				return false;
			for (int i = 0; i < other.Length; i++)
			{
				    objsEqual = FVDimensions[i].Equals(other[i]);
				    if (!objsEqual)
				        break;
			}
			return objsEqual;
		}
		public bool LabelPositionEquals(CFVDimension other)
		{
			return this.LabelPosition.Equals(other);
		}
		public bool RoomLocationIDEquals(CLocationID other)
		{
			return this.RoomLocationID.Equals(other);
		}

		/// <summary>
		/// Search order is FVDimensions in index order, then LabelPosition, then RoomLocationID;
		/// this box itself is never returned.
		/// </summary>
		protected override CBaseObject GetObjectFromChild(CLocationID locationid)
		{
			CBaseObject returnObj = null;
			
			
			if(returnObj == null)
			{
				for(int i=0; i < _FVDimensions.Length; i++)
				{

					returnObj = FVDimensions[i].GetObject(locationid);
					if(returnObj != null)
						break;
				}
			}
			if (returnObj == null)
				returnObj = LabelPosition.GetObject(locationid);
			
			if (returnObj == null)
			{
				returnObj = RoomLocationID.GetObject(locationid);
				return returnObj;
			}

			return returnObj;
		}
		
		/// <summary>
		/// Unlike GetRoomObject, this never returns the box itself; only FVDimensions and then
		/// LabelPosition are searched.
		/// </summary>
		protected override object GetRoomObjectFromChild(CLocationID roomlocationid)
		{
			object returnObj = null;

			
			if(returnObj == null)
			{
				for(int i = 0; i < _FVDimensions.Length; i++)
				{

					returnObj = FVDimensions[i].GetRoomObject(roomlocationid);
					if(returnObj != null)
						break;
				}
			}
			if (returnObj == null)
				returnObj = LabelPosition.GetRoomObject(roomlocationid);
			
			return returnObj;
		}
	}
}
