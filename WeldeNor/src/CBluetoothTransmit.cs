/*
 * Models a channel that owns one post-gain meter and extends the base channel's tree operations so
 * that each of them also reaches that meter. Location IDs are built top-down: the parent's nodes
 * plus this object's own node become this object's ID, and that array is handed on to the meter so
 * it can append its own node. Lookups by location, room or stack ID check this object first and
 * otherwise descend into the meter, and value reads and writes go to whatever object the lookup
 * finds. XML saving writes the base channel, preserved unknown attributes, the meter and preserved
 * unknown elements, and loading reads them back in the same shape.
 */
namespace WeldeNor;

using System;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;

public class CBluetoothTransmit : CChannel, IChannel, INotifyPropertyChanged, IOutput
{
	/// <summary>
	/// Created by the field initializer, so the meter is non-null before any constructor body runs,
	/// and the constructors' SetDefaultValues and ExtInitializer calls can use it.
	/// </summary>
	private CPostGainMeter _PostGainMeter = new CPostGainMeter();

	#region Constructors
	public CBluetoothTransmit() : base()
	{
		SetDefaultValues();
		ExtInitializer();
	} // !CBluetoothTransmit()

	public CBluetoothTransmit(CBluetoothTransmit bluetoothtransmit) : this()
	{
		SetValues(bluetoothtransmit);
		// Runs again after the copy, so the meter's MeterType ends as 2 whatever SetValues copied
		// into it.
		ExtInitializer();
	} // !CBluetoothTransmit()

	public CBluetoothTransmit(ref XElement rootNode, string name = "") : this()
	{
		FromXml(rootNode, name);
	} // !CBluetoothTransmit()
	#endregion // !Constructors

	#region Public Properties
	public override Constants.EDataType DataType => Constants.EDataType.BluetoothTransmit;

	public CPostGainMeter PostGainMeter
	{
		get { return _PostGainMeter; }
		set
		{
			_PostGainMeter = value;
			OnPropertyChanged("PostGainMeter");
		}
	} // !PostGainMeter

	#endregion // !Public Properties

	#region Methods

	public override void SetDefaultValues() // for new items that are added to settings files and still need a value
	{
		base.SetDefaultValues();

		PostGainMeter.SetDefaultValues();
	} // !SetDefaultValues()

	public override void SetValues(CBaseObject obj)
	{
		if (obj == null ||
			obj as CBluetoothTransmit == null)
			return;

		CBluetoothTransmit bluetoothtransmit = (CBluetoothTransmit)obj;

		base.SetValues(bluetoothtransmit);

		PostGainMeter.SetValues(bluetoothtransmit.PostGainMeter);

	} // !SetValues()

	public override bool Equals(object other)
	{
		var bluetoothtransmit = other as CBluetoothTransmit;
		if (bluetoothtransmit == null)
			return false;

		return base.Equals(other) &&
			PostGainMeter.Equals(bluetoothtransmit.PostGainMeter);

	} // !Equals()

	/// <summary>
	/// Uses only base state, so two objects that differ only in their meters still get the same
	/// hash, which stays consistent with Equals.
	/// </summary>
	public override int GetHashCode()
	{
		return base.GetHashCode();
	} // !GetHashCode()

	public override bool IsValid() // returns true if object is valid, no missing parts
	{
		if (!base.IsValid())
			return false;

		return true;
	}

	public override void SetLocationNodes(CIDNode[] nodes, bool addNode = true)
	{
		if (nodes == null)
			return;

		// Example: parent nodes [A,B] become [A,B,T], where T holds this ObjectIndex and the
		// BluetoothTransmit type. When addNode is false the stored ID is kept and the nodes
		// argument is used only for its null check.
		if (addNode)
		{
			var timenode = new CIDNode { ObjectID = ObjectIndex, Type = (uint)Constants.EDataType.BluetoothTransmit };
			var newnodes = new CIDNode[nodes.Length + 1];

			for (int i = 0; i < nodes.Length; i++)
				newnodes[i] = nodes[i];
			newnodes[newnodes.Length - 1] = timenode;

			LocationID.IDNode = newnodes;
		}

		// The base gets false so it does not append a second node for this object; the meter gets
		// true so it appends its own node after this object's ID.
		base.SetLocationNodes(LocationID.IDNode, false);

		PostGainMeter.SetLocationNodes(LocationID.IDNode, true);

	} // !SetLocationNodes()

	public override CBaseObject GetObject(CLocationID locationid)
	{
		CBaseObject foundobject = null;

		if (locationid == null)
			return foundobject;

		var currentid = this.LocationID;
		// A query shorter than this object's ID cannot point at this object or anything below it.
		if (currentid.IDNode.Length > locationid.IDNode.Length)
			return foundobject;

		bool match = true;
		// Prefix check: this object's ID [A,B,T] matches a query [A,B,T] (this object) or
		// [A,B,T,M] (a child), but not [A,X,T].
		for (ushort currentindex = 0; currentindex < currentid.IDNode.Length; currentindex++)
		{
			if (!currentid.IDNode[currentindex].Equals(locationid.IDNode[currentindex]))
			{
				match = false;
				break;
			}
		}

		if (match)
		{
			if (locationid.IDNode.Length > currentid.IDNode.Length)
				foundobject = GetObjectFromChild(locationid);
			else
				foundobject = this;
		} // !if match

		return foundobject;
	} // !GetObject()

	public override bool SetObject(CLocationID locationid, CBaseObject obj)
	{
		bool handled = false;

		if (locationid == null)
			return false;

		return handled;
	} // !SetObject()

	public override bool SetRoomObject(CLocationID roomlocationid, CBaseObject obj)
	{
		bool handled = false;

		if (roomlocationid == null)
			return false;

		return handled;

	} // !SetRoomObject()

	public override object GetValue(CLocationID locationid, uint propertyid)
	{
		object foundobject = null;

		dynamic cobject = GetObject(locationid);

		if (cobject != null)
		{
			// When the lookup returns this object, the base implementation is called, because
			// calling the override through the dynamic reference would re-enter this method on the
			// same object without end.
			if (cobject is CBluetoothTransmit)
				foundobject = base.GetValue(locationid, propertyid);
			else
				foundobject = cobject.GetValue(locationid, propertyid);
		}

		return foundobject;
	} // !GetValue()

	public override object GetRoomValue(CLocationID roomlocationid, uint propertyid)
	{
		object foundobject = null;

		dynamic cobject = GetRoomObject(roomlocationid);

		if (cobject != null)
		{
			if (cobject is CBluetoothTransmit)
				foundobject = base.GetRoomValue(roomlocationid, propertyid);
			else
				foundobject = cobject.GetRoomValue(roomlocationid, propertyid);
		}

		return foundobject;
	} // !GetRoomValue()

	public override object GetStackValue(CLocationID stacklocationid, uint propertyid)
	{
		object foundobject = null;

		dynamic cobject = GetStackObject(stacklocationid);

		if (cobject != null)
		{
			if (cobject is CBluetoothTransmit)
				foundobject = base.GetStackValue(stacklocationid, propertyid);
			else
				foundobject = cobject.GetStackValue(stacklocationid, propertyid);
		}

		return foundobject;
	} // !GetStackValue()

	public override bool SetValue(CLocationID locationid, uint propertyid, object value)
	{
		bool handled = false;

		dynamic cobject = GetObject(locationid);

		if (cobject != null)
		{
			if (cobject is CBluetoothTransmit)
				handled = base.SetValue(locationid, propertyid, value);
			else
				handled = cobject.SetValue(locationid, propertyid, value);
		}

		return handled;
	} // !SetValue()

	public override bool SetRoomValue(CLocationID roomlocationid, uint propertyid, object value)
	{
		bool handled = false;

		dynamic cobject = GetRoomObject(roomlocationid);

		if (cobject != null)
		{
			if (cobject is CBluetoothTransmit)
				handled = base.SetRoomValue(roomlocationid, propertyid, value);
			else
				handled = cobject.SetRoomValue(roomlocationid, propertyid, value);
		}

		return handled;

	} // !SetRoomValue()

	public override bool SetStackValue(CLocationID stacklocationid, uint propertyid, object value)
	{
		bool handled = false;

		dynamic cobject = GetStackObject(stacklocationid);

		if (cobject != null)
		{
			if (cobject is CBluetoothTransmit)
				handled = base.SetStackValue(stacklocationid, propertyid, value);
			else
				handled = cobject.SetStackValue(stacklocationid, propertyid, value);
		}

		return handled;
	} // !SetStackValue()

	public override CBaseObject Clone()
	{
		return new CBluetoothTransmit(this);
	} // !Clone()

	public override CBaseObject GetRoomObject(CLocationID locationid)
	{
		CBaseObject foundobject = null;

		// Room IDs are compared whole rather than by prefix, and the meter is searched only when
		// this object does not match.
		if (RoomLocationID.Equals(locationid))
			foundobject = this;


		if (foundobject == null)
			foundobject = PostGainMeter.GetRoomObject(locationid);

		return foundobject;
	} // !GetRoomObject()

	public override bool SetRoomObjectByParent(CLocationID parentlocationid, CBaseObject obj)
	{
		bool handled = false;

		if (obj == null)
			return false;

		if (!handled)
			handled = PostGainMeter.SetRoomObjectByParent(parentlocationid, obj);

		return handled;
	} // !SetRoomObjectByParent()

	public override bool RemoveRoomObject(CLocationID parentlocationid, CLocationID rmlocationid)
	{
		return PostGainMeter.RemoveRoomObject(parentlocationid, rmlocationid);
	} // !RemoveRoomObject()

	public override void SetRoomLocationNodes(CIDNode[] nodes, bool addNode = true, bool addParentNode = false)
	{
		if (nodes == null)
			return;

		var rmids = nodes;
		// Example with nodes [R] and own ID [A,B,T]: addParentNode gives [R,A,B,T], addNode alone
		// gives [R,T], and neither leaves [R].
		if (addParentNode)
		{
			// Add nodes from parent
			rmids = nodes.Concat(this.LocationID.IDNode).ToArray();
		}
		else if (addNode)
		{
			// Add only parent node
			var parentLastNode = nodes.Append(this.LocationID.IDNode.Last()).ToArray();
			rmids = parentLastNode;
		}

		base.SetRoomLocationNodes(rmids, false, false);

		PostGainMeter.SetRoomLocationNodes(rmids);

	} // !SetRoomLocationNodes()

	/// <summary>
	/// Stack nodes are passed only to the meter; this object's own stack ID is not changed here.
	/// </summary>
	public override void SetStackLocationNodes(CIDNode[] nodes, bool addNode = true)
	{
		if (nodes == null)
			return;

		PostGainMeter.SetStackLocationNodes(nodes, addNode);

	} // !SetStackLocationNodes()

	public override CBaseObject GetStackObject(CLocationID locationid)
	{
		// This object is never returned as a stack object; only the meter is searched.
		CBaseObject foundobject = null;

		if (foundobject == null)
			foundobject = PostGainMeter.GetStackObject(locationid);

		return foundobject;
	} // !GetStackObject()

	public override bool SetStackObject(CLocationID stacklocationid, CBaseObject obj)
	{
		bool handled = false;

		if (stacklocationid == null)
			return false;

		return handled;

	} // !SetStackObject()

	public override void RemoveObjectAndChildren(CLocationID locationid, bool exactMatch = false)
	{
		if (locationid == null)
			return;

		base.RemoveObjectAndChildren(locationid, exactMatch);

		// A meter whose ID matches exactly is replaced by a new empty meter through the property
		// setter, which raises PropertyChanged; otherwise the removal is passed down the meter's
		// subtree.
		if (PostGainMeter.LocationID.Equals(locationid))
			PostGainMeter = new CPostGainMeter();
		else
			PostGainMeter.RemoveObjectAndChildren(locationid, exactMatch);

	} // !RemoveObjectAndChildren()

	public override bool SetObjectProperty(string name, object obj)
	{
		bool handled = true;
		switch (name)
		{
			case "PostGainMeter":
				// The cast throws InvalidCastException when obj is not a CPostGainMeter.
				PostGainMeter = (CPostGainMeter)obj;
				break;
			default:
				handled = base.SetObjectProperty(name, obj);
				break;
		} // !switch

		return handled;
	} // !SetObjectProperty()

	public override object GetObjectProperty(string name)
	{
		switch (name)
		{
			case "PostGainMeter":
				return PostGainMeter;
			default:
				return base.GetObjectProperty(name);
		} // !switch
	} // !GetObjectProperty()

	public override bool ToXml(ref XElement rootNode, string name = "", uint index = 0)
	{
		if (rootNode == null)
			return false;

		bool handled;

		try
		{
			// Example: name "Out" gives the element "Out_BluetoothTransmit", and an empty name
			// gives "BluetoothTransmit".
			var tname = string.IsNullOrEmpty(name) ? "BluetoothTransmit" : name + "_BluetoothTransmit";
			var bluetoothtransmitNode = new XElement(tname);
			bluetoothtransmitNode.SetAttributeValue("XmlArrayIndex", index);

			// The base channel's content goes into the new element first; if it fails, nothing is
			// added to rootNode.
			handled = base.ToXml(ref bluetoothtransmitNode);
			if (!handled)
				return handled;

			// Attributes that FromXml did not recognise are written back, so saving after a load
			// keeps them.
			foreach (var attr in this._UnknownAttributes)
			{
				bluetoothtransmitNode.SetAttributeValue(attr.Name, attr.Value);
			} // !foreach

			if (PostGainMeter != null)
			{
				handled = PostGainMeter.ToXml(ref bluetoothtransmitNode, "PostGainMeter");
				if (!handled)
					return handled;
			} // !if

			foreach (var node in _UnknownNodes)
			{
				bluetoothtransmitNode.Add(node);
			} // !foreach

			// The element is attached to rootNode only after every part has been written, so a
			// failed save leaves rootNode unchanged.
			rootNode.Add(bluetoothtransmitNode);

		} // !try
		catch (ArgumentException)
		{
			handled = false;
		} // !catch

		return handled;

	} // !ToXml()

	public override bool FromXml(XElement rootNode, string name = "", bool isCopy = false, bool sendNotifications = true)
	{
		// Runs before the null check, so the property type mapping is set up even when rootNode is
		// null.
		Constants.InitPropertyTypeMapping();

		if (rootNode == null)
			return false;

		bool handled = true;

		// Cleared first so that loading the same object twice does not pile up unknown attributes
		// and elements.
		_UnknownAttributes.Clear();
		_UnknownNodes.Clear();

		foreach (var attrib in rootNode.Attributes())
		{
			switch (attrib.Name.LocalName)
			{
				case "XmlArrayIndex":
					if (!string.IsNullOrEmpty(attrib.Value) &&
						!string.IsNullOrWhiteSpace(attrib.Value))
					{
						// The index is converted only for the format check; Convert throws a
						// FormatException or OverflowException for text that is not a valid
						// UInt32.
						Convert.ToUInt32(attrib.Value, new CultureInfo("en-US"));
					} // !if
					break;
				default:
					_UnknownAttributes.Add(attrib);
					break;
			} // !switch
		} // !foreach

		foreach (XElement element in rootNode.Elements())
		{
			switch (element.Name.LocalName)
			{
				// Both the bare and the prefixed element names are accepted for the base channel
				// and for the meter.
				case "Channel":
				case "Channel_Channel":
					handled = base.FromXml(element, isCopy: isCopy, sendNotifications: sendNotifications);
					// A failed child load returns at once, so the elements after it are neither
					// read nor kept as unknown nodes.
					if (!handled)
						return handled;
					break;
				case "PostGainMeter":
				case "PostGainMeter_PostGainMeter":
					handled = PostGainMeter.FromXml(element, isCopy: isCopy, sendNotifications: sendNotifications);
					if (!handled)
						return handled;
					break;
				default:
					_UnknownNodes.Add(element);
					break;
			} // !switch
		} // !foreach

		// After a load with notifications turned off, notifications are switched back on and one
		// change event is raised for the whole object.
		if (!sendNotifications)
		{
			_SendNotification = true;
			OnPropertyChanged("CBluetoothTransmit");
		}

		return handled;

	} // !FromXml()

	public override void ClearExtraNodes()
	{
		_UnknownNodes.Clear();
		_UnknownAttributes.Clear();
		// Recurses into the meter so that the whole subtree drops its preserved unknown XML.
		PostGainMeter.ClearExtraNodes();
	} // !ClearExtraNodes()

	public bool PostGainMeterEquals(CPostGainMeter other)
	{
		return PostGainMeter.Equals(other);
	} // !PostGainMeterEquals()

	#endregion // !Methods

	#region Protected Methods

	protected override CBaseObject GetObjectFromChild(CLocationID locationid)
	{
		CBaseObject foundobject = null;

		// Children known to the base channel are searched before the meter.
		foundobject = base.GetObjectFromChild(locationid);
		if (foundobject != null)
			return foundobject;

		if (foundobject == null)
			foundobject = PostGainMeter.GetObject(locationid);

		return foundobject;
	} // !GetObjectFromChild()

	protected override object GetRoomObjectFromChild(CLocationID roomlocationid)
	{
		object foundobject = null;

		foundobject = base.GetRoomObjectFromChild(roomlocationid);
		if (foundobject != null)
			return foundobject;

		if (foundobject == null)
			foundobject = PostGainMeter.GetRoomObject(roomlocationid);

		return foundobject;
	} // !GetRoomObjectFromChild()

	#endregion

	#region Debug Methods
	public override string ToString()
	{
		var tempstring = Name;
		if (string.IsNullOrEmpty(tempstring))
			tempstring = base.ToString();
		else
		{
			// Example: Name "BT" with location nodes 1|5 and 2|9 and no room nodes gives "BT (1|5
			// 2|9 ) ()".
			tempstring += " (";
			// gets and constructs the string location id from the id nodes
			for (int currentnodeindex = 0; currentnodeindex < LocationID.IDNode.Length; ++currentnodeindex)
				tempstring += string.Format("{0}|{1} ",
					LocationID.IDNode[currentnodeindex].ObjectID,
					LocationID.IDNode[currentnodeindex].Type);

			tempstring += ")";
			tempstring += " (";

			// gets and constructs the string location id from the id nodes
			for (int currentnodeindex = 0; currentnodeindex < RoomLocationID.IDNode.Length; ++currentnodeindex)
				tempstring += string.Format("{0}|{1} ",
					RoomLocationID.IDNode[currentnodeindex].ObjectID,
					RoomLocationID.IDNode[currentnodeindex].Type);

			tempstring += ")";
		}

		return tempstring;
	} // !ToString()
	#endregion // !Debug Methods

	#region Extra Methods
	public override void ExtInitializer()
	{
		// Called from the constructors, so every new or copied object starts with this meter type.
		PostGainMeter.MeterType = 2;
	} // ExtInitializer()
	#endregion // !Extra Methods

} // !CBluetoothTransmit
