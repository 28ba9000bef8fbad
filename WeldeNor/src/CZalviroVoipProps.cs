/*
 * Represents one configuration node that holds a transmit, a receive and a phone entry, each in a
 * one-slot array, plus a device and its own location path, and passes tree operations down to
 * those children. SetLocationNodes builds this object's path by adding its own node to the
 * parent's path, stores it and pushes it to every child. GetObject, SetObject, GetValue and
 * SetValue match a requested path against that stored path and descend into a child when the
 * request is longer, so they depend on SetLocationNodes having run first. Room and stack lookups
 * instead ask the children in a fixed order (transmits, receives, device, phones) and take the
 * first child that answers. ToXml and FromXml write and read the node, keeping unrecognised
 * attributes and elements so they survive a round trip.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Linq.Expressions;
using System.Xml.Linq;

namespace WeldeNor
{
	/// <summary>
	/// Notifies listeners of property changes through OnPropertyChanged. Copying, comparing,
	/// serialising and tree walking each visit the children in the same fixed order.
	/// </summary>
	public class CZalviroVoipProps : CBaseObject, INotifyPropertyChanged
	{
		// Local (private) declarations
		private CVoipTransmit[] _VoipTransmits = new CVoipTransmit[1];

		/// <summary>
		/// Each child array is created with one slot, and the setters keep that length. SetValues,
		/// Equals, ToXml and ClearExtraNodes touch slot 0 only, while the tree walks loop over
		/// every slot.
		/// </summary>
		private CVoipReceive[] _VoipReceives = new CVoipReceive[1];

		/// <summary>
		/// Holds this object's path of id nodes. SetLocationNodes fills it, GetObject matches
		/// requests against it, and SetRoomLocationNodes reads its last node.
		/// </summary>
		private CLocationID _LocationID = new CLocationID();

		private CVoipDevice _VoipDevice = new CVoipDevice();

		private CVoipPhone[] _VoipPhones = new CVoipPhone[1];

		#region Constructors
		// Constructors/Destructors
		public CZalviroVoipProps() : base()
		{
			// Slot 0 is filled before SetDefaultValues runs, so that method's null checks find the
			// children present and only reset their values and indexes.
			VoipTransmits[0] = new CVoipTransmit();

			VoipReceives[0] = new CVoipReceive();

			VoipPhones[0] = new CVoipPhone();

			SetDefaultValues();

			ExtInitializer();
		}

		// Constructor for copying objects
		public CZalviroVoipProps(CZalviroVoipProps hebervoipprops) : this()
		{
			// this() has already built default children, so SetValues copies the source's values
			// into those objects instead of sharing the source's children.
			SetValues(hebervoipprops);

			ExtInitializer();
		}

		// Create obj and read it from the XElement
		public CZalviroVoipProps(ref XElement rootNode, string name = "") : this()
		{
			// The result of FromXml is not kept. If the read stops early, the object holds its
			// defaults plus whatever elements were read before the one that failed.
			FromXml(rootNode, name);
		}

		/// <summary>
		/// GetDataType()
		/// Returns the data type
		/// </summary>
		public override Constants.EDataType DataType
		{
			get { return Constants.EDataType.ZalviroVoipProps; }
		}
		#endregion

		#region Properties
		// Public Properties
		public CVoipTransmit[] VoipTransmits
		{
			get { return _VoipTransmits; }
			set
			{
				if (value == null)
					return;

				// A fresh array of the current length (1) receives a copy of the given array. A
				// longer input makes CopyTo throw ArgumentException, and a shorter or empty one
				// leaves slots null. The elements themselves are shared references, not cloned. A
				// null value changes nothing and raises no notification.
				_VoipTransmits = new CVoipTransmit[_VoipTransmits.Length];
				value.CopyTo(_VoipTransmits, 0);

				OnPropertyChanged("VoipTransmits");
			}
		}

		public CVoipReceive[] VoipReceives
		{
			get { return _VoipReceives; }
			set
			{
				if (value == null)
					return;

				_VoipReceives = new CVoipReceive[_VoipReceives.Length];
				value.CopyTo(_VoipReceives, 0);

				OnPropertyChanged("VoipReceives");
			}
		}

		public CLocationID LocationID
		{
			get { return _LocationID; }
			set 
			{ 
				// Unlike the array setters, this setter stores null as given and still raises the
				// notification.
				_LocationID = value; 

				OnPropertyChanged("LocationID");
			}
		}

		public CVoipDevice VoipDevice
		{
			get { return _VoipDevice; }
			set 
			{ 
				_VoipDevice = value; 

				OnPropertyChanged("VoipDevice");
			}
		}

		public CVoipPhone[] VoipPhones
		{
			get { return _VoipPhones; }
			set
			{
				if (value == null)
					return;

				_VoipPhones = new CVoipPhone[_VoipPhones.Length];
				value.CopyTo(_VoipPhones, 0);

				OnPropertyChanged("VoipPhones");
			}
		}
		#endregion

		#region Methods
		public override void SetDefaultValues()
		{
			base.SetDefaultValues();

			// The null checks refill a slot left empty. ObjectIndex is then forced to 0, because
			// slot 0 is the only position in the array.
			if (_VoipTransmits[0] == null)
				_VoipTransmits[0] = new CVoipTransmit();

			_VoipTransmits[0].SetDefaultValues();

			_VoipTransmits[0].ObjectIndex = 0;

			if (_VoipReceives[0] == null)
				_VoipReceives[0] = new CVoipReceive();

			_VoipReceives[0].SetDefaultValues();

			_VoipReceives[0].ObjectIndex = 0;

			// LocationID and VoipDevice are reset in place, so any holder of a reference to them
			// sees the defaults.
			LocationID.SetDefaultValues();

			VoipDevice.SetDefaultValues();

			if (_VoipPhones[0] == null)
				_VoipPhones[0] = new CVoipPhone();

			_VoipPhones[0].SetDefaultValues();

			_VoipPhones[0].ObjectIndex = 0;
		}

		public override void SetValues(CBaseObject obj)
		{
			// A null argument, or an object of another type, is ignored and leaves this object
			// unchanged.
			if (obj == null)
				return;

			CZalviroVoipProps hebervoipprops = obj as CZalviroVoipProps;

			if (hebervoipprops == null)
				return;

			base.SetValues(hebervoipprops);

			// Values are copied child by child into this object's own slot-0 objects, so the
			// existing child instances and their identities are kept.
			VoipTransmits[0].SetValues(hebervoipprops.VoipTransmits[0]);

			VoipReceives[0].SetValues(hebervoipprops.VoipReceives[0]);

			LocationID.SetValues(hebervoipprops.LocationID);

			VoipDevice.SetValues(hebervoipprops.VoipDevice);

			VoipPhones[0].SetValues(hebervoipprops.VoipPhones[0]);
		}

		public override bool Equals(Object other)
		{
			// Comparison stops at the first difference: base part, transmit, receive, location
			// path, device, then phone. Only slot 0 of each array is compared.
			CZalviroVoipProps otherProps = other as CZalviroVoipProps;

			if (otherProps == null)
				return false;

			else if (!base.Equals(other))
				return false;

			else if (!VoipTransmits[0].Equals(otherProps.VoipTransmits[0]))
				return false;

			else if (!VoipReceives[0].Equals(otherProps.VoipReceives[0]))
				return false;

			else if (!LocationID.Equals(otherProps.LocationID))
				return false;

			else if (!VoipDevice.Equals(otherProps.VoipDevice))
				return false;

			else if (!VoipPhones[0].Equals(otherProps.VoipPhones[0]))
				return false;

			else return true;
		}

		public override int GetHashCode()
		{
			// The hash comes from the base part only, so changing a child's values does not change
			// it.
			return base.GetHashCode();
		}

		public override bool IsValid()
		{
			return base.IsValid();
		}

		public virtual void SetLocationNodes(CIDNode[] nodes, bool addNode = true)
		{
			if (nodes == null)
				return;

			if (addNode)
			{
				// The new node takes its ObjectID from ObjectIndex and its Type from this class's
				// data type id. For example, a two-node parent path becomes a three-node path
				// whose last node is this object. The caller's array is not modified.
				var idNode = new CIDNode {ObjectID = ObjectIndex, Type = (uint)Constants.EDataType.ZalviroVoipProps};
				var length = nodes.Length;
				var tIDNodes = new CIDNode[length + 1];
				for (int i = 0; i < length; i++)
				{
					tIDNodes[i] = nodes[i];
				}

				tIDNodes[tIDNodes.Length - 1] = idNode;

				LocationID.IDNode = tIDNodes;
			}

			// Children receive the stored path even when addNode is false. In that case the path
			// set by an earlier call is passed down unchanged.
			foreach (CVoipTransmit t in _VoipTransmits)
			{
				t.SetLocationNodes(LocationID.IDNode);
			}

			foreach (CVoipReceive t1 in _VoipReceives)
			{
				t1.SetLocationNodes(LocationID.IDNode);
			}

			VoipDevice.SetLocationNodes(LocationID.IDNode);

			foreach (CVoipPhone t2 in _VoipPhones)
			{
				t2.SetLocationNodes(LocationID.IDNode);
			}
		}

		public override CBaseObject GetObject(CLocationID locationid)
		{
			CBaseObject obj = null;

			if (locationid == null)
				return obj;

			CLocationID props = LocationID;
			// This is a prefix test. With a stored path [A,B], a request [A,B] returns this
			// object, a request [A,B,C] is passed to the children, and a request [A] or [A,X]
			// returns null.
			if (props.IDNode.Length <= locationid.IDNode.Length)
			{
				bool foundIt = true;
				for (ushort i = 0; i < props.IDNode.Length; i++)
				{
					if (!props.IDNode[i].Equals(locationid.IDNode[i]))
					{
						foundIt = false;
						break;
					}
				}

				if (foundIt)
				{
					if (locationid.IDNode.Length > props.IDNode.Length)
						obj = GetObjectFromChild(locationid);
					else
						obj = this;
				}
			}

			return obj;
		}

		public override bool SetObject(CLocationID locationid, CBaseObject obj)
		{
			bool status = false;

			if (locationid == null)
				return false;

			// An exact path match copies the values into this object. Otherwise the matching
			// descendant receives them. Status reports only that a target was found: SetValues on
			// an object of another type is silently ignored, yet the result is still true.
			if (LocationID.Equals(locationid))
			{
				SetValues(obj);
				status = true;
			}
			else
			{
				CBaseObject tempObj = GetObject(locationid);
				if (tempObj != null)
				{
					tempObj.SetValues(obj);
					status = true;
				}
			}

			return status;
		}

		public override bool SetRoomObject(CLocationID roomlocationid, CBaseObject obj)
		{
			bool status = false;

			if (roomlocationid == null)
				return false;

			return status;
		}

		public override Object GetValue(CLocationID locationid, UInt32 propertyid)
		{
			Object value = null;

			// The call is bound at run time on the resolved object. A result of this class, such
			// as this object itself, yields null. Any other descendant answers through its own
			// GetValue with the same full location id.
			dynamic obj = GetObject(locationid);

			if (obj != null)
				if (!(obj is CZalviroVoipProps))
					value = obj.GetValue(locationid, propertyid);

			return value;
		}

		public override object GetRoomValue(CLocationID roomlocationid, UInt32 propertyid)
		{
			Object value = null;

			// GetRoomObject searches only the children, so this object never answers a room
			// request itself.
			dynamic obj = GetRoomObject(roomlocationid);

			if (obj != null)
				if (!(obj is CZalviroVoipProps))
					value = obj.GetRoomValue(roomlocationid, propertyid);

			return value;
		}

		public override object GetStackValue(CLocationID stacklocationid, UInt32 propertyid)
		{
			Object value = null;

			dynamic obj = GetStackObject(stacklocationid);

			if (obj != null)
				if (!(obj is CZalviroVoipProps))
					value = obj.GetStackValue(stacklocationid, propertyid);

			return value;
		}

		public override bool SetValue(CLocationID locationid, UInt32 propertyid, Object value)
		{
			bool status = false;
			dynamic obj = GetObject(locationid);

			if (obj != null)
				if (obj is CZalviroVoipProps)
					status = base.SetValue(locationid, propertyid, value);
				else
					status = obj.SetValue(locationid, propertyid, value);

			return status;
		}

		public override bool SetRoomValue(CLocationID roomlocationid, UInt32 propertyid, Object value)
		{
			bool status = false;
			dynamic obj = GetRoomObject(roomlocationid);

			if (obj != null)
				if (obj is CZalviroVoipProps)
					status = base.SetRoomValue(roomlocationid, propertyid, value);
				else
					status = obj.SetRoomValue(roomlocationid, propertyid, value);

			return status;
		}

		public override bool SetStackValue(CLocationID stacklocationid, uint propertyid, object value)
		{
			bool status = false;
			dynamic obj = GetStackObject(stacklocationid);

			if (obj != null)
				if (obj is CZalviroVoipProps)
					status = base.SetStackValue(stacklocationid, propertyid, value);
				else
					status = obj.SetStackValue(stacklocationid, propertyid, value);

			return status;
		}

		public override CBaseObject Clone()
		{
			// Goes through the copy constructor, so the clone has its own child objects filled
			// with copied values.
			return new CZalviroVoipProps(this);
		}

		/// <summary>
		/// Children are asked in the order transmits, receives, device, phones, and the first
		/// non-null result wins. LocationID is not asked here, unlike in GetRoomObjectFromChild.
		/// </summary>
		public override CBaseObject GetRoomObject(CLocationID locationid)
		{
			CBaseObject obj = null;

			if (obj == null)
			{
				foreach (CVoipTransmit t in _VoipTransmits)
				{
					obj = t.GetRoomObject(locationid);
					if (obj != null)
					{
						break;
					}
				}
			}

			if (obj == null)
			{
				foreach (CVoipReceive t1 in _VoipReceives)
				{
					obj = t1.GetRoomObject(locationid);
					if (obj != null)
					{
						break;
					}
				}
			}

			if (obj == null)
				obj = VoipDevice.GetRoomObject(locationid);

			if (obj == null)
			{
				foreach (CVoipPhone t2 in _VoipPhones)
				{
					obj = t2.GetRoomObject(locationid);
					if (obj != null)
					{
						break;
					}
				}
			}

			return obj;
		}

		public override bool SetRoomObjectByParent(CLocationID parentlocationid, CBaseObject obj)
		{
			bool status = false;

			// A null object yields false at once. parentlocationid is not checked here and is
			// passed to each child as given.
			if (obj == null)
				return false;

			if (!status)
			{
				foreach (CVoipTransmit t in _VoipTransmits)
				{
					status = t.SetRoomObjectByParent(parentlocationid, obj);
					if (status)
						break;
				}
			}

			if (!status)
			{
				foreach (CVoipReceive t1 in _VoipReceives)
				{
					status = t1.SetRoomObjectByParent(parentlocationid, obj);
					if (status)
						break;
				}
			}

			if (!status)
				status = VoipDevice.SetRoomObjectByParent(parentlocationid, obj);

			if (!status)
			{
				foreach (CVoipPhone t2 in _VoipPhones)
				{
					status = t2.SetRoomObjectByParent(parentlocationid, obj);
					if (status)
						break;
				}
			}

			return status;
		}

		/// <summary>
		/// Children are asked in the order transmits, receives, LocationID, device, phones. The
		/// result is true when any of them reports a removal.
		/// </summary>
		public override bool RemoveRoomObject(CLocationID parentlocationid, CLocationID rmlocationid)
		{
			bool status = false;

			foreach (CVoipTransmit t in _VoipTransmits)
			{
				status = t.RemoveRoomObject(parentlocationid, rmlocationid);
				if (status)
					break;
			}

			foreach (CVoipReceive t1 in _VoipReceives)
			{
				status = status || t1.RemoveRoomObject(parentlocationid, rmlocationid);
				if (status)
					break;
			}

			// Once a child reports a removal, status stays true and the later children are not
			// asked.
			status = status || LocationID.RemoveRoomObject(parentlocationid, rmlocationid);

			status = status || VoipDevice.RemoveRoomObject(parentlocationid, rmlocationid);

			foreach (CVoipPhone t2 in _VoipPhones)
			{
				status = status || t2.RemoveRoomObject(parentlocationid, rmlocationid);
				if (status)
					break;
			}

			return status;
		}

		/// <summary>
		/// This function goes through each of the child objects and adds the location nodes to it
		/// </summary>
		/// <param name="nodes"></param>
		/// <param name="addNode"></param>
		/// <param name="addParentNode"></param>
		public override void SetRoomLocationNodes(CIDNode[] nodes, bool addNode = true, bool addParentNode = false)
		{
			if (nodes == null)
				return;

			CIDNode[] tIDNodes = nodes;

			// Append builds a new array and leaves nodes unchanged. For example, nodes [R1,R2]
			// with a stored path [A,B,C] give [R1,R2,C]. This requires the stored path to hold at
			// least one node, as set by SetLocationNodes.
			if (addNode)
				tIDNodes = nodes.Append(LocationID.IDNode[LocationID.IDNode.Length - 1]).ToArray();

			foreach (CVoipTransmit t in _VoipTransmits)
			{
				if (t != null)
				{
					t.SetRoomLocationNodes(tIDNodes, true, true);
				}
			}

			foreach (CVoipReceive t1 in _VoipReceives)
			{
				if (t1 != null)
				{
					t1.SetRoomLocationNodes(tIDNodes, true, true);
				}
			}

			// The device is called without explicit flags, so its own defaults apply, while the
			// array children are passed addNode and addParentNode as true.
			VoipDevice.SetRoomLocationNodes(tIDNodes);

			foreach (CVoipPhone t2 in _VoipPhones)
			{
				if (t2 != null)
				{
					t2.SetRoomLocationNodes(tIDNodes, true, true);
				}
			}
		}

		/// <summary>
		/// The given nodes and addNode flag pass unchanged to every non-null child. This object's
		/// own LocationID is neither read nor changed.
		/// </summary>
		public override void SetStackLocationNodes(CIDNode[] nodes, bool addNode = true)
		{
			if (nodes == null)
				return;

			foreach (CVoipTransmit t in _VoipTransmits)
			{
				if (t != null)
				{
					t.SetStackLocationNodes(nodes, addNode);
				}
			}

			foreach (CVoipReceive t1 in _VoipReceives)
			{
				if (t1 != null)
				{
					t1.SetStackLocationNodes(nodes, addNode);
				}
			}

			VoipDevice.SetStackLocationNodes(nodes, addNode);

			foreach (CVoipPhone t2 in _VoipPhones)
			{
				if (t2 != null)
				{
					t2.SetStackLocationNodes(nodes, addNode);
				}
			}
		}

		/// <summary>
		/// The same location id is offered to each child in order (transmits, receives, device,
		/// phones) until one returns an object.
		/// </summary>
		public override CBaseObject GetStackObject(CLocationID locationid)
		{
			CBaseObject obj = null;

			if (obj == null)
			{
				foreach (CVoipTransmit t in _VoipTransmits)
				{
					obj = t.GetStackObject(locationid);
					if (obj != null)
						break;
				}
			}

			if (obj == null)
			{
				foreach (CVoipReceive t1 in _VoipReceives)
				{
					obj = t1.GetStackObject(locationid);
					if (obj != null)
						break;
				}
			}

			if (obj == null)
				obj = VoipDevice.GetStackObject(locationid);

			if (obj == null)
			{
				foreach (CVoipPhone t2 in _VoipPhones)
				{
					obj = t2.GetStackObject(locationid);
					if (obj != null)
						break;
				}
			}

			return obj;
		}

		public override bool SetStackObject(CLocationID stacklocationid, CBaseObject obj)
		{
			bool status = false;

			if (stacklocationid == null)
				return false;

			return status;
		}

		public override void RemoveObjectAndChildren(CLocationID locationid, bool exactMatch = false)
		{
			if (locationid == null)
				return;

			// The base part is handled first, then each child group in turn.
			base.RemoveObjectAndChildren(locationid, exactMatch);

			bool removeObj = false;
			for (int i = 0; i < VoipTransmits.Length; i++)
			{
				// A child whose path equals locationid is dropped, and its slot is refilled below.
				if (VoipTransmits[i].LocationID.Equals(locationid))
				{
					VoipTransmits[i] = null;
					removeObj = true;
				}
				else
				{
					bool matches = true;
					// Every node of the shorter path is compared. For example, paths of 3 and 4
					// nodes compare the first 3.
					int minLength = Math.Min(VoipTransmits[i].LocationID.IDNode.Length, locationid.IDNode.Length);
					for (int j = 0; j < minLength; j++)
					{
						if (!VoipTransmits[i].LocationID.IDNode[j].Equals(locationid.IDNode[j]))
						{
							matches = false;
							break;
						}
					}

					// A match in either direction counts. With locationid [A,B], a child at
					// [A,B,C] and a child at [A] both match and are dropped unless exactMatch is
					// set. An empty locationid path compares no nodes and so matches every child.
					// With exactMatch set, the request is passed down into the child instead.
					if (matches && !exactMatch)
					{
						VoipTransmits[i] = null;
						removeObj = true;
					}
					else
						VoipTransmits[i].RemoveObjectAndChildren(locationid, exactMatch);
				}
			}
			// A freed slot is refilled in place with a fresh default child of the same index, so
			// the array keeps its length and no slot is left null.
			if (removeObj)
			{
				for (int i = 0; i < _VoipTransmits.Length; i++)
					if (_VoipTransmits[i] == null) _VoipTransmits[i] = new CVoipTransmit { ObjectIndex = (uint)i };
				OnPropertyChanged("VoipTransmits");
			}


			removeObj = false;
			for (int i = 0; i < VoipReceives.Length; i++)
			{
				if (VoipReceives[i].LocationID.Equals(locationid))
				{
					VoipReceives[i] = null;
					removeObj = true;
				}
				else
				{
					bool matches = true;
					int minLength = Math.Min(VoipReceives[i].LocationID.IDNode.Length, locationid.IDNode.Length);
					for (int j = 0; j < minLength; j++)
					{
						if (!VoipReceives[i].LocationID.IDNode[j].Equals(locationid.IDNode[j]))
						{
							matches = false;
							break;
						}
					}

					if (matches && !exactMatch)
					{
						VoipReceives[i] = null;
						removeObj = true;
					}
					else
						VoipReceives[i].RemoveObjectAndChildren(locationid, exactMatch);
				}
			}
			if (removeObj)
			{
				for (int i = 0; i < _VoipReceives.Length; i++)
					if (_VoipReceives[i] == null) _VoipReceives[i] = new CVoipReceive { ObjectIndex = (uint)i };
				OnPropertyChanged("VoipReceives");
			}

			// A matching path is replaced by a fresh default through the setter, which raises the
			// LocationID notification.
			if (LocationID.Equals(locationid))
				LocationID = new CLocationID();

			// The device is replaced only on an exact path match. Prefix matching is not applied
			// to it, and otherwise the request is passed down.
			if (VoipDevice.LocationID.Equals(locationid))
				VoipDevice = new CVoipDevice();
			else
				VoipDevice.RemoveObjectAndChildren(locationid, exactMatch);

			removeObj = false;
			for (int i = 0; i < VoipPhones.Length; i++)
			{
				if (VoipPhones[i].LocationID.Equals(locationid))
				{
					VoipPhones[i] = null;
					removeObj = true;
				}
				else
				{
					bool matches = true;
					int minLength = Math.Min(VoipPhones[i].LocationID.IDNode.Length, locationid.IDNode.Length);
					for (int j = 0; j < minLength; j++)
					{
						if (!VoipPhones[i].LocationID.IDNode[j].Equals(locationid.IDNode[j]))
						{
							matches = false;
							break;
						}
					}

					if (matches && !exactMatch)
					{
						VoipPhones[i] = null;
						removeObj = true;
					}
					else
						VoipPhones[i].RemoveObjectAndChildren(locationid, exactMatch);
				}
			}
			if (removeObj)
			{
				for (int i = 0; i < _VoipPhones.Length; i++)
					if (_VoipPhones[i] == null) _VoipPhones[i] = new CVoipPhone { ObjectIndex = (uint)i };
				OnPropertyChanged("VoipPhones");
			}

		}

		public override bool SetObjectProperty(string name, Object obj)
		{
			bool status = true;

			switch (name)
			{
				case "VoipTransmits":
					// Arrays go through their setters and so are copied into one-slot arrays. A
					// value of the wrong type throws InvalidCastException. A null array is
					// ignored, yet the result is still true.
					VoipTransmits = (CVoipTransmit[])obj;
					break;
				case "VoipReceives":
					VoipReceives = (CVoipReceive[])obj;
					break;
				case "LocationID":
					LocationID = (CLocationID)obj;
					break;
				case "VoipDevice":
					VoipDevice = (CVoipDevice)obj;
					break;
				case "VoipPhones":
					VoipPhones = (CVoipPhone[])obj;
					break;
				default:
					status = base.SetObjectProperty(name, obj);
					break;
			}

			return status;
		}

		public override Object GetObjectProperty(string name)
		{
			switch (name)
			{
				// These return the live fields, so writing into a returned array changes this
				// object's children.
				case "VoipTransmits":
					return VoipTransmits;
				case "VoipReceives":
					return VoipReceives;
				case "LocationID":
					return LocationID;
				case "VoipDevice":
					return VoipDevice;
				case "VoipPhones":
					return VoipPhones;
				default:
					return base.GetObjectProperty(name);
			}
		}

		public override bool ToXml(ref XElement rootNode, string name = "", uint index = 0)
		{
			if (rootNode == null)
				return false;

			bool status;
			try
			{
				// The element is named ZalviroVoipProps, or the name plus a suffix, for example
				// name "Cfg" gives "Cfg_ZalviroVoipProps". Its XmlArrayIndex attribute records the
				// index argument.
				var zalviroProps = new XElement(string.IsNullOrEmpty(name) ? "ZalviroVoipProps" : name + "_ZalviroVoipProps");
				zalviroProps.SetAttributeValue("XmlArrayIndex", index);

				// The base part writes into the new element before the unknown attributes are
				// restored onto it.
				status = base.ToXml(ref zalviroProps, "");
				if (!status)
					return false;

				//foreach xattribute in unknownattributes
				foreach (XAttribute att in _UnknownAttributes)
				{
					zalviroProps.SetAttributeValue(att.Name, att.Value);
				}

				// Only slot 0 of each array is written, under a fixed element name. Each child
				// appends its own element inside zalviroProps.
				if (VoipTransmits[0] != null)
				{
					status = VoipTransmits[0].ToXml(ref zalviroProps, "VoipTransmits");
					if (!status)
						return false;
				}

				if (VoipReceives[0] != null)
				{
					status = VoipReceives[0].ToXml(ref zalviroProps, "VoipReceives");
					if (!status)
						return false;
				}

				if (LocationID != null)
				{
					status = LocationID.ToXml(ref zalviroProps, "LocationID");
					if (!status)
						return false;
				}

				if (VoipDevice != null)
				{
					status = VoipDevice.ToXml(ref zalviroProps, "VoipDevice");
					if (!status)
						return false;
				}

				if (VoipPhones[0] != null)
				{
					status = VoipPhones[0].ToXml(ref zalviroProps, "VoipPhones");
					if (!status)
						return false;
				}

				//for each XElement in UnknownNodes
				foreach (XElement element in _UnknownNodes)
				{
					zalviroProps.Add(element);
				}

				// The element is attached only after every child succeeded. An early false return
				// leaves rootNode untouched.
				rootNode.Add(zalviroProps);
			}
			catch (ArgumentException)
			{
				status = false;
			}

			return status;
		}

		public override bool FromXml(XElement rootNode, string name = "", bool isCopy = false, bool sendNotifications = true)
		{
			// The property type mapping is initialised before any parsing, including when rootNode
			// is null.
			Constants.InitPropertyTypeMapping();

			if (rootNode == null)
				return false;

			bool status = true;
			uint index = 0;

			//Clear previously stored unknowns.. we are about to repopulate
			_UnknownAttributes.Clear();
			_UnknownNodes.Clear();

			// XmlArrayIndex is parsed with en-US culture. Every other attribute is kept so that
			// ToXml can write it back.
			foreach (XAttribute att in rootNode.Attributes())
			{
				if (att.Name.LocalName == "XmlArrayIndex")
				{
					if (!string.IsNullOrEmpty(att.Value) && !string.IsNullOrWhiteSpace(att.Value))
						index = Convert.ToUInt32(att.Value, new CultureInfo("en-US"));
				}
				else
					_UnknownAttributes.Add(att);
			}

			foreach (XElement node in rootNode.Elements())
			{
				// Each child accepts two element spellings, a plain one and one with a type
				// suffix.
				switch (node.Name.LocalName)
				{
					case "BaseObject":
					case "BaseObject_BaseObject":
						status = base.FromXml(node, "", isCopy, sendNotifications);
						if (!status)
							return status;
						break;
					case "VoipTransmits":
					case "VoipTransmits_VoipTransmit":
						// Array elements must carry an XmlArrayIndex attribute. With one-slot
						// arrays, only index 0 is in range.
						index = Convert.ToUInt32(node.Attributes("XmlArrayIndex").FirstOrDefault().Value, new CultureInfo("en-US"));
						status = VoipTransmits[index].FromXml(node, "", isCopy, sendNotifications);
						if (!status)
							return status;
						break;
					case "VoipReceives":
					case "VoipReceives_VoipReceive":
						index = Convert.ToUInt32(node.Attributes("XmlArrayIndex").FirstOrDefault().Value, new CultureInfo("en-US"));
						status = VoipReceives[index].FromXml(node, "", isCopy, sendNotifications);
						if (!status)
							return status;
						break;
					case "LocationID":
					case "LocationID_LocationID":
						// A copy keeps its own location path, so a LocationID element is skipped
						// when isCopy is set.
						if (isCopy) break;

						status = LocationID.FromXml(node, "", isCopy, sendNotifications);
						if (!status)
							return status;
						break;
					case "VoipDevice":
					case "VoipDevice_VoipDevice":
						// The first child that fails ends the read with false, and children read
						// before it keep their new values.
						status = VoipDevice.FromXml(node, "", isCopy, sendNotifications);
						if (!status)
							return status;
						break;
					case "VoipPhones":
					case "VoipPhones_VoipPhone":
						index = Convert.ToUInt32(node.Attributes("XmlArrayIndex").FirstOrDefault().Value, new CultureInfo("en-US"));
						status = VoipPhones[index].FromXml(node, "", isCopy, sendNotifications);
						if (!status)
							return status;
						break;
					default:
						// Unrecognised elements are stored and then re-added by ToXml after the
						// known children.
						_UnknownNodes.Add(node);
						break;
				}
			}

			// After a read with sendNotifications false, notifications are switched back on and a
			// single change named after the class is raised.
			if (!sendNotifications) 
			{
				_SendNotification = true;
				OnPropertyChanged("CZalviroVoipProps");
			}
			
			return status;
		}

		public override void ClearExtraNodes()
		{
			// The unknown attributes and elements of this object are cleared, then those of each
			// child's slot 0.
			_UnknownNodes.Clear();
			_UnknownAttributes.Clear();
			VoipTransmits[0].ClearExtraNodes();
			VoipReceives[0].ClearExtraNodes();
			LocationID.ClearExtraNodes();
			VoipDevice.ClearExtraNodes();
			VoipPhones[0].ClearExtraNodes();
		}

		public bool VoipTransmitsEquals(CVoipTransmit other)
		{
			// Each of these helpers compares only slot 0 of its array, or the single field, with
			// the given object.
			return VoipTransmits[0].Equals(other);
		}

		public bool VoipReceivesEquals(CVoipReceive other)
		{
			return VoipReceives[0].Equals(other);
		}

		public bool LocationIDEquals(CLocationID other)
		{
			return LocationID.Equals(other);
		}

		public bool VoipDeviceEquals(CVoipDevice other)
		{
			return VoipDevice.Equals(other);
		}

		public bool VoipPhonesEquals(CVoipPhone other)
		{
			return VoipPhones[0].Equals(other);
		}
		#endregion

		#region Protected Methods
		/// <summary>
		/// GetObject calls this when a request path is longer than this object's path. Children are
		/// tried in the order transmits, receives, device, phones, and LocationID is not asked.
		/// </summary>
		protected override CBaseObject GetObjectFromChild(CLocationID locationid)
		{
			CBaseObject tObj = null;

			if (tObj == null)
			{
				for (int i = 0; i < _VoipTransmits.Length; i++)
				{
					tObj = VoipTransmits[i].GetObject(locationid);

					if (tObj != null)
						break;
				}
			}

			if (tObj == null)
			{
				for (int i = 0; i < _VoipReceives.Length; i++)
				{
					tObj = VoipReceives[i].GetObject(locationid);

					if (tObj != null)
						break;
				}
			}

			if (tObj == null)
				tObj = VoipDevice.GetObject(locationid);

			if (tObj == null)
			{
				for (int i = 0; i < _VoipPhones.Length; i++)
				{
					tObj = VoipPhones[i].GetObject(locationid);

					if (tObj != null)
						break;
				}
			}

			return tObj;
		}

		/// <summary>
		/// Unlike GetRoomObject, this search also asks LocationID, between the receives and the
		/// device.
		/// </summary>
		protected override object GetRoomObjectFromChild(CLocationID roomlocationid)
		{
			object tObj = null;

			if (tObj == null)
			{
				for (int i = 0; i < _VoipTransmits.Length; i++)
				{
					tObj = VoipTransmits[i].GetRoomObject(roomlocationid);

					if (tObj != null)
						break;
				}
			}

			if (tObj == null)
			{
				for (int i = 0; i < _VoipReceives.Length; i++)
				{
					tObj = VoipReceives[i].GetRoomObject(roomlocationid);

					if (tObj != null)
						break;
				}
			}

			if (tObj == null)
				tObj = LocationID.GetRoomObject(roomlocationid);

			if (tObj == null)
				tObj = VoipDevice.GetRoomObject(roomlocationid);

			if (tObj == null)
			{
				for (int i = 0; i < _VoipPhones.Length; i++)
				{
					tObj = VoipPhones[i].GetRoomObject(roomlocationid);

					if (tObj != null)
						break;
				}
			}

			return tObj;
		}
		#endregion

		#region Private Methods

		#endregion

		/// <summary>
		/// This function is to be used to initialize any non-standard code items
		/// that are never initialized..  This function is a safe place to add initializations
		/// for future library updates. 
		/// </summary>
		public void ExtInitializer()
		{

		}
	}

}
