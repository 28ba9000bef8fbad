/*
 * Models a gate presence reading, a byte from 0 to 2 that is clamped on assignment, together with
 * two location paths: LocationID, used for tree lookups, and RoomLocationID, used for room
 * lookups. Generic reads and writes arrive with a location path and a numeric property ID.
 * GetObject, GetRoomObject or GetStackObject resolves the target, then the call is either handled
 * here for PresenceValuePropertyID or passed on to the resolved object. ToXml and FromXml
 * round-trip the object, keeping unrecognised attributes and child elements so they are written
 * back out unchanged.
 */
using System;
using System.Xml.Linq;
using System.Globalization;
using System.ComponentModel;
using System.Linq;

namespace WeldeNor
{
	/// <summary>
	/// Property setters raise change notifications, which FromXml can suppress during a bulk load
	/// and then replace with a single "CGatePresence" event.
	/// </summary>
	public class CGatePresence : CBaseObject, INotifyPropertyChanged
	{
		#region Variables

		private byte _PresenceValue = 0x00;
		private CLocationID _LocationID = new CLocationID();
		private CLocationID _RoomLocationID = new CLocationID();
		


		#endregion Variables

		#region Constructors

		public CGatePresence()
			: base()
		{
			SetDefaultValues();
		}

		/// <summary>
		/// Runs the defaults first, then copies the source's values. Clone relies on this
		/// constructor.
		/// </summary>
		public CGatePresence(CGatePresence gatepresence)
			: this()
		{
			SetValues(gatepresence);
		}

		/// <summary>
		/// Builds a default instance and appends its XML form as a new child of rootNode. The
		/// element it creates does not read from rootNode.
		/// </summary>
		public CGatePresence(ref XElement rootNode, string name = "")
			: this()
		{
			ToXml(ref rootNode, name);
		}
		#endregion Constructors

		#region Properties

		public override Constants.EDataType DataType
		{
			get { return Constants.EDataType.GatePresence; }
		}


		/// <summary>
		/// Assigning the current value returns early, with no notification. Values above 2 are
		/// clamped, so assigning 5 stores 2. Every other assignment raises PresenceValue after the
		/// range check in IsValidPresenceValue.
		/// </summary>
		public virtual byte PresenceValue
		{
			get { return _PresenceValue; }
			set
			{
				if (value == _PresenceValue)
					return;
				byte bNewValue = value;
				if (bNewValue > 2)
					bNewValue = 2;
				if (bNewValue < 0)
					bNewValue = 0;
				if (IsValidPresenceValue(bNewValue))
					_PresenceValue = bNewValue;
				OnPropertyChanged("PresenceValue");
			}
		}

		public CLocationID LocationID
		{
			get { return _LocationID; }
			// The setter has no equality check, so it raises a notification on every assignment,
			// including null. ToXml skips a null location.
			set
			{
				_LocationID = value;
				OnPropertyChanged("LocationID");
			}
		}

		public CLocationID RoomLocationID
		{
			get { return _RoomLocationID; }
			set
			{
				_RoomLocationID = value;
				OnPropertyChanged("RoomLocationID");
			}
		}

		#region PropertyLimits

		/// <summary>
		/// Static metadata describing PresenceValue. PresenceValuePropertyID (193) is the key that
		/// the GetValue and SetValue families match to reach this property.
		/// </summary>
		public static byte PresenceValueMax
		{
			get { return 2; }
		}

		public static byte PresenceValueMin
		{
			get { return 0; }
		}

		public static byte PresenceValueDefault
		{
			get { return 0; }
		}

		public static byte PresenceValueIncrement
		{
			get { return 1; }
		}

		public static byte PresenceValuePrecision
		{
			get { return 1; }
		}

		public static bool PresenceValueReadOnly
		{
			get { return false; }
		}

		public static uint PresenceValueArrayCount
		{
			get { return 0; }
		}

		public static string PresenceValueDescription
		{
			get { return "PresenceValue will hold the value of presence. 0 = no audio present; 1 = audio present; 2 = audio is clipping."; }
		}

		public static UInt32 PresenceValuePropertyID
		{
			get { return 193; }
		}

		#endregion PropertyLimits

		#endregion Properties

		#region Methods

		public override void SetDefaultValues()
		{
			base.SetDefaultValues();
			PresenceValue = 0x00;
			LocationID.SetDefaultValues();
			RoomLocationID.SetDefaultValues();
		}

		/// <summary>
		/// Input that is null or not a CGatePresence is ignored. Location IDs are copied into this
		/// object's own CLocationID instances instead of taking the source's references.
		/// </summary>
		public override void SetValues(CBaseObject obj)
		{
			if (obj == null)
				return;
			CGatePresence objnc = obj as CGatePresence;
			if (objnc == null)
				return;
			base.SetValues(objnc);
			PresenceValue = objnc.PresenceValue;
			LocationID.SetValues(objnc.LocationID);
			RoomLocationID.SetValues(objnc.RoomLocationID);
		}

		public override bool Equals(object other)
		{
			CGatePresence comparison = other as CGatePresence;
			if (comparison == null)
				return false;
			if (base.Equals((CBaseObject)comparison) == false)
				return false;
			if (PresenceValue != comparison.PresenceValue)
				return false;
			if (LocationID.Equals(comparison.LocationID) == false)
				return false;
			if (RoomLocationID.Equals(comparison.RoomLocationID) == false)
				return false;
			return true;
		}

		/// <summary>
		/// The hash comes only from the base object, so PresenceValue and the location IDs compared
		/// in Equals have no effect on it.
		/// </summary>
		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		public override bool IsValid()
		{
			bool baseValid = base.IsValid();
			bool validValue = IsValidPresenceValue(PresenceValue);
			return (baseValid && validValue);
		}

		/// <summary>
		/// Copies the parent path and appends a node holding this object's ObjectIndex and the
		/// GatePresence type. For example, three parent nodes give a four-node LocationID. When
		/// addNode is false, nothing is changed.
		/// </summary>
		public virtual void SetLocationNodes(CIDNode[] nodes, bool addNode = true)
		{
			if ((nodes == null))
				return;
			if (addNode)
			{
				CIDNode objectNode = new CIDNode() { ObjectID = this.ObjectIndex, Type = (UInt32)Constants.EDataType.GatePresence };
				CIDNode[] temp = new CIDNode[nodes.Length + 1];
				for (int i = 0; i < nodes.Length; i++)
					temp[i] = nodes[i];
				temp[(temp.Length - 1)] = objectNode;
				this.LocationID.IDNode = temp;
			}
		}
		#region HelperMethods

		/// <summary>
		/// This object's path must be a prefix of the requested one. With this path [A,B]: a
		/// request for [A,B] returns this, [A,B,C] goes to GetObjectFromChild, [A,C] returns null,
		/// and [A] returns null because it is shorter.
		/// </summary>
		public override CBaseObject GetObject(CLocationID locationid)
		{
			CBaseObject retObj = null;
			if ((locationid == null))
				return retObj;
			if (this.LocationID.IDNode.Length > locationid.IDNode.Length)
				return retObj;
			CLocationID tempLocationId = this.LocationID;
			bool same = true;
			for (ushort i = 0; i < tempLocationId.IDNode.Length; i++)
			{
				if (!(tempLocationId.IDNode[i].Equals(locationid.IDNode[i])))
				{
					same = false;
					break;
				}
			}
			if (same)
			{
				if (locationid.IDNode.Length > tempLocationId.IDNode.Length)
					retObj = GetObjectFromChild(locationid);
				else
					retObj = this;
			}
			return retObj;
		}

		/// <summary>
		/// An exact match copies obj into this object. Any other path falls back to the prefix
		/// search in GetObject.
		/// </summary>
		public override bool SetObject(CLocationID locationid, CBaseObject obj)
		{
			bool objectSet = false;
			if ((locationid == null))
				return false;
			if (this.LocationID.Equals(locationid))
			{
				//We are the object in question!
				this.SetValues(obj);
				objectSet = true;
			}
			else
			{
				//Otherwise check children for the object in question.
				CBaseObject tempObject = GetObject(locationid);
				if ((tempObject != null))
				{
					tempObject.SetValues(obj);
					objectSet = true;
				}
			}
			return objectSet;
		}

		/// <summary>
		/// Same as SetObject, but matched against RoomLocationID and resolved through
		/// GetRoomObject.
		/// </summary>
		public override bool SetRoomObject(CLocationID roomlocationid, CBaseObject obj)
		{
			bool objectSet = false;
			if ((roomlocationid == null))
				return false;
			if (this.RoomLocationID.Equals(roomlocationid))
			{
				//We are the object in question!
				this.SetValues(obj);
				objectSet = true;
			}
			else
			{
				//Otherwise check children for the object in question.
				CBaseObject tempObject = GetRoomObject(roomlocationid);
				if ((tempObject != null))
				{
					tempObject.SetValues(obj);
					objectSet = true;
				}
			}
			return objectSet;
		}

		/// <summary>
		/// The lookup is typed dynamic so that the GetValue call for a resolved object that is not
		/// a CGatePresence binds at runtime. For a CGatePresence target, any property ID other than
		/// 193 yields null.
		/// </summary>
		public override object GetValue(CLocationID locationid, uint propertyid)
		{
			object retVal = null;
			dynamic gatepresence = GetObject(locationid);
			if ((gatepresence != null))
			{
				if (gatepresence is CGatePresence)
				{
					if (propertyid == CGatePresence.PresenceValuePropertyID)
						retVal = this.PresenceValue;
				}
				else
				{
					retVal = gatepresence.GetValue(locationid, propertyid);
				}
			}
			return retVal;
		}

		public override object GetRoomValue(CLocationID roomlocationid, uint propertyid)
		{
			object retVal = null;
			dynamic gatepresence = GetRoomObject(roomlocationid);
			if ((gatepresence != null))
			{
				if (gatepresence is CGatePresence)
				{
					if (propertyid == CGatePresence.PresenceValuePropertyID)
						retVal = this.PresenceValue;
				}
				else
				{
					retVal = gatepresence.GetRoomValue(roomlocationid, propertyid);
				}
			}
			return retVal;
		}

		public override object GetStackValue(CLocationID stacklocationid, uint propertyid)
		{
			object retVal = null;
			dynamic gatepresence = GetStackObject(stacklocationid);
			if ((gatepresence != null))
			{
				if (gatepresence is CGatePresence)
				{
					if (propertyid == CGatePresence.PresenceValuePropertyID)
						retVal = this.PresenceValue;
				}
				else
				{
					retVal = gatepresence.GetStackValue(stacklocationid, propertyid);
				}
			}
			return retVal;
		}

		/// <summary>
		/// Values are converted with en-US culture, so parsing does not depend on the machine's
		/// locale. The result then goes through the clamping setter. Other property IDs on a
		/// CGatePresence target go to the base class.
		/// </summary>
		public override bool SetValue(CLocationID locationid, uint propertyid, object value)
		{
			bool set = false;
			dynamic gatepresence = GetObject(locationid);
			if ((gatepresence != null))
			{
				if (gatepresence is CGatePresence)
				{
					if (propertyid == CGatePresence.PresenceValuePropertyID)
					{
						this.PresenceValue = Convert.ToByte(value, new CultureInfo("en-US"));
						set = true;
					}
					else
						set = base.SetValue(locationid, propertyid, value);
				}
				else
				{
					set = gatepresence.SetValue(locationid, propertyid, value);
				}
			}
			return set;
		}

		public override bool SetRoomValue(CLocationID roomlocationid, uint propertyid, object value)
		{
			bool set = false;
			dynamic gatepresence = GetRoomObject(roomlocationid);
			if ((gatepresence != null))
			{
				if (gatepresence is CGatePresence)
				{
					if (propertyid == CGatePresence.PresenceValuePropertyID)
					{
						this.PresenceValue = Convert.ToByte(value, new CultureInfo("en-US"));
						set = true;
					}
					else
						set = base.SetRoomValue(roomlocationid, propertyid, value);
				}
				else
					set = gatepresence.SetRoomValue(roomlocationid, propertyid, value);
			}
			return set;
		}
		/// <summary>
		/// Because GetStackObject in this class returns null, the stack getter and setter return
		/// null and false here unless a derived class overrides the lookup.
		/// </summary>
		public override bool SetStackValue(CLocationID stacklocationid, uint propertyid, object value)
		{
			bool set = false;
			dynamic gatepresence = GetStackObject(stacklocationid);
			if ((gatepresence != null))
			{
				if (gatepresence is CGatePresence)
				{
					if (propertyid == CGatePresence.PresenceValuePropertyID)
					{
						this.PresenceValue = Convert.ToByte(value, new CultureInfo("en-US"));
						set = true;
					}
					else
						set = base.SetStackValue(stacklocationid, propertyid, value);
				}
				else
				{
					set = gatepresence.SetStackValue(stacklocationid, propertyid, value);
				}
			}
			return set;
		}

		public override CBaseObject Clone()
		{
			return new CGatePresence(this);
		}

		/// <summary>
		/// Only an exact RoomLocationID match returns this. No child search is made.
		/// </summary>
		public override CBaseObject GetRoomObject(CLocationID locationid)
		{
			CBaseObject retObj = null;
			if (this.RoomLocationID.Equals(locationid))
				return this;
			return retObj;
		}

		/// <summary>
		/// Always returns false, including when obj is null.
		/// </summary>
		public override bool SetRoomObjectByParent(CLocationID parentlocationid, CBaseObject obj)
		{
			bool addObject = false;
			if ((obj == null))
				return false;
			this.RoomLocationID.Equals(parentlocationid);
			return addObject;
		}

		/// <summary>
		/// Always returns false.
		/// </summary>
		public override bool RemoveRoomObject(CLocationID parentlocationid, CLocationID rmlocationid)
		{
			bool addObject = false;
			this.RoomLocationID.Equals(parentlocationid);
			return addObject;
		}

		/// <summary>
		/// When addNode is true, the last node of LocationID is appended to the given nodes.
		/// LocationID must therefore already hold at least one node, or Last() throws
		/// InvalidOperationException.
		/// </summary>
		public override void SetRoomLocationNodes(CIDNode[] nodes, bool addNode = true, bool addParentNode = false)
		{
			if ((nodes == null))
				return;
			CIDNode[] args = nodes;
			if (addNode)
				args = nodes.Append(this.LocationID.IDNode.Last()).ToArray();
			this.RoomLocationID.IDNode = args;
		}

		public override void SetStackLocationNodes(CIDNode[] nodes, bool addNode = true)
		{
			return;
		}

		public override CBaseObject GetStackObject(CLocationID locationid)
		{
			return null;
		}

		/// <summary>
		/// Returns false for every input, null included.
		/// </summary>
		public override bool SetStackObject(CLocationID stacklocationid, CBaseObject obj)
		{
			bool objectSet = false;
			if ((stacklocationid == null))
				return false;
			return objectSet;
		}

		/// <summary>
		/// The base class handles removal first. Any local location ID equal to the target is then
		/// replaced with a fresh empty CLocationID through its setter, which raises a notification.
		/// exactMatch is passed only to the base class.
		/// </summary>
		public override void RemoveObjectAndChildren(CLocationID locationid, bool exactMatch = false)
		{
			if (locationid == null)
				return;
			base.RemoveObjectAndChildren(locationid, exactMatch);
			if (LocationID.Equals(locationid))
				this.LocationID = new CLocationID();
			if (RoomLocationID.Equals(locationid))
				this.RoomLocationID = new CLocationID();
		}

		/// <summary>
		/// The casts require exact types. For example, a boxed int passed for "PresenceValue"
		/// throws InvalidCastException, because unboxing to byte needs a boxed byte.
		/// </summary>
		public override bool SetObjectProperty(string name, object obj)
		{
			bool retVal = true;
			switch (name)
			{
				case "PresenceValue":
					this.PresenceValue = (byte)obj;
					break;
				case "LocationID":
					this.LocationID = (CLocationID)obj;
					break;
				case "RoomLocationID":
					this.RoomLocationID = (CLocationID)obj;
					break;
				default:
					retVal = base.SetObjectProperty(name, obj);
					break;
			}
			return retVal;
		}

		public override object GetObjectProperty(string name)
		{
			switch (name)
			{
				case "PresenceValue":
					return this.PresenceValue;
				case "LocationID":
					return this.LocationID;
				case "RoomLocationID":
					return this.RoomLocationID;
				default:
					return base.GetObjectProperty(name);
			}
		}
		#endregion HelperMethods
		#region XMLMethods

		/// <summary>
		/// The element is named "GatePresence", or name plus "_GatePresence" when a name is given,
		/// so "Input" gives "Input_GatePresence". It is added to rootNode only after every part has
		/// serialised, so a failed step returns false without attaching anything.
		/// </summary>
		public override bool ToXml(ref XElement rootNode, string name = "", uint index = 0)
		{
			if ((rootNode == null))
				return false;
			bool retVal;
			try
			{
				XElement currentNode = new XElement(string.IsNullOrEmpty(name) == true ? "GatePresence" : name + "_" + "GatePresence");
				currentNode.SetAttributeValue("XmlArrayIndex", index);
				retVal = base.ToXml(ref currentNode);
				if (retVal == false)
					return retVal;
				// Unknown attributes and nodes captured by FromXml are written back here, so data
				// this class does not model survives a round trip.
				currentNode.SetAttributeValue("PresenceValue", this.PresenceValue);
				foreach (XAttribute node in _UnknownAttributes)
					currentNode.SetAttributeValue(node.Name, node.Value);
				if ((this.LocationID != null))
				{
					retVal = this.LocationID.ToXml(ref currentNode, "LocationID");
					if (retVal == false)
						return retVal;
				}
				if ((this.RoomLocationID != null))
				{
					retVal = this.RoomLocationID.ToXml(ref currentNode, "RoomLocationID");
					if (retVal == false)
						return retVal;
				}
				foreach (XElement node in this._UnknownNodes)
					currentNode.Add(node);
				// An ArgumentException raised while building the element is turned into a false
				// result.
				rootNode.Add(currentNode);
			}
			catch (ArgumentException)
			{
				retVal = false;
			}
			return retVal;
		}

		/// <summary>
		/// Both unknown collections are cleared first, so a reload does not pile up stale extras.
		/// When sendNotifications is false, notifications stay off until the load ends and are
		/// switched back on at every return below.
		/// </summary>
		public override bool FromXml(XElement rootNode, string name = "", bool isCopy = false, bool sendNotifications = true)
		{
			WeldeNor.Constants.InitPropertyTypeMapping();
			if ((rootNode == null))
				return false;
			bool retVal = true;
			this._UnknownAttributes.Clear();
			this._UnknownNodes.Clear();
			if (!sendNotifications)
				this._SendNotification = false;
			foreach (XAttribute node in rootNode.Attributes())
			{
				switch (node.Name.LocalName)
				{
					case "PresenceValue":
						if (String.IsNullOrEmpty(node.Value) || String.IsNullOrWhiteSpace(node.Value))
							break;
						// Blank values are skipped. A value outside 0 to 255, such as "300",
						// throws OverflowException from Convert.ToByte before the clamping setter
						// runs. A non-numeric value throws FormatException.
						this.PresenceValue = Convert.ToByte(node.Value, new CultureInfo("en-US"));
						break;
					case "XmlArrayIndex":
						if ((string.IsNullOrEmpty(node.Value) == true || string.IsNullOrWhiteSpace(node.Value) == true))
							break;
						uint arrayindex = Convert.ToUInt32(node.Value, new CultureInfo("en-US"));
						break;
					default:
						this._UnknownAttributes.Add(node);
						break;
				}
			}
			//parse child nodes
			foreach (XElement node in rootNode.Elements())
			{
				switch (node.Name.LocalName)
				{
					// Each child element is accepted under either its plain name or the prefixed
					// form that ToXml produces when given a name.
					case "BaseObject":
					case "BaseObject_BaseObject":
						retVal = base.FromXml(node, "", isCopy, sendNotifications);
						if (retVal == false)
						{
							if (!sendNotifications)
								this._SendNotification = true;
							return retVal;
						}
						break;
					case "LocationID":
					case "LocationID_LocationID":
						// When loading a copy, both location IDs are left alone so the copy keeps
						// its own place in the tree.
						if (isCopy)
							break;
						retVal = this.LocationID.FromXml(node, "", isCopy, sendNotifications);
						if (retVal == false)
						{
							if (!sendNotifications)
								this._SendNotification = true;
							return retVal;
						}
						break;
					case "RoomLocationID":
					case "RoomLocationID_LocationID":
						if (isCopy)
							break;
						retVal = this.RoomLocationID.FromXml(node, "", isCopy, sendNotifications);
						if (retVal == false)
						{
							if (!sendNotifications)
								this._SendNotification = true;
							return retVal;
						}
						break;
					default:
						this._UnknownNodes.Add(node);
						break;
				}
			}
			// Replaces the suppressed per-property events with one event for the whole object.
			if (!sendNotifications)
			{
				this._SendNotification = true;
				this.OnPropertyChanged("CGatePresence");
			}
			return retVal;
		}
		/// <summary>
		/// Drops the preserved unknown XML here and in both location IDs, so the next ToXml writes
		/// only modelled data.
		/// </summary>
		public override void ClearExtraNodes()
		{
			this._UnknownNodes.Clear();
			this._UnknownAttributes.Clear();
			this.LocationID.ClearExtraNodes();
			this.RoomLocationID.ClearExtraNodes();
		}
		#endregion XMLMethods
		#region StaticMethods


		/// <summary>
		/// Accepts only values from PresenceValueMin to PresenceValueMax, that is 0 to 2.
		/// </summary>
		protected static bool IsValidPresenceValue(byte presencevalue)
		{
			bool validValue = true;

			if (presencevalue < CGatePresence.PresenceValueMin || presencevalue > CGatePresence.PresenceValueMax)
				validValue = false;

			else if (presencevalue % CGatePresence.PresenceValueIncrement != 0 && presencevalue != 2)
				validValue = false;

			return validValue;
		}

		#endregion StaticMethods

		#region Operators

		public bool LocationIDEquals(CLocationID other)
		{
			CLocationID comparison = other as CLocationID;
			return (this.LocationID.Equals(comparison));
		}
		public bool RoomLocationIDEquals(CLocationID other)
		{
			CLocationID comparison = other as CLocationID;
			return (this.RoomLocationID.Equals(comparison));
		}

		#endregion Operators

		#endregion Methods

		#region Helpers
		/// <summary>
		/// Searches for the deeper path through RoomLocationID. GetObject calls this once the
		/// prefix has matched.
		/// </summary>
		protected override CBaseObject GetObjectFromChild(CLocationID locationid)
		{
			CBaseObject retObj = null;
			if (retObj == null)
			{
				retObj = this.RoomLocationID.GetObject(locationid);
			}
			return retObj;
		}

		/// <summary>
		/// Room lookups for children are resolved through LocationID.
		/// </summary>
		protected override object GetRoomObjectFromChild(CLocationID roomlocationid)
		{
			object retObj = null;
			if (retObj == null)
			{
				retObj = this.LocationID.GetRoomObject(roomlocationid);
			}
			return retObj;
		}
		/// <summary>
		/// This constructor does not chain to this(), so SetDefaultValues is not run. The field
		/// initialisers still create both location IDs, and then LocationID is replaced through its
		/// notifying setter.
		/// </summary>
		public CGatePresence(CLocationID locationID)
		{
			LocationID = locationID;
			ExtInitializer();
		}

		public void ExtInitializer()
		{
		}
		#endregion Helpers
	}
}
