/*
 * Models a VoIP transmit channel that extends the base channel with one level-out meter child and
 * keeps the two in step for copying, equality, addressing and XML. Three addressing schemes
 * (plain, room and stack location) resolve an id either to this object, whose values the base
 * channel then handles, or to the meter, which is reached through the matching Get...Object
 * lookup. Location nodes have to be assigned through SetLocationNodes before plain lookups can
 * match, because that call builds the path the meter inherits. XML loads keep unrecognised
 * attributes and child elements in lists that the next ToXml writes back.
 */
using System;
using System.Linq;
using System.Xml.Linq;

namespace WeldeNor
{
	public class CVoipTransmit : CChannel, IChannel, System.ComponentModel.INotifyPropertyChanged, IOutput
	{
		#region variables

		//PD monitoring parameters
		private CLevelOutMeter _LevelOutMeter = new CLevelOutMeter();

		#endregion variables

		#region constructor


		public CVoipTransmit() : base()
		{
			// ExtInitializer runs after the defaults are set, so the meter type it assigns is the
			// last value written during construction.
			SetDefaultValues();
			ExtInitializer();
		}

		public CVoipTransmit(CVoipTransmit voiptransmit) : this()
		{
			// Chains to the default constructor first, then copies the source's channel and meter
			// values, and sets the meter type again after the copy.
			SetValues(voiptransmit);
			ExtInitializer();
		}

		public CVoipTransmit(ref XElement rootNode, string name = "") : this()
		{
			// This serialises the freshly defaulted object into rootNode as a new child element;
			// nothing is read from the node.
			ToXml(ref rootNode, name);
		}

		#endregion constructor

		#region properties

		/// <summary>
		/// This value also becomes the Type of the id node that SetLocationNodes appends for this
		/// object.
		/// </summary>
		public override Constants.EDataType DataType { get { return Constants.EDataType.VoipTransmit; } }

		//PD monitoring parameters
		public CLevelOutMeter LevelOutMeter
		{
			get { return _LevelOutMeter; }
			set { _LevelOutMeter = value; OnPropertyChanged("LevelOutMeter"); }
		}
		#endregion properties

		#region base method overrides

		public override void SetDefaultValues()
		{
			base.SetDefaultValues();
			LevelOutMeter.SetDefaultValues();
		} //virtual

		public override void SetValues(CBaseObject obj)
		{
			// An argument of any other type is ignored without error, leaving the current values
			// untouched.
			if (obj == null || !(obj is CVoipTransmit))
				return;
			CVoipTransmit voipTransmit = (CVoipTransmit)obj;
			base.SetValues(voipTransmit);
			LevelOutMeter.SetValues(voipTransmit.LevelOutMeter);
		} //virtual

		public override bool Equals(object other)
		{
			CVoipTransmit otherObj = other as CVoipTransmit;
			if (otherObj == null)
				return false;
			return base.Equals(other) && LevelOutMeter.Equals(otherObj.LevelOutMeter);
		}

		public override int GetHashCode()
		{
			// Only the base part feeds the hash, so two objects that are equal here also hash
			// alike as long as the base keeps its own Equals and hash consistent.
			return base.GetHashCode();
		}

		public override bool IsValid()
		{
			return base.IsValid();
		}  //virtual

		public override void SetLocationNodes(CIDNode[] nodes, bool addNode = true)
		{
			if (nodes == null)
				return;
			if (addNode)
			{
				CIDNode node = new CIDNode() { ObjectID = ObjectIndex, Type = (uint)Constants.EDataType.VoipTransmit };
				// Example: a parent path [A, B] becomes [A, B, {ObjectIndex, VoipTransmit}]. When
				// addNode is false, the nodes argument is not copied and the current path is
				// passed on unchanged.
				CIDNode[] temp = new CIDNode[nodes.Length + 1];
				for (int i = 0; i < nodes.Length; i++)
				{
					temp[i] = nodes[i];
				}
				temp[temp.Length - 1] = node;
				LocationID.IDNode = temp;
			}
			// The meter receives true so it appends its own node below this channel's path.
			base.SetLocationNodes(LocationID.IDNode, false); // skip the default add to avoid duplicates of the last id node
			LevelOutMeter.SetLocationNodes(LocationID.IDNode, true);
		}

		public override CBaseObject GetObject(CLocationID locationid)
		{
			CBaseObject retVal = null;
			if (locationid == null)
				return retVal;

			CLocationID ownLocation = LocationID;
			// A prefix match on the id path. If this object's path is [A, B, C], a query of [A, B,
			// C] returns this object, a query of [A, B, C, D] is passed to the children, and a
			// shorter or differing query returns null.
			if (ownLocation.IDNode.Length <= locationid.IDNode.Length)
			{
				bool isMatch = true;
				for (ushort i = 0; i < ownLocation.IDNode.Length; i++)
				{
					if (!ownLocation.IDNode[i].Equals(locationid.IDNode[i]))
					{
						isMatch = false;
						break;
					}
				}
				if (isMatch)
				{
					if (locationid.IDNode.Length > ownLocation.IDNode.Length)
						retVal = GetObjectFromChild(locationid);
					else
						retVal = this;
				}
			}
			return retVal;
		} //virtual

		public override bool SetObject(CLocationID locationid, CBaseObject obj)
		{
			bool retVal = false;

			if (locationid == null)
				return false;

			return retVal;
		} //virtual

		public override bool SetRoomObject(CLocationID roomlocationid, CBaseObject obj)
		{
			bool retVal = false;

			if (roomlocationid == null)
				return false;

			return retVal;
		} //virtual

		#region gettervalue 
		public override object GetValue(CLocationID locationid, uint propertyid)
		{
			object retVal = null;
			// lets start by getting the object associated with locationid

			object obj = GetObject(locationid);
			if (obj != null)
			{
				// The base handles properties of this channel. For a child, the call is bound at
				// run time, so a child type without a matching GetValue throws a binder exception.
				if (obj is CVoipTransmit)
					retVal = base.GetValue(locationid, propertyid);
				else
					retVal = ((dynamic)obj).GetValue(locationid, propertyid);
			}

			return retVal;
		}   //this is the real deal since it returns an object and not just by reference
		public override object GetRoomValue(CLocationID roomlocationid, uint propertyid)
		{
			object retVal = null;
			// lets start by getting the object associated with locationid

			object obj = GetRoomObject(roomlocationid);
			// Follows the same pattern as GetValue, but resolves the target through the room
			// location id.
			if (obj != null)
			{
				if (obj is CVoipTransmit)
					retVal = base.GetRoomValue(roomlocationid, propertyid);
				else
					retVal = ((dynamic)obj).GetRoomValue(roomlocationid, propertyid);

			}
			return retVal;
		}
		public override object GetStackValue(CLocationID stacklocationid, uint propertyid)
		{
			object retVal = null;
			// lets start by getting the object associated with locationid

			object obj = GetStackObject(stacklocationid);
			if (obj != null)
			{
				if (obj is CVoipTransmit)
					retVal = base.GetStackValue(stacklocationid, propertyid);
				else
					retVal = ((dynamic)obj).GetStackValue(stacklocationid, propertyid);
			}
			return retVal;
		}
		#endregion gettervalue

		#region settervalue ------------------
		public override bool SetValue(CLocationID locationid, uint propertyid, object value)
		{
			bool retVal = false;
			// lets start by getting the object associated with locationid

			object obj = GetObject(locationid);
			// Returns false when the id matches neither this object nor a child.
			if (obj != null)
			{
				if (obj is CVoipTransmit)
					retVal = base.SetValue(locationid, propertyid, value);
				else
					retVal = ((dynamic)obj).SetValue(locationid, propertyid, value);
			}
			return retVal;
		}
		public override bool SetRoomValue(CLocationID roomlocationid, uint propertyid, object value)
		{
			bool retVal = false;
			// lets start by getting the object associated with locationid

			object obj = GetRoomObject(roomlocationid);
			if (obj != null)
			{
				if (obj is CVoipTransmit)
					retVal = base.SetRoomValue(roomlocationid, propertyid, value);
				else
					retVal = ((dynamic)obj).SetRoomValue(roomlocationid, propertyid, value);
			}
			return retVal;
		}
		public override bool SetStackValue(CLocationID stacklocationid, uint propertyid, object value)
		{
			bool retVal = false;
			// lets start by getting the object associated with locationid

			object obj = GetStackObject(stacklocationid);
			if (obj != null)
			{
				if (obj is CVoipTransmit)
					retVal = base.SetStackValue(stacklocationid, propertyid, value);
				else
					retVal = ((dynamic)obj).SetStackValue(stacklocationid, propertyid, value);
			}
			return retVal;
		}
		#endregion settervalue

		public override CBaseObject Clone()
		{
			// The copy goes through the copy constructor, so it gets its own meter holding copied
			// values.
			return new CVoipTransmit(this);

		}
		#endregion base method overrides

		#region new methods

		/*
		notes regarding searching through all possible channels.
		 *	we need to begin from the highest level in the top level and keep going down
		 *	and if we finally find the object either we continue to look for more objects or we end by returning the object found
		 *	so eventhough this is a similiar method to getobjct if we find the object we look for other objects that might be inside
		 *	that could have the same locationid.

		 */
		public override CBaseObject GetRoomObject(CLocationID locationid)
		{
			CBaseObject retVal = null;

			//first lets check regular objects
			if (RoomLocationID.Equals(locationid))
				retVal = this;
			else if (retVal == null)
				retVal = LevelOutMeter.GetRoomObject(locationid);

			return retVal;
		} //virtual

		public override bool SetRoomObjectByParent(CLocationID parentlocationid, CBaseObject obj)
		{
			bool retVal = false;

			if (obj == null)
				return false;
			// This object never takes the room object itself, so the result is whatever the meter
			// reports.
			if (retVal == false)
				retVal = LevelOutMeter.SetRoomObjectByParent(parentlocationid, obj);

			return retVal;
		} //virtual
		public override bool RemoveRoomObject(CLocationID parentlocationid, CLocationID rmlocationid)
		{
			return LevelOutMeter.RemoveRoomObject(parentlocationid, rmlocationid);
		}

		public override void SetRoomLocationNodes(CIDNode[] nodes, bool addNode = true, bool addParentNode = false)
		{
			if (nodes == null)
				return;

			CIDNode[] temp = nodes;
			// Example: nodes [R] with own path [A, B, C] gives [R, A, B, C] when addParentNode is
			// set, and [R, C] when only addNode is set. With neither flag, the nodes stay [R].
			// addParentNode wins when both flags are true.
			if (addParentNode)
				temp = nodes.Concat(LocationID.IDNode).ToArray();
			else if (addNode)
				temp = nodes.Append(LocationID.IDNode.Last()).ToArray();

			base.SetRoomLocationNodes(temp, false); // skip the default add to avoid duplicates of the last id node
			LevelOutMeter.SetRoomLocationNodes(temp, true);
		}

		public override void SetStackLocationNodes(CIDNode[] nodes, bool addNode = true)
		{
			if (nodes == null)
				return;
			// Stack nodes go straight to the meter; this method does not pass them to the base
			// channel.
			LevelOutMeter.SetStackLocationNodes(nodes, addNode);
		}

		public override CBaseObject GetStackObject(CLocationID locationid)
		{
			CBaseObject retVal = null;

			if (retVal == null)
				retVal = LevelOutMeter.GetStackObject(locationid);

			return retVal;

		} //virtual
		public override bool SetStackObject(CLocationID stacklocationid, CBaseObject obj)
		{
			bool retVal = false;

			if (stacklocationid == null)
				return false;
			
			return retVal;
		} // virtual
		public override void RemoveObjectAndChildren(CLocationID locationid, bool exactMatch = false)
		{
			if (locationid == null)
				return;
			// The base removes its own matches first. The meter is then either replaced by a new
			// default meter, when the id is exactly its own, or asked to remove matching
			// descendants.
			base.RemoveObjectAndChildren(locationid, exactMatch);
			if (LevelOutMeter.LocationID.Equals(locationid))
				LevelOutMeter = new CLevelOutMeter();
			else
				LevelOutMeter.RemoveObjectAndChildren(locationid, exactMatch);
		}

		public override bool SetObjectProperty(string name, Object obj)
		{
			bool success = true;

			switch (name)
			{
				//PD monitoring parameters
				case "LevelOutMeter":
					// A null value passes this cast, but any other type throws
					// InvalidCastException. Names not handled here go to the base.
					LevelOutMeter = (CLevelOutMeter)obj;
					break;
				default:
					success = base.SetObjectProperty(name, obj);
					break;
			}

			return success;
		}

		public override object GetObjectProperty(string name)
		{
			switch (name)
			{
				//PD monitoring parameters
				case "LevelOutMeter":
					return LevelOutMeter;
				default: break;
			}
			return base.GetObjectProperty(name);
		}

		#endregion new methods

		#region XML methods

		/// <summary>
		///  ToXml of the CVoipTransmit class
		/// </summary>
		/// <param name="rootNode"></param>
		/// <param name="name"></param>
		/// <param name="index"></param>
		/// <returns></returns>
		public override bool ToXml(ref XElement rootNode, string name = "", UInt32 index = 0)
		{
			if (rootNode == null)
				return false;
			bool retVal;
			try
			{
				// An empty name yields "VoipTransmit"; a name such as "Tx" yields
				// "Tx_VoipTransmit".
				XElement curRootNode = new XElement(string.IsNullOrEmpty(name) ? "VoipTransmit" : name + "_VoipTransmit");
				curRootNode.SetAttributeValue("XmlArrayIndex", index);
				// The base writes its fields into this channel's element under an empty name,
				// which FromXml expects to find as "Channel" or "Channel_Channel".
				retVal = base.ToXml(ref curRootNode, "");
				if (!retVal)
					return retVal;
				// Attributes kept from the last FromXml are written back, so unrecognised data
				// survives a load and save cycle.
				foreach (XAttribute attrib in _UnknownAttributes)
					curRootNode.SetAttributeValue(attrib.Name, attrib.Value);
				if (LevelOutMeter != null)
				{
					retVal = LevelOutMeter.ToXml(ref curRootNode, "LevelOutMeter");

					if (!retVal)
						return retVal;
				}

				//unknown Nodes
				foreach (XElement node in _UnknownNodes)
				{
					curRootNode.Add(node);
				}

				// The element joins rootNode only after every part has serialised, so an early
				// false return leaves rootNode unchanged.
				rootNode.Add(curRootNode);

			}
			catch (ArgumentException)
			{
				retVal = false;
			}
			return retVal;
		}

		public override bool FromXml(XElement rootNode, string name = "", bool isCopy = false, bool sendNotifications = true)
		{
			Constants.InitPropertyTypeMapping();
			if (rootNode == null)
				return false;
			bool retVal = true;

			// The lists are cleared so they hold only what this load finds unrecognised.
			_UnknownAttributes.Clear();
			_UnknownNodes.Clear();

			foreach (XAttribute attrib in rootNode.Attributes())
			{
				switch (attrib.Name.LocalName)
				{
					case "XmlArrayIndex":
						string value = attrib.Value;
						if (!string.IsNullOrEmpty(value) && !string.IsNullOrWhiteSpace(value))
							_ = Convert.ToUInt32(value, new System.Globalization.CultureInfo("en-US"));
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
					case "Channel":
					case "Channel_Channel":
						retVal = base.FromXml(node, "", isCopy, sendNotifications);
						// Stops at the first child that fails to load, so children read before it
						// stay applied.
						if (!retVal)
							return retVal;
						break;
					case "LevelOutMeter":
					case "LevelOutMeter_LevelOutMeter":
						retVal = LevelOutMeter.FromXml(node, "", isCopy, sendNotifications);
						if (!retVal)
							return retVal;
						break;
					default:
						_UnknownNodes.Add(node);
						break;
				}
			}

			if (!sendNotifications)
			{
				// When the caller passed sendNotifications false, the flag is switched on and one
				// "CVoipTransmit" change is raised after all children are read.
				_SendNotification = true;
				OnPropertyChanged("CVoipTransmit");
			}
			return retVal;
		}

		/// <summary>
		///  Clears unknown XML Nodes and attributes for future saves
		/// </summary>
		public override void ClearExtraNodes()
		{
			_UnknownNodes.Clear();
			_UnknownAttributes.Clear();
			// The meter's unknown XML is cleared as well, so the next save writes none from either
			// object.
			LevelOutMeter.ClearExtraNodes();
		}
		#endregion XML methods

		#region util methods
		public bool LevelOutMeterEquals(CLevelOutMeter other)
		{
			return LevelOutMeter.Equals(other);
		}
		#endregion util methods

		#region protected methods

		protected override CBaseObject GetObjectFromChild(CLocationID locationid)
		{
			CBaseObject retVal = null;
			// Children known to the base are searched before the meter.
			retVal = base.GetObjectFromChild(locationid);
			if (retVal != null)
				return retVal;

			if (retVal == null)
				retVal = LevelOutMeter.GetObject(locationid);

			return retVal;
		}

		protected override object GetRoomObjectFromChild(CLocationID roomlocationid)
		{
			object retVal = null;
			// Same order as GetObjectFromChild: base children first, then the meter's room lookup.
			retVal = base.GetRoomObjectFromChild(roomlocationid);
			if (retVal != null)
				return retVal;

			if (retVal == null)
				retVal = LevelOutMeter.GetRoomObject(roomlocationid);

			return retVal;
		}

		#endregion protected methods

		#region object overrides

		public override string ToString()
		{
			string str = Name;
			if (string.IsNullOrEmpty(str))
				str = base.ToString();
			else
			{
				// Example: Name "Tx" with location nodes {1, 10} and {2, 20} gives "Tx (1|10 2|20
				// ) (" followed by the room nodes in the same form and ")".
				str += " (";
				for (int i = 0; i < LocationID.IDNode.Length; i++)
					str += $"{LocationID.IDNode[i].ObjectID}|{LocationID.IDNode[i].Type} ";
				str += ")";
				str += " (";
				for (int i = 0; i < RoomLocationID.IDNode.Length; i++)
					str += $"{RoomLocationID.IDNode[i].ObjectID}|{RoomLocationID.IDNode[i].Type} ";
				str += ")";
			}
			return str;
		}

		#endregion object overrides

		#region external methods 
		public override void ExtInitializer()
		{
			// The meter is tagged as a level-out meter; both non-XML constructors apply this tag.
			LevelOutMeter.MeterType = (byte)EMeterType.LevelOut;
		}

		#endregion external methods

	}
}
