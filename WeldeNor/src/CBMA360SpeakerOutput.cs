/*
 * Models one speaker output channel that holds a polarity byte, a reference flag, four filter
 * slots and two meters, and routes reads, writes, lookups and XML through that small tree.
 * Location paths flow downward: SetLocationNodes, SetRoomLocationNodes and SetStackLocationNodes
 * build this object's path from the parent's nodes and hand it on to the filters and meters. Later
 * lookups by path use those paths to decide whether to answer for themselves or to search the
 * children in order. Numeric-id access through GetValue/SetValue and their room and stack variants
 * first resolves the target object, then either switches on ids 95 and 542 or forwards to that
 * object. ToXml and FromXml write and read the same element layout and carry unrecognised
 * attributes and child elements through unchanged.
 */
using System;
using System.Linq;
using System.Globalization;
using System.Collections.ObjectModel;
using System.Xml.Linq;
using System.ComponentModel;

namespace WeldeNor;

public
	class CBMA360SpeakerOutput : CChannel, IChannel, INotifyPropertyChanged, IOutput,
	                             IDisposable, IHaveFilters
{
	//
	//  Private Vars
	//
	private byte _Polarity;
	private bool _ReferenceUsed;
	/// <summary>
	/// Four filter slots. The Filter setter reallocates at the current length, so the array stays
	/// at four entries and code below indexes 0 to 3 directly.
	/// </summary>
	private CFilter[] _Filter = new CFilter[4];
	private CPreGainMeter _PreGainMeter = new CPreGainMeter();
	private CLevelOutMeter _LevelOutMeter = new CLevelOutMeter();

	//
	//  Constructors
	//
	public CBMA360SpeakerOutput()
	{
		// The filters must exist before SetDefaultValues and ExtInitializer run, because both of
		// them touch every slot.
		Filter[0] = new CFilter();
		Filter[1] = new CFilter();
		Filter[2] = new CFilter();
		Filter[3] = new CFilter();

		SetDefaultValues();
		ExtInitializer();
	}

	/// <summary>
	/// Runs the default constructor first and then copies the other instance into the filter and
	/// meter objects already created. ExtInitializer runs a second time here, which rebuilds
	/// Filters from scratch rather than adding entries to it.
	/// </summary>
	public CBMA360SpeakerOutput( CBMA360SpeakerOutput bma360speakeroutput) : this()
	{
		SetValues( bma360speakeroutput);
		ExtInitializer();
	}

	public CBMA360SpeakerOutput( ref XElement rootNode, string name = "") : this()
	{
		ToXml( ref rootNode, name,  0);
	}

	//
	//  Overridden Methods
	//
	public override Constants.EDataType DataType => Constants.EDataType.BMA360SpeakerOutput;

	//
	//  Public Properties
	//
	public virtual byte Polarity
	{
		get { return _Polarity; }
		set
		{
			// The early return compares the raw value, not the clamped one. For example, with the
			// stored value at 2, setting 5 passes this check, clamps to 2, stores 2 again and
			// still raises the change notification.
			if( value == _Polarity) return;
			byte val = value;
			// Values 3 to 255 are stored as 2, the top of the PolarityMin..PolarityMax range.
			if (( val) > (2)) val = 2;
			if (( val) < (0)) val = 0;
			if( IsValidPolarity( val)) _Polarity = val;
			// Raised whether or not the validity check accepted the value.
			OnPropertyChanged( "Polarity");
		}
	}
	public virtual bool ReferenceUsed
	{
		get { return _ReferenceUsed; }
		set
		{
			if( value == _ReferenceUsed) return;
			bool val = value;
			if( IsValidReferenceUsed( val)) _ReferenceUsed = val;
			OnPropertyChanged( "ReferenceUsed");
		}
	}
	/// <summary>
	/// Filled once from the Filter array in ExtInitializer. Assigning a new array through Filter
	/// does not update this collection.
	/// </summary>
	[DisplayName("Filters")]
	public ObservableCollection<CFilter> Filters { get; private set; }

	public CFilter[] Filter
	{
		get { return _Filter; }
		set
		{
			// A null array is ignored. A shorter array leaves the trailing slots null. A longer
			// one makes CopyTo throw ArgumentException, because the target keeps the old length.
			if( value == null) return;
			_Filter = new CFilter[ _Filter.Length];
			value.CopyTo( _Filter, 0);
			OnPropertyChanged( "Filter");
		}
	}

	public CPreGainMeter PreGainMeter
	{
		get { return _PreGainMeter; }
		// No null check or change test here: any assignment, including null or the same instance,
		// raises a notification.
		set { _PreGainMeter = value; OnPropertyChanged( "PreGainMeter"); }
	}

	public CLevelOutMeter LevelOutMeter
	{
		get { return _LevelOutMeter; }
		set { _LevelOutMeter = value; OnPropertyChanged( "LevelOutMeter"); }
	}

	//
	//  Public Constants
	//
	public static byte PolarityMax { get { return (2); } }
	public static byte PolarityMin { get { return (0); } }
	public static byte PolarityDefault { get { return (0); } }
	public static byte PolarityIncrement { get { return (1); } }
	public static byte PolarityPrecision { get { return ((byte) 1); } }
	public static bool PolarityReadOnly { get { return (false); } }
	public static uint PolarityArrayCount { get { return (0); } }
	public static string PolarityDescription { get { return "Polarity changes the audio signal polarity. 0 = normal, 1 = reverse, 2 = toggle (used in commands only)."; } }
	/// <summary>
	/// This id and ReferenceUsedPropertyID (542) are the literal case labels in the
	/// GetValue/SetValue switches, so the two must change together.
	/// </summary>
	public static uint PolarityPropertyID { get { return ((uint) 95); } }

	public static bool ReferenceUsedMax { get { return (true); } }
	public static bool ReferenceUsedMin { get { return (false); } }
	public static bool ReferenceUsedDefault { get { return (false); } }
	public static bool ReferenceUsedIncrement { get { return (true); } }
	public static byte ReferenceUsedPrecision { get { return ((byte) 1); } }
	public static bool ReferenceUsedReadOnly { get { return (false); } }
	public static uint ReferenceUsedArrayCount { get { return (0); } }
	public static string ReferenceUsedDescription { get { return "ReferenceUsed will state whether or not the standard reference for an output is being used."; } }
	public static uint ReferenceUsedPropertyID { get { return ((uint) 542); } }

	//
	//  Public Methods
	//
	public override void SetDefaultValues()
	{
		base.SetDefaultValues();

		// Assigned through the property setters, so listeners see notifications for any value that
		// actually changes.
		Polarity = 0;
		ReferenceUsed = false;

		// Recreates any slot left null, for example after a shorter array was given to the Filter
		// setter. Each slot's ObjectIndex is then reset to its position.
		if( _Filter[ 0] == null) { _Filter[ 0] = new CFilter(); }
		_Filter[ 0].SetDefaultValues();
		_Filter[ 0].ObjectIndex = (uint) 0;

		if( _Filter[ 1] == null) { _Filter[ 1] = new CFilter(); }
		_Filter[ 1].SetDefaultValues();
		_Filter[ 1].ObjectIndex = (uint) 1;

		if( _Filter[ 2] == null) { _Filter[ 2] = new CFilter(); }
		_Filter[ 2].SetDefaultValues();
		_Filter[ 2].ObjectIndex = (uint) 2;

		if( _Filter[ 3] == null) { _Filter[ 3] = new CFilter(); }
		_Filter[ 3].SetDefaultValues();
		_Filter[ 3].ObjectIndex = (uint) 3;

		PreGainMeter.SetDefaultValues();
		LevelOutMeter.SetDefaultValues();
	}

	public override void SetValues( CBaseObject obj)
	{
		// Anything that is null or of another type is ignored silently. Nothing is copied and no
		// error is reported.
		if ( obj == null) return;
		CBMA360SpeakerOutput val = obj as CBMA360SpeakerOutput;
		if (val == null) return;

		base.SetValues( val);

		Polarity = val.Polarity;
		ReferenceUsed = val.ReferenceUsed;

		// The values are copied into this object's existing filter instances rather than sharing
		// the other object's instances, so later edits to either object stay separate. Both
		// objects need non-null slots.
		Filter[ 0].SetValues( val.Filter[ 0]);
		Filter[ 1].SetValues( val.Filter[ 1]);
		Filter[ 2].SetValues( val.Filter[ 2]);
		Filter[ 3].SetValues( val.Filter[ 3]);

		PreGainMeter.SetValues( val.PreGainMeter);
		LevelOutMeter.SetValues( val.LevelOutMeter);
	}

	public override bool Equals(object other)
	{
		CBMA360SpeakerOutput val = other as CBMA360SpeakerOutput;
		if (val == null) return false;

		// The filters are compared slot by slot, so two outputs that hold the same filters in a
		// different order are not equal.
		return
			base.Equals( other) &&
			Polarity == val.Polarity &&
			ReferenceUsed == val.ReferenceUsed &&
			Filter[ 0].Equals( val.Filter[ 0]) &&
			Filter[ 1].Equals( val.Filter[ 1]) &&
			Filter[ 2].Equals( val.Filter[ 2]) &&
			Filter[ 3].Equals( val.Filter[ 3]) &&
			PreGainMeter.Equals( val.PreGainMeter) &&
			LevelOutMeter.Equals( val.LevelOutMeter) &&
			true;
	}

	public override int GetHashCode()
	{
		// The hash uses only base state, so outputs that differ only in polarity, reference flag,
		// filters or meters get the same hash. This stays consistent with Equals, which also
		// requires base.Equals.
		return base.GetHashCode();
	}

	public override bool IsValid()
	{
		return
			base.IsValid() &&
			IsValidPolarity( Polarity) &&
			IsValidReferenceUsed( ReferenceUsed) &&
			true;
	}

	public override void SetLocationNodes( CIDNode[] nodes, bool addNode = true)
	{
		if ( nodes == null) return; // We probably shouldn't have modified our IDs!
		
		// With addNode false, the caller's nodes are ignored and the path already stored in
		// LocationID is propagated as it is.
		if ( addNode)
		{
			// Add our internal node to the end of our heirarchy
			CIDNode newNode = new CIDNode {ObjectID = ObjectIndex, Type = (uint) Constants.EDataType.BMA360SpeakerOutput};

			// Example: parent nodes [A, B] give this object [A, B, (ObjectIndex,
			// BMA360SpeakerOutput)]. Each filter and meter then appends its own node, giving
			// four-node paths.
			CIDNode[] thisNode = new CIDNode[nodes.Length + 1];
			// Copy over our nodes
			for (int i = 0; i < nodes.Length; i++)
			{
				thisNode[i] = nodes[i];
			}
			thisNode[thisNode.Length - 1] = newNode;
			LocationID.IDNode = thisNode;
		}
		
		// Passes false so the base class stores the path without adding a second node for this
		// object.
		base.SetLocationNodes( LocationID.IDNode, false);
		
		foreach (CFilter filter in _Filter)
		{
			filter.SetLocationNodes( LocationID.IDNode, true);
		}
		PreGainMeter.SetLocationNodes( LocationID.IDNode, true);
		LevelOutMeter.SetLocationNodes( LocationID.IDNode, true);
	}

	public override CBaseObject GetObject(CLocationID locationid)
	{
		CBaseObject obj = null;
		if ( locationid == null) return obj;

		CLocationID locationID = LocationID;
		// Check if we're embedded within the given locationid, or it's embedded in us
		if (locationID.IDNode.Length <= locationid.IDNode.Length)
		{
			bool embedded = true;
			for (ushort i = 0; i < locationID.IDNode.Length; i++)
			{
				if (!locationID.IDNode[i].Equals( locationid.IDNode[i]))
				{
					embedded = false;
					break;
				}
			}
			if (embedded)
			{
				if ( locationid.IDNode.Length > locationID.IDNode.Length) obj = this.GetObjectFromChild( locationid);
				else obj = this;
			}
		}
		return obj;
	}

	public override bool SetObject(CLocationID locationid, CBaseObject obj)
	{
		bool ret = false;
		if ( locationid == null) return ret;
		return ret;
	}

	public override bool SetRoomObject(CLocationID roomlocationid, CBaseObject obj)
	{
		bool ret = false;
		if ( roomlocationid == null) return ret;
		return ret;
	}

	public override object GetValue(CLocationID locationid, uint propertyid)
	{
		object obj = null;
		// dynamic lets the call at the end bind at runtime to whatever type GetObject returned.
		dynamic child = GetObject( locationid);
		if (child != null)
		{
			// When the resolved object is of this type, ids 95 and 542 are answered from this
			// instance's fields. Any other id goes to the base class with the original path.
			if ( child is CBMA360SpeakerOutput)
			{
				switch( propertyid)
				{
					case 95: obj = Polarity; break;
					case 542: obj = ReferenceUsed; break;
					default: obj = base.GetValue( locationid, propertyid); break;
				}
				return obj;
			}
			obj = child.GetValue( locationid, propertyid);
		}
		return obj;
	}

	public override object GetRoomValue(CLocationID roomlocationid, uint propertyid)
	{
		object obj = null;
		// Same dispatch as GetValue, except that the target is found by room path through
		// GetRoomObject.
		dynamic child = GetRoomObject( roomlocationid);
		if (child != null)
		{
			if ( child is CBMA360SpeakerOutput)
			{
				switch( propertyid)
				{
					case 95: obj = Polarity; break;
					case 542: obj = ReferenceUsed; break;
					default: obj = base.GetRoomValue( roomlocationid, propertyid); break;
				}
				return obj;
			}
			obj = child.GetRoomValue( roomlocationid, propertyid);
		}
		return obj;
	}

	public override object GetStackValue(CLocationID stacklocationid, uint propertyid)
	{
		object obj = null;
		// The stack lookup never returns this object itself, only a matching filter or meter, so
		// the switch below is reached only if one of them is of this type.
		dynamic child = GetStackObject( stacklocationid);
		if (child != null)
		{
			if ( child is CBMA360SpeakerOutput)
			{
				switch( propertyid)
				{
					case 95: obj = Polarity; break;
					case 542: obj = ReferenceUsed; break;
					default: obj = base.GetStackValue( stacklocationid, propertyid); break;
				}
				return obj;
			}
			obj = child.GetStackValue( stacklocationid, propertyid);
		}
		return obj;
	}

	public override bool SetValue(CLocationID locationid, uint propertyid, object value)
	{
		bool ret = false;
		dynamic child = GetObject( locationid);
		if (child != null)
		{
			if ( child is CBMA360SpeakerOutput)
			{
				switch( propertyid)
				{
					// Converts with en-US culture, so the string "1" becomes 1. Out-of-byte input
					// such as 300 throws OverflowException, while 3 to 255 are clamped to 2 by the
					// setter.
					case 95: Polarity = Convert.ToByte(value, new CultureInfo("en-US")); ret = true; break;
					case 542: ReferenceUsed = Convert.ToBoolean(value, new CultureInfo("en-US")); ret = true; break;
					default: ret = base.SetValue( locationid, propertyid, value); break;
				}
				return ret;
			}
			ret = child.SetValue( locationid, propertyid, value);
		}
		return ret;
	}

	public override bool SetRoomValue(CLocationID roomlocationid, uint propertyid, object value)
	{
		bool ret = false;
		dynamic child = GetRoomObject( roomlocationid);
		if (child != null)
		{
			if ( child is CBMA360SpeakerOutput)
			{
				switch( propertyid)
				{
					case 95: Polarity = Convert.ToByte(value, new CultureInfo("en-US")); ret = true; break;
					case 542: ReferenceUsed = Convert.ToBoolean(value, new CultureInfo("en-US")); ret = true; break;
					default: ret = base.SetRoomValue( roomlocationid, propertyid, value); break;
				}
				return ret;
			}
			ret = child.SetRoomValue( roomlocationid, propertyid, value);
		}
		return ret;
	}

	public override bool SetStackValue(CLocationID stacklocationid, uint propertyid, object value)
	{
		bool ret = false;
		dynamic child = GetStackObject( stacklocationid);
		if (child != null)
		{
			if ( child is CBMA360SpeakerOutput)
			{
				switch( propertyid)
				{
					case 95: Polarity = Convert.ToByte(value, new CultureInfo("en-US")); ret = true; break;
					case 542: ReferenceUsed = Convert.ToBoolean(value, new CultureInfo("en-US")); ret = true; break;
					default: ret = base.SetStackValue( stacklocationid, propertyid, value); break;
				}
				return ret;
			}
			ret = child.SetStackValue( stacklocationid, propertyid, value);
		}
		return ret;
	}

	public override CBaseObject Clone()
	{
		return new CBMA360SpeakerOutput( this);
	}

	public override CBaseObject GetRoomObject(CLocationID locationid)
	{
		CBaseObject obj = null;
		// A room path that matches exactly returns this object. Otherwise each filter is asked in
		// slot order, then PreGainMeter, then LevelOutMeter, and the first non-null answer wins.
		if (RoomLocationID.Equals( locationid))
		{
			obj = this;
		}
		else
		{
			if ( obj == null) foreach( CFilter i in _Filter) { obj = i.GetRoomObject( locationid); if ( obj != null) break; }
			if (obj == null) obj = PreGainMeter.GetRoomObject( locationid);
			if (obj == null) obj = LevelOutMeter.GetRoomObject( locationid);
		}
		return obj;
	}

	public override bool SetRoomObjectByParent(CLocationID parentlocationid, CBaseObject obj)
	{
		bool ret = false;
		if ( obj == null) return false;
		// Tries each filter, then the meters, and stops at the first child that reports success.
		// At most one child receives obj.
		if (ret == false) foreach( CFilter filter in _Filter) { ret = filter.SetRoomObjectByParent( parentlocationid, obj); if ( ret) break; }
		if (ret == false) ret = PreGainMeter.SetRoomObjectByParent( parentlocationid, obj);
		if (ret == false) ret = LevelOutMeter.SetRoomObjectByParent( parentlocationid, obj);
		return ret;
	}

	public override bool RemoveRoomObject(CLocationID parentlocationid, CLocationID rmlocationid)
	{
		bool ret = false;
		// The meters are tried only if no earlier child reported a removal.
		foreach (CFilter filter in _Filter) if (ret = filter.RemoveRoomObject( parentlocationid, rmlocationid)) break;
		if (ret == false) ret = PreGainMeter.RemoveRoomObject( parentlocationid, rmlocationid);
		if (ret == false) ret = LevelOutMeter.RemoveRoomObject( parentlocationid, rmlocationid);

		return ret;
	}

	public override void SetRoomLocationNodes(CIDNode[] nodes, bool addNode = true, bool addParentNode = false)
	{
		if (nodes == null) return; // We probably shouldn't have modified our IDs!
		CIDNode[] newNodes = nodes;
		// Depending on the circumstances, addParentNode and addNode are not exclusive!
		if (addParentNode)
		{
			// Example: nodes [R] with LocationID [A, B, C] give [R, A, B, C] when addParentNode is
			// set, and [R, C] when only addNode is set. The first branch takes priority when both
			// flags are true.
			newNodes = nodes.Concat( LocationID.IDNode).ToArray();
		}
		else if (addNode)
		{
			newNodes = nodes.Append( LocationID.IDNode[LocationID.IDNode.Length - 1]).ToArray();
		}

		// Both flags are false so the base class stores newNodes unchanged.
		base.SetRoomLocationNodes( newNodes, false, false);

		foreach (CFilter item in _Filter)
		{
			// Filters get addParentNode true while the meters below get false, so a filter's room
			// path embeds its full location path and a meter's embeds only its last node.
			if ( item != null) item.SetRoomLocationNodes( newNodes, true, true);
		}
		PreGainMeter.SetRoomLocationNodes( newNodes, true, false);
		LevelOutMeter.SetRoomLocationNodes( newNodes, true, false);
	}

	public override void SetStackLocationNodes(CIDNode[] nodes, bool addNode = true)
	{
		// Only the children receive stack nodes. This object's base is not called and it adds no
		// node of its own.
		if ( nodes == null) return;

		foreach (CFilter item in _Filter)
		{
			if ( item != null) item.SetStackLocationNodes( nodes, addNode);
		}
		PreGainMeter.SetStackLocationNodes( nodes, addNode);
		LevelOutMeter.SetStackLocationNodes( nodes, addNode);
	}

	public override CBaseObject GetStackObject(CLocationID locationid)
	{
		CBaseObject obj = null;

		if (obj == null) foreach( CFilter i in _Filter) { obj = i.GetStackObject( locationid); if ( obj != null) break; }
		if (obj == null) obj = PreGainMeter.GetStackObject( locationid);
		if (obj == null) obj = LevelOutMeter.GetStackObject( locationid);
		return obj;
	}

	public override bool SetStackObject(CLocationID stacklocationid, CBaseObject obj)
	{
		bool ret = false;
		if ( stacklocationid == null) return ret;
		return ret;
	}

	public override void RemoveObjectAndChildren(CLocationID locationid, bool exactMatch = false)
	{
		if ( locationid == null) return;

		// The base class handles its own children before the filters here are examined.
		base.RemoveObjectAndChildren( locationid, exactMatch);
		
		bool filtered = false;
		for (int i = 0; i < Filter.Length; i++)
		{
			// Check for an exact match
			if (Filter[i].LocationID.Equals( locationid))
			{
				Filter[i] = null;
				filtered = true;
				continue;
			}
			// Check if the given locationID is lower down the chain of this item
			bool lowerInChain = true;
			// The first min(length) nodes are compared, so every node of the shorter path must
			// match.
			for (int j = 0; j < Math.Min( Filter[i].LocationID.IDNode.Length, locationid.IDNode.Length); j++)
			{
				if ( Filter[i].LocationID.IDNode[j].Equals( locationid.IDNode[j])) continue;
				lowerInChain = false;
				break;
			}
			// Because the comparison stops at the shorter path, an ancestor path also counts.
			// Example: filter path [A, B, C, F1] and locationid [A, B] match on both nodes, so the
			// filter is dropped when exactMatch is false.
			if (lowerInChain && !exactMatch)
			{
				Filter[i] = null;
				filtered = true;
				continue;
			}
			// Check if the item is contained by this child's location ID
			Filter[i].RemoveObjectAndChildren( locationid, exactMatch);
		}
		// A removed slot gets a fresh default filter with the slot's index, so removing Filter[1]
		// gives [F0, new, F2, F3] and no slot is left null. Remaining filters keep their slot.
		if (filtered)
		{
			for (int k = 0; k < _Filter.Length; k++) if (_Filter[k] == null) _Filter[k] = new CFilter { ObjectIndex = (uint)k };
			OnPropertyChanged( "Filter");
		}


		// An exact match replaces the meter with a fresh default instance, so neither meter slot
		// is ever left null. Otherwise the removal is passed down into the meter.
		if ( PreGainMeter.LocationID.Equals( locationid)) PreGainMeter = new CPreGainMeter();
		else PreGainMeter.RemoveObjectAndChildren( locationid, exactMatch);
		if ( LevelOutMeter.LocationID.Equals( locationid)) LevelOutMeter = new CLevelOutMeter();
		else LevelOutMeter.RemoveObjectAndChildren( locationid, exactMatch);
	}

	public override bool SetObjectProperty( string name, object obj)
	{
		bool ret = true;
		switch( name)
		{
			// These are direct unboxing casts. A boxed int such as (object)1 for Polarity throws
			// InvalidCastException; only a boxed byte is accepted.
			case "Polarity": Polarity = (byte) obj; break;
			case "ReferenceUsed": ReferenceUsed = (bool) obj; break;
			case "Filter": Filter = (CFilter[]) obj; break;
			case "PreGainMeter": PreGainMeter = (CPreGainMeter) obj; break;
			case "LevelOutMeter": LevelOutMeter = (CLevelOutMeter) obj; break;
			default: ret = base.SetObjectProperty( name, obj); break;
		}

		return ret;
	}

	public override object GetObjectProperty( string name)
	{
		return name switch
		{
			"Polarity" => Polarity,
			"ReferenceUsed" => ReferenceUsed,
			"Filter" => Filter,
			"PreGainMeter" => PreGainMeter,
			"LevelOutMeter" => LevelOutMeter,
			_ => base.GetObjectProperty(name)
		};
	}

	public override bool ToXml(ref XElement rootNode, string name = "", uint index = 0)
	{
		if (rootNode == null) return false;
		bool ret;
		try
		{
			// Example: name "Out" gives the element "Out_BMA360SpeakerOutput". An empty name gives
			// "BMA360SpeakerOutput".
			XElement thisIndexNode = new XElement( string.IsNullOrEmpty( name) ? "BMA360SpeakerOutput" : ( name + "_BMA360SpeakerOutput"));
			thisIndexNode.SetAttributeValue( "XmlArrayIndex", index);

			// Base fields are written into this same element before the local attributes, so the
			// base and this class share one node.
			ret = base.ToXml( ref thisIndexNode, "");
			if ( ret == false) return ret;

			thisIndexNode.SetAttributeValue( "Polarity", Polarity);
			thisIndexNode.SetAttributeValue( "ReferenceUsed", ReferenceUsed);
			// Attributes that FromXml did not recognise are written back so that they survive a
			// round trip.
			foreach (XAttribute extraNode in _UnknownAttributes)
			{
				thisIndexNode.SetAttributeValue(extraNode.Name, extraNode.Value);
			}

			// Null slots can appear when the Filter setter is given a shorter array, so they are
			// skipped instead of written.
			if ( Filter[ 0] != null)
			{
				ret = Filter[ 0].ToXml( ref thisIndexNode, "Filter", 0);
				if ( ret == false) return ret;
			}

			if ( Filter[ 1] != null)
			{
				ret = Filter[ 1].ToXml( ref thisIndexNode, "Filter", 1);
				if ( ret == false) return ret;
			}

			if ( Filter[ 2] != null)
			{
				ret = Filter[ 2].ToXml( ref thisIndexNode, "Filter", 2);
				if ( ret == false) return ret;
			}

			if ( Filter[ 3] != null)
			{
				ret = Filter[ 3].ToXml( ref thisIndexNode, "Filter", 3);
				if ( ret == false) return ret;
			}

			if( PreGainMeter != null)
			{
				ret = PreGainMeter.ToXml( ref thisIndexNode, "PreGainMeter", 0);
				if ( ret == false) return ret;
			}

			if( LevelOutMeter != null)
			{
				ret = LevelOutMeter.ToXml( ref thisIndexNode, "LevelOutMeter", 0);
				if ( ret == false) return ret;
			}

			foreach (XElement extraNode in _UnknownNodes)
			{
				thisIndexNode.Add( extraNode);
			}

			// The element is attached only after every child has written successfully. A failed
			// child returns before this point and leaves rootNode unchanged.
			rootNode.Add( thisIndexNode);
		}
		catch(ArgumentException)
		{
			ret = false;
		}
		return ret;
	}

	public override bool FromXml(XElement rootNode, string name = "", bool isCopy = false, bool sendNotifications = true)
	{
		Constants.InitPropertyTypeMapping();
		if (rootNode == null) return false;
		bool ret = true;
		// Initialize to zero, to use as a catch
		uint index = 0;
		
		// Clearing first means a repeated load keeps only the unknowns from the latest element.
		_UnknownAttributes.Clear();
		_UnknownNodes.Clear();

		// While this flag is off, property setters raise no individual notifications. One combined
		// notification is sent at the end.
		if( !sendNotifications) _SendNotification = false;
		
		foreach( XAttribute attribute in rootNode.Attributes())
		{
			switch( attribute.Name.LocalName)
			{
				case "Polarity":
					// An empty or blank attribute is skipped, so the current value is kept rather
					// than reset.
					if(string.IsNullOrEmpty( attribute.Value) || string.IsNullOrWhiteSpace( attribute.Value)) break;
					Polarity = Convert.ToByte(attribute.Value, new CultureInfo("en-US"));
					break;
				case "ReferenceUsed":
					if(string.IsNullOrEmpty( attribute.Value) || string.IsNullOrWhiteSpace( attribute.Value)) break;
					ReferenceUsed = Convert.ToBoolean(attribute.Value, new CultureInfo("en-US"));
					break;
				case "XmlArrayIndex":
					if(string.IsNullOrEmpty( attribute.Value) || string.IsNullOrWhiteSpace( attribute.Value)) break;
					index = Convert.ToUInt32( attribute.Value, new CultureInfo("en-US"));
					break;
				default:
					_UnknownAttributes.Add(attribute);
					break;
			}
		}

		foreach(XElement node in rootNode.Elements())
		{
			switch( node.Name.LocalName)
			{
				case "Channel":
				case "Channel_Channel":
					ret = base.FromXml( node, "", isCopy, sendNotifications);
					if ( ret == false) break;
					break;
				case "Filter":
				case "Filter_Filter":
					// Each Filter element needs an XmlArrayIndex from 0 to 3. A missing attribute
					// throws NullReferenceException and a larger index throws
					// IndexOutOfRangeException.
					index = Convert.ToUInt32( node.Attributes( "XmlArrayIndex").FirstOrDefault()!.Value, new CultureInfo("en-US"));
					ret = Filter[ index].FromXml( node, "", isCopy, sendNotifications);
					if ( ret == false) break;
					break;
				case "PreGainMeter":
				case "PreGainMeter_PreGainMeter":
					ret = PreGainMeter.FromXml( node, "", isCopy, sendNotifications);
					if ( ret == false) break;
					break;
				case "LevelOutMeter":
				case "LevelOutMeter_LevelOutMeter":
					ret = LevelOutMeter.FromXml( node, "", isCopy, sendNotifications);
					if ( ret == false) break;
					break;
				default:
					_UnknownNodes.Add( node);
					break;
			}
			// The first child that fails to load stops the loop, so later elements are neither
			// read nor kept as unknowns.
			if ( ret == false) break;
		}
		if( !sendNotifications)
		{
			_SendNotification = true;
			OnPropertyChanged( "CBMA360SpeakerOutput");
		}

		return ret;
	}

	public override void ClearExtraNodes()
	{
		_UnknownNodes.Clear();
		_UnknownAttributes.Clear();
		// Requires all four slots to be non-null.
		Filter[ 0].ClearExtraNodes();
		Filter[ 1].ClearExtraNodes();
		Filter[ 2].ClearExtraNodes();
		Filter[ 3].ClearExtraNodes();
		PreGainMeter.ClearExtraNodes();
		LevelOutMeter.ClearExtraNodes();
	}

	//
	//  Private and Protected Methods
	//
	protected static bool IsValidPolarity( byte polarity)
	{
		bool ret = true;
		if (( polarity < 0) || ( polarity > 2)) ret = false;
		else if(( polarity % 1) != 0 && polarity != 2) ret = false;
		return ret;
	}

	protected static bool IsValidReferenceUsed( bool referenceused)
	{
		bool ret = true;
		// The inner test can never be true when the outer one is, so every input returns true.
		if (referenceused == false) if( referenceused) ret = false;
		return ret;
	}

	public bool FilterEquals( CFilter[] other)
	{
		bool ret = true;
		// A null array or a different length returns false without comparing. Otherwise the first
		// unequal slot ends the loop.
		if ( other == null || Filter.Length != other.Length) return false;
		for (int i = 0; i < other.Length; i++)
		{
			ret = Filter[i].Equals( other[i]);
			if ( ret == false) break;
		}
		return ret;
	}
	public bool PreGainMeterEquals( CPreGainMeter other) { return PreGainMeter.Equals( other); }
	public bool LevelOutMeterEquals( CLevelOutMeter other) { return LevelOutMeter.Equals( other); }

	protected override CBaseObject GetObjectFromChild(CLocationID locationid)
	{
		CBaseObject obj = null;
		// Base children are searched first, then filters in slot order, then the two meters. The
		// first hit wins.
		obj = base.GetObjectFromChild( locationid);
		if ( obj != null) return obj;

		if (obj == null) for (int i = 0; i < _Filter.Length; i++) { obj = Filter[i].GetObject( locationid); if ( obj != null) break; }
		if (obj == null) obj = PreGainMeter.GetObject( locationid);
		if (obj == null) obj = LevelOutMeter.GetObject( locationid);
		return obj;
	}

	protected override object GetRoomObjectFromChild(CLocationID roomlocationid)
	{
		object obj = null;
		obj = base.GetRoomObjectFromChild( roomlocationid);
		if ( obj != null) return obj;

		if (obj == null) for (int i = 0; i < _Filter.Length; i++) { obj = Filter[i].GetRoomObject( roomlocationid); if ( obj != null) break; }
		if (obj == null) obj = PreGainMeter.GetRoomObject( roomlocationid);
		if (obj == null) obj = LevelOutMeter.GetRoomObject( roomlocationid);
		return obj;
	}

	public override string ToString()
	{
		string str = Name;
		if (string.IsNullOrEmpty( str)) return base.ToString();
		else
		{
			str += " (";
			// Example: Name "Out1" with LocationID nodes (0|5) and (2|7) gives "Out1 (0|5 2|7 )",
			// followed by the room path in a second pair of parentheses.
			for (int i = 0; i < LocationID.IDNode.Length; i++) str += $"{LocationID.IDNode[i].ObjectID}|{LocationID.IDNode[i].Type} ";
			str += ")";

			str += " (";
			for (int i = 0; i < RoomLocationID.IDNode.Length; i++) str += $"{RoomLocationID.IDNode[i].ObjectID}|{RoomLocationID.IDNode[i].Type} ";
			str += ")";
		}

		return str;
	}

	public override void ExtInitializer()
	{
		// Fill our collection
		Filters = new ObservableCollection<CFilter>();
		foreach (var filter in Filter)
		{
			Filters.Add(filter);
		}

		// Set Meter Type
		PreGainMeter.MeterType = 1;
		// The meters are reinitialised here after construction and after copying, so these types
		// are reset even when SetValues copied other values into the meters.
		LevelOutMeter.MeterType = 10;


		base.ExtInitializer();
	}

	//
	//  IDisposable
	//
	public void Dispose()
	{
		// The disposing overload does nothing in this class. Subclasses can override it to release
		// resources, and finalization is suppressed either way.
		Dispose( true);
		GC.SuppressFinalize( this);
	}

	protected virtual void Dispose( bool disposing)
	{
		
	}
}
