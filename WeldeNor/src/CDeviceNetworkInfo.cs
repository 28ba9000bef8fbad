/*
 * Holds a device's serial number, an array of CEthernetValues children and a CLocationID path, all
 * inside a tree of CBaseObject nodes addressed by those paths. SetLocationNodes builds this
 * object's path and passes it down so each Ethernet child extends it. GetObject and the Get/Set
 * value methods use that path to find the target node, then either read or write property 108 here
 * or pass the call to the matching child. ToXml and FromXml round-trip the whole subtree, keeping
 * any attributes and elements they do not recognise. The _EthernetValuesCount field is kept equal
 * to the array length by the EthernetValues setter.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;
using WeldeNor;

namespace WeldeNor
{
	#region Device Network Info Information
	public class CDeviceNetworkInfo : CBaseObject, INotifyPropertyChanged
	{
		#region Constructors

		/// <summary>
		/// Starts with an empty Ethernet array, so SetDefaultValues has no child entries to reset.
		/// </summary>
		public CDeviceNetworkInfo()
		{
			SerialNumber = string.Empty;

			_EthernetValuesCount = 0;
			EthernetValues = new CEthernetValues[_EthernetValuesCount];

			SetDefaultValues();
		}
		/// <summary>
		/// Makes a deep copy: SetValues builds new Ethernet entries rather than sharing the
		/// source's entries.
		/// </summary>
		public CDeviceNetworkInfo(CDeviceNetworkInfo devicenetworkinfo) : this()
		{
			this.SetValues(devicenetworkinfo);
		}
		/// <summary>
		/// Builds a default object and appends its XML, under the given name, to rootNode.
		/// </summary>
		public CDeviceNetworkInfo(ref XElement rootNode, string name = "")
			: this()
		{
			this.ToXml(ref rootNode, name);
		}
		#endregion

		#region Properties

		/// <summary>
		/// The type tag this object reports; SetLocationNodes also stores it in the node it adds
		/// for this object.
		/// </summary>
		public override Constants.EDataType DataType
		{
			get { return Constants.EDataType.DeviceNetworkInfo; }
		}

		#region SerialNumber
		private string _SerialNumber;
		/// <summary>SerialNumber returns the serial number of the object.
		/// 
		/// 20 Max Length
		/// </summary>
		public virtual string SerialNumber
		{
			get { return _SerialNumber; }
			// A null value or one longer than 20 characters fails IsValidSerialNumber and leaves
			// the stored value unchanged, but the change notification is still raised.
			set
			{
				if (value != _SerialNumber)
				{
					var tempvalue = value;
					if (IsValidSerialNumber(tempvalue)) _SerialNumber = tempvalue;

					OnPropertyChanged(nameof(SerialNumber));
				}
			}
		}
		#endregion

		#region EthernetValues
		private CEthernetValues[] _EthernetValues;
		private uint _EthernetValuesCount;

		public CEthernetValues[] EthernetValues
		{
			get { return _EthernetValues; }
			set
			{
				// A null array is ignored, so the property and _EthernetValuesCount never become
				// null or stale.
				if (value == null) return;
				_EthernetValues = value;
				_EthernetValuesCount = (uint)value.Length;
				OnPropertyChanged(nameof(EthernetValues));
			}
		}
		#endregion

		#region LocationID
		private CLocationID _LocationID = new CLocationID();
		/// <summary>Gets the location object unique id.
		/// </summary>
		public CLocationID LocationID
		{
			get { return _LocationID; }
			set
			{
				_LocationID = value;
				OnPropertyChanged(nameof(LocationID));
			}
		}
		#endregion

		#region SerialNumber Attributes
		/// <summary>
		/// Metadata for the SerialNumber property; the PropertyID of 108 is the case number that
		/// GetValue and SetValue switch on.
		/// </summary>
		public static uint SerialNumberMax => 20;
		public static uint SerialNumberMin => 0;
		public static string SerialNumberDefault => "";
		public static uint SerialNumberIncrement => 1;
		public static byte SerialNumberPrecision => 1;
		public static bool SerialNumberReadOnly => true;
		public static uint SerialNumberArrayCount => 0;
		public static string SerialNumberDescription => "SerialNumber returns the serial number of the object.";
		public static uint SerialNumberPropertyID => 108;
		#endregion
		#endregion

		#region Methods

		#region Default Methods
		/// <summary>
		/// With a count of zero the new array is empty, so the loop sets up no entries. LocationID
		/// is reset in place rather than replaced.
		/// </summary>
		public override void SetDefaultValues()
		{
			base.SetDefaultValues();

			this.SerialNumber = string.Empty;

			this._EthernetValuesCount = 0;
			this.EthernetValues = new CEthernetValues[_EthernetValuesCount];
			for (int i = 0; i < _EthernetValues.Length; i++)
			{
				this.EthernetValues[i] = new CEthernetValues();
				this.EthernetValues[i].SetDefaultValues();
				this.EthernetValues[i].ObjectIndex = (uint)i;
			}

			this.LocationID.SetDefaultValues();
		}
		public override void SetValues(CBaseObject obj)
		{
			// Input of any other type is ignored without a change.
			if (obj is not CDeviceNetworkInfo input) return;

			// call the base class SetValues
			base.SetValues(input);

			this.SerialNumber = input.SerialNumber;

			// Each Ethernet entry is rebuilt with the copy constructor, so the two objects share
			// no child entries. LocationID is copied into this object's own instance.
			this.EthernetValues = new CEthernetValues[input.EthernetValues.Length];
			for (int i = 0; i < this.EthernetValues.Length; i++)
			{
				this.EthernetValues[i] = new CEthernetValues(input.EthernetValues[i]);
			}

			this.LocationID.SetValues(input.LocationID);
		}
		public override bool Equals(Object other)
		{
			var castother = other as CDeviceNetworkInfo;
			if (castother == null) return false;

			if (!base.Equals(other)) return false;

			if (SerialNumber != castother.SerialNumber) return false;

			if (!EthernetValuesEquals(castother._EthernetValues)) return false;

			if (!LocationID.Equals(castother.LocationID)) return false;

			return true;
		}
		public override int GetHashCode() => base.GetHashCode();
		/// <summary>
		/// If the base object is valid, true is returned without checking SerialNumber; otherwise
		/// the result depends only on IsValidSerialNumber.
		/// </summary>
		public override bool IsValid()
		{
			if (base.IsValid()) return true;
			if (!IsValidSerialNumber(SerialNumber)) return false;

			return true;
		}
		/// <summary>
		/// Example: nodes [R] with addNode set gives LocationID.IDNode = [R, self], where self
		/// holds ObjectIndex and the DeviceNetworkInfo type. Each Ethernet child then gets [R,
		/// self] and adds its own node. With addNode false, the path already stored in LocationID
		/// is passed down as it is.
		/// </summary>
		public virtual void SetLocationNodes(CIDNode[] nodes, bool addNode = true)
		{
			if (nodes == null) return;

			if (addNode)
			{
				var node = new CIDNode
				{
					ObjectID = this.ObjectIndex,
					Type = (uint)Constants.EDataType.DeviceNetworkInfo,
				};
				var tempnodes = new CIDNode[nodes.Length + 1];
				for (int i = 0; i < nodes.Length; i++)
				{
					tempnodes[i] = nodes[i];
				}
				tempnodes[tempnodes.Length - 1] = node;
				this.LocationID.IDNode = tempnodes;
			}

			foreach (var childItem in _EthernetValues)
			{
				childItem.SetLocationNodes(this.LocationID.IDNode, true);
			}
		}
		#endregion

		#region Value Gets and Sets

		#region Update Single Objects
		/// <summary>
		/// Matches by path prefix. Example: if this object is at [A, B], a request for [A, B]
		/// returns this, and [A, B, C] is searched for among the children. A request for [A] is
		/// shorter, and [A, X, C] differs at a node, so both return null.
		/// </summary>
		public override CBaseObject GetObject(CLocationID locationid)
		{
			CBaseObject retval = null;

			if (locationid == null) return retval;
			var mylocationid = this.LocationID;
			if (mylocationid.IDNode.Length <= locationid.IDNode.Length)
			{
				var match = true;
				for (ushort i = 0; i < mylocationid.IDNode.Length; i++)
				{
					if (!mylocationid.IDNode[i].Equals(locationid.IDNode[i]))
					{
						match = false;
						break;
					}
				}

				if (match)
				{
					if (locationid.IDNode.Length > mylocationid.IDNode.Length)
					{
						retval = GetObjectFromChild(locationid);
					}
					else
					{
						retval = this;
					}
				}
			}

			return retval;
		}
		public override bool SetObject(CLocationID locationid, CBaseObject obj)
		{
			var retval = false;

			if (locationid == null) return retval;

			// An exact path match copies obj into this object. Otherwise GetObject finds a
			// descendant, which copies obj into itself.
			if (this.LocationID.Equals(locationid))
			{
				SetValues(obj);
				return true;
			}

			var objToSet = this.GetObject(locationid);
			if (objToSet != null)
			{
				objToSet.SetValues(obj);
				return true;
			}
			return retval;
		}
		/// <summary>
		/// Only checks for null; this object never takes room objects directly, so the result is
		/// always false.
		/// </summary>
		public override bool SetRoomObject(CLocationID roomlocationid, CBaseObject obj)
		{
			var retval = false;

			if (roomlocationid == null) return retval;

			return retval;
		}
		/// <summary>
		/// Only property 108 is answered when the path resolves to this object, and any other ID
		/// returns null. Paths that resolve to a child are passed to that child, which is resolved
		/// again from the same full path.
		/// </summary>
		public override object GetValue(CLocationID locationid, uint propertyid)
		{
			object retval = null;

			dynamic obj = GetObject(locationid);
			if (obj != null)
			{
				if (obj is CDeviceNetworkInfo)
				{
					switch (propertyid)
					{
						case 108:
							retval = SerialNumber;
							break;
					}
				}
				else
				{
					retval = obj.GetValue(locationid, propertyid);
				}
			}

			return retval;
		}
		/// <summary>
		/// Same dispatch as GetValue, but the target is found through the children's room lookup.
		/// </summary>
		public override object GetRoomValue(CLocationID roomlocationid, uint propertyid)
		{
			object retval = null;

			dynamic obj = this.GetRoomObject(roomlocationid);
			if (obj != null)
			{
				if (obj is CDeviceNetworkInfo)
				{
					switch (propertyid)
					{
						case 108:
							retval = SerialNumber;
							break;
					}
				}
				else
				{
					retval = obj.GetRoomValue(roomlocationid, propertyid);
				}
			}

			return retval;
		}
		/// <summary>
		/// Same dispatch as GetValue, but the target is found through the children's stack lookup.
		/// </summary>
		public override object GetStackValue(CLocationID stacklocationid, uint propertyid)
		{
			object retval = null;

			dynamic obj = GetStackObject(stacklocationid);
			if (obj != null)
			{
				if (obj is CDeviceNetworkInfo)
				{
					switch (propertyid)
					{
						case 108:
							retval = SerialNumber;
							break;
					}
				}
				else
				{
					retval = obj.GetStackValue(stacklocationid, propertyid);
				}
			}

			return retval;
		}
		/// <summary>
		/// Values are converted to text with en-US culture. Property IDs other than 108 go to the
		/// base class, so base properties can be set through the same path.
		/// </summary>
		public override bool SetValue(CLocationID locationid, uint propertyid, object value)
		{
			var retval = false;

			dynamic obj = this.GetObject(locationid);
			if (obj != null)
			{
				if (obj is CDeviceNetworkInfo)
				{
					switch (propertyid)
					{
						case 108:
							// Goes through the SerialNumber setter, so a value longer than 20
							// characters is dropped, but true is still returned.
							this.SerialNumber = Convert.ToString(value, new CultureInfo("en-US"));
							retval = true;
							break;
						default:
							retval = base.SetValue(locationid, propertyid, value);
							break;
					}
				}
				else
				{
					retval = obj.SetValue(locationid, propertyid, value);
				}
			}
			return retval;
		}
		/// <summary>
		/// Room-path version of SetValue, with the same property 108 handling and fallback to the
		/// base class.
		/// </summary>
		public override bool SetRoomValue(CLocationID roomlocationid, uint propertyid, object value)
		{
			var retval = false;

			dynamic obj = this.GetRoomObject(roomlocationid);
			if (obj != null)
			{
				if (obj is CDeviceNetworkInfo)
				{
					switch (propertyid)
					{
						case 108:
							this.SerialNumber = Convert.ToString(value, new CultureInfo("en-US"));
							retval = true;
							break;
						default:
							retval = base.SetRoomValue(roomlocationid, propertyid, value);
							break;
					}
				}
				else
				{
					retval = obj.SetRoomValue(roomlocationid, propertyid, value);
				}
			}

			return retval;
		}
		/// <summary>
		/// Stack-path version of SetValue, with the same property 108 handling and fallback to the
		/// base class.
		/// </summary>
		public override bool SetStackValue(CLocationID stacklocationid, uint propertyid, object value)
		{
			var retval = false;

			dynamic obj = this.GetStackObject(stacklocationid);
			if (obj != null)
			{
				if (obj is CDeviceNetworkInfo)
				{
					switch (propertyid)
					{
						case 108:
							this.SerialNumber = Convert.ToString(value, new CultureInfo("en-US"));
							retval = true;
							break;
						default:
							retval = base.SetStackValue(stacklocationid, propertyid, value);
							break;
					}
				}
				else
				{
					retval = obj.SetStackValue(stacklocationid, propertyid, value);
				}
			}

			return retval;
		}
		public override CBaseObject Clone()
		{
			return new CDeviceNetworkInfo(this);
		}
		/// <summary>
		/// Asks each Ethernet child in turn and returns the first match; with no children the
		/// result is null.
		/// </summary>
		public override CBaseObject GetRoomObject(CLocationID locationid)
		{
			CBaseObject retval = null;

			if (retval is null)
			{
				foreach (var child in _EthernetValues)
				{
					retval = child.GetRoomObject(locationid);

					if (retval is not null) break;
				}
			}

			return retval;
		}
		/// <summary>
		/// Stops at the first child that reports success. A null obj or an empty array gives false.
		/// </summary>
		public override bool SetRoomObjectByParent(CLocationID parentlocationid, CBaseObject obj)
		{
			var retval = false;

			if (obj == null) return retval;

			if (!retval)
			{
				foreach (var child in _EthernetValues)
				{
					retval = child.SetRoomObjectByParent(parentlocationid, obj);

					if (retval) break;
				}
			}

			return retval;
		}
		/// <summary>
		/// Children are tried until one reports a removal, but the result returned comes only from
		/// LocationID.RemoveRoomObject.
		/// </summary>
		public override bool RemoveRoomObject(CLocationID parentlocationid, CLocationID rmlocationid)
		{
			foreach (var child in _EthernetValues)
			{
				if (child.RemoveRoomObject(parentlocationid, rmlocationid))
				{
					break;
				}
			}

			return LocationID.RemoveRoomObject(parentlocationid, rmlocationid);
		}
		public override void SetRoomLocationNodes(CIDNode[] nodes, bool addNode = true, bool addParentNode = false)
		{
			if (nodes == null) return;

			var tempNodes = nodes;
			if (addNode)
			{
				// Adds this object's own last path node to the incoming nodes. LocationID.IDNode
				// must not be empty here, because Last throws on an empty sequence.
				tempNodes = nodes.Append(LocationID.IDNode.Last()).ToArray();
			}

			foreach (var childitem in _EthernetValues)
			{
				if (childitem is not null)
				{
					childitem.SetRoomLocationNodes(tempNodes, true, true);
				}
			}
		}
		/// <summary>
		/// Passes the nodes down unchanged; this level adds nothing to a stack path.
		/// </summary>
		public override void SetStackLocationNodes(CIDNode[] nodes, bool addNode = true)
		{
			if (nodes == null) return;

			foreach (var childItem in _EthernetValues)
			{
				if (childItem is not null)
				{
					childItem.SetStackLocationNodes(nodes, addNode);
				}
			}
		}
		/// <summary>
		/// Returns the first non-null stack object found among the Ethernet children, in array
		/// order.
		/// </summary>
		public override CBaseObject GetStackObject(CLocationID locationid)
		{
			CBaseObject retval = null;

			if (retval is null)
			{
				foreach (var child in _EthernetValues)
				{
					retval = child.GetStackObject(locationid);

					if (retval is not null) break;
				}
			}

			return retval;
		}
		/// <summary>
		/// Only checks for null; the result is always false.
		/// </summary>
		public override bool SetStackObject(CLocationID stacklocationid, CBaseObject obj)
		{
			var retval = false;

			if (stacklocationid == null) return retval;
			return retval;
		}
		#endregion
		#endregion

		#region Remove Single Objects
		/// <summary>
		/// Removes the entries whose path matches locationid. It compares every node of the shorter
		/// path. Example: an entry at [A, B, C] and a request for [A, B, D] do not match; a request
		/// for [A, B] does, and that entry is removed unless exactMatch is set.
		/// </summary>
		public override void RemoveObjectAndChildren(CLocationID locationid, bool exactMatch = false)
		{
			if (locationid == null) return;

			base.RemoveObjectAndChildren(locationid, exactMatch);
			bool removed = false;
			for (int i = 0; i < EthernetValues.Length; i++)
			{
				// Removed entries are first set to null so the loop indexes stay valid while it
				// runs. The nulls are compacted out afterwards.
				if (EthernetValues[i].LocationID.Equals(locationid))
				{
					EthernetValues[i] = null;
					removed = true;
					continue;
				}
				else
				{
					var isMatch = true;
					int min = System.Math.Min(EthernetValues[i].LocationID.IDNode.Length, locationid.IDNode.Length);
					for (ushort j = 0; j < min; j++)
					{
						if (!EthernetValues[i].LocationID.IDNode[j].Equals(locationid.IDNode[j]))
						{
							isMatch = false;
							break;
						}
					}

					if (isMatch && !exactMatch)
					{
						EthernetValues[i] = null;
						removed = true;
						continue;
					}
					else
					{
						// Entries that are not removed get the request passed down, so deeper
						// matches inside them are removed too.
						EthernetValues[i].RemoveObjectAndChildren(locationid, exactMatch);
					}
				}
			}

			if (removed)
			{
				// Assigning through the property also updates _EthernetValuesCount. Example: 3
				// entries with the middle one removed leaves an array of 2 and a count of 2.
				EthernetValues = this.EthernetValues.Where(x => x is not null).ToArray();
			}

			// If this object itself was the target, its path is reset to a new, empty CLocationID.
			if (this.LocationID.Equals(locationid))
			{
				this.LocationID = new CLocationID();
			}
		}
		#endregion

		#region Reflection Methods
		/// <summary>
		/// The value is cast to the property's type, so a value of the wrong type throws
		/// InvalidCastException. A null array passes the cast but is ignored by the setter, and
		/// true is still returned.
		/// </summary>
		public override bool SetObjectProperty(string name, object obj)
		{
			var retval = true;

			switch (name)
			{
				case "SerialNumber": this.SerialNumber = (string)obj; break;
				case "EthernetValues": this.EthernetValues = (CEthernetValues[])obj; break;
				case "LocationID": this.LocationID = (CLocationID)obj; break;
				default:
					retval = base.SetObjectProperty(name, obj);
					break;
			}

			return retval;
		}
		public override object GetObjectProperty(string name)
		{
			switch (name)
			{
				case "SerialNumber": return this.SerialNumber;
				case "EthernetValues": return this.EthernetValues;
				case "LocationID": return this.LocationID;
				default:
					return base.GetObjectProperty(name);
			}
		}
		#endregion

		#region Serialization
		public override bool ToXml(ref XElement rootNode, string name = "", uint index = 0)
		{
			if (rootNode == null) return false;

			bool retval;

			try
			{
				// The element is named "DeviceNetworkInfo", or name + "_DeviceNetworkInfo" when a
				// name is given; FromXml's element switches accept this kind of prefixed name.
				var myself = new XElement(string.IsNullOrEmpty(name) ? "DeviceNetworkInfo" : name + "_DeviceNetworkInfo");
				myself.SetAttributeValue("XmlArrayIndex", index);

				retval = base.ToXml(ref myself);
				if (!retval) return retval;

				myself.SetAttributeValue("SerialNumber", this.SerialNumber);

				// Attributes and nodes that FromXml did not recognise are written back, so unknown
				// data survives a round trip.
				foreach (var p in this._UnknownAttributes)
				{
					myself.SetAttributeValue(p.Name, p.Value);
				}

				// The count is written even when it is zero, and FromXml uses it to size the
				// array. Null entries are skipped, but each written entry keeps its array position
				// in its XmlArrayIndex.
				myself.SetAttributeValue("_EthernetValuesCount", _EthernetValuesCount);
				if (this._EthernetValuesCount > 0)
				{
					var node = new XElement("EthernetValues");
					for (uint i = 0; i < this._EthernetValuesCount; i++)
					{
						if (this.EthernetValues[i] is null) continue;
						retval = EthernetValues[i].ToXml(ref node, "EthernetValues", i);
						if (!retval) return retval;
					}
					myself.Add(node);
				}

				if (this.LocationID is not null)
				{
					retval = this.LocationID.ToXml(ref myself, "LocationID");
					if (!retval) return retval;
				}

				foreach (var p in this._UnknownNodes)
				{
					myself.Add(p);
				}

				rootNode.Add(myself);
			}
			catch (ArgumentException)
			{
				retval = false;
			}
			return retval;
		}
		public override bool FromXml(XElement rootNode, string name = "", bool isCopy = false, bool sendNotifications = true)
		{
			// All attributes are read before any child element, so _EthernetValuesCount is already
			// known when the EthernetValues element is read. If the attribute is absent, the count
			// from the current array is used.
			Constants.InitPropertyTypeMapping();

			if (rootNode == null) return false;
			var retval = true;
			var tIndex = 0U;

			// Clear Extra Nodes and Attributes
			_UnknownAttributes.Clear();
			_UnknownNodes.Clear();

			// Turn off Notifications
			if (!sendNotifications) _SendNotification = false;

			foreach (var p in rootNode.Attributes())
			{
				switch (p.Name.LocalName)
				{
					case "SerialNumber":
						if (string.IsNullOrEmpty(p.Value) || string.IsNullOrWhiteSpace(p.Value)) break;
						SerialNumber = Convert.ToString(p.Value, new CultureInfo("en-US"));
						break;
					case "_EthernetValuesCount":
						if (string.IsNullOrEmpty(p.Value) || string.IsNullOrWhiteSpace(p.Value)) break;
						this._EthernetValuesCount = Convert.ToUInt32(p.Value, new CultureInfo("en-US"));
						break;
					case "XmlArrayIndex":
						if (string.IsNullOrEmpty(p.Value) || string.IsNullOrWhiteSpace(p.Value)) break;
						tIndex = Convert.ToUInt32(p.Value, new CultureInfo("en-US"));
						break;
					default:
						_UnknownAttributes.Add(p);
						break;
				}
			}

			foreach (XElement p in rootNode.Elements())
			{
				switch (p.Name.LocalName)
				{
					case "BaseObject":
					case "BaseObject_BaseObject":
						retval = base.FromXml(p, "", isCopy, sendNotifications);
						if (!retval) return retval;
						break;
					case "EthernetValues":
					case "EthernetValues_EthernetValues":
						{
							// Example: a count of 3 with 2 child elements gives an array of length
							// 2. An entry whose XmlArrayIndex is 2 is then out of range, and the
							// method returns false. An array that is already the right length
							// keeps its entries, which are then updated in place.
							var ethernetValuesSize = System.Math.Min(_EthernetValuesCount, (uint)p.Elements().Count());
							if (EthernetValues.Length != ethernetValuesSize)
							{
								EthernetValues = new CEthernetValues[ethernetValuesSize];
							}
							foreach (XElement t in p.Elements())
							{
								var n = t.Name.LocalName;
								if (n == "EthernetValues" || n == "EthernetValues_EthernetValues")
								{
									tIndex = Convert.ToUInt32(t.Attributes("XmlArrayIndex").FirstOrDefault().Value, new CultureInfo("en-US"));
									if (tIndex >= EthernetValues.Length) return false;

									if (EthernetValues[tIndex] == null)
									{
										EthernetValues[tIndex] = new CEthernetValues();
									}
									retval = EthernetValues[tIndex].FromXml(t, "", isCopy, sendNotifications);
									if (!retval) return retval;
									continue;
								}
								_UnknownNodes.Add(p);

							}
							continue;
						}
					case "LocationID":
					case "LocationID_LocationID":
						// During a copy, the source's location is not read, so this object keeps
						// its own path.
						if (isCopy) continue;
						retval = this.LocationID.FromXml(p, "", isCopy, sendNotifications);
						if (!retval) return retval;
						break;
					default:
						_UnknownNodes.Add(p);
						break;
				}
			}

			if (!sendNotifications)
			{
				_SendNotification = true;
				OnPropertyChanged(nameof(CDeviceNetworkInfo));
			}
			return retval;
		}
		/// <summary>
		/// Clears unknown XML data at this level and in LocationID; the Ethernet entries' own
		/// unknown data is left in place.
		/// </summary>
		public override void ClearExtraNodes()
		{
			_UnknownNodes.Clear();
			_UnknownAttributes.Clear();

			this.LocationID.ClearExtraNodes();
		}
		#endregion
		#region Validation Methods
		/// <summary>
		/// Null or more than 20 characters fails; an empty string passes.
		/// </summary>
		protected static bool IsValidSerialNumber(string serialnumber)
		{
			var retval = true;

			if (serialnumber == null || serialnumber.Length < 0 || serialnumber.Length > 20) retval = false;

			return retval;
		}
		#endregion
		#region Custom

		/// <summary>
		/// Writes the field directly, so no change notification is raised and the count is not
		/// recalculated.
		/// </summary>
		private void SetEthernetValuesArray() { _EthernetValues = new CEthernetValues[_EthernetValuesCount]; for (int i = 0; i < _EthernetValuesCount; i++) _EthernetValues[i] = new CEthernetValues(); }

		/// <summary>
		/// Compares the lengths first, then the entries in order, stopping at the first mismatch.
		/// Two empty arrays are equal.
		/// </summary>
		public bool EthernetValuesEquals(CEthernetValues[] other)
		{
			bool retval = true;

			if (other == null || EthernetValues.Length != other.Length) return false;

			for (int i = 0; i < other.Length; i++)
			{
				retval = EthernetValues[i].Equals(other[i]);
				if (!retval) break;
			}

			return retval;
		}
		public bool LocationIDEquals(CLocationID other) => LocationID.Equals(other);

		/// <summary>
		/// Searches the Ethernet entries in order for the first one whose GetObject resolves the
		/// path.
		/// </summary>
		protected override CBaseObject GetObjectFromChild(CLocationID locationid)
		{
			CBaseObject retval = null;

			if (retval is null)
			{
				for (int i = 0; i < _EthernetValues.Length; i++)
				{
					retval = EthernetValues[i].GetObject(locationid);

					if (retval is not null) break;
				}
			}

			return retval;
		}
		/// <summary>
		/// Searches the Ethernet children first and falls back to LocationID's own room lookup only
		/// when no child matches.
		/// </summary>
		protected override object GetRoomObjectFromChild(CLocationID roomlocationid)
		{
			object retval = null;

			if (retval is null)
			{
				for (int i = 0; i < _EthernetValues.Length; i++)
				{
					retval = EthernetValues[i].GetRoomObject(roomlocationid);

					if (retval is not null) break;
				}
			}
			if (retval is null)
			{
				retval = LocationID.GetRoomObject(roomlocationid);
			}

			return retval;
		}

		#endregion
		#endregion
	}
	#endregion
}
