using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace WeldeNor
{
	public class CCommand : CBaseObject, System.ComponentModel.INotifyPropertyChanged
	{
		#region DataMembers
		private string _XmlString;
		/// <summary>
		/// Starts as an empty location rather than null, so the many RoomLocationID calls here do
		/// not need a null check.
		/// </summary>
		private CLocationID _RoomLocationID = new CLocationID(); //RoomLocation
		#endregion DataMembers

		#region CCommand Constructors/Intializers

		/// <summary>
		/// CCommand Constructor
		/// </summary>
		public CCommand() : base()
		{
			// Runs before SetDefaultValues, so construction sets the empty string twice; only the
			// first of these assignments can raise a notification.
			XmlString = string.Empty;
			SetDefaultValues();
		}

		/// <summary>
		/// CCommand copy constructor
		/// </summary>
		/// <param name="command"></param>
		public CCommand(CCommand command) : this()
		{
			SetValues(command);
		}

		/// <summary>
		/// CCommand Constructor 
		/// </summary>
		/// <param name="rootNode"></param>
		/// <param name="name"></param>
		public CCommand(ref XElement rootNode, string name = "")
			: this()
		{
			// Despite its name, this constructor writes a default command into rootNode as a child
			// element; it does not read from it.
			ToXml(ref rootNode, name);
		}

		public override Constants.EDataType DataType
		{
			get
			{
				return Constants.EDataType.Command;
			}
		}

		#endregion

		#region CCommand Public Attributes

		/// <summary>
		/// XmlString StringProperty
		/// </summary>
		public virtual string XmlString
		{
			get { return _XmlString; }

			set
			{
				// Assigning the value already held does nothing and raises no notification.
				if (value != _XmlString)
				{
					string newValue = value;
					// Values that are null or longer than XmlStringMax (8192) are dropped and the
					// old text is kept, but PropertyChanged is still raised for the rejected
					// value.
					if (IsValidXmlString(newValue))
					{
						_XmlString = newValue;
					}
					OnPropertyChanged("XmlString");
				}			

			}
		}

		/// <summary>
		/// RoomLocationID PassThroughBasicStructProperty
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

		#endregion CCommand Public Attributes

		#region CCommand Public Property Constants


		/// <summary>
		/// XmlString Max Value
		/// </summary>
		public static uint XmlStringMax { get { return 8192; } }

		/// <summary>
		/// XmlString Min Value
		/// </summary>
		public static uint XmlStringMin { get { return 0; } }

		/// <summary>
		/// XmlString Default Value
		/// </summary>
		public static string XmlStringDefault { get { return ""; } }

		/// <summary>
		/// XmlString Increment Value
		/// </summary>
		public static uint XmlStringIncrement { get { return 1; } }

		/// <summary>
		/// XmlString Precision Value
		/// </summary>
		public static byte XmlStringPrecision { get { return 1; } }

		/// <summary>
		/// XmlString Readonly Value
		/// </summary>
		public static bool XmlStringReadOnly { get { return false; } }

		/// <summary>
		/// XmlString Array Count
		/// </summary>
		public static uint XmlStringArrayCount { get { return 0; } }

		/// <summary>
		/// XmlString Description Value
		/// </summary>
		public static string XmlStringDescription { get { return "XmlString will hold xml in string format"; } }

		/// <summary>
		/// XmlString Globally Unique PropertyID
		/// </summary>
		public static uint XmlStringPropertyID { get { return 487; } }

		#endregion CCommand Public Property Constants


		#region CCommand Default Implementations

		/// <summary>
		/// Set Internal Properties to specific default values 
		/// </summary>
		public override void SetDefaultValues()
		{
			base.SetDefaultValues();
			XmlString = "";
			RoomLocationID.SetDefaultValues();

		}

		/// <summary>
		/// Set internal properties to passed in object values
		/// </summary>
		/// <param name="obj"></param>
		public override void SetValues(CBaseObject obj)
		{
			if (obj is null) return;
			// An argument of any other type is ignored with no error, so the copy leaves this
			// object unchanged.
			if (!(obj is CCommand cCommand)) return;
			base.SetValues(cCommand);
			XmlString = cCommand.XmlString;
			// The location's values are copied into the existing location object rather than
			// sharing the other command's reference.
			RoomLocationID.SetValues(cCommand.RoomLocationID);
		}



		/// <summary>
		/// Equality comparer 
		/// </summary>
		/// <param name="other"></param>
		/// <returns></returns>
		public override bool Equals(object other)
		{
			CCommand sd = other as CCommand;
			// RoomLocationID takes part in equality, but GetHashCode uses only the base hash, so
			// equal commands keep equal hashes as long as the base is consistent.
			return sd != null && base.Equals(other) &&
								((XmlString == sd.XmlString)
								&& (RoomLocationID.Equals(sd.RoomLocationID)));
		}

		/// <summary>
		/// Get hash code
		/// </summary>
		/// <returns></returns>
		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		/// <summary>
		/// iSValid method
		/// </summary>
		/// <returns></returns>
		public override bool IsValid()
		{
			// Returns true only when both the base check and the length check pass.
			bool bRetVal = base.IsValid() &&
					IsValidXmlString(XmlString);
			return bRetVal;
		}


		#endregion CCommand Default Implementations

		#region GetSet Methods

		/// <summary>
		/// Get Object
		/// </summary>
		/// <param name="locationid">ID locationid</param>
		/// <returns>CBaseObject retObj set if locationid matches member, else null</returns>
		public override CBaseObject GetObject(CLocationID locationid)
		{
			return GetObjectFromChild(locationid);
		}

		/// <summary>
		/// Set Object implementation
		/// </summary>
		/// <param name="locationid"/>
		/// <param name="obj"></param>
		/// <returns></returns>
		public override bool SetObject(CLocationID locationid, CBaseObject obj)
		{
			bool ret = false;

			if (locationid == null) return false;

			// The lookup goes only through the room location's own GetObject; see
			// GetObjectFromChild.
			CBaseObject matchobj = GetObject(locationid);
			if (matchobj != null)
			{
				matchobj.SetValues(obj);
				ret = true;
			}

			return ret;
		}

		/// <summary>
		/// Set Room Object
		/// </summary>
		/// <param name="roomlocationid">ID instanceid</param>
		/// <param name="obj">the object to set</param>
		/// <returns>bool ret true if Set, else false</returns>
		public override bool SetRoomObject(CLocationID roomlocationid, CBaseObject obj)
		{
			bool ret = false;

			if (roomlocationid == null) return false;

			// When the command's own room location matches, the whole command takes obj's values.
			if (RoomLocationID.Equals(roomlocationid))
			{
				SetValues(obj);
				ret = true;
			}
			else
			{
				CBaseObject matchobj = GetRoomObject(roomlocationid);
				if (matchobj != null)
				{
					matchobj.SetValues(obj);
					ret = true;
				}
			}
			return ret;
		}
		#endregion GetSet Methods

		#region GetSetPropertyValue Methods

		/// <summary>
		/// Get Value from sub-object based on location ID and get the value at propertyid.
		/// </summary>
		/// <param name="locationid">ID object id.</param>
		/// <param name="propertyid">uint propertyid.</param>
		/// <returns>retVal dynamic, null if not found.</returns>
		public override dynamic GetValue(CLocationID locationid, uint propertyid)
		{
			dynamic retVal = null;
			// Property 487 is XmlStringPropertyID. Any other ID on a matching CCommand gives null
			// here, with no fallback to the base.
			dynamic obj = GetObject(locationid); ;
			if (obj != null)
			{
				//Search objects
				if (obj is CCommand)
				{
					if (propertyid == XmlStringPropertyID)
					{
						retVal = XmlString;
					}
				}
				else
				{
					// Any other match is handed on dynamically to the found object.
					retVal = obj.GetValue(locationid, propertyid);
				}
			}
			return retVal;
		}


		/// <summary>
		/// Get Value from sub-object based on RoomID and get the value at propertyid.
		/// </summary>
		/// <param name="roomlocationid">ID objectId.</param>
		/// <param name="propertyid">UInt propertyid.</param>
		/// <returns>retVal dynamic, null if not found.</returns>
		public override dynamic GetRoomValue(CLocationID roomlocationid, uint propertyid)
		{
			dynamic retVal = null;
			dynamic obj = GetRoomObject(roomlocationid);
			if (obj != null)
			{
				//Search objects
				if (obj is CCommand)
				{
					if (propertyid == XmlStringPropertyID)
					{
						retVal = XmlString;
					}
				}
				else
				{
					retVal = obj.GetRoomValue(roomlocationid, propertyid);
				}
			}
			return retVal;
		}


		/// <summary>
		/// Get Value from sub-object based on StackID and get the value at propertyid.
		/// </summary>
		/// <param name="stacklocationid">ID stacklocationid.</param>
		/// <param name="propertyid">UInt propertyid.</param>
		/// <returns>retVal dynamic.</returns>
		public override dynamic GetStackValue(CLocationID stacklocationid, uint propertyid)
		{
			dynamic retVal = null;
			dynamic obj = GetStackObject(stacklocationid);
			if (obj != null)
			{
				//Search objects
				if (obj is CCommand)
				{
					if (propertyid == XmlStringPropertyID)
					{
						retVal = XmlString;
					}
				}
				else
				{
					retVal = obj.GetStackValue(stacklocationid, propertyid);
				}
			}
			return retVal;
		}


		/// <summary>
		/// Returns success/failure in setting the specified property value.
		/// </summary>
		/// <param name="locationid">ID objectid that must macth to set this property.</param>
		/// <param name="propertyid">UInt propertyid used for lookups.</param>
		/// <param name="value">object value to set the property to if match.</param>
		/// <returns>bool ret defaults to false.</returns>
		public override bool SetValue(CLocationID locationid, uint propertyid, dynamic value)
		{
			bool ret = false;

			dynamic obj = GetObject(locationid);
			if (obj != null)
			{
				//Search objects
				if (obj is CCommand)
				{
					if (propertyid == XmlStringPropertyID)
					{
						// A null value is converted to an empty string, and text longer than 8192
						// characters is dropped by the setter even though true is still returned.
						XmlString = Convert.ToString(value, new System.Globalization.CultureInfo("en-US"));
						ret = true;
					}
					else
					{
						// Property IDs other than 487 on this command are handled by the base
						// class.
						ret = base.SetValue(locationid, propertyid, (object)value);
					}
				}
				else
				{
					ret = obj.SetValue(locationid, propertyid, value);
				}
			}
			return ret;
		}


		/// <summary>
		/// Returns success/failure in setting the specified property value.
		/// </summary>
		/// <param name="roomlocationid">ID objectid that must macth to set this property.</param>
		/// <param name="propertyid">UInt propertyid used for lookups.</param>
		/// <param name="value">object value to set the property to if match.</param>
		/// <returns>bool ret defaults to false.</returns>
		public override bool SetRoomValue(CLocationID roomlocationid, uint propertyid, dynamic value)
		{
			bool ret = false;
			// GetRoomObject matches only this command's own room location, so an exact match is
			// needed.
			dynamic obj = GetRoomObject(roomlocationid);
			if (obj != null)
			{
				//Search objects
				if (obj is CCommand)
				{
					if (propertyid == XmlStringPropertyID)
					{
						XmlString = Convert.ToString(value, new System.Globalization.CultureInfo("en-US"));
						ret = true;
					}
					else
					{
						ret = base.SetRoomValue(roomlocationid, propertyid, (object)value);
					}
				}
				else
				{
					ret = obj.SetRoomValue(roomlocationid, propertyid, value);
				}
			}
			return ret;
		}


		/// <summary>
		/// Returns success/failure in setting the specified property value.
		/// </summary>
		/// <param name="stacklocationid">ID objectid that must macth to set this property.</param>
		/// <param name="propertyid">UInt propertyid used for lookups.</param>
		/// <param name="value">object value to set the property to if match.</param>
		/// <returns>bool ret defaults to false.</returns>
		public override bool SetStackValue(CLocationID stacklocationid, uint propertyid, dynamic value)
		{
			bool ret = false;
			// GetStackObject always returns null, so the stack get and set methods always fail
			// here.
			dynamic obj = GetStackObject(stacklocationid);
			if (obj != null)
			{
				//Search objects
				if (obj is CCommand)
				{
					if (propertyid == XmlStringPropertyID)
					{
						XmlString = Convert.ToString(value, new System.Globalization.CultureInfo("en-US"));
						ret = true;
					}
					else
					{
						ret = base.SetStackValue(stacklocationid, propertyid, (object)value);
					}
				}
				else
				{
					ret = obj.SetStackValue(stacklocationid, propertyid, value);
				}
			}
			return ret;
		}

		#endregion

		#region Cloning/Copying

		/// <summary>
		/// Clone implementation.
		/// </summary>
		/// <returns>New CBaseObject cloned, else null.</returns>
		public override CBaseObject Clone()
		{
			return new CCommand(this);
		}

		#endregion Cloning/Copying

		#region Generic Object Support

		/// <summary>
		/// Get Room Objects based on the locationID.
		/// </summary>
		/// <param name="locationid">ID RoomlocationID.</param>
		/// <returns>CBaseObject retObj may be null.</returns>
		public override CBaseObject GetRoomObject(CLocationID locationid)
		{
			CBaseObject retObj = null;
			// An exact match with this command's room location returns the command itself; no
			// child room objects are searched.
			if (RoomLocationID.Equals(locationid))
			{
				retObj = this;
			}
			return retObj;
		}


		/// <summary>
		/// Set room object based on parent object's simpleid.
		/// </summary>
		/// <param name="parentlocationid">ID parentlocationid for this matching the parent instance encompassing the rmObject.</param>
		/// <param name="obj">The rmObject to add.</param>
		/// <returns>true if obj added, else false.</returns>
		public override bool SetRoomObjectByParent(CLocationID parentlocationid, CBaseObject obj)
		{
			bool ret = false;
			if (obj is null) return false;
			if (RoomLocationID.Equals(parentlocationid))
			{
			}
			return ret;
		}

        /// <summary>
		/// Remove room object based on csID
		/// </summary>
        /// <param name="parentlocationid">ID instance id</param>
		/// <param name="rmlocationid">ID roomLocationID</param>
		/// <returns></returns>
		public override bool RemoveRoomObject(CLocationID parentlocationid, CLocationID rmlocationid)
		{
			bool retVal = false;
			if (RoomLocationID.Equals(parentlocationid))
			{
			}
			return retVal;
		}


		/// <summary>
		/// Set Room Location nodes hierarchy for the object instance.
		/// </summary>
		/// <param name="nodes">CIDNode[] matching locationid node pairs (Type, ID).</param>
		/// <param name="addNode">defaults to true, if true add in a node representing this object type and index.</param>
		/// <param name="addParentNode">defaults to false, if true add in a node for the parent's pairs in nodes first.</param>
		public override void SetRoomLocationNodes(CIDNode[] nodes, bool addNode = true, bool addParentNode = false)
		{
			if (nodes is null) return;
			CIDNode[] fullArray = nodes;
			// Adds a node for this command's own (DataType, ObjectIndex) after the parent's nodes;
			// for example, two parent nodes give a three-node location.
			if (addNode) fullArray = nodes.Concat(new[] { new CIDNode() { ObjectID = ObjectIndex, Type = (uint)DataType } }).ToArray();
			// The array is assigned directly, so when addNode is false the caller's array itself
			// is stored.
			RoomLocationID.IDNode = fullArray;
		}


		/// <summary>
		/// Set Stack Location nodes hierarchy for the object instance.
		/// </summary>
		/// <param name="nodes">CIDNode[] matching locationid node pairs (Type, ID).</param>
		///  <param name="addNode">defaults to true, if true add in a node representing this object type and index.</param>
		public override void SetStackLocationNodes(CIDNode[] nodes, bool addNode = true)
		{
		}


		/// <summary>
		/// Get Stack Objects.
		/// </summary>
		/// <param name="locationid">ID StackLocationID.</param>
		/// <returns>CBaseObject.Null typically.</returns>
		public override CBaseObject GetStackObject(CLocationID locationid)
		{
			return null;
		}

		/// <summary>
		/// Set Stack object implementation
		/// </summary>
		/// <param name="stacklocationid"></param>
		/// <param name="obj"></param>
		/// <returns></returns>
		public override bool SetStackObject(CLocationID stacklocationid, CBaseObject obj)
		{
			bool ret = false;

			if (stacklocationid == null) return false;

			return ret;
		}


		/// <summary>
		/// Find object at locationid and remove that object including all the objects below it.
		/// </summary>
		/// <param name="locationid">id locationid of the object to remove.</param>
		/// <param name="exactMatch">bool if true force exactMatch, default false.</param>
		public override void RemoveObjectAndChildren(CLocationID locationid, bool exactMatch = false)
		{
			if (locationid == null) return;
			// The base removes its own part first; a matching room location is then replaced by a
			// new empty one.
			base.RemoveObjectAndChildren(locationid, exactMatch);
			if (RoomLocationID.Equals(locationid))
			{
				RoomLocationID = new();
			}
		}

		#endregion Generic Object Support

		#region Object Property Support

		/// <summary>
		/// Get Specific Object Property
		/// </summary>
		/// <param name="name">string name of property.</param>
		/// <returns>object value of the specified property or null</returns>
		public override dynamic GetObjectProperty(string name)
		{
			switch (name)
			{
				case "XmlString": return XmlString;
				case "RoomLocationID": return RoomLocationID;
				default: return base.GetObjectProperty(name);
			}
		}

		/// <summary>
		/// Set Specific Property
		/// </summary>
		/// <param name="name">string name of property to set.</param>
		/// <param name="obj">object value to set the property to.</param>
		/// <returns>true if found returns if set</returns>
		public override bool SetObjectProperty(string name, dynamic obj)
		{
			bool retVal = true;
			switch (name)
			{
				case "XmlString":
                    {
                        // A value that is not a string throws InvalidCastException, and a null
                        // value is ignored by the setter.
                        XmlString = (string)obj;
                        break;
                    }
				case "RoomLocationID":
                    {
                        // The given instance is stored by reference, not copied.
                        RoomLocationID = (CLocationID)obj;
                        break;
                    }
				default:
					{
						retVal = base.SetObjectProperty(name, (object)obj);
						break;
					}
			}
			return retVal;
		}

		#endregion Object Property Support


		#region To/From XML
		/// <summary>
		/// ToXml implementation.
		/// </summary>
		/// <param name="rootNode">XmlElement reference.</param>
		/// <param name="name">string element name.</param>
		/// <returns>true on success, else false.</returns>
		public override bool ToXml(ref XElement rootNode, string name = "", uint index = 0)
		{
			if (rootNode is null) return false;
			bool bRetVal;
			try
			{
				// The element is "Command", or "<name>_Command" when a name is given, so a name of
				// "Cmd" gives "Cmd_Command".
				XElement rootXmlNode = new((!string.IsNullOrEmpty(name) ? name + "_" : "") + "Command");
				rootXmlNode.SetAttributeValue("XmlArrayIndex", index);

				// The base object writes its part into this element first, and a failure there
				// returns before anything is added to rootNode.
				bRetVal = base.ToXml(ref rootXmlNode);
				if (!bRetVal) { return bRetVal; }
				rootXmlNode.SetAttributeValue("XmlString", XmlString);
				// Attributes kept from the last FromXml are written again so that unknown parts
				// survive a load and save round trip.
				foreach (XAttribute value in _UnknownAttributes)
				{
					rootXmlNode.SetAttributeValue(value.Name, value.Value);
				}
				if (RoomLocationID != null)
				{
					bRetVal = RoomLocationID.ToXml(ref rootXmlNode, "RoomLocationID");
					if (!bRetVal) { return bRetVal; }
				}
				foreach (XElement node in _UnknownNodes)
				{
					rootXmlNode.Add(node);
				}
				// The element is attached to rootNode only after every part has been written, so a
				// failure part way through leaves rootNode unchanged.
				rootNode.Add(rootXmlNode);
			}
			catch (ArgumentException)
			{
				bRetVal = false;
			}
			return bRetVal;
		}


		/// <summary>
		/// FromXml protocol.
		/// </summary>
		/// <param name="rootNode">XmlElement node reference.</param>
		/// <param name="name">string element name.</param>
		/// <param name="isCopy">bool isCopy true if copying.</param>
		/// <param name="sendNotifications">bool true if want notification property changed.</param>
		/// <returns>true on success, else false.</returns>
		public override bool FromXml(XElement rootNode, string name = "", bool isCopy = false, bool sendNotifications = true)
		{
			// Unknown attributes and nodes are cleared first, so only the parts not recognised by
			// this load are kept for the next ToXml.
			Constants.InitPropertyTypeMapping();
			if (rootNode is null) { return false; }
			bool bRetVal = true;
			_UnknownAttributes.Clear();
			_UnknownNodes.Clear();
			// With notifications off, _SendNotification stays false for the whole load, and a
			// single "CCommand" change is raised at the end.
			if (!sendNotifications)
			{
				_SendNotification = false;
			}
			foreach (XAttribute attrib in rootNode.Attributes())
			{
				switch (attrib.Name.LocalName)
				{
					case "XmlString":
						// An empty or whitespace attribute keeps the current XmlString, which is
						// empty after construction.
						if (!string.IsNullOrEmpty(attrib.Value) && !string.IsNullOrWhiteSpace(attrib.Value))
						{
							XmlString = Convert.ToString(attrib.Value, new System.Globalization.CultureInfo("en-US"));
						}
						break;
					case "XmlArrayIndex":
						if (!string.IsNullOrEmpty(attrib.Value) && !string.IsNullOrWhiteSpace(attrib.Value))
						{
							// The index is parsed only to check its format and is then discarded;
							// a value that is not a number throws FormatException out of this
							// method.
							_ = Convert.ToUInt32(attrib.Value, new System.Globalization.CultureInfo("en-US"));
						}
						break;
					default:
						_UnknownAttributes.Add(attrib);
						break;
				}
			}
			foreach (XElement node in rootNode.Elements())
			{

				switch (node.Name.LocalName)
				{
					// Both the plain and the name-prefixed element names are accepted, so input
					// written with or without a name prefix loads the same way.
					case "BaseObject":
					case "BaseObject_BaseObject":
						// A failure in a child returns at once, so the notification flag is not
						// restored when sendNotifications is false.
						bRetVal = base.FromXml(node, "", isCopy, sendNotifications);
						if (!bRetVal) { return bRetVal; }
						break;
					case "RoomLocationID":
					case "RoomLocationID_LocationID":
						// When copying, the room location is skipped and this instance keeps its
						// own location.
						if(isCopy) break;
						bRetVal = RoomLocationID.FromXml(node, "", isCopy, sendNotifications);
						if (!bRetVal) { return bRetVal; }
						break;
					default:
						_UnknownNodes.Add(node);
						break;
				}
			}
			if (!sendNotifications)
			{
				_SendNotification = true;
				//Do a quick notification check.
				OnPropertyChanged("CCommand");
			}
			return bRetVal;
		}


		#endregion To/From XML		

		#region Support Methods
		/// <summary>
		/// Clear ExtraNodes
		/// </summary>
		public override void ClearExtraNodes()
		{
			_UnknownNodes.Clear();
			_UnknownAttributes.Clear();
			RoomLocationID.ClearExtraNodes();
		}

		/// <summary>
		/// Accepts any non-null text from 0 up to 8192 characters, matching XmlStringMin and
		/// XmlStringMax, and does not check that the text is well-formed XML.
		/// </summary>
		protected static bool IsValidXmlString(string xmlstring)
		{
			bool bRetVal = true;
			if (xmlstring == null)
			{
				bRetVal = false;
			}
			else if (xmlstring.Length < 0 || xmlstring.Length > 8192)
			{
				bRetVal = false;
			}
			return bRetVal;
		}


        /// <summary>
        /// Check to see is the roomLocation matches this location.
        /// </summary>
        /// <param name="other">CLocationID other the locationID to compare.</param>
        /// <returns> true if the objectLocation is the same as the parent.</returns>
        public bool RoomLocationIDEquals(CLocationID other)
		{
			return RoomLocationID.Equals(other);
		}


        /// <summary>
        /// Only the room location is searched, and the result is whatever its GetObject returns for
        /// locationid.
        /// </summary>
        protected override CBaseObject GetObjectFromChild(CLocationID locationid)
		{
			CBaseObject retObj = null;
			if (retObj == null)
			{
				retObj = RoomLocationID.GetObject(locationid);
			}
			return retObj;
		}

		protected override dynamic GetRoomObjectFromChild(CLocationID roomlocationid)
		{
			return null;
		}


		#endregion Support Methods
    }
}
