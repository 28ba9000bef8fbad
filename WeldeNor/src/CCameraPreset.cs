/*
 * Holds a camera preset (an enabled flag, a name, a hex payload string, and two location
 * identifiers) and lets a tree of CBaseObject nodes read and write it by location path and numeric
 * property ID. Property setters check values against static limits and raise change notifications,
 * and the Meta Data block exposes those limits and IDs to callers. Lookups match the caller's
 * CLocationID against this object's own node path, so SetLocationNodes must run before path-based
 * access or SetRoomLocationNodes works. ToXml and FromXml round-trip the object and keep any
 * unrecognised attributes and child elements so they are written back out.
 */
using System;
using System.Linq;
using System.Xml.Linq;
using System.ComponentModel;
using System.Globalization;

namespace WeldeNor
{
	public class CCameraPreset : CBaseObject, INotifyPropertyChanged
	{
		#region Fields
		private bool _IsEnabled;
		private string _Name;
		private string _HexString;
		private CLocationID _RoomLocationID = new CLocationID();
		private CLocationID _LocationID = new CLocationID();
		#endregion

		#region Properties
		/// <summary>
		/// Identifies this object's kind to generic code; SetLocationNodes writes the same value
		/// into the node it appends.
		/// </summary>
		public override Constants.EDataType DataType { get { return Constants.EDataType.CameraPreset; } }
		public virtual bool IsEnabled	
		{
			get { return _IsEnabled; }
			// A value equal to the current one returns at once with no notification. A value that
			// fails validation leaves the field unchanged but still raises PropertyChanged, so
			// listeners may see a notification for a value that was not stored.
			set {
				if(value == _IsEnabled) return;
				bool val = value;
				if(IsValidIsEnabled(val)) 
				{
					_IsEnabled = val;
				}
				OnPropertyChanged("IsEnabled");
			}	
		}
		public virtual string Name	
		{
			get { return _Name; }
			// Same pattern as IsEnabled: for example, a 65-character name fails IsValidName, so
			// _Name keeps its old value, yet "Name" is still announced.
			set {
				if(value == _Name) return;
				string val = value;
				if(IsValidName(val)) 
				{
					_Name = val;
				}
				OnPropertyChanged("Name");
			}	
		}
		public virtual string HexString	
		{
			get { return _HexString; }
			// Length is limited to 0..HexStringMax (8192) characters; the content is not checked
			// for hex digits.
			set {
				if(value == _HexString) return;
				string val = value;
				if(IsValidHexString(val)) 
				{
					_HexString = val;
				}
				OnPropertyChanged("HexString");
			}	
		}
		public CLocationID RoomLocationID 
		{
			get { return _RoomLocationID; }
			// Replaces the reference outright, unlike SetValues, which copies into the existing
			// instance through CLocationID.SetValues.
			set {_RoomLocationID = value; OnPropertyChanged("RoomLocationID");}
		}
		public CLocationID LocationID 
		{
			get { return _LocationID; }
			set{_LocationID = value; OnPropertyChanged("LocationID");}
		}
		#endregion

		#region Meta Data
		/// <summary>
		/// Static limits and descriptive data for each property; the PropertyID values are the same
		/// numbers matched in the switch statements of GetValue and SetValue.
		/// </summary>
		public static bool IsEnabledMax { get { return true ; } }
		public static bool IsEnabledMin { get { return false; } }
		public static bool IsEnabledDefault { get { return true; } }
		public static bool IsEnabledIncrement { get { return true; } }
		public static byte IsEnabledPrecision { get { return  1; } }
		public static bool IsEnabledReadOnly { get { return false; } }
		public static uint IsEnabledArrayCount { get { return 0; } }
		public static string IsEnabledDescription { get { return "IsEnabled will state whether the object is enabled or disabled."; } }
		public static uint IsEnabledPropertyID { get { return 184/*0xb8*/; } }
		/// <summary>
		/// IsValidName compares string length against these bounds, so names from 0 to 64
		/// characters are accepted.
		/// </summary>
		public static uint NameMax { get { return 64/*0x40*/; } }
		public static uint NameMin { get { return  0; } }
		public static string NameDefault { get { return ""; } }
		public static uint NameIncrement { get { return  1; } }
		public static byte NamePrecision { get { return  1; } }
		public static bool NameReadOnly { get { return false; } }
		public static uint NameArrayCount { get { return 0; } }
		public static string NameDescription { get { return "Name is the user defined name that will be given to an object."; } }
		public static uint NamePropertyID { get { return  0; } }
		public static uint HexStringMax { get { return 8192/*0x2000*/; } }
		public static uint HexStringMin { get { return  0; } }
		public static string HexStringDefault { get { return "0"; } }
		public static uint HexStringIncrement { get { return  1; } }
		public static byte HexStringPrecision { get { return  1; } }
		public static bool HexStringReadOnly { get { return false; } }
		public static uint HexStringArrayCount { get { return 0; } }
		public static string HexStringDescription { get { return "HexString will hold hex value in string format"; } }
		public static uint HexStringPropertyID { get { return 66358/*0x10276*/; } }
		#endregion
		#region Constructors
		/// <summary>
		/// The string fields start as null, so assigning string.Empty first gives the setters a
		/// non-null value to compare against before SetDefaultValues runs.
		/// </summary>
		public CCameraPreset() 
		{
			Name = string.Empty;
			HexString = string.Empty;
			SetDefaultValues();
		}
		/// <summary>
		/// Copy constructor: runs the default constructor first, then copies every field from the
		/// source through SetValues.
		/// </summary>
		public CCameraPreset(CCameraPreset camerapreset) : this() 
		{
			SetValues(camerapreset);
		}
		/// <summary>
		/// Builds a default-valued preset and appends its XML to rootNode. It writes this new
		/// object out; it does not read from rootNode.
		/// </summary>
		public CCameraPreset(ref XElement rootNode, string name = "") : this() 
		{
			ToXml(ref rootNode, name, 0);
		}
		#endregion
		#region Base Overrides

		/// <summary>
		/// Resets the base state first, then this class's fields; the location IDs are reset in
		/// place rather than replaced.
		/// </summary>
		public override void SetDefaultValues() 
		{
			base.SetDefaultValues();
			IsEnabled = true;
			Name = "";
			HexString = "";
			RoomLocationID.SetDefaultValues();
			LocationID.SetDefaultValues();
		}

		public override void SetValues(CBaseObject obj)
		{
			// Perform null reference check
			if (obj == null) return;
			// A source of any other type is ignored without error, leaving this object unchanged.
			CCameraPreset rhs = obj as CCameraPreset;
			// Perform null reference check
			if (rhs == null) return;
			
			// Set base class values first
			base.SetValues(rhs);
			
			IsEnabled = rhs.IsEnabled;
			Name = rhs.Name;
			HexString = rhs.HexString;
			RoomLocationID.SetValues(rhs.RoomLocationID);
			LocationID.SetValues(rhs.LocationID);
			return;
		}
		
	    // Overridden Object Methods
		public override bool Equals(object other)
		{
			CCameraPreset it = other as CCameraPreset;
			// Value equality across the base state, all three scalar fields, and both location
			// IDs.
			return (it != null) && base.Equals(other) &&  IsEnabled == it.IsEnabled && Name == it.Name && HexString == it.HexString && RoomLocationID.Equals(it.RoomLocationID) && LocationID.Equals(it.LocationID);
		}
		public override int GetHashCode()
		{
		  // The hash comes only from the base class and ignores the fields compared in Equals.
		  return base.GetHashCode();
		}
		// End of Overridden Object Methods
		public override bool IsValid()
		{
			// The checks are joined with &&, so the result is true only when all of them pass.
			return base.IsValid() 
			    && IsValidIsEnabled(IsEnabled) 
			    && IsValidName(Name) 
			    && IsValidHexString(HexString);
		}

		/// <summary>
		/// Sets LocationID to the parent path plus one node for this preset. For example, a
		/// two-node parent path gives a three-node LocationID whose last node carries ObjectIndex
		/// and the CameraPreset type. With addNode false, nothing changes.
		/// </summary>
		public virtual void SetLocationNodes(CIDNode[] nodes, bool addNode = true)
		{
			if (nodes == null) return;
			if (addNode)
			{
				// Add this object's IDNode struct to the end of our
				// LocationID nodes.
				CIDNode node = new CIDNode
				{
					ObjectID = ObjectIndex,
					Type = (uint)Constants.EDataType.CameraPreset,
				};
				var tempnodes = new CIDNode[nodes.Length  + 1];
				for (int i = 0; i < nodes.Length; i++)
				{
					tempnodes[i] = nodes[i];
				}
				tempnodes[tempnodes.Length - 1] = node;
				LocationID.IDNode = tempnodes;
			}
		}
		
		/// <summary>
		/// Resolves a path by prefix matching. If this preset's path is [A,B], a query of [A,B]
		/// returns this object, a query of [A,B,C] is handed to GetObjectFromChild, and a query of
		/// [A] or [A,X] returns null.
		/// </summary>
		public override CBaseObject GetObject(CLocationID locationid)
		{
			CBaseObject retVal = null;
			// Perform null reference check
			if (locationid == null) return retVal;
			CLocationID myid = LocationID;
			// A query shorter than this object's own path cannot point at it or anything beneath
			// it.
			if (myid.IDNode.Length <= locationid.IDNode.Length)
			{
				bool matches = true;
				for (ushort i = 0; i < myid.IDNode.Length; i++)
				{
					if(!myid.IDNode[i].Equals(locationid.IDNode[i]))
					{
						matches = false;
						break;
					}
				}
				
				if (matches)
				{
					if (locationid.IDNode.Length > myid.IDNode.Length)
					{
						retVal = GetObjectFromChild(locationid);
					}else
					{
						retVal = this;
					}
				}
			}
			return retVal;
		}
		
		/// <summary>
		/// On an exact path match, the data of obj is copied into this instance. Otherwise the path
		/// is resolved through GetObject and the data is copied into whatever it finds. The result
		/// is false when nothing matches.
		/// </summary>
		public override bool SetObject(CLocationID locationid, CBaseObject obj)
		{
			bool retVal = false;
			// Perform null reference check
			if (locationid == null) return retVal;
			if(LocationID.Equals(locationid))
			{
				SetValues(obj);
				retVal = true;
			}else 
			{
				CBaseObject child = GetObject(locationid);
				if (child != null)
				{
					child.SetValues(obj);
					retVal = true;
				}
			}
			return retVal;
		}
		
		/// <summary>
		/// Same as SetObject, but it matches against RoomLocationID and resolves through
		/// GetRoomObject.
		/// </summary>
		public override bool SetRoomObject(CLocationID roomlocationid, CBaseObject obj)
		{
			bool retVal = false;
			// Perform null reference check
			if (roomlocationid == null)
				return retVal;
			if(RoomLocationID.Equals(roomlocationid))
			{
				SetValues(obj);
				retVal = true;
			}else 
			{
				CBaseObject child = GetRoomObject(roomlocationid);
				if (child != null)
				{
					child.SetValues(obj);
					retVal = true;
				}
			}
			return retVal;
		}

		/// <summary>
		/// Resolves the path, then maps a property ID to a field: 184 gives IsEnabled, 0 gives
		/// Name, 66358 gives HexString. An unknown ID yields null. When the path resolves to a
		/// CCameraPreset, the value is read from this instance's fields. Any other resolved object
		/// is asked through a dynamic call.
		/// </summary>
		public override object GetValue(CLocationID locationid, uint propertyid)
		{
			object retVal = null;
			dynamic thisObj = GetObject(locationid);
		    if (thisObj != null)
		    {
		        if (thisObj is CCameraPreset)
		        {
		            switch (propertyid)
		            {
		                case 184: retVal = IsEnabled; break;
		                case 0: retVal = Name; break;
		                case 66358: retVal = HexString; break;
		                default: break;
		            }
		        }
		        else
		        {
		            retVal = thisObj.GetValue(locationid, propertyid);
		        }

		    }
			return retVal;
		}

		/// <summary>
		/// Room-path counterpart of GetValue. GetRoomObject here only matches RoomLocationID
		/// exactly, so this resolves to this object or to nothing.
		/// </summary>
		public override object GetRoomValue(CLocationID roomlocationid, uint propertyid)
		{
			object retVal = null;
			dynamic thisObj = GetRoomObject(roomlocationid);
		    if (thisObj != null)
		    {
		        if (thisObj is CCameraPreset)
		        {
		            switch (propertyid)
		            {
		                case 184: retVal = IsEnabled; break;
		                case 0: retVal = Name; break;
		                case 66358: retVal = HexString; break;
		                default: break;
		            }
		        }
		        else
		        {
		            retVal = thisObj.GetRoomValue(roomlocationid, propertyid);
		        }

		    }
			return retVal;
		}
		
		/// <summary>
		/// GetStackObject in this class returns null, so this returns null unless a subclass
		/// supplies a stack object.
		/// </summary>
		public override object GetStackValue(CLocationID stacklocationid, uint propertyid)
		{
			object retVal = null;
			dynamic thisObj = GetStackObject(stacklocationid);
		    if (thisObj != null)
		    {
		        if (thisObj is CCameraPreset)
		        {
		            switch (propertyid)
		            {
		                case 184: retVal = IsEnabled; break;
		                case 0: retVal = Name; break;
		                case 66358: retVal = HexString; break;
		                default: break;
		            }
		        }
		        else
		        {
		            retVal = thisObj.GetStackValue(stacklocationid, propertyid);
		        }

		    }
			return retVal;
		}

		/// <summary>
		/// Converts the incoming value with the en-US culture before assigning it.
		/// Convert.ToBoolean accepts "True"/"False" strings or numbers and throws FormatException
		/// on other text. Property IDs not listed here fall through to the base implementation. The
		/// result is false when the path does not resolve.
		/// </summary>
		public override bool SetValue(CLocationID locationid, uint propertyid, object value)
		{
			bool retVal = false;
			dynamic thisObj = GetObject(locationid);
		    if (thisObj != null)
		    {
		        if (thisObj is CCameraPreset)
		        {
		            switch (propertyid)
		            {
		                case 184: IsEnabled = Convert.ToBoolean(value,new CultureInfo("en-US")); retVal = true; break;
		                case 0: Name = Convert.ToString(value,new CultureInfo("en-US")); retVal = true; break;
		                case 66358: HexString = Convert.ToString(value,new CultureInfo("en-US")); retVal = true; break;
		                default: retVal = base.SetValue(locationid, propertyid, value); break;
		            }
		        }else
		        {
		            retVal = thisObj.SetValue(locationid, propertyid, value);
		        }
			}
			return retVal;
		}

		/// <summary>
		/// Room-path counterpart of SetValue, with unknown IDs passed to base.SetRoomValue.
		/// </summary>
		public override bool SetRoomValue(CLocationID roomlocationid, uint propertyid, object value)
		{
			bool retVal = false;
			dynamic thisObj = GetRoomObject(roomlocationid);
		    if (thisObj != null)
		    {
		        if (thisObj is CCameraPreset)
		        {
		            switch (propertyid)
		            {
		                case 184: IsEnabled = Convert.ToBoolean(value,new CultureInfo("en-US")); retVal = true; break;
		                case 0: Name = Convert.ToString(value,new CultureInfo("en-US")); retVal = true; break;
		                case 66358: HexString = Convert.ToString(value,new CultureInfo("en-US")); retVal = true; break;
		                default: retVal = base.SetRoomValue(roomlocationid, propertyid, value); break;
		            }
		        }else
		        {
		            retVal = thisObj.SetRoomValue(roomlocationid, propertyid, value);
		        }
			}
			return retVal;
		}
		
		/// <summary>
		/// Stack-path counterpart of SetValue; with GetStackObject returning null it returns false
		/// here.
		/// </summary>
		public override bool SetStackValue(CLocationID stacklocationid, uint propertyid, object value)
		{
			bool retVal = false;
			dynamic thisObj = GetStackObject(stacklocationid);
		    if (thisObj != null)
		    {
		        if (thisObj is CCameraPreset)
		        {
		            switch (propertyid)
		            {
		                case 184: IsEnabled = Convert.ToBoolean(value,new CultureInfo("en-US")); retVal = true; break;
		                case 0: Name = Convert.ToString(value,new CultureInfo("en-US")); retVal = true; break;
		                case 66358: HexString = Convert.ToString(value,new CultureInfo("en-US")); retVal = true; break;
		                default: retVal = base.SetStackValue(stacklocationid, propertyid, value); break;
		            }
		        }else
		        {
		            retVal = thisObj.SetStackValue(stacklocationid, propertyid, value);
		        }
			}
			return retVal;
		}

		/// <summary>
		/// Returns an independent preset built through the copy constructor, so location IDs are
		/// copied by SetValues rather than shared.
		/// </summary>
		public override CBaseObject Clone() 
		{
			return new CCameraPreset(this);
		}

		/// <summary>
		/// Matches only an exact RoomLocationID; room paths are never searched below this object.
		/// </summary>
		public override CBaseObject GetRoomObject(CLocationID locationid)
		{
			CBaseObject retVal = null;
			if(RoomLocationID.Equals(locationid))
			{
				retVal = this;
			}
			return retVal;
		}
		
		public override bool SetRoomObjectByParent(CLocationID parentlocationid, CBaseObject obj)
		{
			bool retVal = false;
			// Perform null reference check
			if (obj == null) return retVal;
			var tempVar = RoomLocationID.Equals(parentlocationid);
			return retVal;
		}
		
		public override bool RemoveRoomObject(CLocationID parentlocationid, CLocationID rmlocationid)
		{
			bool retVal = false;
			var tempVar = RoomLocationID.Equals(parentlocationid);
			return retVal;
		}
		
		/// <summary>
		/// Builds RoomLocationID from the given nodes plus the last node of LocationID. This
		/// assumes SetLocationNodes has already given LocationID at least one node; an empty IDNode
		/// array makes the index -1 and throws IndexOutOfRangeException.
		/// </summary>
		public override void SetRoomLocationNodes(CIDNode[] nodes, bool addNode = true, bool addParentNode = false)
		{
			// Perform null reference check
			if (nodes == null) return;
			
			var tempnodes = nodes;
			if (addNode)
			{
				// Add this object's IDNode struct to the end of our
				// LocationID nodes.
				tempnodes = nodes
				            .Append(LocationID.IDNode[LocationID.IDNode.Length-1])
				            .ToArray();
			}
			RoomLocationID.IDNode = tempnodes;
		}
		
		public override void SetStackLocationNodes(CIDNode[] nodes, bool addNode = true) {
		}
		
		public override CBaseObject GetStackObject(CLocationID locationid)
		{
			return null;
		}
		
		public override bool SetStackObject(CLocationID stacklocationid, CBaseObject obj)
		{
			bool retVal = false;
			// Perform null reference check
			if (stacklocationid == null) return retVal;
			return retVal;
		}

		/// <summary>
		/// The base class is cleared first. Then either identifier that equals locationid exactly
		/// is replaced with a fresh, empty CLocationID. exactMatch is only passed on to the base
		/// class.
		/// </summary>
		public override void RemoveObjectAndChildren(CLocationID locationid, bool exactMatch = false)
		{
			// Perform null reference check
			if (locationid == null) return;
			base.RemoveObjectAndChildren(locationid, exactMatch);
		    if (RoomLocationID.Equals(locationid))
		    {
		        RoomLocationID = new CLocationID();
			}
		    if (LocationID.Equals(locationid))
		    {
		        LocationID = new CLocationID();
			}
		}

		/// <summary>
		/// Sets a property by name using direct casts. A wrong type throws InvalidCastException,
		/// and a null passed for IsEnabled throws NullReferenceException when unboxed. Unknown
		/// names go to the base class, whose result is returned.
		/// </summary>
		public override bool SetObjectProperty(System.String name, object obj)
		{
			bool found = true;
			switch (name)
			{
				case "IsEnabled": IsEnabled = (bool)obj; break;
				case "Name": Name = (string)obj; break;
				case "HexString": HexString = (string)obj; break;
				case "RoomLocationID": RoomLocationID = (CLocationID)obj; break;
				case "LocationID": LocationID = (CLocationID)obj; break;
				default: found = base.SetObjectProperty(name, obj); break;
			}
			return found;
		}
		
		/// <summary>
		/// Name-based read that mirrors SetObjectProperty; the location IDs are returned by
		/// reference, not copied.
		/// </summary>
		public override object GetObjectProperty(System.String name)
		{
			switch (name)
			{
				case "IsEnabled": return IsEnabled;
				case "Name": return Name;
				case "HexString": return HexString;
				case "RoomLocationID": return RoomLocationID;
				case "LocationID": return LocationID;
				default: return base.GetObjectProperty(name);
			}
		}
		#endregion
		#region XML Utilities

		/// <summary>
		/// Builds the element apart from rootNode and appends it only at the end. Any failed
		/// sub-write returns false and leaves rootNode untouched. The element is named
		/// "CameraPreset", or name + "_CameraPreset" when a prefix is given, and FromXml recognises
		/// both forms for its children.
		/// </summary>
		public override bool ToXml(ref XElement rootNode, string name = "", uint index = 0)
		{
			// Perform null reference check
			if (rootNode == null) return false;
			try
			{
				var myNode = new XElement((string.IsNullOrEmpty(name))?"CameraPreset":name + "_CameraPreset");
				myNode.SetAttributeValue("XmlArrayIndex", index);
				bool success;
				success = base.ToXml(ref myNode);
				if (!success) return success;
				myNode.SetAttributeValue("IsEnabled", IsEnabled);
				myNode.SetAttributeValue("Name", Name);
				myNode.SetAttributeValue("HexString", HexString);
				// Attributes that FromXml did not recognise are written back. Because
				// SetAttributeValue replaces by name, one of them could overwrite an attribute set
				// above.
				foreach (var it in _UnknownAttributes)
				{
					myNode.SetAttributeValue(it.Name, it.Value);
				}
				if (RoomLocationID != null)
				{
					success = RoomLocationID.ToXml(ref myNode, "RoomLocationID");
					if (!success) return success;
				}
				if (LocationID != null)
				{
					success = LocationID.ToXml(ref myNode, "LocationID");
					if (!success) return success;
				}
				foreach (var nd in _UnknownNodes)
				{
					myNode.Add(nd);
				}
				rootNode.Add(myNode);
			}
			catch (ArgumentException)
			{
				return false;
			}
			return true;
		}
		/// <summary>
		/// Reads attributes and child elements into this instance. Empty or whitespace attribute
		/// values are skipped, so current values are kept. With isCopy set, Name and both location
		/// IDs are left alone, so the copy keeps its own identity. Unrecognised items are stored
		/// for ToXml to write back.
		/// </summary>
		public override bool FromXml(XElement rootNode, string name = "", bool isCopy = false, bool sendNotifications = true)
		{
		    Constants.InitPropertyTypeMapping();
		    if (rootNode == null)
		        return false;
		    var retVal = true;
		    // Clearing here means items preserved from an earlier load are not carried into this
		    // one.
		    _UnknownAttributes.Clear();
		    _UnknownNodes.Clear();
		    // Turns notifications off while loading. They are switched back on at the end,
		    // followed by a single "CCameraPreset" change notification.
		    if (!sendNotifications)
		    {
		        _SendNotification = false;
		    }
		    foreach (XAttribute it in rootNode.Attributes())
			{
		        switch (it.Name.LocalName)
				{
					case "IsEnabled": 
						if (string.IsNullOrEmpty(it.Value) || string.IsNullOrWhiteSpace(it.Value))
							break;
						IsEnabled = Convert.ToBoolean(it.Value,new CultureInfo("en-US"));
						break;
					case "Name": 
						if (isCopy || string.IsNullOrEmpty(it.Value) || string.IsNullOrWhiteSpace(it.Value))
							break;
						Name = Convert.ToString(it.Value,new CultureInfo("en-US"));
						break;
					case "HexString": 
						if (string.IsNullOrEmpty(it.Value) || string.IsNullOrWhiteSpace(it.Value))
							break;
						HexString = Convert.ToString(it.Value,new CultureInfo("en-US"));
						break;
					case "XmlArrayIndex": 
						if (string.IsNullOrEmpty(it.Value) || string.IsNullOrWhiteSpace(it.Value))
							break;
						// The index is parsed with the en-US culture but not stored.
						Convert.ToUInt32(it.Value,new CultureInfo("en-US"));
						break;
					default:
						_UnknownAttributes.Add(it);
						break;
				}
			}
			foreach (XElement node in rootNode.Elements())
			{
		        switch (node.Name.LocalName)
		        {
		            // Both the plain name and the prefixed name are accepted, matching what ToXml
		            // writes when given a name prefix.
		            case "BaseObject":
		            case "BaseObject_BaseObject":
		                retVal = base.FromXml(node, isCopy: isCopy, sendNotifications: sendNotifications);
		                // A failed child read stops the load at once, and the remaining elements
		                // are not processed.
		                if (!retVal) return retVal;
		                break;
		            case "RoomLocationID":
		            case "RoomLocationID_LocationID":
		                if (isCopy) break;
		                retVal = RoomLocationID.FromXml(node, isCopy: isCopy, sendNotifications: sendNotifications);
		                if (!retVal) return retVal;
		                break;
		            case "LocationID":
		            case "LocationID_LocationID":
		                if (isCopy) break;
		                retVal = LocationID.FromXml(node, isCopy: isCopy, sendNotifications: sendNotifications);
		                if (!retVal) return retVal;
		                break;
		            default:
		                _UnknownNodes.Add(node);
		                break;
		        }
			}
		
			if (!sendNotifications)
			{
				_SendNotification = true;
				OnPropertyChanged("CCameraPreset");
			}
		
			return retVal;
		}
		/// <summary>
		/// Drops preserved unknown attributes and nodes here and in both location IDs, so the next
		/// ToXml writes only the known fields.
		/// </summary>
		public override void ClearExtraNodes()
		{
			_UnknownNodes.Clear();
			_UnknownAttributes.Clear();
			RoomLocationID.ClearExtraNodes();
			LocationID.ClearExtraNodes();
		}
		#endregion
		#region Private Members
		protected static bool IsValidIsEnabled(bool isenabled)
		{
			bool retVal = true;
			if (!isenabled)
			{
				if (isenabled) retVal = false;
			}
			return retVal;
		}
		
		/// <summary>
		/// Rejects null and lengths outside NameMin..NameMax. An empty string is accepted because
		/// NameMin is 0.
		/// </summary>
		protected static bool IsValidName(string name)
		{
			bool retVal = true;
			if (name == null || name.Length < NameMin || name.Length > NameMax) retVal = false;
			return retVal;
		}
		
		/// <summary>
		/// Length-only check against HexStringMin..HexStringMax; a 9000-character string is
		/// rejected because it exceeds 8192.
		/// </summary>
		protected static bool IsValidHexString(string hexstring)
		{
			bool retVal = true;
			if (hexstring == null || hexstring.Length < HexStringMin || hexstring.Length > HexStringMax) retVal = false;
			return retVal;
		}
		
		/// <summary>
		/// Shorthand comparisons that forward to CLocationID.Equals on the stored identifiers.
		/// </summary>
		public bool RoomLocationIDEquals(CLocationID other)
		{
			return RoomLocationID.Equals(other);
		}
		public bool LocationIDEquals(CLocationID other)
		{
			return LocationID.Equals(other);
		}

		/// <summary>
		/// GetObject calls this when a query path is longer than this preset's own path; it asks
		/// RoomLocationID to resolve the path.
		/// </summary>
		protected override CBaseObject GetObjectFromChild(CLocationID locationid)
		{
			CBaseObject retVal = null;
			if (retVal == null)
			{
				retVal = RoomLocationID.GetObject(locationid);
			}
			return retVal;
			
		}
		
		protected override object GetRoomObjectFromChild(CLocationID roomlocationid)
		{
			object retVal = null;
			if (retVal == null)
			{
				retVal = LocationID.GetRoomObject(roomlocationid);
			}
			return retVal;
		}
		#endregion
	}
}
