/*
 * Keeps a fixed set of VoIP settings children in step: five transmit slots, five receive slots,
 * five phone slots, one device and a location path. It copies, compares, resolves by path and
 * round-trips all of them through XML. A location path is a sequence of nodes: SetLocationNodes
 * builds this object's path from the parent's path and pushes it down to every child, and
 * GetObject, SetObject and RemoveObjectAndChildren then find or prune children by comparing paths
 * node by node. Searches through children run transmits, receives, device, phones, and stop at the
 * first hit. ToXml and FromXml match array slots through an XmlArrayIndex attribute and carry
 * unrecognised attributes and elements through unchanged.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Xml.Linq;

namespace WeldeNor
{
	/// <summary>
	/// Serializable settings node whose three child arrays always keep five slots. Property setters
	/// raise PropertyChanged so bound views can refresh.
	/// </summary>
	[Serializable]
	public class CVoipProps : CBaseObject, INotifyPropertyChanged
	{

		/// <summary>
		/// Five transmit slots. The setter and RemoveObjectAndChildren keep the length at five, and
		/// the slot position doubles as the child's ObjectIndex and its XmlArrayIndex.
		/// </summary>
		private CVoipTransmit[] _VoipTransmits = new CVoipTransmit[5];

		/// <summary>
		/// Five receive slots, kept at a fixed length and indexed the same way as the transmit
		/// slots.
		/// </summary>
		private CVoipReceive[] _VoipReceives = new CVoipReceive[5];

		/// <summary>
		/// Path of this object in the tree. SetLocationNodes fills it, and it is the prefix that
		/// GetObject matches requested paths against.
		/// </summary>
		private CLocationID _LocationID = new CLocationID();

		private CVoipDevice _VoipDevice = new CVoipDevice();

		/// <summary>
		/// Five phone slots, kept at a fixed length and indexed the same way as the transmit slots.
		/// </summary>
		private CVoipPhone[] _VoipPhones = new CVoipPhone[5];

		/// <summary>
		/// Every slot is filled before SetDefaultValues runs, so the later code that dereferences
		/// slots without null checks starts from fifteen live children.
		/// </summary>
		public CVoipProps()
		{
			VoipTransmits[0] = new CVoipTransmit();
			VoipTransmits[1] = new CVoipTransmit();
			VoipTransmits[2] = new CVoipTransmit();
			VoipTransmits[3] = new CVoipTransmit();
			VoipTransmits[4] = new CVoipTransmit();
			VoipReceives[0] = new CVoipReceive();
			VoipReceives[1] = new CVoipReceive();
			VoipReceives[2] = new CVoipReceive();
			VoipReceives[3] = new CVoipReceive();
			VoipReceives[4] = new CVoipReceive();
			VoipPhones[0] = new CVoipPhone();
			VoipPhones[1] = new CVoipPhone();
			VoipPhones[2] = new CVoipPhone();
			VoipPhones[3] = new CVoipPhone();
			VoipPhones[4] = new CVoipPhone();
			SetDefaultValues();
			ExtInitializer();
		}

		/// <summary>
		/// Copy constructor. this() first builds a fully defaulted instance, then SetValues copies
		/// the source into those existing children rather than sharing the source's instances.
		/// </summary>
		public CVoipProps(CVoipProps voipprops)
			: this()
		{
			SetValues(voipprops);
			ExtInitializer();
		}

		/// <summary>
		/// Builds a defaulted instance and passes it to ToXml, which appends this object's element
		/// under rootNode.
		/// </summary>
		public CVoipProps(ref XElement rootNode, string name = "")
			: this()
		{
			ToXml(ref rootNode, name);
		}

		/// <summary>
		/// This type code is also stamped into the node that SetLocationNodes appends to the path.
		/// </summary>
		public override Constants.EDataType DataType => Constants.EDataType.VoipProps;

		public CVoipTransmit[] VoipTransmits
		{
			get
			{
				return _VoipTransmits;
			}
			set
			{
				// A null value is ignored and raises no change event. Otherwise the contents are
				// copied into a new array with the current length of five: a longer value makes
				// CopyTo throw, and a shorter one leaves the trailing slots null.
				if (value != null)
				{
					_VoipTransmits = new CVoipTransmit[_VoipTransmits.Length];
					value.CopyTo(_VoipTransmits, 0);
					OnPropertyChanged("VoipTransmits");
				}
			}
		}

		public CVoipReceive[] VoipReceives
		{
			get
			{
				return _VoipReceives;
			}
			set
			{
				if (value != null)
				{
					_VoipReceives = new CVoipReceive[_VoipReceives.Length];
					value.CopyTo(_VoipReceives, 0);
					OnPropertyChanged("VoipReceives");
				}
			}
		}

		public CLocationID LocationID
		{
			get
			{
				return _LocationID;
			}
			// Unlike the array setters, this accepts null. Later calls such as SetDefaultValues
			// and GetObject dereference LocationID.
			set
			{
				_LocationID = value;
				OnPropertyChanged("LocationID");
			}
		}

		public CVoipDevice VoipDevice
		{
			get
			{
				return _VoipDevice;
			}
			set
			{
				_VoipDevice = value;
				OnPropertyChanged("VoipDevice");
			}
		}

		public CVoipPhone[] VoipPhones
		{
			get
			{
				return _VoipPhones;
			}
			set
			{
				if (value != null)
				{
					_VoipPhones = new CVoipPhone[_VoipPhones.Length];
					value.CopyTo(_VoipPhones, 0);
					OnPropertyChanged("VoipPhones");
				}
			}
		}

		/// <summary>
		/// Null slots are recreated before being reset, so this also repairs arrays that the
		/// setters left with nulls. Each slot's ObjectIndex is reassigned to match its position.
		/// </summary>
		public override void SetDefaultValues()
		{
			// Base defaults are reset first, then each child in the order transmits, receives,
			// location, device, phones.
			base.SetDefaultValues();
			if (_VoipTransmits[0] == null)
			{
				_VoipTransmits[0] = new CVoipTransmit();
			}
			_VoipTransmits[0].SetDefaultValues();
			_VoipTransmits[0].ObjectIndex = 0u;
			if (_VoipTransmits[1] == null)
			{
				_VoipTransmits[1] = new CVoipTransmit();
			}
			_VoipTransmits[1].SetDefaultValues();
			_VoipTransmits[1].ObjectIndex = 1u;
			if (_VoipTransmits[2] == null)
			{
				_VoipTransmits[2] = new CVoipTransmit();
			}
			_VoipTransmits[2].SetDefaultValues();
			_VoipTransmits[2].ObjectIndex = 2u;
			if (_VoipTransmits[3] == null)
			{
				_VoipTransmits[3] = new CVoipTransmit();
			}
			_VoipTransmits[3].SetDefaultValues();
			_VoipTransmits[3].ObjectIndex = 3u;
			if (_VoipTransmits[4] == null)
			{
				_VoipTransmits[4] = new CVoipTransmit();
			}
			_VoipTransmits[4].SetDefaultValues();
			_VoipTransmits[4].ObjectIndex = 4u;
			if (_VoipReceives[0] == null)
			{
				_VoipReceives[0] = new CVoipReceive();
			}
			_VoipReceives[0].SetDefaultValues();
			_VoipReceives[0].ObjectIndex = 0u;
			if (_VoipReceives[1] == null)
			{
				_VoipReceives[1] = new CVoipReceive();
			}
			_VoipReceives[1].SetDefaultValues();
			_VoipReceives[1].ObjectIndex = 1u;
			if (_VoipReceives[2] == null)
			{
				_VoipReceives[2] = new CVoipReceive();
			}
			_VoipReceives[2].SetDefaultValues();
			_VoipReceives[2].ObjectIndex = 2u;
			if (_VoipReceives[3] == null)
			{
				_VoipReceives[3] = new CVoipReceive();
			}
			_VoipReceives[3].SetDefaultValues();
			_VoipReceives[3].ObjectIndex = 3u;
			if (_VoipReceives[4] == null)
			{
				_VoipReceives[4] = new CVoipReceive();
			}
			_VoipReceives[4].SetDefaultValues();
			_VoipReceives[4].ObjectIndex = 4u;
			LocationID.SetDefaultValues();
			VoipDevice.SetDefaultValues();
			if (_VoipPhones[0] == null)
			{
				_VoipPhones[0] = new CVoipPhone();
			}
			_VoipPhones[0].SetDefaultValues();
			_VoipPhones[0].ObjectIndex = 0u;
			if (_VoipPhones[1] == null)
			{
				_VoipPhones[1] = new CVoipPhone();
			}
			_VoipPhones[1].SetDefaultValues();
			_VoipPhones[1].ObjectIndex = 1u;
			if (_VoipPhones[2] == null)
			{
				_VoipPhones[2] = new CVoipPhone();
			}
			_VoipPhones[2].SetDefaultValues();
			_VoipPhones[2].ObjectIndex = 2u;
			if (_VoipPhones[3] == null)
			{
				_VoipPhones[3] = new CVoipPhone();
			}
			_VoipPhones[3].SetDefaultValues();
			_VoipPhones[3].ObjectIndex = 3u;
			if (_VoipPhones[4] == null)
			{
				_VoipPhones[4] = new CVoipPhone();
			}
			_VoipPhones[4].SetDefaultValues();
			_VoipPhones[4].ObjectIndex = 4u;
		}

		/// <summary>
		/// Does nothing when obj is null or not a CVoipProps. Otherwise values flow slot by slot
		/// into the existing child instances, so array and child identities stay the same. This
		/// requires all five slots to be non-null on both sides.
		/// </summary>
		public override void SetValues(CBaseObject obj)
		{
			CVoipProps cVoipProps;
			if (obj == null || (cVoipProps = obj as CVoipProps) == null)
			{
				return;
			}
			base.SetValues(cVoipProps);
			VoipTransmits[0].SetValues(cVoipProps.VoipTransmits[0]);
			VoipTransmits[1].SetValues(cVoipProps.VoipTransmits[1]);
			VoipTransmits[2].SetValues(cVoipProps.VoipTransmits[2]);
			VoipTransmits[3].SetValues(cVoipProps.VoipTransmits[3]);
			VoipTransmits[4].SetValues(cVoipProps.VoipTransmits[4]);
			VoipReceives[0].SetValues(cVoipProps.VoipReceives[0]);
			VoipReceives[1].SetValues(cVoipProps.VoipReceives[1]);
			VoipReceives[2].SetValues(cVoipProps.VoipReceives[2]);
			VoipReceives[3].SetValues(cVoipProps.VoipReceives[3]);
			VoipReceives[4].SetValues(cVoipProps.VoipReceives[4]);
			LocationID.SetValues(cVoipProps.LocationID);
			VoipDevice.SetValues(cVoipProps.VoipDevice);
			VoipPhones[0].SetValues(cVoipProps.VoipPhones[0]);
			VoipPhones[1].SetValues(cVoipProps.VoipPhones[1]);
			VoipPhones[2].SetValues(cVoipProps.VoipPhones[2]);
			VoipPhones[3].SetValues(cVoipProps.VoipPhones[3]);
			VoipPhones[4].SetValues(cVoipProps.VoipPhones[4]);
		}

		/// <summary>
		/// Compares base state, then each slot position against the same position, then location
		/// and device, stopping at the first mismatch. A non-CVoipProps argument gives false.
		/// </summary>
		public override bool Equals(object other)
		{
			CVoipProps cVoipProps = other as CVoipProps;
			if (cVoipProps != null && base.Equals(other) && VoipTransmits[0].Equals(cVoipProps.VoipTransmits[0]) && VoipTransmits[1].Equals(cVoipProps.VoipTransmits[1]) && VoipTransmits[2].Equals(cVoipProps.VoipTransmits[2]) && VoipTransmits[3].Equals(cVoipProps.VoipTransmits[3]) && VoipTransmits[4].Equals(cVoipProps.VoipTransmits[4]) && VoipReceives[0].Equals(cVoipProps.VoipReceives[0]) && VoipReceives[1].Equals(cVoipProps.VoipReceives[1]) && VoipReceives[2].Equals(cVoipProps.VoipReceives[2]) && VoipReceives[3].Equals(cVoipProps.VoipReceives[3]) && VoipReceives[4].Equals(cVoipProps.VoipReceives[4]) && LocationID.Equals(cVoipProps.LocationID) && VoipDevice.Equals(cVoipProps.VoipDevice) && VoipPhones[0].Equals(cVoipProps.VoipPhones[0]) && VoipPhones[1].Equals(cVoipProps.VoipPhones[1]) && VoipPhones[2].Equals(cVoipProps.VoipPhones[2]) && VoipPhones[3].Equals(cVoipProps.VoipPhones[3]))
			{
				return VoipPhones[4].Equals(cVoipProps.VoipPhones[4]);
			}
			return false;
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		public override bool IsValid()
		{
			return base.IsValid();
		}

		/// <summary>
		/// With addNode, the path becomes the parent's nodes plus one node for this object, built
		/// from ObjectIndex and the VoipProps type. For example, two parent nodes give a three-node
		/// path. Without addNode, LocationID is left as it is. In both cases every child, including
		/// each array slot, is handed the resulting path to extend. Null nodes leaves everything
		/// unchanged.
		/// </summary>
		public virtual void SetLocationNodes(CIDNode[] nodes, bool addNode = true)
		{
			if (nodes == null)
			{
				return;
			}
			if (addNode)
			{
				CIDNode cIDNode = new CIDNode
				{
					ObjectID = ObjectIndex,
					Type = (uint)Constants.EDataType.VoipProps
				};
				// A copy one node longer is built, so the caller's array is not modified.
				CIDNode[] array = new CIDNode[nodes.Length + 1];
				for (int i = 0; i < nodes.Length; i++)
				{
					array[i] = nodes[i];
				}
				array[array.Length - 1] = cIDNode;
				LocationID.IDNode = array;
			}
			CVoipTransmit[] voipTransmits = _VoipTransmits;
			foreach (CVoipTransmit cVoipTransmit in voipTransmits)
			{
				cVoipTransmit.SetLocationNodes(LocationID.IDNode);
			}
			CVoipReceive[] voipReceives = _VoipReceives;
			foreach (CVoipReceive cVoipReceive in voipReceives)
			{
				cVoipReceive.SetLocationNodes(LocationID.IDNode);
			}
			VoipDevice.SetLocationNodes(LocationID.IDNode);
			CVoipPhone[] voipPhones = _VoipPhones;
			foreach (CVoipPhone cVoipPhone in voipPhones)
			{
				cVoipPhone.SetLocationNodes(LocationID.IDNode);
			}
		}

		/// <summary>
		/// Resolves a path by prefix. With own path [A,B], a request for [A,B] returns this object,
		/// [A,B,C] is passed to the children, and [A,X,C] or [A] gives null. A requested path
		/// shorter than our own can never match.
		/// </summary>
		public override CBaseObject GetObject(CLocationID locationid)
		{
			CBaseObject result = null;
			if (locationid == null)
			{
				return result;
			}
			// Local alias of this object's path, kept distinct from the requested path locationid.
			CLocationID locationID = LocationID;
			if (locationID.IDNode.Length > locationid.IDNode.Length)
			{
				return result;
			}
			bool flag = true;
			int nodeIndex = 0;
			while (true)
			{
				if (nodeIndex >= locationID.IDNode.Length)
				{
					break;
				}
				if (!locationID.IDNode[nodeIndex].Equals(locationid.IDNode[nodeIndex]))
				{
					flag = false;
					break;
				}
				nodeIndex = checked(nodeIndex + 1);
			}
			if (flag)
			{
				if (locationid.IDNode.Length > locationID.IDNode.Length)
				{
					result = GetObjectFromChild(locationid);
				}
				else
				{
					result = this;
				}
			}
			return result;
		}

		/// <summary>
		/// An exact path match copies obj into this object. Any other path copies into the object
		/// that GetObject resolves. Returns false when the path is null or resolves to nothing.
		/// </summary>
		public override bool SetObject(CLocationID locationid, CBaseObject obj)
		{
			bool result = false;
			if (locationid == null)
			{
				return false;
			}
			if (LocationID.Equals(locationid))
			{
				SetValues(obj);
				result = true;
			}
			else
			{
				CBaseObject @object = GetObject(locationid);
				if (@object != null)
				{
					@object.SetValues(obj);
					result = true;
				}
			}
			return result;
		}

		public override bool SetRoomObject(CLocationID roomlocationid, CBaseObject obj)
		{
			bool result = false;
			if (roomlocationid == null)
			{
				return false;
			}
			return result;
		}

		/// <summary>
		/// Only a descendant answers the read. When the path resolves to this object itself, the
		/// result is null rather than a base lookup.
		/// </summary>
		public override object GetValue(CLocationID locationid, uint propertyid)
		{
			object result = null;
			object @object = GetObject(locationid);
			if (@object != null && !(@object is CVoipProps))
			{
				result = ((CBaseObject)@object).GetValue(locationid, propertyid);
			}
			return result;
		}

		/// <summary>
		/// Room lookup goes through GetRoomObject, which asks only the children. A result equal to
		/// this type is not queried.
		/// </summary>
		public override object GetRoomValue(CLocationID roomlocationid, uint propertyid)
		{
			object result = null;
			object roomObject = GetRoomObject(roomlocationid);
			if (roomObject != null && !(roomObject is CVoipProps))
			{
				result = ((CBaseObject)roomObject).GetRoomValue(roomlocationid, propertyid);
			}
			return result;
		}

		public override object GetStackValue(CLocationID stacklocationid, uint propertyid)
		{
			object result = null;
			object stackObject = GetStackObject(stacklocationid);
			if (stackObject != null && !(stackObject is CVoipProps))
			{
				result = ((CBaseObject)stackObject).GetStackValue(stacklocationid, propertyid);
			}
			return result;
		}

		/// <summary>
		/// Unlike GetValue, a path that resolves to this object is handed to the base
		/// implementation. Descendants are called through dynamic dispatch, so the child type's own
		/// SetValue overload is bound at runtime.
		/// </summary>
		public override bool SetValue(CLocationID locationid, uint propertyid, object value)
		{
			bool result = false;
			object @object = GetObject(locationid);
			if (@object != null)
			{
				if (@object is CVoipProps)
				{
					return base.SetValue(locationid, propertyid, value);
				}
				result = ((dynamic)@object).SetValue(locationid, propertyid, value);
			}
			return result;
		}

		public override bool SetRoomValue(CLocationID roomlocationid, uint propertyid, object value)
		{
			bool result = false;
			object roomObject = GetRoomObject(roomlocationid);
			if (roomObject != null)
			{
				if (roomObject is CVoipProps)
				{
					return base.SetRoomValue(roomlocationid, propertyid, value);
				}
				result = ((dynamic)roomObject).SetRoomValue(roomlocationid, propertyid, value);
			}
			return result;
		}

		public override bool SetStackValue(CLocationID stacklocationid, uint propertyid, object value)
		{
			bool result = false;
			object stackObject = GetStackObject(stacklocationid);
			if (stackObject != null)
			{
				if (stackObject is CVoipProps)
				{
					return base.SetStackValue(stacklocationid, propertyid, value);
				}
				result = ((dynamic)stackObject).SetStackValue(stacklocationid, propertyid, value);
			}
			return result;
		}

		/// <summary>
		/// Deep copy through the copy constructor, so the clone's child instances are new objects.
		/// </summary>
		public override CBaseObject Clone()
		{
			return new CVoipProps(this);
		}

		/// <summary>
		/// Asks children in the order transmits, receives, device, phones, and returns the first
		/// non-null answer. The location path itself is not searched.
		/// </summary>
		public override CBaseObject GetRoomObject(CLocationID locationid)
		{
			CBaseObject roomObject = null;
			if (roomObject == null)
			{
				CVoipTransmit[] voipTransmits = _VoipTransmits;
				foreach (CVoipTransmit cVoipTransmit in voipTransmits)
				{
					roomObject = cVoipTransmit.GetRoomObject(locationid);
					if (roomObject != null)
					{
						break;
					}
				}
			}
			if (roomObject == null)
			{
				CVoipReceive[] voipReceives = _VoipReceives;
				foreach (CVoipReceive cVoipReceive in voipReceives)
				{
					roomObject = cVoipReceive.GetRoomObject(locationid);
					if (roomObject != null)
					{
						break;
					}
				}
			}
			if (roomObject == null)
			{
				roomObject = VoipDevice.GetRoomObject(locationid);
			}
			if (roomObject == null)
			{
				CVoipPhone[] voipPhones = _VoipPhones;
				foreach (CVoipPhone cVoipPhone in voipPhones)
				{
					roomObject = cVoipPhone.GetRoomObject(locationid);
					if (roomObject != null)
					{
						break;
					}
				}
			}
			return roomObject;
		}

		/// <summary>
		/// Offers obj to each child in the same order as GetRoomObject and stops at the first child
		/// that accepts it. A null obj returns false without asking any child.
		/// </summary>
		public override bool SetRoomObjectByParent(CLocationID parentlocationid, CBaseObject obj)
		{
			bool flag = false;
			if (obj == null)
			{
				return false;
			}
			if (!flag)
			{
				CVoipTransmit[] voipTransmits = _VoipTransmits;
				foreach (CVoipTransmit cVoipTransmit in voipTransmits)
				{
					flag = cVoipTransmit.SetRoomObjectByParent(parentlocationid, obj);
					if (flag)
					{
						break;
					}
				}
			}
			if (!flag)
			{
				CVoipReceive[] voipReceives = _VoipReceives;
				foreach (CVoipReceive cVoipReceive in voipReceives)
				{
					flag = cVoipReceive.SetRoomObjectByParent(parentlocationid, obj);
					if (flag)
					{
						break;
					}
				}
			}
			if (!flag)
			{
				flag = VoipDevice.SetRoomObjectByParent(parentlocationid, obj);
			}
			if (!flag)
			{
				CVoipPhone[] voipPhones = _VoipPhones;
				foreach (CVoipPhone cVoipPhone in voipPhones)
				{
					flag = cVoipPhone.SetRoomObjectByParent(parentlocationid, obj);
					if (flag)
					{
						break;
					}
				}
			}
			return flag;
		}

		/// <summary>
		/// Stops at the first child that reports a removal. After the transmit loop, the ||
		/// operators skip every later child once result is true, so at most one removal happens per
		/// call.
		/// </summary>
		public override bool RemoveRoomObject(CLocationID parentlocationid, CLocationID rmlocationid)
		{
			bool result = false;
			CVoipTransmit[] voipTransmits = _VoipTransmits;
			foreach (CVoipTransmit cVoipTransmit in voipTransmits)
			{
				result = cVoipTransmit.RemoveRoomObject(parentlocationid, rmlocationid);
				if (result)
				{
					break;
				}
			}
			CVoipReceive[] voipReceives = _VoipReceives;
			foreach (CVoipReceive cVoipReceive in voipReceives)
			{
				result = result || cVoipReceive.RemoveRoomObject(parentlocationid, rmlocationid);
				if (result)
				{
					break;
				}
			}
			result = result || LocationID.RemoveRoomObject(parentlocationid, rmlocationid);
			result = result || VoipDevice.RemoveRoomObject(parentlocationid, rmlocationid);
			CVoipPhone[] voipPhones = _VoipPhones;
			foreach (CVoipPhone cVoipPhone in voipPhones)
			{
				result = result || cVoipPhone.RemoveRoomObject(parentlocationid, rmlocationid);
				if (result)
				{
					break;
				}
			}
			return result;
		}

		/// <summary>
		/// With addNode, the last node of this object's own path is appended to the room path, so
		/// that path must not be empty. For example, room nodes [R1,R2] and own path [A,B] give
		/// [R1,R2,B]. Array children also get addParentNode true, while the device gets false.
		/// </summary>
		public override void SetRoomLocationNodes(CIDNode[] nodes, bool addNode = true, bool addParentNode = false)
		{
			if (nodes == null)
			{
				return;
			}
			CIDNode[] array = nodes;
			if (addNode)
			{
				array = nodes.Append(LocationID.IDNode.Last()).ToArray();
			}
			CVoipTransmit[] voipTransmits = _VoipTransmits;
			foreach (CVoipTransmit cVoipTransmit in voipTransmits)
			{
				if (cVoipTransmit != null)
				{
					cVoipTransmit.SetRoomLocationNodes(array, true, true);
				}
			}
			CVoipReceive[] voipReceives = _VoipReceives;
			foreach (CVoipReceive cVoipReceive in voipReceives)
			{
				if (cVoipReceive != null)
				{
					cVoipReceive.SetRoomLocationNodes(array, true, true);
				}
			}
			VoipDevice.SetRoomLocationNodes(array, addNode: true, addParentNode: false);
			CVoipPhone[] voipPhones = _VoipPhones;
			foreach (CVoipPhone cVoipPhone in voipPhones)
			{
				if (cVoipPhone != null)
				{
					cVoipPhone.SetRoomLocationNodes(array, true, true);
				}
			}
		}

		/// <summary>
		/// Passes the stack path and addNode flag to every child unchanged. This object adds no
		/// node of its own here.
		/// </summary>
		public override void SetStackLocationNodes(CIDNode[] nodes, bool addNode = true)
		{
			if (nodes == null)
			{
				return;
			}
			CVoipTransmit[] voipTransmits = _VoipTransmits;
			foreach (CVoipTransmit cVoipTransmit in voipTransmits)
			{
				if (cVoipTransmit != null)
				{
					cVoipTransmit.SetStackLocationNodes(nodes, addNode);
				}
			}
			CVoipReceive[] voipReceives = _VoipReceives;
			foreach (CVoipReceive cVoipReceive in voipReceives)
			{
				if (cVoipReceive != null)
				{
					cVoipReceive.SetStackLocationNodes(nodes, addNode);
				}
			}
			VoipDevice.SetStackLocationNodes(nodes, addNode);
			CVoipPhone[] voipPhones = _VoipPhones;
			foreach (CVoipPhone cVoipPhone in voipPhones)
			{
				if (cVoipPhone != null)
				{
					cVoipPhone.SetStackLocationNodes(nodes, addNode);
				}
			}
		}

		/// <summary>
		/// Same search order and first-hit rule as GetRoomObject, applied to stack paths.
		/// </summary>
		public override CBaseObject GetStackObject(CLocationID locationid)
		{
			CBaseObject stackObject = null;
			if (stackObject == null)
			{
				CVoipTransmit[] voipTransmits = _VoipTransmits;
				foreach (CVoipTransmit cVoipTransmit in voipTransmits)
				{
					stackObject = cVoipTransmit.GetStackObject(locationid);
					if (stackObject != null)
					{
						break;
					}
				}
			}
			if (stackObject == null)
			{
				CVoipReceive[] voipReceives = _VoipReceives;
				foreach (CVoipReceive cVoipReceive in voipReceives)
				{
					stackObject = cVoipReceive.GetStackObject(locationid);
					if (stackObject != null)
					{
						break;
					}
				}
			}
			if (stackObject == null)
			{
				stackObject = VoipDevice.GetStackObject(locationid);
			}
			if (stackObject == null)
			{
				CVoipPhone[] voipPhones = _VoipPhones;
				foreach (CVoipPhone cVoipPhone in voipPhones)
				{
					stackObject = cVoipPhone.GetStackObject(locationid);
					if (stackObject != null)
					{
						break;
					}
				}
			}
			return stackObject;
		}

		public override bool SetStackObject(CLocationID stacklocationid, CBaseObject obj)
		{
			bool result = false;
			if (stacklocationid == null)
			{
				return false;
			}
			return result;
		}

		/// <summary>
		/// Base state is handled first. Then for each group, a child whose path equals locationid
		/// is dropped. When exactMatch is false, so is any child whose path agrees with locationid
		/// over their common length, which covers both ancestors and descendants of that child. Any
		/// other child is asked to prune inside itself.
		/// </summary>
		public override void RemoveObjectAndChildren(CLocationID locationid, bool exactMatch = false)
		{
			if (locationid == null)
			{
				return;
			}
			base.RemoveObjectAndChildren(locationid, exactMatch);
			bool flag = false;
			int transmitIndex = 0;
			checked
			{
				while (true)
				{
					if (transmitIndex >= VoipTransmits.Length)
					{
						break;
					}
					// Exact equality drops the slot even when exactMatch is true.
					if (VoipTransmits[transmitIndex].LocationID.Equals(locationid))
					{
						VoipTransmits[transmitIndex] = null;
						flag = true;
					}
					else
					{
						bool pathMatches = true;
						// Every node of the shorter path is compared. For example, lengths 4 and 3
						// give a bound of 3, so nodes 0 to 2 are compared.
						int commonLength = Math.Min(VoipTransmits[transmitIndex].LocationID.IDNode.Length, locationid.IDNode.Length);
						int nodeIndex = 0;
						while (true)
						{
							if (nodeIndex >= commonLength)
							{
								break;
							}
							if (!VoipTransmits[transmitIndex].LocationID.IDNode[nodeIndex].Equals(locationid.IDNode[nodeIndex]))
							{
								pathMatches = false;
								break;
							}
							nodeIndex++;
						}
						// An empty locationid gives a common length of zero, so pathMatches stays
						// true and, without exactMatch, every slot in the group is dropped.
						if (pathMatches && !exactMatch)
						{
							VoipTransmits[transmitIndex] = null;
							flag = true;
						}
						else
						{
							VoipTransmits[transmitIndex].RemoveObjectAndChildren(locationid, exactMatch);
						}
					}
					transmitIndex++;
				}
				if (flag)
				{
					// A freed slot is refilled in place with a fresh default child of the same
					// index, so the others keep their slots and no slot is left null.
					for (int i = 0; i < _VoipTransmits.Length; i++)
					{
						if (_VoipTransmits[i] == null) _VoipTransmits[i] = new CVoipTransmit { ObjectIndex = (uint)i };
					}
					OnPropertyChanged("VoipTransmits");
				}
				flag = false;
				int receiveIndex = 0;
				while (true)
				{
					if (receiveIndex >= VoipReceives.Length)
					{
						break;
					}
					if (VoipReceives[receiveIndex].LocationID.Equals(locationid))
					{
						VoipReceives[receiveIndex] = null;
						flag = true;
					}
					else
					{
						bool pathMatches = true;
						int commonLength = Math.Min(VoipReceives[receiveIndex].LocationID.IDNode.Length, locationid.IDNode.Length);
						int nodeIndex = 0;
						while (true)
						{
							if (nodeIndex >= commonLength)
							{
								break;
							}
							if (!VoipReceives[receiveIndex].LocationID.IDNode[nodeIndex].Equals(locationid.IDNode[nodeIndex]))
							{
								pathMatches = false;
								break;
							}
							nodeIndex++;
						}
						if (pathMatches && !exactMatch)
						{
							VoipReceives[receiveIndex] = null;
							flag = true;
						}
						else
						{
							VoipReceives[receiveIndex].RemoveObjectAndChildren(locationid, exactMatch);
						}
					}
					receiveIndex++;
				}
				if (flag)
				{
					// Same refill rule as for transmits: each null slot gets a fresh receive whose
					// ObjectIndex equals its position.
					for (int i = 0; i < _VoipReceives.Length; i++)
					{
						if (_VoipReceives[i] == null) _VoipReceives[i] = new CVoipReceive { ObjectIndex = (uint)i };
					}
					OnPropertyChanged("VoipReceives");
				}
				// The location path is reset only on an exact match. The device below is likewise
				// replaced only on an exact match, with no prefix test at this level.
				if (LocationID.Equals(locationid))
				{
					LocationID = new CLocationID();
				}
				if (VoipDevice.LocationID.Equals(locationid))
				{
					VoipDevice = new CVoipDevice();
				}
				else
				{
					VoipDevice.RemoveObjectAndChildren(locationid, exactMatch);
				}
				flag = false;
				int phoneIndex = 0;
				while (true)
				{
					if (phoneIndex >= VoipPhones.Length)
					{
						break;
					}
					if (VoipPhones[phoneIndex].LocationID.Equals(locationid))
					{
						VoipPhones[phoneIndex] = null;
						flag = true;
					}
					else
					{
						bool pathMatches = true;
						int commonLength = Math.Min(VoipPhones[phoneIndex].LocationID.IDNode.Length, locationid.IDNode.Length);
						int nodeIndex = 0;
						while (true)
						{
							if (nodeIndex >= commonLength)
							{
								break;
							}
							if (!VoipPhones[phoneIndex].LocationID.IDNode[nodeIndex].Equals(locationid.IDNode[nodeIndex]))
							{
								pathMatches = false;
								break;
							}
							nodeIndex++;
						}
						if (pathMatches && !exactMatch)
						{
							VoipPhones[phoneIndex] = null;
							flag = true;
						}
						else
						{
							VoipPhones[phoneIndex].RemoveObjectAndChildren(locationid, exactMatch);
						}
					}
					phoneIndex++;
				}
				if (flag)
				{
					for (int i = 0; i < _VoipPhones.Length; i++)
					{
						// Same refill rule for phones, followed by a single change event for the
						// whole group.
						if (_VoipPhones[i] == null) _VoipPhones[i] = new CVoipPhone { ObjectIndex = (uint)i };
					}
					OnPropertyChanged("VoipPhones");
				}
			}
		}

		/// <summary>
		/// Routes a property write by name. A value of the wrong type throws InvalidCastException
		/// from the cast, and unknown names fall through to the base class. Array values go through
		/// the setters, so they are copied rather than stored by reference.
		/// </summary>
		public override bool SetObjectProperty(string name, object obj)
		{
			bool result = true;
			switch (name)
			{
			case "VoipTransmits":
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
				result = base.SetObjectProperty(name, obj);
				break;
			}
			return result;
		}

		/// <summary>
		/// Returns the live arrays and objects, not copies, so changes made through the result
		/// affect this instance directly.
		/// </summary>
		public override object GetObjectProperty(string name)
		{
			return name switch
			{
				"VoipTransmits" => VoipTransmits, 
				"VoipReceives" => VoipReceives, 
				"LocationID" => LocationID, 
				"VoipDevice" => VoipDevice, 
				"VoipPhones" => VoipPhones, 
				_ => base.GetObjectProperty(name), 
			};
		}

		/// <summary>
		/// Builds one element named after the optional prefix, for example "Site" gives
		/// "Site_VoipProps". It stamps the element with index, then writes base state, stored
		/// unknown attributes, slots in a fixed order, location, device, phones and finally stored
		/// unknown nodes. The element is attached to rootNode only if every step succeeds, so a
		/// failure leaves rootNode untouched.
		/// </summary>
		public override bool ToXml(ref XElement rootNode, string name = "", uint index = 0u)
		{
			if (rootNode == null)
			{
				return false;
			}
			bool result;
			try
			{
				XElement xElement = new XElement((!string.IsNullOrEmpty(name)) ? (name + "_VoipProps") : "VoipProps");
				xElement.SetAttributeValue("XmlArrayIndex", index);
				bool flag = base.ToXml(ref xElement);
				if (!flag)
				{
					result = flag;
					return result;
				}
				foreach (XAttribute unknownAttribute in _UnknownAttributes)
				{
					xElement.SetAttributeValue(unknownAttribute.Name, unknownAttribute.Value);
				}
				if (VoipTransmits[0] != null)
				{
					// The first slot passes no index and relies on the default of 0, which matches
					// its position.
					flag = VoipTransmits[0].ToXml(ref xElement, "VoipTransmits");
					if (!flag)
					{
						result = flag;
						return result;
					}
				}
				if (VoipTransmits[1] != null)
				{
					flag = VoipTransmits[1].ToXml(ref xElement, "VoipTransmits", 1u);
					if (!flag)
					{
						result = flag;
						return result;
					}
				}
				if (VoipTransmits[2] != null)
				{
					flag = VoipTransmits[2].ToXml(ref xElement, "VoipTransmits", 2u);
					if (!flag)
					{
						result = flag;
						return result;
					}
				}
				if (VoipTransmits[3] != null)
				{
					flag = VoipTransmits[3].ToXml(ref xElement, "VoipTransmits", 3u);
					if (!flag)
					{
						result = flag;
						return result;
					}
				}
				if (VoipTransmits[4] != null)
				{
					flag = VoipTransmits[4].ToXml(ref xElement, "VoipTransmits", 4u);
					if (!flag)
					{
						result = flag;
						return result;
					}
				}
				if (VoipReceives[0] != null)
				{
					flag = VoipReceives[0].ToXml(ref xElement, "VoipReceives");
					if (!flag)
					{
						result = flag;
						return result;
					}
				}
				if (VoipReceives[1] != null)
				{
					flag = VoipReceives[1].ToXml(ref xElement, "VoipReceives", 1u);
					if (!flag)
					{
						result = flag;
						return result;
					}
				}
				if (VoipReceives[2] != null)
				{
					flag = VoipReceives[2].ToXml(ref xElement, "VoipReceives", 2u);
					if (!flag)
					{
						result = flag;
						return result;
					}
				}
				if (VoipReceives[3] != null)
				{
					flag = VoipReceives[3].ToXml(ref xElement, "VoipReceives", 3u);
					if (!flag)
					{
						result = flag;
						return result;
					}
				}
				if (VoipReceives[4] != null)
				{
					flag = VoipReceives[4].ToXml(ref xElement, "VoipReceives", 4u);
					if (!flag)
					{
						result = flag;
						return result;
					}
				}
				if (LocationID != null)
				{
					flag = LocationID.ToXml(ref xElement, "LocationID");
					if (!flag)
					{
						result = flag;
						return result;
					}
				}
				if (VoipDevice != null)
				{
					flag = VoipDevice.ToXml(ref xElement, "VoipDevice");
					if (!flag)
					{
						result = flag;
						return result;
					}
				}
				if (VoipPhones[0] != null)
				{
					flag = VoipPhones[0].ToXml(ref xElement, "VoipPhones");
					if (!flag)
					{
						result = flag;
						return result;
					}
				}
				if (VoipPhones[1] != null)
				{
					flag = VoipPhones[1].ToXml(ref xElement, "VoipPhones", 1u);
					if (!flag)
					{
						result = flag;
						return result;
					}
				}
				if (VoipPhones[2] != null)
				{
					flag = VoipPhones[2].ToXml(ref xElement, "VoipPhones", 2u);
					if (!flag)
					{
						result = flag;
						return result;
					}
				}
				if (VoipPhones[3] != null)
				{
					flag = VoipPhones[3].ToXml(ref xElement, "VoipPhones", 3u);
					if (!flag)
					{
						result = flag;
						return result;
					}
				}
				if (VoipPhones[4] != null)
				{
					flag = VoipPhones[4].ToXml(ref xElement, "VoipPhones", 4u);
					if (!flag)
					{
						result = flag;
						return result;
					}
				}
				// Unrecognised elements kept by FromXml are written back, so data this type does
				// not model survives a read-write round trip.
				foreach (XElement unknownNode in _UnknownNodes)
				{
					xElement.Add(unknownNode);
				}
				rootNode.Add(xElement);
			}
			catch (ArgumentException)
			{
				result = false;
				return result;
			}
			return true;
		}

		/// <summary>
		/// Stored unknown attributes and nodes are reset, then each child element is routed by
		/// local name to the matching child, and the first failure returns false. Children already
		/// read at that point keep their new values. An XmlArrayIndex outside 0 to 4 also returns
		/// false, and a non-numeric one throws from Convert.
		/// </summary>
		public override bool FromXml(XElement rootNode, string name = "", bool isCopy = false, bool sendNotifications = true)
		{
			Constants.InitPropertyTypeMapping();
			if (rootNode == null)
			{
				return false;
			}
			bool flag = true;
			uint xmlArrayIndex = 0u;
			_UnknownAttributes.Clear();
			_UnknownNodes.Clear();
			foreach (XAttribute attribute in rootNode.Attributes())
			{
				if (attribute.Name.LocalName == "XmlArrayIndex")
				{
					if (!string.IsNullOrEmpty(attribute.Value) && !string.IsNullOrWhiteSpace(attribute.Value))
					{
						// A fixed en-US culture keeps number parsing the same whatever the
						// machine's culture is.
						xmlArrayIndex = Convert.ToUInt32(attribute.Value, new CultureInfo("en-US"));
					}
				}
				else
				{
					_UnknownAttributes.Add(attribute);
				}
			}
			foreach (XElement element in rootNode.Elements())
			{
				switch (element.Name.LocalName)
				{
				case "BaseObject_BaseObject":
				case "BaseObject":
					flag = base.FromXml(element, "", isCopy, sendNotifications);
					if (!flag)
					{
						return flag;
					}
					break;
				case "VoipTransmits_VoipTransmit":
				case "VoipTransmits":
					// Each array element must carry an XmlArrayIndex attribute, which picks the
					// slot it is read into. For example, index 3 loads VoipTransmits[3].
					xmlArrayIndex = Convert.ToUInt32(element.Attributes("XmlArrayIndex").FirstOrDefault().Value, new CultureInfo("en-US"));
					if (xmlArrayIndex >= VoipTransmits.Length || VoipTransmits[(int)xmlArrayIndex] == null)
					{
						return false;
					}
					flag = VoipTransmits[(int)xmlArrayIndex].FromXml(element, "", isCopy, sendNotifications);
					if (!flag)
					{
						return flag;
					}
					break;
				case "VoipReceives_VoipReceive":
				case "VoipReceives":
					xmlArrayIndex = Convert.ToUInt32(element.Attributes("XmlArrayIndex").FirstOrDefault().Value, new CultureInfo("en-US"));
					if (xmlArrayIndex >= VoipReceives.Length || VoipReceives[(int)xmlArrayIndex] == null)
					{
						return false;
					}
					flag = VoipReceives[(int)xmlArrayIndex].FromXml(element, "", isCopy, sendNotifications);
					if (!flag)
					{
						return flag;
					}
					break;
				case "LocationID_LocationID":
				case "LocationID":
					// When reading as a copy, the stored location path is skipped so this object
					// keeps its own position in the tree.
					if (!isCopy)
					{
						flag = LocationID.FromXml(element, "", isCopy, sendNotifications);
						if (!flag)
						{
							return flag;
						}
					}
					break;
				case "VoipDevice_VoipDevice":
				case "VoipDevice":
					flag = VoipDevice.FromXml(element, "", isCopy, sendNotifications);
					if (!flag)
					{
						return flag;
					}
					break;
				case "VoipPhones_VoipPhone":
				case "VoipPhones":
					xmlArrayIndex = Convert.ToUInt32(element.Attributes("XmlArrayIndex").FirstOrDefault().Value, new CultureInfo("en-US"));
					if (xmlArrayIndex >= VoipPhones.Length || VoipPhones[(int)xmlArrayIndex] == null)
					{
						return false;
					}
					flag = VoipPhones[(int)xmlArrayIndex].FromXml(element, "", isCopy, sendNotifications);
					if (!flag)
					{
						return flag;
					}
					break;
				// Elements with an unknown name are kept and written out again by ToXml.
				default:
					_UnknownNodes.Add(element);
					break;
				}
			}
			// When notifications were held back during the read, sending is switched back on and a
			// single change event for the whole object is raised at the end.
			if (!sendNotifications)
			{
				_SendNotification = true;
				OnPropertyChanged("CVoipProps");
			}
			return flag;
		}

		/// <summary>
		/// Drops unknown attributes and nodes kept for round-tripping, here and in every child, so
		/// the next ToXml writes only modelled data.
		/// </summary>
		public override void ClearExtraNodes()
		{
			_UnknownNodes.Clear();
			_UnknownAttributes.Clear();
			VoipTransmits[0].ClearExtraNodes();
			VoipTransmits[1].ClearExtraNodes();
			VoipTransmits[2].ClearExtraNodes();
			VoipTransmits[3].ClearExtraNodes();
			VoipTransmits[4].ClearExtraNodes();
			VoipReceives[0].ClearExtraNodes();
			VoipReceives[1].ClearExtraNodes();
			VoipReceives[2].ClearExtraNodes();
			VoipReceives[3].ClearExtraNodes();
			VoipReceives[4].ClearExtraNodes();
			LocationID.ClearExtraNodes();
			VoipDevice.ClearExtraNodes();
			VoipPhones[0].ClearExtraNodes();
			VoipPhones[1].ClearExtraNodes();
			VoipPhones[2].ClearExtraNodes();
			VoipPhones[3].ClearExtraNodes();
			VoipPhones[4].ClearExtraNodes();
		}

		/// <summary>
		/// Returns false for null or for any length other than five. Otherwise it compares position
		/// by position and stops at the first mismatch.
		/// </summary>
		public bool VoipTransmitsEquals(CVoipTransmit[] other)
		{
			bool result = true;
			if (other == null || VoipTransmits.Length != other.Length)
			{
				return false;
			}
			int lastIndex = other.Length - 1;
			for (int i = 0; i <= lastIndex; i = checked(i + 1))
			{
				result = VoipTransmits[i].Equals(other[i]);
				if (!result)
				{
					break;
				}
			}
			return result;
		}

		public bool VoipReceivesEquals(CVoipReceive[] other)
		{
			bool result = true;
			if (other == null || VoipReceives.Length != other.Length)
			{
				return false;
			}
			int lastIndex = other.Length - 1;
			for (int i = 0; i <= lastIndex; i = checked(i + 1))
			{
				result = VoipReceives[i].Equals(other[i]);
				if (!result)
				{
					break;
				}
			}
			return result;
		}

		public bool LocationIDEquals(CLocationID other)
		{
			return LocationID.Equals(other);
		}

		public bool VoipDeviceEquals(CVoipDevice other)
		{
			return VoipDevice.Equals(other);
		}

		public bool VoipPhonesEquals(CVoipPhone[] other)
		{
			bool result = true;
			if (other == null || VoipPhones.Length != other.Length)
			{
				return false;
			}
			int lastIndex = other.Length - 1;
			for (int i = 0; i <= lastIndex; i = checked(i + 1))
			{
				result = VoipPhones[i].Equals(other[i]);
				if (!result)
				{
					break;
				}
			}
			return result;
		}

		/// <summary>
		/// Called by GetObject once the requested path extends beyond this object's own path. It
		/// asks each child's GetObject in the order transmits, receives, device, phones, and the
		/// first non-null result wins.
		/// </summary>
		protected override CBaseObject GetObjectFromChild(CLocationID locationid)
		{
			CBaseObject result = null;
			if (result == null)
			{
				int transmitIndex = 0;
				checked
				{
					while (true)
					{
						if (transmitIndex >= _VoipTransmits.Length)
						{
							break;
						}
						result = VoipTransmits[transmitIndex].GetObject(locationid);
						if (result != null)
						{
							break;
						}
						transmitIndex++;
					}
					if (result == null)
					{
						int receiveIndex = 0;
						while (true)
						{
							if (receiveIndex >= _VoipReceives.Length)
							{
								break;
							}
							result = VoipReceives[receiveIndex].GetObject(locationid);
							if (result != null)
							{
								break;
							}
							receiveIndex++;
						}
					}
					if (result == null)
					{
						result = VoipDevice.GetObject(locationid);
					}
					if (result == null)
					{
						int phoneIndex = 0;
						while (true)
						{
							if (phoneIndex >= _VoipPhones.Length)
							{
								break;
							}
							result = VoipPhones[phoneIndex].GetObject(locationid);
							if (result != null)
							{
								break;
							}
							phoneIndex++;
						}
					}
					return result;
				}
			}
			return result;
		}

		/// <summary>
		/// Unlike GetRoomObject, this search also asks the location path, placed between the
		/// receives and the device. GetObjectValue returns reference-type results unchanged.
		/// </summary>
		protected override object GetRoomObjectFromChild(CLocationID roomlocationid)
		{
			object obj = null;
			checked
			{
				if (obj == null)
				{
					int transmitIndex = 0;
					while (true)
					{
						if (transmitIndex >= _VoipTransmits.Length)
						{
							break;
						}
						obj = RuntimeHelpers.GetObjectValue(VoipTransmits[transmitIndex].GetRoomObject(roomlocationid));
						if (obj != null)
						{
							break;
						}
						transmitIndex++;
					}
				}
				if (obj == null)
				{
					int receiveIndex = 0;
					while (true)
					{
						if (receiveIndex >= _VoipReceives.Length)
						{
							break;
						}
						obj = RuntimeHelpers.GetObjectValue(VoipReceives[receiveIndex].GetRoomObject(roomlocationid));
						if (obj != null)
						{
							break;
						}
						receiveIndex++;
					}
				}
				if (obj == null)
				{
					obj = RuntimeHelpers.GetObjectValue(LocationID.GetRoomObject(roomlocationid));
				}
				if (obj == null)
				{
					obj = RuntimeHelpers.GetObjectValue(VoipDevice.GetRoomObject(roomlocationid));
				}
				if (obj == null)
				{
					int phoneIndex = 0;
					while (true)
					{
						if (phoneIndex >= _VoipPhones.Length)
						{
							break;
						}
						obj = RuntimeHelpers.GetObjectValue(VoipPhones[phoneIndex].GetRoomObject(roomlocationid));
						if (obj != null)
						{
							break;
						}
						phoneIndex++;
					}
					return RuntimeHelpers.GetObjectValue(obj);
				}
				return RuntimeHelpers.GetObjectValue(obj);
			}
		}

		/// <summary>
		/// Empty hook run at the end of the constructors.
		/// </summary>
		public void ExtInitializer()
		{
		}
	}
}
