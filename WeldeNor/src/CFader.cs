/*
 * A fader channel that adds one level meter child to the CChannel base and forwards most
 * operations to the base and then to that meter. Object lookups compare the fader's own ID-node
 * path with a requested path: an exact match returns the fader, and a longer path with a matching
 * prefix is passed to the children, base first and then the meter. Value getters and setters find
 * their target this way, then use the base implementation when the target is the fader itself or
 * dispatch dynamically to the child. XML writing emits the base channel node and then the meter,
 * and keeps unrecognised attributes and elements so they round-trip. SetLocationNodes must run
 * before lookups, because it builds the LocationID paths they compare against.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;

namespace WeldeNor
{
	/// <summary>
	/// Fader
	/// </summary>
	public class CFader : CChannel, IChannel, INotifyPropertyChanged, IInput, IOutput
	{

		#region Members

		/// <summary>
		/// The only child object. It is created eagerly, so most members call it without a null
		/// check; RemoveObjectAndChildren may replace it.
		/// </summary>
		private CFaderLevelMeter _FaderLevelMeter = new CFaderLevelMeter();

		#endregion

		#region Constructors

		/// <summary>
		/// Constructor
		/// </summary>
		public CFader() : base()
		{
			// Defaults are applied first so that ExtInitializer can set the meter type on top of
			// them.
			SetDefaultValues();
			ExtInitializer();
		}

		/// <summary>
		/// Copy Constructor
		/// </summary>
		public CFader(CFader fader) : this()
		{
			SetValues(fader);
			// SetValues has copied the source's channel and meter values, so the meter type is
			// applied again after the copy.
			ExtInitializer();
		}

		/// <summary>
		/// Constructor that takes a XML Root Node
		/// </summary>
		public CFader(ref XElement rootNode, string name = "") : this()
		{
			ToXml(ref rootNode, name);
		}

		#endregion

		#region Properties

		/// <summary>
		/// Also used as the Type of the ID node that SetLocationNodes appends for this fader.
		/// </summary>
		public override Constants.EDataType DataType => Constants.EDataType.Fader;

		public CFaderLevelMeter FaderLevelMeter
		{
			get { return _FaderLevelMeter; }
			// Raises PropertyChanged only when the meter object is replaced, not when its inner
			// values change.
			set { _FaderLevelMeter = value; OnPropertyChanged("FaderLevelMeter"); }
		}

		#endregion

		#region Public Methods

		public override void SetDefaultValues()
		{
			base.SetDefaultValues();

			FaderLevelMeter.SetDefaultValues();
		}

		public override void SetValues(CBaseObject obj)
		{
			if (obj == null) return;
			// Objects that are not faders are ignored, and current values stay unchanged.
			if (!(obj is CFader)) return;

			var fader = obj as CFader;
			base.SetValues(fader);
			FaderLevelMeter.SetValues(fader.FaderLevelMeter);
		}

		/// <summary>
		/// True only when other is a CFader whose base channel fields and meter both compare equal.
		/// </summary>
		public override bool Equals(object other)
		{
			var fader = other as CFader;
			if (fader == null)
				return false;
			if (!base.Equals(other))
				return false;
			if (!FaderLevelMeter.Equals(fader.FaderLevelMeter))
				return false;
			return true;
		}

		public override int GetHashCode()
		{
			// Uses the base hash only; faders that are equal must have equal base state, so they
			// still share a hash.
			return base.GetHashCode();
		}

		public override bool IsValid()
		{
			if (!base.IsValid())
				return false;
			return true;
		}

		public override void SetLocationNodes(CIDNode[] nodes, bool addNode = true)
		{
			if (nodes == null)
				return;
			// With addNode, the path is the parent nodes plus {ObjectIndex, Fader}; for example,
			// two parent nodes give a three-node LocationID. Without it, the existing LocationID
			// is kept.
			if (addNode)
			{
				CIDNode node = new CIDNode { ObjectID = ObjectIndex, Type = (uint)Constants.EDataType.Fader };
				CIDNode[] newNodes = new CIDNode[nodes.Length + 1];
				for (int loop = 0; loop < nodes.Length; loop++)
					newNodes[loop] = nodes[loop];
				newNodes[newNodes.Length - 1] = node;
				LocationID.IDNode = newNodes;
			}

			// The base receives the finished path without appending again, while the meter appends
			// its own node beneath the fader.
			base.SetLocationNodes(LocationID.IDNode, false);
			FaderLevelMeter.SetLocationNodes(LocationID.IDNode, true);
		}

		public override CBaseObject GetObject(CLocationID locationid)
		{
			CBaseObject obj = null;
			if (locationid == null)
				return obj;
			// Is this Fader in location?
			CLocationID thisLocation = LocationID;
			// A requested path shorter than this fader's path cannot point at it or its children.
			if (thisLocation.IDNode.Length > locationid.IDNode.Length)
				return obj;
			bool found = true;
			// Prefix check: each node of this fader's path must equal the node at the same
			// position in the request.
			for (ushort loop = 0; loop < thisLocation.IDNode.Length; loop++)
			{
				if (!thisLocation.IDNode[loop].Equals(locationid.IDNode[loop]))
				{
					found = false;
					break;
				}
			}
			if (found)
			{
				// A longer request names a descendant; for example, a three-node fader path with a
				// four-node request goes to GetObjectFromChild.
				if (locationid.IDNode.Length > thisLocation.IDNode.Length)
				{
					obj = GetObjectFromChild(locationid);
				}
				else
					obj = this;
			}

			return obj;
		}

		public override bool SetObject(CLocationID locationid, CBaseObject obj)
		{
			bool retVal = false;
			if (locationid == null)
				return false;

			return retVal;
		}

		public override bool SetRoomObject(CLocationID roomlocationid, CBaseObject obj)
		{
			bool retVal = false;
			if (roomlocationid == null)
				return false;
			return retVal;
		}

		public override object GetValue(CLocationID locationid, uint propertyid)
		{
			object value = null;
			// Declared dynamic so that the GetValue override of whatever concrete child was found
			// is called.
			dynamic obj = GetObject(locationid);

			if (obj != null)
			{
				// When the fader itself is the target, calling obj.GetValue would re-enter this
				// method, so the base implementation is used instead.
				if (obj is CFader)
					value = base.GetValue(locationid, propertyid);
				else
					value = obj.GetValue(locationid, propertyid);
			}
			return value;
		}

		public override object GetRoomValue(CLocationID roomlocationid, uint propertyid)
		{
			object value = null;
			dynamic obj = GetRoomObject(roomlocationid);

			if (obj != null)
			{
				if (obj is CFader)
					value = base.GetRoomValue(roomlocationid, propertyid);
				else
					value = obj.GetRoomValue(roomlocationid, propertyid);
			}
			return value;
		}

		public override object GetStackValue(CLocationID stacklocationid, uint propertyid)
		{
			object value = null;
			dynamic obj = GetStackObject(stacklocationid);

			if (obj != null)
			{
				if (obj is CFader)
					value = base.GetStackValue(stacklocationid, propertyid);
				else
					value = obj.GetStackValue(stacklocationid, propertyid);
			}
			return value;
		}

		public override bool SetValue(CLocationID locationid, uint propertyid, object value)
		{
			bool retVal = false;
			dynamic obj = GetObject(locationid);

			if (obj != null)
			{
				if (obj is CFader)
					retVal = base.SetValue(locationid, propertyid, value);
				else
					retVal = obj.SetValue(locationid, propertyid, value);
			}
			return retVal;
		}

		public override bool SetRoomValue(CLocationID roomlocationid, uint propertyid, object value)
		{
			bool retVal = false;
			dynamic obj = GetRoomObject(roomlocationid);

			if (obj != null)
			{
				if (obj is CFader)
					retVal = base.SetRoomValue(roomlocationid, propertyid, value);
				else
					retVal = obj.SetRoomValue(roomlocationid, propertyid, value);
			}
			return retVal;
		}

		public override bool SetStackValue(CLocationID stacklocationid, uint propertyid, object value)
		{
			bool retVal = false;
			dynamic obj = GetStackObject(stacklocationid);

			if (obj != null)
			{
				if (obj is CFader)
					retVal = base.SetStackValue(stacklocationid, propertyid, value);
				else
					retVal = obj.SetStackValue(stacklocationid, propertyid, value);
			}
			return retVal;
		}

		public override CBaseObject Clone()
		{
			return new CFader(this);
		}

		public override CBaseObject GetRoomObject(CLocationID locationid)
		{
			CBaseObject obj = null;

			// Room lookup is an exact match on RoomLocationID, not a prefix walk; when it fails,
			// the meter is asked.
			if (RoomLocationID.Equals(locationid))
			{
				obj = this;
			}

			if (obj == null)
				obj = FaderLevelMeter.GetRoomObject(locationid);

			return obj;
		}

		public override bool SetRoomObjectByParent(CLocationID parentlocationid, CBaseObject obj)
		{
			bool retVal = false;
			if (obj == null)
				return false;
			if (!retVal)
			{
				// Only the meter is offered the room object, so its result is returned.
				retVal = FaderLevelMeter.SetRoomObjectByParent(parentlocationid, obj);
			}

			return retVal;
		}

		public override bool RemoveRoomObject(CLocationID parentlocationid, CLocationID rmlocationid)
		{
			return FaderLevelMeter.RemoveRoomObject(parentlocationid, rmlocationid);
		}

		public override void SetRoomLocationNodes(CIDNode[] nodes, bool addNode = true, bool addParentNode = false)
		{
			if (nodes == null)
				return;

			CIDNode[] mixIDNodes = nodes;
			// If LocationID is [A,B,F] and nodes is [R], addParentNode gives [R,A,B,F] and addNode
			// alone gives [R,F]. Either flag needs LocationID to hold at least one node.
			if (addParentNode)
				mixIDNodes = nodes.Concat(LocationID.IDNode).ToArray();
			else
			{
				if (addNode)
					mixIDNodes = nodes.Append(LocationID.IDNode[^1]).ToArray();
			}
			base.SetRoomLocationNodes(mixIDNodes, false);
			FaderLevelMeter.SetRoomLocationNodes(mixIDNodes, true);
		}

		public override void SetStackLocationNodes(CIDNode[] nodes, bool addNode = true)
		{
			if (nodes == null)
				return;
			// Stack nodes go straight to the meter; the fader keeps no stack path of its own.
			FaderLevelMeter.SetStackLocationNodes(nodes, addNode);
		}

		public override CBaseObject GetStackObject(CLocationID locationid)
		{
			CBaseObject obj = null;
			if (obj == null)
				obj = FaderLevelMeter.GetStackObject(locationid);

			return obj;
		}

		public override bool SetStackObject(CLocationID stacklocationid, CBaseObject obj)
		{
			bool retVal = false;
			if (stacklocationid == null)
				return false;
			return retVal;
		}

		public override void RemoveObjectAndChildren(CLocationID locationid, bool exactMatch = false)
		{
			if (locationid == null)
				return;
			// The base removes its matching children first.
			base.RemoveObjectAndChildren(locationid, exactMatch);
			// An exact hit on the meter swaps in a fresh default meter instead of null, so later
			// calls can still use it, and PropertyChanged is raised.
			if (FaderLevelMeter.LocationID.Equals(locationid))
				FaderLevelMeter = new CFaderLevelMeter();
			else
				FaderLevelMeter.RemoveObjectAndChildren(locationid, exactMatch);
		}

		public override bool SetObjectProperty(string name, object obj)
		{
			var retVal = true;

			switch (name)
			{
				case "FaderLevelMeter":
					// The cast throws InvalidCastException when obj is not a CFaderLevelMeter.
					FaderLevelMeter = (CFaderLevelMeter)obj;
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
				case "FaderLevelMeter":
					return FaderLevelMeter;
				default:
					return base.GetObjectProperty(name);
			}
		}

		#endregion

		#region Xml

		public override bool ToXml(ref XElement rootNode, string name = "", uint index = 0)
		{
			if (rootNode == null)
				return false;
			bool retVal = false;
			try
			{
				// For example, the name "Input" gives the element "Input_Fader". FromXml reads the
				// child names "Channel"/"Channel_Channel" and
				// "FaderLevelMeter"/"FaderLevelMeter_FaderLevelMeter".
				var newNode = new XElement(string.IsNullOrEmpty(name) ? "Fader" : name + "_Fader");
				newNode.SetAttributeValue("XmlArrayIndex", index);
				// The base channel is written as a child of newNode; if it fails, nothing is added
				// to rootNode.
				retVal = base.ToXml(ref newNode);
				if (!retVal)
					return retVal;

				// Attributes kept by the last FromXml are written back so unrecognised data
				// survives a round trip.
				foreach (var attribute in _UnknownAttributes)
					newNode.SetAttributeValue(attribute.Name, attribute.Value);

				if (FaderLevelMeter != null)
				{
					retVal = FaderLevelMeter.ToXml(ref newNode, "FaderLevelMeter");
					if (!retVal)
						return retVal;
				}

				foreach (XElement node in _UnknownNodes)
					newNode.Add(node);
				
				// newNode is attached only after every child succeeded, so a failed write leaves
				// rootNode unchanged.
				rootNode.Add(newNode);
			}
			catch (ArgumentException)
			{
				// An ArgumentException, for example from an invalid element name, is reported as
				// false instead of propagating.
				retVal = false;
			}
			return retVal;
		}

		public override bool FromXml(XElement rootNode, string name = "", bool isCopy = false, bool sendNotifications = true)
		{
			// Runs before the null check, so it happens even when rootNode is null.
			Constants.InitPropertyTypeMapping();
			if (rootNode == null)
				return false;
			bool retVal = true;

			_UnknownAttributes.Clear(); // Clear out Attributes so they are not added more than once
			_UnknownNodes.Clear(); // Clear out Nodes so they are not added more than once
			foreach (var attribute in rootNode.Attributes())
			{
				switch (attribute.Name.LocalName)
				{
					case "XmlArrayIndex":
						// Recognising XmlArrayIndex keeps it out of _UnknownAttributes, so ToXml's
						// fresh index is not overwritten by a stored one. A non-numeric value
						// throws.
						if (!string.IsNullOrEmpty(attribute.Value) && !string.IsNullOrWhiteSpace(attribute.Value))
							Convert.ToUInt32(attribute.Value, new CultureInfo("en-US"));
						break;
					default:
						_UnknownAttributes.Add(attribute);
						break;
				}
			}

			foreach (XElement node in rootNode.Elements())
			{
				switch (node.Name.LocalName)
				{
					case "Channel":
					case "Channel_Channel":
						// A known child that fails to parse stops the loop at once; later elements
						// are not read or kept.
						retVal = base.FromXml(node, "", isCopy, sendNotifications);
						if (!retVal)
							return retVal;
						break;
					case "FaderLevelMeter":
					case "FaderLevelMeter_FaderLevelMeter":
						retVal = FaderLevelMeter.FromXml(node, "", isCopy, sendNotifications);
						if (retVal)
							break;
						return retVal;
					default:
						// Save to list so they can be copied to their correct item
						_UnknownNodes.Add(node);
						break;
				}
			}

			if (!sendNotifications)
			{
				// During a silent load, notifications are re-enabled and a single "CFader" change
				// is raised at the end.
				_SendNotification = true;
				OnPropertyChanged("CFader");
			}
			return retVal;
		}

		public override void ClearExtraNodes()
		{
			_UnknownNodes.Clear();
			_UnknownAttributes.Clear();
			// Also clears the meter's retained extras so that neither object re-emits them.
			FaderLevelMeter.ClearExtraNodes();
		}

		#endregion

		public bool FaderLevelMeterEquals(CFaderLevelMeter other)
		{
			// Compares the meter only and ignores the channel fields.
			return FaderLevelMeter.Equals(other);
		}

		protected override CBaseObject GetObjectFromChild(CLocationID locationid)
		{
			CBaseObject obj = null;
			// Base children take precedence, and the meter is searched only when the base finds
			// nothing.
			obj = base.GetObjectFromChild(locationid);
			if (obj != null)
				return obj;

			if (obj == null)
				obj = FaderLevelMeter.GetObject(locationid);

			return obj;
		}

		protected override object GetRoomObjectFromChild(CLocationID roomlocationid)
		{
			object obj = null;
			// Same order as GetObjectFromChild, applied to room paths.
			obj = base.GetRoomObjectFromChild(roomlocationid);
			if (obj != null)
				return obj;

			if (obj == null)
				obj = FaderLevelMeter.GetRoomObject(roomlocationid);

			return obj;
		}

		public override String ToString()
		{
			// Produces Name, then the LocationID nodes as "ObjectID|Type " in parentheses, then
			// the RoomLocationID nodes the same way; for example, "Main (1|5 2|9 ) ()". Unnamed
			// faders use base.ToString.
			String retVal = Name;
			if (String.IsNullOrEmpty(retVal))
				return base.ToString();

			retVal += " (";
			for (int loop = 0; loop < LocationID.IDNode.Length; loop++)
				retVal += $"{LocationID.IDNode[loop].ObjectID}|{LocationID.IDNode[loop].Type} ";
			retVal += ")";

			retVal += " (";
			for (int loop = 0; loop < RoomLocationID.IDNode.Length; loop++)
				retVal += $"{RoomLocationID.IDNode[loop].ObjectID}|{RoomLocationID.IDNode[loop].Type} ";
			retVal += ")";
			return retVal;
		}

		public override void ExtInitializer()
		{
			// Runs on every constructor path through this(), after SetDefaultValues, so the meter
			// type is set here and not in the defaults.
			FaderLevelMeter.MeterType = 12;
		}
	}
}
