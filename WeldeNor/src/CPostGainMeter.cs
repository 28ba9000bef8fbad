using System;
using System.ComponentModel;
using System.Xml.Linq;
using System.Linq;

namespace WeldeNor
{
	/// <summary>
	/// Meter
	/// </summary>
	public class CPostGainMeter : CMeter, INotifyPropertyChanged
	{
		
		
		/// <summary>
		/// Constructor
		/// </summary>
		public CPostGainMeter() 
			: base()
		{
			
			// Set default values
			SetDefaultValues();

            // Runs after the defaults so the meter type set in ExtInitializer is not overwritten
            // by SetDefaultValues.
            ExtInitializer();
        }
		
		/// <summary>
		/// Copy Constructor
		/// </summary>
		public CPostGainMeter(CPostGainMeter postgainmeter)
		: this()
        {
            // Set values from other instance
            SetValues(postgainmeter);

            // Repeated because SetValues copies base state, which may include the meter type;
            // calling it again restores the value for this class.
            ExtInitializer();
        }

		
		/// <summary>
		/// xml Constructor
		/// </summary>
		public CPostGainMeter(ref XElement rootNode, string name = "") 
			: this()
        {
			// Despite the name, this writes a default-valued meter into rootNode as a new child;
			// it does not read from it.
			ToXml(ref rootNode, name);
		}
			
		/// <summary>
		/// DataType - returns DataType
		/// </summary>
		public override Constants.EDataType DataType
        {
            get
            {
                return Constants.EDataType.PostGainMeter;
            }
        }

		

		/// <summary>
		/// Set Default Values
		/// </summary>
        public override void SetDefaultValues()
		{
			base.SetDefaultValues();
		}

		/// <summary>
		/// Set values
		/// </summary>
		/// <param name="obj">CPostGainMeter Object</param>
		public override void SetValues(CBaseObject obj)
        {
			//if param is null return
			if (obj == null) return;

			// Objects of any other type are ignored silently rather than partially copied.
			var postgainmeter = obj as CPostGainMeter;
			if (postgainmeter == null) return;
			
			// Set base class values
			base.SetValues(postgainmeter);
		}

				
		/// <summary>
		/// Returns true if this instance equals another CPostGainMeter instance
		/// </summary>
		/// <param name="other">other instance</param>
		/// <returns></returns>
		public override bool Equals(object other)
        {
			// Type check first so a plain CMeter with equal base fields never compares equal to
			// this class.
			if (!(other is CPostGainMeter)) return false;
			return base.Equals(other);
		}
		
		/// <summary>
		/// Returns this instances hash code
		/// </summary>
		/// <returns></returns>
		public override int GetHashCode()
        {
			unchecked 
            {
				// No fields are added here, so the base hash stays consistent with Equals, which
				// also defers to the base.
				return base.GetHashCode();
			}
		}

		

		/// <summary>
		/// IsValid - returns bool value
		/// </summary>
		public override bool IsValid()
		{
			return base.IsValid();
		}


		

		

		/// <summary>
		/// Sets location nodes recursively
		/// </summary>
		/// <param name="nodes"></param>
		/// <param name="addNode"></param>
		public override void SetLocationNodes(CIDNode[] nodes, bool addNode = true)
		{
			// if nodes is null return
			if (nodes == null) return;

			if (addNode)
			{
				// make new element
				CIDNode node = new CIDNode() 
				{ 
					ObjectID = ObjectIndex, 
					Type = (uint)Constants.EDataType.PostGainMeter 
				};

				// The array is one longer than the parent path: with 3 parent nodes, this meter's
				// node lands at index 3, the last slot.
				var locNodes = new CIDNode[nodes.Length + 1];
				for (var i = 0; i < nodes.Length; i++)
                {
                    locNodes[i] = nodes[i];
                }

				locNodes[^1] = node;
				// The parent path is copied element by element, so later changes to the caller's
				// array do not alter this location.
				LocationID.IDNode = locNodes;
			}
		
			
			// Call baseclass method
			base.SetLocationNodes(LocationID.IDNode, false);
		}

		

		/// <summary>
		/// Gets child object
		/// </summary>
		/// <param name="locationid">locationid</param>
		/// <returns>base object</returns>
		public override CBaseObject GetObject(CLocationID locationid)
		{
			CBaseObject obj = null;
			if (locationid == null) return obj;
			
			var id = LocationID;
			
			// compare nodes of both location ids, if both are same return the object
			if (id.IDNode.Length <= locationid.IDNode.Length)
            {
                var match = true;
				for (ushort i = 0; i < id.IDNode.Length; i++)
                {
                    // The loop index is ushort, so a path longer than 65535 nodes would wrap and
                    // never end.
                    if (id.IDNode[i].Equals(locationid.IDNode[i])) continue;
                    match = false;
                    break;
                }
                if (match)
                {
                    // An exact-length match means the request targets this meter; a longer one is
                    // handed to the child lookup.
                    obj = locationid.IDNode.Length > id.IDNode.Length 
						? GetObjectFromChild(locationid) : this;
                }
            }
			
			return obj;

		}
		
		/// <summary>
		/// Sets child object, Looks for specific object and if found then replaces the object
		/// </summary>
		/// <param name="locationid">locationid</param>
		/// <param name="obj">new object</param>
		public override bool SetObject(CLocationID locationid, CBaseObject obj)
		{
			bool ret = false;
			if (locationid == null) return ret;
			
            return ret;
		}
	
		/// <summary>
		/// Sets room object, Looks for specific object and if found then replaces the object
		/// </summary>
		/// <param name="roomlocationid">locationid for the room</param>
		/// <param name="obj">new object</param>
		public override bool SetRoomObject(CLocationID roomlocationid, CBaseObject obj)
		{
			bool ret = false;
			if (roomlocationid == null) return ret;
		
            return ret;
		}

		/// <summary>
		/// Returns value of an property given a locationid and the property enum as uint
		/// </summary>
		/// <param name="locationid">locationid</param>
		/// <param name="propertyid">property id</param>
		/// <returns>property value as an object</returns>
		public override object GetValue(CLocationID locationid, uint propertyid)
		{
			object value = null;
		
			var obj = GetObject(locationid);
			// The request is forwarded to the base only when the location resolves to a post-gain
			// meter; otherwise null is returned.
			if (obj != null &&
				obj is CPostGainMeter)
			{
			value = base.GetValue(locationid, propertyid);
			}
		
			return value;
		}

		/// <summary>
		/// Returns value of an property given a locationid and the property enum as uint
		/// </summary>
		/// <param name="roomlocationid">locationid</param>
		/// <param name="propertyid">property id</param>
		/// <returns>property value as an object</returns>
		public override object GetRoomValue(CLocationID roomlocationid, uint propertyid)
		{
			object value = null;
		
			var obj = GetRoomObject(roomlocationid);
			if (obj != null &&
				obj is CPostGainMeter)
			{
			value = base.GetRoomValue(roomlocationid, propertyid);
			}
		
			return value;
		}

		/// <summary>
		/// Returns value of an property given a locationid and the property enum as uint
		/// </summary>
		/// <param name="stacklocationid">locationid</param>
		/// <param name="propertyid">property id</param>
		/// <returns>property value as an object</returns>
		public override object GetStackValue(CLocationID stacklocationid, uint propertyid)
		{
			object value = null;
		
			var obj = GetStackObject(stacklocationid);
			if (obj != null &&
				obj is CPostGainMeter)
			{
			value = base.GetStackValue(stacklocationid, propertyid);
			}
		
			return value;
		}
			
		/// <summary>
		/// Sets value for a property given a location, property and value
		/// </summary>
		/// <param name="locationid">locationid</param>
		/// <param name="propertyid">propertyid</param>
		/// <param name="value">property value as an object</param>
		public override bool SetValue(CLocationID locationid, uint propertyid, object value)
		{
			bool ret = false;
			var obj = GetObject(locationid);
			// As with reads, a write succeeds only when the location resolves to a post-gain
			// meter; otherwise false is returned.
			if (obj != null &&
				obj is CPostGainMeter)
		   {
				ret = base.SetValue(locationid, propertyid, value);
		   }
			return ret;
		}

		/// <summary>
		/// Sets value for a property given a location of a room, property and value
		/// </summary>
		/// <param name="roomlocationid">locationid</param>
		/// <param name="propertyid">propertyid</param>
		/// <param name="value">property value as an object</param>
		public override bool SetRoomValue(CLocationID roomlocationid, uint propertyid, object value)
		{
			bool ret = false;
			var obj = GetRoomObject(roomlocationid);
			if (obj != null &&
				obj is CPostGainMeter)
		   {
				ret = base.SetRoomValue(roomlocationid, propertyid, value);
		   }
			return ret;
		}

		/// <summary>
		/// Sets value for a property given a location of a stack, property and value
		/// </summary>
		/// <param name="stacklocationid">locationid</param>
		/// <param name="propertyid">propertyid</param>
		/// <param name="value">property value as an object</param>
		public override bool SetStackValue(CLocationID stacklocationid, uint propertyid, object value)
		{
			bool ret = false;
			var obj = GetStackObject(stacklocationid);
			if (obj != null &&
				obj is CPostGainMeter)
		   {
				ret = base.SetStackValue(stacklocationid, propertyid, value);
		   }
			return ret;
		}
			
        /// <summary>
        /// Default Clone function member
        /// </summary>
        /// <returns></returns>
        public override CBaseObject Clone()
        {
            // Cloning goes through the copy constructor, so the clone gets defaults, copied
            // values, then the extended initializer.
            return new CPostGainMeter(this);
        }

		/// <summary>
		/// SKLantDesk - Gets room object
		/// </summary>
		/// <param name="locationid">locationid</param>
		/// <returns>base object</returns>
		public override CBaseObject GetRoomObject(CLocationID locationid)
		{
			return base.GetRoomObject(locationid);
		}

		/// <summary>
		/// SKLantDesk - Sets room object, Looks for specific room object using the parentlocationid 
		/// and if the objects id is found then replaces the object
		/// </summary>
		/// <param name="parentlocationid">locationid for the parent, i.e skldom or channel</param>
		/// <param name="obj">new object</param>
		public override bool SetRoomObjectByParent(CLocationID parentlocationid, CBaseObject obj)
		{
			bool ret = false;
			
			// if obj is null return.
			if (obj == null) return false;

			
			var parentId = RoomLocationID;
			parentId.Equals(parentlocationid);
			return ret;
		}

		/// <summary>
		/// SKLantDesk - Remove room object, Removes the room object by first looking for the parent id  
		/// , then compares the child node id and then removes the object from the collection
		/// </summary>
		/// <param name="parentlocationid">locationid for the parent, i.e skldom or channel</param>
		/// <param name="rmlocationid">locationid for the object to remove</param>
		public override bool RemoveRoomObject(CLocationID parentlocationid, CLocationID rmlocationid)
		{
			return false;
		}
		
		/// <summary>
		/// Sets room location nodes recursively
		/// </summary>
		/// <param name="nodes"></param>
		/// <param name="addNode"></param>
		/// <param name="addParentNode"></param>
		public override void SetRoomLocationNodes(CIDNode[] nodes, bool addNode = true, bool addParentNode = false)
		{
			// if nodes is null return
			if (nodes == null) return;

			var tempNodes = nodes;
			if (addNode)
			{
                // The last node of this object's own location is appended, so the room path ends
                // in the same node as the regular location.
                tempNodes = nodes.Append(LocationID.IDNode[^1]).ToArray();
            }
		
			
			// Call baseclass method
			base.SetRoomLocationNodes(tempNodes, false, false);
		}

		/// <summary>
		/// SetStackLocationNodes - Sets stack location nodes recursively
		/// </summary>
		/// <param name="nodes"></param>
		/// <param name="addNode"></param>
		public override void SetStackLocationNodes(CIDNode[] nodes, bool addNode = true)
		{
		}

		/// <summary>
		/// GetStackObject - Gets stack object
		/// </summary>
		/// <param name="locationid">locationid</param>
		/// <returns>base object</returns>
		public override CBaseObject GetStackObject(CLocationID locationid)
		{
			return null;
		}

		/// <summary>
		/// SetStackObject - Sets stack object, Looks for specific stack object using the stacklocationid 
		/// and if the objects id is found then replaces the object
		/// </summary>
		/// <param name="stacklocationid">locationid for the stack</param>
		/// <param name="obj">new object</param>
		public override bool SetStackObject(CLocationID stacklocationid, CBaseObject obj)
		{
			bool ret = false;
			
			// if stacklocationid is null return.
			if (stacklocationid == null) return false;

		
            return ret;
		}
		
		/// <summary>
		/// RemoveObjectAndChildren - Removes child object recursively
		/// </summary>
		/// <param name="locationid">locationid</param>
		/// <param name="exactMatch">exactMatch</param>
		public override void RemoveObjectAndChildren(CLocationID locationid, bool exactMatch = false)
		{

			if (locationid == null) return;
			// Null is rejected here before the base sees it.
			base.RemoveObjectAndChildren(locationid, exactMatch);
		}
		
		/// <summary>
		/// Sets value of an object property given a name and an object
		/// </summary>
		/// <param name="name">property name</param>
		/// <param name="obj">object</param>
		/// <returns>true if the property was set</returns>
		public override bool SetObjectProperty(string name, object obj)
		{
			return base.SetObjectProperty(name, obj);
		}
			
		/// <summary>
		/// Returns value of an object property given a name
		/// </summary>
		/// <param name="name">property name</param>
		/// <returns>property value as an object</returns>
		public override object GetObjectProperty(string name)
		{
			return base.GetObjectProperty(name);
		}

		

		/// <summary>
		/// Writes to xml element
		/// </summary>
		/// <param name="rootNode">element is a ref and return the added child</param>
		/// <param name="name">name of the root as a string</param>
		public override bool ToXml(ref XElement rootNode, string name = "", uint index = 0)
		{
			// if rootNode is null return
			if (rootNode == null) return false;

			try
			{
				// An empty name gives "PostGainMeter", otherwise the name is prefixed, e.g. name
				// "Left" gives element "Left_PostGainMeter". FromXml does not check the root name,
				// so either form reads back.
				var root = new XElement(String.IsNullOrEmpty(name)
                                   ? "PostGainMeter" 
								   : name + "_PostGainMeter");
				root.SetAttributeValue("XmlArrayIndex", index);
			
				// The base writes its own child element into root before the unknown content is
				// appended, so preserved nodes always follow the known data in the output.
				if (!base.ToXml(ref root))
				{
					return false;
                }
			
				// Write unknown attributes
				foreach (var unknownAttribute in _UnknownAttributes)
				{
					// Unknown attributes are written after XmlArrayIndex, so a preserved attribute
					// with that same name overwrites the index just set.
					root.SetAttributeValue(unknownAttribute.Name, unknownAttribute.Value);
				}
				
				// Write unknown nodes
				foreach (var unknownNode in _UnknownNodes)
				{
					root.Add(unknownNode);
				}
				
				// The new element is attached to the caller's node only after every step
				// succeeded, so a failure never leaves a half-written element in rootNode.
				rootNode.Add(root);
			}
			catch (ArgumentException)
			{
				// No point going on
				return false;
			}
			
			return true;
		}
		
		/// <summary>
		/// Reads from an xml element
		/// </summary>
		/// <param name="rootNode">rootNode</param>
		/// <param name="name">name of the root as string</param>
		/// <param name="isCopy">">indicates if its a copy from a udp packet</param>
		public override bool FromXml(XElement rootNode, string name = "", bool isCopy = false,
									bool sendNotifications = true)
		{
			
			// Make sure we cna speak with this rootNode
			Constants.InitPropertyTypeMapping();
			
			// if rootNode is null return
			if (rootNode == null) return false;

			var retValue = true;

			// Read unknown attributes and nodes
			_UnknownAttributes.Clear();
			_UnknownNodes.Clear();
			foreach (var attri in rootNode.Attributes())
			{
				if (attri.Name.LocalName == "XmlArrayIndex")
				{
					if (!String.IsNullOrEmpty(attri.Value) &&
						!String.IsNullOrWhiteSpace(attri.Value))
					{
						// The result is discarded, so the index is only parsed; a non-numeric or
						// out-of-range value throws FormatException or OverflowException out of
						// FromXml.
						Convert.ToUInt32(attri.Value, new System.Globalization.CultureInfo("en-US"));
					}
				}
				else
				{
					_UnknownAttributes.Add(attri);
				}
			}
			
			var nodes = rootNode.Elements();
			foreach(var el in nodes)
			{
				// Only child elements are read; text and comment nodes are skipped.
				var ele = el;
				switch(ele.Name.LocalName)
				{
					// Both element names are handed to the base reader with an empty name, so
					// either spelling of the meter element is accepted.
					case "Meter":
					case "Meter_Meter":
						retValue = base.FromXml(ele, "", isCopy, sendNotifications);
						if (!retValue)
						{
							// A failed base read stops at once, leaving any later child nodes
							// unread and unpreserved.
							return retValue;
						}
						break;
					default:
						_UnknownNodes.Add(ele);
						break;
				}
			}

			// When notifications were suppressed during the load, they are re-enabled here and one
			// change event is raised for the whole object.
			if (!sendNotifications)
			{
				_SendNotification = true;
				OnPropertyChanged(nameof(CPostGainMeter));
			}
			return retValue;
		}
		
		/// <summary>
		/// ClearExtraNodes
		/// </summary>
		public override void ClearExtraNodes()
		{
			// Drops the preserved unknown XML, so a later ToXml writes only the known data.
			_UnknownNodes.Clear();
			_UnknownAttributes.Clear();
		}
		
		/// <summary>
		/// GetObjectFromChild
		/// </summary>
		/// <param name="locationid">locationid</param>
		/// <returns>base object</returns>
		protected override CBaseObject GetObjectFromChild(CLocationID locationid)
		{
			CBaseObject obj = null;
			obj = base.GetObjectFromChild(locationid);
			return obj;
		}
		
		/// <summary>
		/// GetRoomObjectFromChild
		/// </summary>
		/// <param name="roomlocationid">locationid</param>
		/// <returns>base object</returns>
		protected override object GetRoomObjectFromChild(CLocationID roomlocationid)
		{
			object obj = null;
			obj = base.GetRoomObjectFromChild(roomlocationid);
			return obj;
		}
		
		/// <summary>
		/// ExtInitializer - Extended Initializer
		/// </summary>
		public override void ExtInitializer()
		{
			// Set before the base initializer runs so base logic sees this meter's type.
			MeterType = 2;
			base.ExtInitializer();
		}
		
	}
}
