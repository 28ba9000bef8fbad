/*
 * Models a USB transmit channel that adds one owned level-out meter child to the shared channel
 * base, and routes tree operations between itself and that child. Location paths are arrays of ID
 * nodes: a lookup whose path equals this object's path returns this object, and a longer path that
 * starts with it is passed to the base children and then to the meter. Value getters and setters
 * first find the target, then use the base implementation when the target is this object, or call
 * the same method on the found child through dynamic dispatch. Room and stack lookups go to the
 * meter. XML writing emits base data, unknown attributes, the meter and unknown elements under one
 * element, and reading keeps unrecognized attributes and elements so they can be written back.
 */
using System;
using System.Linq;
using System.Xml.Linq;
using System.Globalization;
using System.ComponentModel;
using System.Collections.Generic;
using System.CodeDom.Compiler;

namespace WeldeNor
{
	public class CUsbTransmit : CChannel, IChannel, INotifyPropertyChanged, IDisposable
	{
		/// <summary>
		/// Created by the field initializer, so the meter already exists when SetDefaultValues and
		/// ExtInitializer run in the constructor; the setter or RemoveObjectAndChildren can later
		/// replace the instance.
		/// </summary>
		private CLevelOutMeter _LevelOutMeter = new CLevelOutMeter();
		public CUsbTransmit()
		{
			this.SetDefaultValues();
			this.ExtInitializer();
			return;
		}
		
		public override Constants.EDataType DataType
		{
			get
			{
				return Constants.EDataType.UsbTransmit;
			}
		}
		
		public CLevelOutMeter LevelOutMeter
		{
			get
			{
				return this._LevelOutMeter;
			}
			set
			{
				this._LevelOutMeter = value;
				this.OnPropertyChanged("LevelOutMeter");
				return;
			}
		}
		
		/// <summary>
		/// this() has already applied defaults and ExtInitializer; ExtInitializer runs again after
		/// SetValues so the meter type it sets is reapplied over the copied meter values.
		/// </summary>
		public CUsbTransmit(CUsbTransmit usbtransmit) : this()
		{
			this.SetValues(usbtransmit);
			this.ExtInitializer();
			return;
		}
		
		/// <summary>
		/// Appends a default-valued serialization of the new object under rootNode at index 0;
		/// rootNode's existing content is not read into the object.
		/// </summary>
		public CUsbTransmit(ref XElement rootNode, string name = "") : this()
		{
			this.ToXml(ref rootNode, name, 0u);
			return;
		}
		
		public override void SetDefaultValues()
		{
			base.SetDefaultValues();
			LevelOutMeter.SetDefaultValues();
			return;
		}
		
		/// <summary>
		/// A null argument or one that is not a CUsbTransmit is ignored and leaves this object
		/// unchanged.
		/// </summary>
		public override void SetValues(CBaseObject obj)
		{
			if (!(obj == null))
			{
				CUsbTransmit objCUsbTransmit = obj as CUsbTransmit;
				if (!(objCUsbTransmit == null))
				{
					base.SetValues(objCUsbTransmit);
					// Copies into the existing meter instance rather than sharing the source's
					// meter reference.
					LevelOutMeter.SetValues(objCUsbTransmit.LevelOutMeter);
				}
			}
			return;
		}
		
		/// <summary>
		/// Returns false for anything that is not a CUsbTransmit; otherwise both the base state and
		/// the meter must match, and the meter is compared only if the base comparison succeeds.
		/// </summary>
		public override bool Equals(object other)
		{
			bool booEqual = false;
			CUsbTransmit objOther = other as CUsbTransmit;
			if (objOther == null)
			{
				return booEqual;
			}
			booEqual = true;
			booEqual = booEqual && base.Equals(other);
			booEqual = booEqual && LevelOutMeter.Equals(objOther.LevelOutMeter);
			return booEqual;
		}
		
		/// <summary>
		/// Hashing only base state stays consistent with Equals, because two objects that compare
		/// equal here must also be equal under base.Equals.
		/// </summary>
		public override int GetHashCode()
		{
			return base.GetHashCode();
		}
		
		public override bool IsValid()
		{
			return base.IsValid();
		}
		
		/// <summary>
		/// With addNode, this object's path becomes the parent nodes plus one node holding
		/// ObjectIndex and a fixed type, so a 2-node parent path gives a 3-node path. The base
		/// receives addNode false so it does not append a second node, and the meter receives the
		/// new path and appends its own node by default.
		/// </summary>
		public override void SetLocationNodes(CIDNode[] nodes, bool addNode = true)
		{
			if (nodes == null)
			{
				return;
			}
			if (addNode)
			{
				CIDNode objNode = new CIDNode()
				{
					ObjectID = this.ObjectIndex, 
					Type = 0x3fau
				};
				List<CIDNode> lstNode = new List<CIDNode>(nodes);
				lstNode.Add(objNode);
				this.LocationID.IDNode = lstNode.ToArray();
			}
			base.SetLocationNodes(this.LocationID.IDNode, false);
			LevelOutMeter.SetLocationNodes(this.LocationID.IDNode);
			return;
		}
		
		/// <summary>
		/// Example with this path [A,B]: the query [A,B] returns this object, [A,B,C] is searched
		/// in the children, and both [A,X] and the shorter [A] return null.
		/// </summary>
		public override CBaseObject GetObject(CLocationID locationid)
		{
			CBaseObject objFound = null;
			if (locationid == null)
			{
				return objFound;
			}
			CLocationID objBase = this.LocationID;
			if (objBase.IDNode.Length <= locationid.IDNode.Length)
			{
				bool booSame = true;
				for (ushort ushCnt = 0; ushCnt < objBase.IDNode.Length; ushCnt = (ushort)(ushCnt + 1))
				{
					if (!objBase.IDNode[ushCnt].Equals(locationid.IDNode[ushCnt]))
					{
						booSame = false;
						break;
					}
				}
				if (booSame)
				{
					if (locationid.IDNode.Length > objBase.IDNode.Length)
					{
						objFound = this.GetObjectFromChild(locationid);
					}
					else
					{
						objFound = this;
					}
				}
			}
			return objFound;
		}
		
		public override bool SetObject(CLocationID locationid, CBaseObject obj)
		{
			bool booReturn = false;
			if (locationid == null)
			{
				return false;
			}
			return booReturn;
		}
		
		public override bool SetRoomObject(CLocationID roomlocationid, CBaseObject obj)
		{
			bool booReturn = false;
			if (roomlocationid == null)
			{
				return false;
			}
			return booReturn;
		}
		
		/// <summary>
		/// The target is typed dynamic, so the call in the else branch binds at run time to the
		/// found child's own GetValue. If nothing is found the result is null.
		/// </summary>
		public override object GetValue(CLocationID locationid, uint propertyid)
		{
			object objReturn = null;
			dynamic obj = this.GetObject(locationid);
			if (obj != null)
			{
				if (obj is CUsbTransmit)
				{
					objReturn = base.GetValue(locationid, propertyid);
				}
				else
				{
					objReturn = obj.GetValue(locationid, propertyid);
				}
			}
			return objReturn;
		}
		
		public override object GetRoomValue(CLocationID roomlocationid, uint propertyid)
		{
			object objReturn = null;
			dynamic obj = this.GetRoomObject(roomlocationid);
			if (obj != null)
			{
				if (obj is CUsbTransmit)
				{
					objReturn = base.GetRoomValue(roomlocationid, propertyid);
				}
				else
				{
					objReturn = obj.GetRoomValue(roomlocationid, propertyid);
				}
			}
			return objReturn;
		}
		
		public override object GetStackValue(CLocationID stacklocationid, uint propertyid)
		{
			object objReturn = null;
			dynamic obj = this.GetStackObject(stacklocationid);
			if (obj != null)
			{
				if (obj is CUsbTransmit)
				{
					objReturn = base.GetStackValue(stacklocationid, propertyid);
				}
				else
				{
					objReturn = obj.GetStackValue(stacklocationid, propertyid);
				}
			}
			return objReturn;
		}
		
		/// <summary>
		/// Returns false when no object matches the location; otherwise it returns the result of
		/// the setter that handled the value.
		/// </summary>
		public override bool SetValue(CLocationID locationid, uint propertyid, object value)
		{
			bool booReturn = false;
			dynamic obj = this.GetObject(locationid);
			if (obj != null)
			{
				if (obj is CUsbTransmit)
				{
					booReturn = base.SetValue(locationid, propertyid, value);
				}
				else
				{
					booReturn = obj.SetValue(locationid, propertyid, value);
				}
			}
			return booReturn;
		}
		
		public override bool SetRoomValue(CLocationID roomlocationid, uint propertyid, object value)
		{
			bool booReturn = false;
			dynamic obj = this.GetRoomObject(roomlocationid);
			if (obj != null)
			{
				if (obj is CUsbTransmit)
				{
					booReturn = base.SetRoomValue(roomlocationid, propertyid, value);
				}
				else
				{
					booReturn = obj.SetRoomValue(roomlocationid, propertyid, value);
				}
			}
			return booReturn;
		}
		
		public override bool SetStackValue(CLocationID stacklocationid, uint propertyid, object value)
		{
			bool booReturn = false;
			dynamic obj = this.GetStackObject(stacklocationid);
			if (obj != null)
			{
				if (obj is CUsbTransmit)
				{
					booReturn = base.SetStackValue(stacklocationid, propertyid, value);
				}
				else
				{
					booReturn = obj.SetStackValue(stacklocationid, propertyid, value);
				}
			}
			return booReturn;
		}
		
		public override CBaseObject Clone()
		{
			return new CUsbTransmit(this);
		}
		
		/// <summary>
		/// This object's own room location is checked first, and only if it does not match is the
		/// search passed to the meter.
		/// </summary>
		public override CBaseObject GetRoomObject(CLocationID locationid)
		{
			CBaseObject objFound = null;
			if (this.RoomLocationID.Equals(locationid))
			{
				objFound = this;
			}
			if (objFound == null)
			{
				objFound = this.LevelOutMeter.GetRoomObject(locationid);
			}
			return objFound;
		}
		
		/// <summary>
		/// A null object is rejected; otherwise placement is attempted only in the meter, and its
		/// result is returned.
		/// </summary>
		public override bool SetRoomObjectByParent(CLocationID parentlocationid, CBaseObject obj)
		{
			bool booSuccess = false;
			if (obj == null)
			{
				return false;
			}
			if (!booSuccess)
			{
				booSuccess = this.LevelOutMeter.SetRoomObjectByParent(parentlocationid, obj);
			}
			return booSuccess;
		}
		
		public override bool RemoveRoomObject(CLocationID parentlocationid, CLocationID rmlocationid)
		{
			bool remove = false;
			remove = this.LevelOutMeter.RemoveRoomObject(parentlocationid, rmlocationid);
			return remove;
		}
		
		/// <summary>
		/// Three cases, with nodes [R] and this location [A,B]: addParentNode gives [R,A,B],
		/// addNode alone gives [R,B], and neither gives [R]. The addNode case calls Last(), which
		/// throws InvalidOperationException if this object's location path is empty.
		/// </summary>
		public override void SetRoomLocationNodes(CIDNode[] nodes, bool addNode = true, bool addParentNode = false)
		{
			if (nodes == null)
			{
				return;
			}
			CIDNode[] rloc = nodes;
			if (addParentNode)
			{
				rloc = nodes.Concat(this.LocationID.IDNode).ToArray();
			}
			else
			{
				if (addNode)
				{
					rloc = nodes.Append(this.LocationID.IDNode.Last()).ToArray();
				}
			}
			// rloc is already the final room path, so the base must not append to it; the meter
			// receives it with default arguments and extends it with its own node.
			base.SetRoomLocationNodes(rloc, false);
			LevelOutMeter.SetRoomLocationNodes(rloc);
			return;
		}
		
		/// <summary>
		/// Stack paths are set only on the meter; this object keeps no stack path of its own here.
		/// </summary>
		public override void SetStackLocationNodes(CIDNode[] nodes, bool addNode = true)
		{
			if (nodes == null)
			{
				return;
			}
			this.LevelOutMeter.SetStackLocationNodes(nodes, addNode);
			return;
		}
		
		/// <summary>
		/// Only the meter is searched, so this object itself is never returned as a stack object.
		/// </summary>
		public override CBaseObject GetStackObject(CLocationID locationid)
		{
			CBaseObject objFound = null;
			if (objFound == null)
			{
				objFound = this.LevelOutMeter.GetStackObject(locationid);
			}
			return objFound;
		}
		
		public override bool SetStackObject(CLocationID stacklocationid, CBaseObject obj)
		{
			bool booReturn = false;
			if (stacklocationid == null)
			{
				return false;
			}
			return booReturn;
		}
		
		/// <summary>
		/// The base removes first. If the meter's own location matches exactly, the meter is
		/// replaced with a new default instance through the setter, which raises PropertyChanged;
		/// otherwise removal continues inside the meter.
		/// </summary>
		public override void RemoveObjectAndChildren(CLocationID locationid, bool exactMatch = false)
		{
			if (locationid == null)
			{
				return;
			}
			base.RemoveObjectAndChildren(locationid, exactMatch);
			if (this.LevelOutMeter.LocationID.Equals(locationid))
			{
				this.LevelOutMeter = new CLevelOutMeter();
			}
			else
			{
				this.LevelOutMeter.RemoveObjectAndChildren(locationid, exactMatch);
			}
			return;
		}
		
		/// <summary>
		/// For "LevelOutMeter" the cast throws InvalidCastException if obj is not a CLevelOutMeter,
		/// and a null obj sets the meter to null. All other names go to the base.
		/// </summary>
		public override bool SetObjectProperty(string name, object obj)
		{
			bool succeed = true;
			if (name == "LevelOutMeter")
			{
				this.LevelOutMeter = (CLevelOutMeter)obj;
			}
			else
			{
				succeed = base.SetObjectProperty(name, obj);
			}
			return succeed;
		}
		
		public override object GetObjectProperty(string name)
		{
			if (name == "LevelOutMeter")
			{
				return this.LevelOutMeter;
			}
			return base.GetObjectProperty(name);
		}
		
		/// <summary>
		/// The element is named "UsbTransmit", or for name "Out" it is named "Out_UsbTransmit". The
		/// element is added to rootNode only at the end, so an early false return or a caught
		/// ArgumentException leaves rootNode unchanged.
		/// </summary>
		public override bool ToXml(ref XElement rootNode, string name = "", uint index = 0u)
		{
			bool booReturn = false;
			if (rootNode == null)
			{
				return false;
			}
			try
			{
				XElement rn = new XElement(string.IsNullOrEmpty(name) ? "UsbTransmit" : name + "_UsbTransmit");
				rn.SetAttributeValue("XmlArrayIndex", index);
				booReturn = base.ToXml(ref rn, "");
				if (!booReturn)
				{
					return booReturn;
				}
				// These are written after the base data, and SetAttributeValue replaces an
				// attribute of the same name that the base already wrote.
				foreach (XAttribute att in this._UnknownAttributes)
				{
					rn.SetAttributeValue(att.Name, att.Value);
				}
				if (LevelOutMeter != null)
				{
					booReturn = LevelOutMeter.ToXml(ref rn, "LevelOutMeter");
					if (!booReturn)
					{
						return booReturn;
					}
				}
				foreach (XElement xe in this._UnknownNodes)
				{
					rn.Add(xe);
				}
				rootNode.Add(rn);
			}
			catch (ArgumentException)
			{
				booReturn = false;
			}
			return booReturn;
		}
		
		/// <summary>
		/// The unknown collections are cleared first, so loading more than once does not accumulate
		/// leftovers. Parsing XmlArrayIndex with the en-US culture throws FormatException or
		/// OverflowException on a bad value, and the method does not catch it.
		/// </summary>
		public override bool FromXml(XElement rootNode, string name = "", bool isCopy = false, bool sendNotifications = true)
		{
			Constants.InitPropertyTypeMapping();
			if (rootNode == null)
			{
				return false;
			}
			bool booReturn = true;
			this._UnknownAttributes.Clear();
			this._UnknownNodes.Clear();
			foreach (XAttribute att in rootNode.Attributes())
			{
				switch (att.Name.LocalName)
				{
					case "XmlArrayIndex":
						if (!string.IsNullOrEmpty(att.Value) && !string.IsNullOrWhiteSpace(att.Value))
						{
							Convert.ToUInt32(att.Value, new CultureInfo("en-US"));
						}
						break;
					default:
						this._UnknownAttributes.Add(att);
						break;
				}
			}
			// The first child that fails to load stops the loop and returns false. Elements read
			// before it stay applied. Unrecognized elements are kept in document order so ToXml
			// can write them back.
			foreach (XElement xe in rootNode.Elements())
			{
				switch (xe.Name.LocalName)
				{
					case "Channel":
					case "Channel_Channel":
						booReturn = base.FromXml(xe, "", isCopy, sendNotifications);
						if (!booReturn)
						{
							return booReturn;
						}
						break;
					case "LevelOutMeter":
					case "LevelOutMeter_LevelOutMeter":
						booReturn = LevelOutMeter.FromXml(xe, "", isCopy, sendNotifications);
						if (!booReturn)
						{
							return booReturn;
						}
						break;
					default:
						this._UnknownNodes.Add(xe);
						break;
				}
			}
			// When the caller suppressed notifications during the load, the flag is turned back on
			// and a single PropertyChanged named "CUsbTransmit" is raised afterwards.
			if (!sendNotifications)
			{
				this._SendNotification = true;
				this.OnPropertyChanged(nameof(CUsbTransmit));
			}
			return booReturn;
		}
		
		/// <summary>
		/// Also clears the meter's extra nodes, so nothing unknown from either level is written
		/// again by ToXml.
		/// </summary>
		public override void ClearExtraNodes()
		{
			this._UnknownNodes.Clear();
			this._UnknownAttributes.Clear();
			this.LevelOutMeter.ClearExtraNodes();
			return;
		}
		
		public bool LevelOutMeterEquals(CLevelOutMeter other)
		{
			return this.LevelOutMeter.Equals(other);
		}
		
		/// <summary>
		/// GetObject calls this for paths longer than this object's own path. Base children are
		/// searched before the meter, so a base match wins.
		/// </summary>
		protected override CBaseObject GetObjectFromChild(CLocationID locationid)
		{
			CBaseObject objFound = null;
			objFound = base.GetObjectFromChild(locationid);
			if (objFound != null)
			{
				return objFound;
			}
			if (objFound == null)
			{
				objFound = this.LevelOutMeter.GetObject(locationid);
			}
			return objFound;
		}
		
		/// <summary>
		/// Base children are searched before the meter, and the first non-null result is returned.
		/// </summary>
		protected override object GetRoomObjectFromChild(CLocationID roomlocationid)
		{
			object objFound = null;
			objFound = base.GetRoomObjectFromChild(roomlocationid);
			if (objFound != null)
			{
				return objFound;
			}
			if (objFound == null)
			{
				objFound = this.LevelOutMeter.GetRoomObject(roomlocationid);
			}
			return objFound;
		}
		
		/// <summary>
		/// Each node is written as "ObjectID|Type " with a trailing space, so Name "Tx", location
		/// [1|2, 3|4] and room [9|8] give "Tx (1|2 3|4 ) (9|8 )". An empty name falls back to
		/// base.ToString().
		/// </summary>
		public override string ToString()
		{
			string s = this.Name;
			if (string.IsNullOrEmpty(s))
			{
				s = base.ToString();
			}
			else
			{
				s += " (";
				foreach (CIDNode idn in this.LocationID.IDNode)
				{
					s += $"{idn.ObjectID}|{idn.Type} ";
				}
				s += ")";
				s += " (";
				foreach (CIDNode idn in this.RoomLocationID.IDNode)
				{
					s += $"{idn.ObjectID}|{idn.Type} ";
				}
				s += ")";
			}
			return s;
		}
		
		/// <summary>
		/// Sets the meter type before the base initializer runs, and runs again on the meter after
		/// each copy.
		/// </summary>
		public override void ExtInitializer()
		{
			LevelOutMeter.MeterType = 10;
			base.ExtInitializer();
			return;
		}
		
		/// <summary>
		/// Runs the virtual Dispose(true) and then stops the finalizer from running for this
		/// object.
		/// </summary>
		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
			return;
		}
		
		protected virtual void Dispose(bool disposing)
		{
		}
	}
}
