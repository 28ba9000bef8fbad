/*
 * Holds one device's settings: the values handled by CCP2DeviceProps plus twelve COutput and
 * twenty-eight CVirtualReference children, kept in fixed-size arrays where each slot's index is
 * also the child's ObjectIndex. Location requests carry a CLocationID path. Each request is
 * matched against the path this object keeps in LocationID and is answered either by the base
 * class or by the first child that claims it, with outputs searched before virtual references.
 * SetLocationNodes builds that path and passes it down to every child, so it has to run before
 * path lookups can find anything. ToXml and FromXml round-trip the tree, tagging each child
 * element with its array index and keeping unrecognised attributes and elements so they are
 * written back out.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Xml.Linq;

namespace WeldeNor
{
	public class CTimp012DeviceProps : CCP2DeviceProps, INotifyPropertyChanged
	{
		#region fields
		/// <summary>
		/// Twelve slots. The setter and RemoveObjectAndChildren both keep this length, and the XML
		/// code relies on it when it addresses slots 0 to 11 directly.
		/// </summary>
		private COutput[] _Outputs = new COutput[12];
		/// <summary>
		/// Twenty-eight slots, kept at this length in the same way as _Outputs.
		/// </summary>
		private CVirtualReference[] _VirtualReferences = new CVirtualReference[28];
		#endregion

		#region properties
		/// <summary>
		/// This tag is also stored as the Type of the node that SetLocationNodes appends, so it
		/// identifies this object inside a location path.
		/// </summary>
		public override Constants.EDataType DataType { get { return Constants.EDataType.Timp012DeviceProps; } }
		
		/// <summary>
		/// The setter copies the incoming elements into a new array of the current length, so later
		/// changes to the caller's array itself do not show up here. The elements are references,
		/// so the child objects are shared. A null value is ignored. A shorter array leaves the
		/// trailing slots null. A longer array makes CopyTo throw ArgumentException before any
		/// notification is raised.
		/// </summary>
		public COutput[] Outputs { get => _Outputs; set
			{
				if(value == null)
					return;
				_Outputs = new COutput[_Outputs.Length];
				value.CopyTo(_Outputs, 0);
				
				OnPropertyChanged("Outputs");
			} }
		                  
		/// <summary>
		/// Same copy rules as Outputs: the length stays at the current size, null is ignored, and a
		/// longer source throws ArgumentException from CopyTo.
		/// </summary>
		public CVirtualReference[] VirtualReferences { get => _VirtualReferences; set
			{
				if(value == null)
					return;
				_VirtualReferences = new CVirtualReference[_VirtualReferences.Length];
				value.CopyTo(_VirtualReferences, 0);
				
				OnPropertyChanged("VirtualReferences");
			} }
		#endregion

		#region default constructor
		/// <summary>
		/// Every slot is filled before SetDefaultValues runs. SetDefaultValues itself also fills
		/// null slots, then resets each child and stamps its ObjectIndex. ExtInitializer is called
		/// last, after the defaults are in place.
		/// </summary>
		public CTimp012DeviceProps()
		{
			Outputs[0] = new COutput();
			Outputs[1] = new COutput();
			Outputs[2] = new COutput();
			Outputs[3] = new COutput();
			Outputs[4] = new COutput();
			Outputs[5] = new COutput();
			Outputs[6] = new COutput();
			Outputs[7] = new COutput();
			Outputs[8] = new COutput();
			Outputs[9] = new COutput();
			Outputs[10] = new COutput();
			Outputs[11] = new COutput();

			VirtualReferences[0] = new CVirtualReference();
			VirtualReferences[1] = new CVirtualReference();
			VirtualReferences[2] = new CVirtualReference();
			VirtualReferences[3] = new CVirtualReference();
			VirtualReferences[4] = new CVirtualReference();
			VirtualReferences[5] = new CVirtualReference();
			VirtualReferences[6] = new CVirtualReference();
			VirtualReferences[7] = new CVirtualReference();
			VirtualReferences[8] = new CVirtualReference();
			VirtualReferences[9] = new CVirtualReference();
			VirtualReferences[10] = new CVirtualReference();
			VirtualReferences[11] = new CVirtualReference();
			VirtualReferences[12] = new CVirtualReference();
			VirtualReferences[13] = new CVirtualReference();
			VirtualReferences[14] = new CVirtualReference();
			VirtualReferences[15] = new CVirtualReference();
			VirtualReferences[16] = new CVirtualReference();
			VirtualReferences[17] = new CVirtualReference();
			VirtualReferences[18] = new CVirtualReference();
			VirtualReferences[19] = new CVirtualReference();
			VirtualReferences[20] = new CVirtualReference();
			VirtualReferences[21] = new CVirtualReference();
			VirtualReferences[22] = new CVirtualReference();
			VirtualReferences[23] = new CVirtualReference();
			VirtualReferences[24] = new CVirtualReference();
			VirtualReferences[25] = new CVirtualReference();
			VirtualReferences[26] = new CVirtualReference();
			VirtualReferences[27] = new CVirtualReference();

			SetDefaultValues();
			ExtInitializer();
		}
		#endregion

		#region copy constructor
		/// <summary>
		/// this() first builds a complete default tree. SetValues then copies the source's values
		/// into these new child objects instead of taking the source's references, so the copy and
		/// the source do not share children.
		/// </summary>
		public CTimp012DeviceProps(CTimp012DeviceProps timp012deviceprops) : this()
		{
			SetValues(timp012deviceprops);
			ExtInitializer();
		}
        #endregion

		#region XML constructor
		public CTimp012DeviceProps(ref XElement rootNode, string name = "") : this()
		{
			ToXml(ref rootNode, name);
		}
		#endregion

		#region base methods override
		/// <summary>
		/// The base defaults are applied first, then each child slot. The null checks let this run
		/// on an array with empty slots. Each child gets its ObjectIndex equal to its slot number,
		/// for example _Outputs[4] gets 4, which SetLocationNodes later uses as that child's node
		/// ID.
		/// </summary>
		public override void SetDefaultValues()
		{
			base.SetDefaultValues();

			if(_Outputs[0] == null)
				_Outputs[0] = new COutput();
			_Outputs[0].SetDefaultValues();
			_Outputs[0].ObjectIndex = 0;

			if(_Outputs[1] == null)
				_Outputs[1] = new COutput();
			_Outputs[1].SetDefaultValues();
			_Outputs[1].ObjectIndex = 1;

			if(_Outputs[2] == null)
				_Outputs[2] = new COutput();
			_Outputs[2].SetDefaultValues();
			_Outputs[2].ObjectIndex = 2;

			if(_Outputs[3] == null)
				_Outputs[3] = new COutput();
			_Outputs[3].SetDefaultValues();
			_Outputs[3].ObjectIndex = 3;

			if(_Outputs[4] == null)
				_Outputs[4] = new COutput();
			_Outputs[4].SetDefaultValues();
			_Outputs[4].ObjectIndex = 4;

			if(_Outputs[5] == null)
				_Outputs[5] = new COutput();
			_Outputs[5].SetDefaultValues();
			_Outputs[5].ObjectIndex = 5;

			if(_Outputs[6] == null)
				_Outputs[6] = new COutput();
			_Outputs[6].SetDefaultValues();
			_Outputs[6].ObjectIndex = 6;

			if(_Outputs[7] == null)
				_Outputs[7] = new COutput();
			_Outputs[7].SetDefaultValues();
			_Outputs[7].ObjectIndex = 7;

			if(_Outputs[8] == null)
				_Outputs[8] = new COutput();
			_Outputs[8].SetDefaultValues();
			_Outputs[8].ObjectIndex = 8;

			if(_Outputs[9] == null)
				_Outputs[9] = new COutput();
			_Outputs[9].SetDefaultValues();
			_Outputs[9].ObjectIndex = 9;

			if(_Outputs[10] == null)
				_Outputs[10] = new COutput();
			_Outputs[10].SetDefaultValues();
			_Outputs[10].ObjectIndex = 10;

			if(_Outputs[11] == null)
				_Outputs[11] = new COutput();
			_Outputs[11].SetDefaultValues();
			_Outputs[11].ObjectIndex = 11;

			if(_VirtualReferences[0] == null)
				_VirtualReferences[0] = new CVirtualReference();
			_VirtualReferences[0].SetDefaultValues();
			_VirtualReferences[0].ObjectIndex = 0;

			if(_VirtualReferences[1] == null)
				_VirtualReferences[1] = new CVirtualReference();
			_VirtualReferences[1].SetDefaultValues();
			_VirtualReferences[1].ObjectIndex = 1;

			if(_VirtualReferences[2] == null)
				_VirtualReferences[2] = new CVirtualReference();
			_VirtualReferences[2].SetDefaultValues();
			_VirtualReferences[2].ObjectIndex = 2;

			if(_VirtualReferences[3] == null)
				_VirtualReferences[3] = new CVirtualReference();
			_VirtualReferences[3].SetDefaultValues();
			_VirtualReferences[3].ObjectIndex = 3;

			if(_VirtualReferences[4] == null)
				_VirtualReferences[4] = new CVirtualReference();
			_VirtualReferences[4].SetDefaultValues();
			_VirtualReferences[4].ObjectIndex = 4;

			if(_VirtualReferences[5] == null)
				_VirtualReferences[5] = new CVirtualReference();
			_VirtualReferences[5].SetDefaultValues();
			_VirtualReferences[5].ObjectIndex = 5;

			if(_VirtualReferences[6] == null)
				_VirtualReferences[6] = new CVirtualReference();
			_VirtualReferences[6].SetDefaultValues();
			_VirtualReferences[6].ObjectIndex = 6;

			if(_VirtualReferences[7] == null)
				_VirtualReferences[7] = new CVirtualReference();
			_VirtualReferences[7].SetDefaultValues();
			_VirtualReferences[7].ObjectIndex = 7;

			if(_VirtualReferences[8] == null)
				_VirtualReferences[8] = new CVirtualReference();
			_VirtualReferences[8].SetDefaultValues();
			_VirtualReferences[8].ObjectIndex = 8;

			if(_VirtualReferences[9] == null)
				_VirtualReferences[9] = new CVirtualReference();
			_VirtualReferences[9].SetDefaultValues();
			_VirtualReferences[9].ObjectIndex = 9;

			if(_VirtualReferences[10] == null)
				_VirtualReferences[10] = new CVirtualReference();
			_VirtualReferences[10].SetDefaultValues();
			_VirtualReferences[10].ObjectIndex = 10;

			if(_VirtualReferences[11] == null)
				_VirtualReferences[11] = new CVirtualReference();
			_VirtualReferences[11].SetDefaultValues();
			_VirtualReferences[11].ObjectIndex = 11;

			if(_VirtualReferences[12] == null)
				_VirtualReferences[12] = new CVirtualReference();
			_VirtualReferences[12].SetDefaultValues();
			_VirtualReferences[12].ObjectIndex = 12;

			if(_VirtualReferences[13] == null)
				_VirtualReferences[13] = new CVirtualReference();
			_VirtualReferences[13].SetDefaultValues();
			_VirtualReferences[13].ObjectIndex = 13;

			if(_VirtualReferences[14] == null)
				_VirtualReferences[14] = new CVirtualReference();
			_VirtualReferences[14].SetDefaultValues();
			_VirtualReferences[14].ObjectIndex = 14;

			if(_VirtualReferences[15] == null)
				_VirtualReferences[15] = new CVirtualReference();
			_VirtualReferences[15].SetDefaultValues();
			_VirtualReferences[15].ObjectIndex = 15;

			if(_VirtualReferences[16] == null)
				_VirtualReferences[16] = new CVirtualReference();
			_VirtualReferences[16].SetDefaultValues();
			_VirtualReferences[16].ObjectIndex = 16;

			if(_VirtualReferences[17] == null)
				_VirtualReferences[17] = new CVirtualReference();
			_VirtualReferences[17].SetDefaultValues();
			_VirtualReferences[17].ObjectIndex = 17;

			if(_VirtualReferences[18] == null)
				_VirtualReferences[18] = new CVirtualReference();
			_VirtualReferences[18].SetDefaultValues();
			_VirtualReferences[18].ObjectIndex = 18;

			if(_VirtualReferences[19] == null)
				_VirtualReferences[19] = new CVirtualReference();
			_VirtualReferences[19].SetDefaultValues();
			_VirtualReferences[19].ObjectIndex = 19;

			if(_VirtualReferences[20] == null)
				_VirtualReferences[20] = new CVirtualReference();
			_VirtualReferences[20].SetDefaultValues();
			_VirtualReferences[20].ObjectIndex = 20;

			if(_VirtualReferences[21] == null)
				_VirtualReferences[21] = new CVirtualReference();
			_VirtualReferences[21].SetDefaultValues();
			_VirtualReferences[21].ObjectIndex = 21;

			if(_VirtualReferences[22] == null)
				_VirtualReferences[22] = new CVirtualReference();
			_VirtualReferences[22].SetDefaultValues();
			_VirtualReferences[22].ObjectIndex = 22;

			if(_VirtualReferences[23] == null)
				_VirtualReferences[23] = new CVirtualReference();
			_VirtualReferences[23].SetDefaultValues();
			_VirtualReferences[23].ObjectIndex = 23;

			if(_VirtualReferences[24] == null)
				_VirtualReferences[24] = new CVirtualReference();
			_VirtualReferences[24].SetDefaultValues();
			_VirtualReferences[24].ObjectIndex = 24;

			if(_VirtualReferences[25] == null)
				_VirtualReferences[25] = new CVirtualReference();
			_VirtualReferences[25].SetDefaultValues();
			_VirtualReferences[25].ObjectIndex = 25;

			if(_VirtualReferences[26] == null)
				_VirtualReferences[26] = new CVirtualReference();
			_VirtualReferences[26].SetDefaultValues();
			_VirtualReferences[26].ObjectIndex = 26;

			if(_VirtualReferences[27] == null)
				_VirtualReferences[27] = new CVirtualReference();
			_VirtualReferences[27].SetDefaultValues();
			_VirtualReferences[27].ObjectIndex = 27;
		}

		/// <summary>
		/// Returns without change when obj is null or of another type. Otherwise it copies base
		/// values, then each child's values slot by slot into the existing children. Slot 3 of the
		/// source goes into slot 3 here, so the positions are preserved.
		/// </summary>
		public override void SetValues(CBaseObject obj)
		{
			if(obj == null || !(obj is CTimp012DeviceProps other))
				return;

			base.SetValues(other);

			Outputs[0].SetValues(other.Outputs[0]);
            Outputs[1].SetValues(other.Outputs[1]);
            Outputs[2].SetValues(other.Outputs[2]);
            Outputs[3].SetValues(other.Outputs[3]);
            Outputs[4].SetValues(other.Outputs[4]);
            Outputs[5].SetValues(other.Outputs[5]);
            Outputs[6].SetValues(other.Outputs[6]);
            Outputs[7].SetValues(other.Outputs[7]);
            Outputs[8].SetValues(other.Outputs[8]);
            Outputs[9].SetValues(other.Outputs[9]);
            Outputs[10].SetValues(other.Outputs[10]);
            Outputs[11].SetValues(other.Outputs[11]);
            VirtualReferences[0].SetValues(other.VirtualReferences[0]);
            VirtualReferences[1].SetValues(other.VirtualReferences[1]);
            VirtualReferences[2].SetValues(other.VirtualReferences[2]);
            VirtualReferences[3].SetValues(other.VirtualReferences[3]);
            VirtualReferences[4].SetValues(other.VirtualReferences[4]);
            VirtualReferences[5].SetValues(other.VirtualReferences[5]);
            VirtualReferences[6].SetValues(other.VirtualReferences[6]);
            VirtualReferences[7].SetValues(other.VirtualReferences[7]);
            VirtualReferences[8].SetValues(other.VirtualReferences[8]);
            VirtualReferences[9].SetValues(other.VirtualReferences[9]);
            VirtualReferences[10].SetValues(other.VirtualReferences[10]);
            VirtualReferences[11].SetValues(other.VirtualReferences[11]);
            VirtualReferences[12].SetValues(other.VirtualReferences[12]);
            VirtualReferences[13].SetValues(other.VirtualReferences[13]);
            VirtualReferences[14].SetValues(other.VirtualReferences[14]);
            VirtualReferences[15].SetValues(other.VirtualReferences[15]);
            VirtualReferences[16].SetValues(other.VirtualReferences[16]);
            VirtualReferences[17].SetValues(other.VirtualReferences[17]);
            VirtualReferences[18].SetValues(other.VirtualReferences[18]);
            VirtualReferences[19].SetValues(other.VirtualReferences[19]);
            VirtualReferences[20].SetValues(other.VirtualReferences[20]);
            VirtualReferences[21].SetValues(other.VirtualReferences[21]);
            VirtualReferences[22].SetValues(other.VirtualReferences[22]);
            VirtualReferences[23].SetValues(other.VirtualReferences[23]);
            VirtualReferences[24].SetValues(other.VirtualReferences[24]);
            VirtualReferences[25].SetValues(other.VirtualReferences[25]);
            VirtualReferences[26].SetValues(other.VirtualReferences[26]);
            VirtualReferences[27].SetValues(other.VirtualReferences[27]);
		}

		/// <summary>
		/// Compares the base values, then each child pair in slot order, and stops at the first
		/// mismatch. A value of another type, including null, is never equal.
		/// </summary>
		public override bool Equals(object other)
		{
			if(!(other is CTimp012DeviceProps objtimp012deviceprops))
				return false;
			
			return base.Equals(other)
					&& Outputs[0].Equals(objtimp012deviceprops.Outputs[0])
					&& Outputs[1].Equals(objtimp012deviceprops.Outputs[1])
					&& Outputs[2].Equals(objtimp012deviceprops.Outputs[2])
					&& Outputs[3].Equals(objtimp012deviceprops.Outputs[3])
					&& Outputs[4].Equals(objtimp012deviceprops.Outputs[4])
					&& Outputs[5].Equals(objtimp012deviceprops.Outputs[5])
					&& Outputs[6].Equals(objtimp012deviceprops.Outputs[6])
					&& Outputs[7].Equals(objtimp012deviceprops.Outputs[7])
					&& Outputs[8].Equals(objtimp012deviceprops.Outputs[8])
					&& Outputs[9].Equals(objtimp012deviceprops.Outputs[9])
					&& Outputs[10].Equals(objtimp012deviceprops.Outputs[10])
					&& Outputs[11].Equals(objtimp012deviceprops.Outputs[11])
					&& VirtualReferences[0].Equals(objtimp012deviceprops.VirtualReferences[0])
					&& VirtualReferences[1].Equals(objtimp012deviceprops.VirtualReferences[1])
					&& VirtualReferences[2].Equals(objtimp012deviceprops.VirtualReferences[2])
					&& VirtualReferences[3].Equals(objtimp012deviceprops.VirtualReferences[3])
					&& VirtualReferences[4].Equals(objtimp012deviceprops.VirtualReferences[4])
					&& VirtualReferences[5].Equals(objtimp012deviceprops.VirtualReferences[5])
					&& VirtualReferences[6].Equals(objtimp012deviceprops.VirtualReferences[6])
					&& VirtualReferences[7].Equals(objtimp012deviceprops.VirtualReferences[7])
					&& VirtualReferences[8].Equals(objtimp012deviceprops.VirtualReferences[8])
					&& VirtualReferences[9].Equals(objtimp012deviceprops.VirtualReferences[9])
					&& VirtualReferences[10].Equals(objtimp012deviceprops.VirtualReferences[10])
					&& VirtualReferences[11].Equals(objtimp012deviceprops.VirtualReferences[11])
					&& VirtualReferences[12].Equals(objtimp012deviceprops.VirtualReferences[12])
					&& VirtualReferences[13].Equals(objtimp012deviceprops.VirtualReferences[13])
					&& VirtualReferences[14].Equals(objtimp012deviceprops.VirtualReferences[14])
					&& VirtualReferences[15].Equals(objtimp012deviceprops.VirtualReferences[15])
					&& VirtualReferences[16].Equals(objtimp012deviceprops.VirtualReferences[16])
					&& VirtualReferences[17].Equals(objtimp012deviceprops.VirtualReferences[17])
					&& VirtualReferences[18].Equals(objtimp012deviceprops.VirtualReferences[18])
					&& VirtualReferences[19].Equals(objtimp012deviceprops.VirtualReferences[19])
					&& VirtualReferences[20].Equals(objtimp012deviceprops.VirtualReferences[20])
					&& VirtualReferences[21].Equals(objtimp012deviceprops.VirtualReferences[21])
					&& VirtualReferences[22].Equals(objtimp012deviceprops.VirtualReferences[22])
					&& VirtualReferences[23].Equals(objtimp012deviceprops.VirtualReferences[23])
					&& VirtualReferences[24].Equals(objtimp012deviceprops.VirtualReferences[24])
					&& VirtualReferences[25].Equals(objtimp012deviceprops.VirtualReferences[25])
					&& VirtualReferences[26].Equals(objtimp012deviceprops.VirtualReferences[26])
					&& VirtualReferences[27].Equals(objtimp012deviceprops.VirtualReferences[27])
					;
		}

		/// <summary>
		/// The hash comes only from the base part, so two objects that differ only in their
		/// children get the same hash. That stays consistent with Equals, because equal objects
		/// also have equal base parts.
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
		/// With addNode, the new path is the given nodes plus one node for this object, built from
		/// ObjectIndex and the Timp012DeviceProps type. For example, nodes [R] become [R, T], which
		/// is stored in LocationID. The base then receives that path with addNode false, so no
		/// second node is added for the same object. Each child gets the same path and adds its own
		/// node beneath it. The foreach loops assume every slot holds an object.
		/// </summary>
		public override void SetLocationNodes(CIDNode[] nodes, bool addNode = true)
		{
			if(nodes == null)
				return;

			if(addNode)
			{
				CIDNode timp012node = new CIDNode()
				{
					ObjectID = ObjectIndex,
					Type = (uint)Constants.EDataType.Timp012DeviceProps
				};
				// A new array is built rather than resized, so the caller's nodes array is left as
				// it was.
				CIDNode[] nodescopy = new CIDNode[nodes.Length + 1];
				for(int i = 0; i < nodes.Length; ++i)
					nodescopy[i] = nodes[i];
				nodescopy[nodescopy.Length-1] = timp012node;

				LocationID.IDNode = nodescopy;
			}
			
			base.SetLocationNodes(LocationID.IDNode, false);

			foreach(COutput output in _Outputs)
				output.SetLocationNodes(LocationID.IDNode);
			foreach(CVirtualReference virtualref in _VirtualReferences)
				virtualref.SetLocationNodes(LocationID.IDNode);
		}

		/// <summary>
		/// This object's path must be a prefix of the request. With own path [A,B], a request for
		/// [A,B] returns this object, a request for [A,B,C] searches the children through
		/// GetObjectFromChild, and a request for [A,X,C] or the shorter [A] returns null.
		/// </summary>
		public override CBaseObject GetObject(CLocationID locationid)
		{
			// null 1st test
			CBaseObject baseobject = null;
			
			if(locationid == null)
				return baseobject;
			
			CLocationID currentlocationid = LocationID;
			if(currentlocationid.IDNode.Length <= locationid.IDNode.Length)
			{
				bool locationMatched = true;
				for(ushort i = 0; i < currentlocationid.IDNode.Length; ++i)
				{
					if(!currentlocationid.IDNode[i].Equals(locationid.IDNode[i]))
					{
						locationMatched = false;
						break;
					}
				}

				if(locationMatched)
				{
					if(locationid.IDNode.Length > currentlocationid.IDNode.Length)
						baseobject = GetObjectFromChild(locationid);
					else
						baseobject = this;
				}
			}

			return baseobject;
		}

		public override bool SetObject(CLocationID locationid, CBaseObject obj)
		{
			bool setsobject = false;
			
			if(locationid == null)
				return setsobject;

			// no additional checking required as override has same nodes as local node
			
			return setsobject;
		}

		public override bool SetRoomObject(CLocationID roomlocationid, CBaseObject obj)
		{
			bool setsobject = false;
			
			if(roomlocationid == null)
				return setsobject;

			// no additional checking required as override has same nodes as local node
			
			return setsobject;
		}

		/// <summary>
		/// dynamic lets the call reach the found child's own GetValue without knowing its static
		/// type. If the path resolves to this object, the base class reads the property. If it
		/// resolves to a child, that child reads it. An unknown path gives null.
		/// </summary>
		public override object GetValue(CLocationID locationid, uint propertyid)
		{
			object objectvalue = null;

			dynamic objectprop = GetObject(locationid);
			if(objectprop != null)
			{
				if(objectprop is CTimp012DeviceProps)
					objectvalue = base.GetValue(locationid, propertyid);
				else
					objectvalue = objectprop.GetValue(locationid, propertyid);
			}

			return objectvalue;
		}

		/// <summary>
		/// Same dispatch as GetValue, but it resolves the room path through GetRoomObject, which
		/// searches only the children.
		/// </summary>
		public override object GetRoomValue(CLocationID roomlocationid, uint propertyid)
		{
			object objectvalue = null;

			dynamic objectroomprop = GetRoomObject(roomlocationid);
			if(objectroomprop != null)
			{
				if(objectroomprop is CTimp012DeviceProps)
					objectvalue = base.GetRoomValue(roomlocationid, propertyid);
				else
					objectvalue = objectroomprop.GetRoomValue(roomlocationid, propertyid);
			}

			return objectvalue;
		}

		/// <summary>
		/// Same dispatch as GetValue, but it resolves through the children's stack lookups.
		/// </summary>
		public override object GetStackValue(CLocationID stacklocationid, uint propertyid)
		{
			object objectvalue = null;

			dynamic objectstackprop = GetStackObject(stacklocationid);
			if(objectstackprop != null)
			{
				if(objectstackprop is CTimp012DeviceProps)
					objectvalue = base.GetStackValue(stacklocationid, propertyid);
				else
					objectvalue = objectstackprop.GetStackValue(stacklocationid, propertyid);
			}

			return objectvalue;
		}

		/// <summary>
		/// Writes through the object that the path resolves to. The dynamic result is cast to bool.
		/// The method returns false when no object matches the path.
		/// </summary>
		public override bool SetValue(CLocationID locationid, uint propertyid, object value)
		{
			bool setsvalue = false;

			dynamic objectprop = GetObject(locationid);
			if(objectprop != null)
			{
				if(objectprop is CTimp012DeviceProps)
					setsvalue = base.SetValue(locationid, propertyid, value);
				else
					setsvalue = (bool)objectprop.SetValue(locationid, propertyid, value);
			}

			return setsvalue;
		}

		/// <summary>
		/// Same routing as SetValue, but it resolves the room path through GetRoomObject.
		/// </summary>
		public override bool SetRoomValue(CLocationID roomlocationid, uint propertyid, object value)
		{
			bool setsvalue = false;

			dynamic objectroomprop = GetRoomObject(roomlocationid);
			if(objectroomprop != null)
			{
				if(objectroomprop is CTimp012DeviceProps)
					setsvalue = base.SetRoomValue(roomlocationid, propertyid, value);
				else
					setsvalue = (bool)objectroomprop.SetRoomValue(roomlocationid, propertyid, value);
			}

			return setsvalue;
		}

		/// <summary>
		/// Same routing as SetValue, but it resolves the stack path through GetStackObject.
		/// </summary>
		public override bool SetStackValue(CLocationID stacklocationid, uint propertyid, object value)
		{
			bool setsvalue = false;

			dynamic objectstackprop = GetStackObject(stacklocationid);
			if(objectstackprop != null)
			{
				if(objectstackprop is CTimp012DeviceProps)
					setsvalue = base.SetStackValue(stacklocationid, propertyid, value);
				else
					setsvalue = (bool)objectstackprop.SetStackValue(stacklocationid, propertyid, value);
			}

			return setsvalue;
		}

		/// <summary>
		/// Produces a new tree with its own child objects through the copy constructor.
		/// </summary>
		public override CBaseObject Clone() => new CTimp012DeviceProps(this);
		#endregion

		#region generated iprotocolhelper request object methods
        /// <summary>
        /// Asks each output in slot order, then each virtual reference, and returns the first
        /// non-null answer. Null means no child knows the room path. The foreach loops assume no
        /// slot is null.
        /// </summary>
        public override CBaseObject GetRoomObject(CLocationID locationid)
        {
            CBaseObject baseobject = null;

            if(baseobject == null)
            {
                foreach(COutput output in _Outputs)
                {
                    baseobject = output.GetRoomObject(locationid);
                    if(baseobject != null)
                        break;
                }
            }

            if(baseobject == null)
            {
                foreach(CVirtualReference virtualref in _VirtualReferences)
                {
                    baseobject = virtualref.GetRoomObject(locationid);
                    if(baseobject != null)
                        break;
                }
            }

            return baseobject;
        }

        /// <summary>
        /// A null obj is refused at once. Otherwise the object is offered to the outputs, then to
        /// the virtual references, and offering stops at the first child that accepts it. The
        /// result is false when none accepts.
        /// </summary>
        public override bool SetRoomObjectByParent(CLocationID parentlocationid, CBaseObject obj)
        {
            bool setsobject = false;

            if(obj == null)
                return false;
            
            if(!setsobject)
            {
                foreach(COutput output in _Outputs)
                {
                    setsobject = output.SetRoomObjectByParent(parentlocationid, obj);
                    if(setsobject)
                        break;
                }
            }

            if(!setsobject)
            {
                foreach(CVirtualReference virtualref in _VirtualReferences)
                {
                    setsobject = virtualref.SetRoomObjectByParent(parentlocationid, obj);
                    if(setsobject)
                        break;
                }
            }

            return setsobject;
        }

        /// <summary>
        /// Stops at the first child that reports a removal. The outputs are tried before the
        /// virtual references, so at most one child removes the room object per call.
        /// </summary>
        public override bool RemoveRoomObject(CLocationID parentlocationid, CLocationID rmlocationid)
        {
            bool removedobject = false;

            foreach(COutput output in _Outputs)
            {
                removedobject = output.RemoveRoomObject(parentlocationid, rmlocationid);
                if(removedobject)
                    break;
            }

            if(!removedobject)
            {
                foreach(CVirtualReference virtualref in _VirtualReferences)
                {
                    removedobject = removedobject || virtualref.RemoveRoomObject(parentlocationid, rmlocationid);
                    if(removedobject)
                        break;
                }
            }

            return removedobject;
        }

		/// <summary>
		/// With addNode, the last node of this object's own path is appended to the given room
		/// path. For example, room [R] and own path [A,T] give [R,T]. The base receives the result
		/// with both flags off, and each non-null child receives it with both flags on, so each
		/// child extends the room path again.
		/// </summary>
		public override void SetRoomLocationNodes(CIDNode[] nodes, bool addNode = true, bool addParentNode = false)
		{
			if(nodes == null)
				return;

			CIDNode[] newnodes = nodes;
			
			if(addNode)
			{
				newnodes = nodes.Append(LocationID.IDNode[LocationID.IDNode.Length-1]).ToArray();
			}

			base.SetRoomLocationNodes(newnodes, addNode:false, addParentNode:false);

			foreach(COutput output in _Outputs)
			{
				if(output != null)
					output.SetRoomLocationNodes(newnodes, true, true);
			}
			foreach(CVirtualReference virtualref in _VirtualReferences)
			{
				if(virtualref != null)
					virtualref.SetRoomLocationNodes(newnodes, true, true);
			}
		}

		/// <summary>
		/// The stack path is passed to each non-null child unchanged, together with the caller's
		/// addNode flag. This object adds no node of its own and does not call the base.
		/// </summary>
		public override void SetStackLocationNodes(CIDNode[] nodes, bool addNode = true)
		{
			if(nodes == null)
				return;
			
			foreach(COutput output in _Outputs)
			{
				if(output != null)
					output.SetStackLocationNodes(nodes, addNode);
			}
			foreach(CVirtualReference virtualref in _VirtualReferences)
			{
				if(virtualref != null)
					virtualref.SetStackLocationNodes(nodes, addNode);
			}
		}
		
		/// <summary>
		/// Asks each output, then each virtual reference, and returns the first non-null stack
		/// object. Returns null when none matches.
		/// </summary>
		public override CBaseObject GetStackObject(CLocationID locationid)
		{
			CBaseObject baseobject = null;
			if(baseobject == null)
			{
				foreach(COutput output in _Outputs)
				{
					baseobject = output.GetStackObject(locationid);
					
					if(baseobject != null)
						break;
				}
			}

			if(baseobject == null)
			{
				foreach(CVirtualReference virtualref in _VirtualReferences)
				{
					baseobject = virtualref.GetStackObject(locationid);
					
					if(baseobject != null)
						break;
				}
			}

			return baseobject;
		}

		public override bool SetStackObject(CLocationID stacklocationid, CBaseObject obj)
		{
			bool setsobject = false;
			
			if(stacklocationid == null)
				return setsobject;

			// no top level stack exists
			
			return setsobject;
		}
		#endregion

		/// <summary>
		/// The base removes its own matches first. Each slot is then tested against the request: an
		/// exact path match clears the slot. With exactMatch set, only exact matches are cleared at
		/// this level, and every other child is asked to remove matching objects further down its
		/// own tree.
		/// </summary>
		public override void RemoveObjectAndChildren(CLocationID locationid, bool exactMatch = false)
		{
			if(locationid == null)
				return;

			base.RemoveObjectAndChildren(locationid, exactMatch);

			bool removedelements = false;

			for(int index = 0; index < Outputs.Length; ++index)
			{
				if(Outputs[index].LocationID.Equals(locationid))
				{
					Outputs[index] = null;
					removedelements = true;
					continue;
				}

				bool objectincollection = true;
				// Every node of the shorter path is compared, so a child counts as inside the
				// removed branch when the request is a prefix of its path. Example: child [A,B,C]
				// and request [A,B,D] differ at the last node, so the child is kept and gets the
				// request.
				int loopcount = Math.Min(Outputs[index].LocationID.IDNode.Length, locationid.IDNode.Length);
				for(int j = 0; j < loopcount; ++j)
				{
					if(!Outputs[index].LocationID.IDNode[j].Equals(locationid.IDNode[j]))
					{
						objectincollection = false;
						break;
					}
				}
				if(objectincollection && !exactMatch)
				{
					Outputs[index] = null;
					removedelements = true;
					continue;
				}
				Outputs[index].RemoveObjectAndChildren(locationid, exactMatch);
			}
			
			if(removedelements)
			{
				// Each freed slot gets a fresh default output with the slot's index, so the array
				// keeps its twelve slots and the other outputs keep their places.
				for(int index = 0; index < _Outputs.Length; ++index)
					if(_Outputs[index] == null) _Outputs[index] = new COutput { ObjectIndex = (uint)index };
				OnPropertyChanged("Outputs");
			}
			// The flag is reset so that the virtual references decide their own refill and
			// notification independently of the outputs.
			removedelements = false;
			

			// Same test, clearing and delegation as the output loop above, applied to the virtual
			// references.
			for(int index = 0; index < VirtualReferences.Length; ++index)
			{
				if(VirtualReferences[index].LocationID.Equals(locationid))
				{
					VirtualReferences[index] = null;
					removedelements = true;
					continue;
				}

				bool objectincollection = true;
				int loopcount = Math.Min(VirtualReferences[index].LocationID.IDNode.Length, locationid.IDNode.Length);
				for(int j = 0; j < loopcount; ++j)
				{
					if(!VirtualReferences[index].LocationID.IDNode[j].Equals(locationid.IDNode[j]))
					{
						objectincollection = false;
						break;
					}
				}
				if(objectincollection && !exactMatch)
				{
					VirtualReferences[index] = null;
					removedelements = true;
					continue;
				}
				VirtualReferences[index].RemoveObjectAndChildren(locationid, exactMatch);
			}
			
			if(removedelements)
			{
				// As with Outputs, the twenty-eight slots are kept and each freed one is refilled.
				for(int index = 0; index < _VirtualReferences.Length; ++index)
					if(_VirtualReferences[index] == null) _VirtualReferences[index] = new CVirtualReference { ObjectIndex = (uint)index };
				OnPropertyChanged("VirtualReferences");
			}
		}

		/// <summary>
		/// A known name goes through the property setter, so the length and copy rules above apply.
		/// A value of the wrong array type throws InvalidCastException. A null value passes the
		/// cast, is ignored by the setter, and the method still returns true. Unknown names go to
		/// the base class.
		/// </summary>
		public override bool SetObjectProperty(string name, object obj)
		{
			bool result = true;

			switch(name)
			{
				case "Outputs":
					Outputs = (COutput[])obj;
					break;
				case "VirtualReferences":
					VirtualReferences = (CVirtualReference[])obj;
					break;
				default:
					result = base.SetObjectProperty(name, obj);
					break;
			}
    		
			return result;
		}

		/// <summary>
		/// Returns the live array, not a copy, so writing into its slots changes this object.
		/// </summary>
		public override object GetObjectProperty(string name)
		{
			switch(name)
			{
				case "Outputs":
					return Outputs;
				case "VirtualReferences":
					return VirtualReferences;
				default:
					break;
			}

			return base.GetObjectProperty(name);
		}

		#region XML 
		/// <summary>
		/// Builds a child element, fills it, and appends it to rootNode only when every part
		/// succeeds. If any child's ToXml returns false, the method returns false and rootNode is
		/// left untouched. The element is named Timp012DeviceProps when no name is given, otherwise
		/// name + "_Timp012DeviceProps". For example, name "Dev" gives Dev_Timp012DeviceProps.
		/// </summary>
		public override bool ToXml(ref XElement rootNode, string name = "", uint index = 0)
		{
			if(rootNode == null)
				return false;

			bool resulttoxml = true;
			
			try
			{
				XElement timp012devicepropsElement = new XElement(string.IsNullOrEmpty(name) ? "Timp012DeviceProps" : name + "_Timp012DeviceProps");
				
				timp012devicepropsElement.SetAttributeValue("XmlArrayIndex", index);
				// The base writes its values into this element, not into rootNode, so its data
				// sits nested under this object.
				resulttoxml = base.ToXml(ref timp012devicepropsElement, "");
				if(!resulttoxml)
					return resulttoxml;

				// Attributes kept by the last FromXml are written back out, so a load followed by
				// a save keeps them.
				foreach(XAttribute unknownAttribute in _UnknownAttributes)
				{
					timp012devicepropsElement.SetAttributeValue(unknownAttribute.Name, unknownAttribute.Value);
				}

				if(Outputs[0] != null)
				{
					// The index is left at its default of 0. Every later slot passes its own
					// index, which FromXml reads back as XmlArrayIndex to choose the slot.
					resulttoxml = Outputs[0].ToXml(ref timp012devicepropsElement, "Outputs");
					if(!resulttoxml)
						return resulttoxml;
				}
				if(Outputs[1] != null)
				{
					resulttoxml = Outputs[1].ToXml(ref timp012devicepropsElement, "Outputs", 1);
					if(!resulttoxml)
						return resulttoxml;
				}
				if(Outputs[2] != null)
				{
					resulttoxml = Outputs[2].ToXml(ref timp012devicepropsElement, "Outputs", 2);
					if(!resulttoxml)
						return resulttoxml;
				}
				if(Outputs[3] != null)
				{
					resulttoxml = Outputs[3].ToXml(ref timp012devicepropsElement, "Outputs", 3);
					if(!resulttoxml)
						return resulttoxml;
				}
				if(Outputs[4] != null)
				{
					resulttoxml = Outputs[4].ToXml(ref timp012devicepropsElement, "Outputs", 4);
					if(!resulttoxml)
						return resulttoxml;
				}
				if(Outputs[5] != null)
				{
					resulttoxml = Outputs[5].ToXml(ref timp012devicepropsElement, "Outputs", 5);
					if(!resulttoxml)
						return resulttoxml;
				}
				if(Outputs[6] != null)
				{
					resulttoxml = Outputs[6].ToXml(ref timp012devicepropsElement, "Outputs", 6);
					if(!resulttoxml)
						return resulttoxml;
				}
				if(Outputs[7] != null)
				{
					resulttoxml = Outputs[7].ToXml(ref timp012devicepropsElement, "Outputs", 7);
					if(!resulttoxml)
						return resulttoxml;
				}
				if(Outputs[8] != null)
				{
					resulttoxml = Outputs[8].ToXml(ref timp012devicepropsElement, "Outputs", 8);
					if(!resulttoxml)
						return resulttoxml;
				}
				if(Outputs[9] != null)
				{
					resulttoxml = Outputs[9].ToXml(ref timp012devicepropsElement, "Outputs", 9);
					if(!resulttoxml)
						return resulttoxml;
				}
				if(Outputs[10] != null)
				{
					resulttoxml = Outputs[10].ToXml(ref timp012devicepropsElement, "Outputs", 10);
					if(!resulttoxml)
						return resulttoxml;
				}
				if(Outputs[11] != null)
				{
					resulttoxml = Outputs[11].ToXml(ref timp012devicepropsElement, "Outputs", 11);
					if(!resulttoxml)
						return resulttoxml;
				}
				if(VirtualReferences[0] != null)
				{
					resulttoxml = VirtualReferences[0].ToXml(ref timp012devicepropsElement, "VirtualReferences");
					if(!resulttoxml)
						return resulttoxml;
				}
				if(VirtualReferences[1] != null)
				{
					resulttoxml = VirtualReferences[1].ToXml(ref timp012devicepropsElement, "VirtualReferences", 1);
					if(!resulttoxml)
						return resulttoxml;
				}
				if(VirtualReferences[2] != null)
				{
					resulttoxml = VirtualReferences[2].ToXml(ref timp012devicepropsElement, "VirtualReferences", 2);
					if(!resulttoxml)
						return resulttoxml;
				}
				if(VirtualReferences[3] != null)
				{
					resulttoxml = VirtualReferences[3].ToXml(ref timp012devicepropsElement, "VirtualReferences", 3);
					if(!resulttoxml)
						return resulttoxml;
				}
				if(VirtualReferences[4] != null)
				{
					resulttoxml = VirtualReferences[4].ToXml(ref timp012devicepropsElement, "VirtualReferences", 4);
					if(!resulttoxml)
						return resulttoxml;
				}
				if(VirtualReferences[5] != null)
				{
					resulttoxml = VirtualReferences[5].ToXml(ref timp012devicepropsElement, "VirtualReferences", 5);
					if(!resulttoxml)
						return resulttoxml;
				}
				if(VirtualReferences[6] != null)
				{
					resulttoxml = VirtualReferences[6].ToXml(ref timp012devicepropsElement, "VirtualReferences", 6);
					if(!resulttoxml)
						return resulttoxml;
				}
				if(VirtualReferences[7] != null)
				{
					resulttoxml = VirtualReferences[7].ToXml(ref timp012devicepropsElement, "VirtualReferences", 7);
					if(!resulttoxml)
						return resulttoxml;
				}
				if(VirtualReferences[8] != null)
				{
					resulttoxml = VirtualReferences[8].ToXml(ref timp012devicepropsElement, "VirtualReferences", 8);
					if(!resulttoxml)
						return resulttoxml;
				}
				if(VirtualReferences[9] != null)
				{
					resulttoxml = VirtualReferences[9].ToXml(ref timp012devicepropsElement, "VirtualReferences", 9);
					if(!resulttoxml)
						return resulttoxml;
				}
				if(VirtualReferences[10] != null)
				{
					resulttoxml = VirtualReferences[10].ToXml(ref timp012devicepropsElement, "VirtualReferences", 10);
					if(!resulttoxml)
						return resulttoxml;
				}
				if(VirtualReferences[11] != null)
				{
					resulttoxml = VirtualReferences[11].ToXml(ref timp012devicepropsElement, "VirtualReferences", 11);
					if(!resulttoxml)
						return resulttoxml;
				}
				if(VirtualReferences[12] != null)
				{
					resulttoxml = VirtualReferences[12].ToXml(ref timp012devicepropsElement, "VirtualReferences", 12);
					if(!resulttoxml)
						return resulttoxml;
				}
				if(VirtualReferences[13] != null)
				{
					resulttoxml = VirtualReferences[13].ToXml(ref timp012devicepropsElement, "VirtualReferences", 13);
					if(!resulttoxml)
						return resulttoxml;
				}
				if(VirtualReferences[14] != null)
				{
					resulttoxml = VirtualReferences[14].ToXml(ref timp012devicepropsElement, "VirtualReferences", 14);
					if(!resulttoxml)
						return resulttoxml;
				}
				if(VirtualReferences[15] != null)
				{
					resulttoxml = VirtualReferences[15].ToXml(ref timp012devicepropsElement, "VirtualReferences", 15);
					if(!resulttoxml)
						return resulttoxml;
				}
				if(VirtualReferences[16] != null)
				{
					resulttoxml = VirtualReferences[16].ToXml(ref timp012devicepropsElement, "VirtualReferences", 16);
					if(!resulttoxml)
						return resulttoxml;
				}
				if(VirtualReferences[17] != null)
				{
					resulttoxml = VirtualReferences[17].ToXml(ref timp012devicepropsElement, "VirtualReferences", 17);
					if(!resulttoxml)
						return resulttoxml;
				}
				if(VirtualReferences[18] != null)
				{
					resulttoxml = VirtualReferences[18].ToXml(ref timp012devicepropsElement, "VirtualReferences", 18);
					if(!resulttoxml)
						return resulttoxml;
				}
				if(VirtualReferences[19] != null)
				{
					resulttoxml = VirtualReferences[19].ToXml(ref timp012devicepropsElement, "VirtualReferences", 19);
					if(!resulttoxml)
						return resulttoxml;
				}
				if(VirtualReferences[20] != null)
				{
					resulttoxml = VirtualReferences[20].ToXml(ref timp012devicepropsElement, "VirtualReferences", 20);
					if(!resulttoxml)
						return resulttoxml;
				}
				if(VirtualReferences[21] != null)
				{
					resulttoxml = VirtualReferences[21].ToXml(ref timp012devicepropsElement, "VirtualReferences", 21);
					if(!resulttoxml)
						return resulttoxml;
				}
				if(VirtualReferences[22] != null)
				{
					resulttoxml = VirtualReferences[22].ToXml(ref timp012devicepropsElement, "VirtualReferences", 22);
					if(!resulttoxml)
						return resulttoxml;
				}
				if(VirtualReferences[23] != null)
				{
					resulttoxml = VirtualReferences[23].ToXml(ref timp012devicepropsElement, "VirtualReferences", 23);
					if(!resulttoxml)
						return resulttoxml;
				}
				if(VirtualReferences[24] != null)
				{
					resulttoxml = VirtualReferences[24].ToXml(ref timp012devicepropsElement, "VirtualReferences", 24);
					if(!resulttoxml)
						return resulttoxml;
				}
				if(VirtualReferences[25] != null)
				{
					resulttoxml = VirtualReferences[25].ToXml(ref timp012devicepropsElement, "VirtualReferences", 25);
					if(!resulttoxml)
						return resulttoxml;
				}
				if(VirtualReferences[26] != null)
				{
					resulttoxml = VirtualReferences[26].ToXml(ref timp012devicepropsElement, "VirtualReferences", 26);
					if(!resulttoxml)
						return resulttoxml;
				}
				if(VirtualReferences[27] != null)
				{
					resulttoxml = VirtualReferences[27].ToXml(ref timp012devicepropsElement, "VirtualReferences", 27);
					if(!resulttoxml)
						return resulttoxml;
				}

				// Child elements that FromXml did not recognise are appended after the known
				// children.
				foreach(XElement unknownNode in _UnknownNodes)
				{
					timp012devicepropsElement.Add(unknownNode);
				}
				
				rootNode.Add(timp012devicepropsElement);
			}
			catch (ArgumentException)
			{
				resulttoxml = false;
			}

			return resulttoxml;
		}

		/// <summary>
		/// Mapping setup runs first, even when rootNode is null. The unknown attribute and node
		/// lists are cleared, so they end up holding only this element's leftovers. Known child
		/// elements are dispatched to the base or to a slot. Any other element is kept for ToXml,
		/// and a failing child ends the load with false.
		/// </summary>
		public override bool FromXml(XElement rootNode, string name = "", bool isCopy = false, bool sendNotifications = true)
		{
			Constants.InitPropertyTypeMapping();

			if(rootNode == null)
				return false;

			bool resultfromxml = true;
			uint timp012devicepropsIndex = 0;

			_UnknownAttributes.Clear();
			_UnknownNodes.Clear();

			foreach(XAttribute xAttribute in rootNode.Attributes())
			{
				switch(xAttribute.Name.LocalName)
				{
					case "XmlArrayIndex":
						if(xAttribute.Value != null && !String.IsNullOrEmpty(xAttribute.Value) && !String.IsNullOrWhiteSpace(xAttribute.Value))
						{
							// The en-US culture makes the number parse the same way whatever the
							// machine's culture is. The value read here is overwritten by each
							// later array element.
							timp012devicepropsIndex = Convert.ToUInt32(xAttribute.Value, new System.Globalization.CultureInfo("en-US"));
						}
						break;
					default:
						_UnknownAttributes.Add(xAttribute);
						break;
				}
			}

			foreach(XElement xElement in rootNode.Elements())
			{
				switch(xElement.Name.LocalName)
				{
					case "CP2DeviceProps":
					case "CP2DeviceProps_CP2DeviceProps":
                        resultfromxml = base.FromXml(xElement, "", isCopy, sendNotifications);
						if(!resultfromxml)
							return resultfromxml;
						break;
					case "Outputs":
					case "Outputs_Output":
						// Picks the slot from the child's XmlArrayIndex attribute. For example,
						// XmlArrayIndex="3" loads into Outputs[3]. A missing attribute or an index
						// of 12 or more throws, and the exception leaves this method, since it
						// catches nothing.
						timp012devicepropsIndex = Convert.ToUInt32(xElement.Attributes("XmlArrayIndex").FirstOrDefault().Value, new System.Globalization.CultureInfo("en-US"));
						resultfromxml = Outputs[timp012devicepropsIndex].FromXml(xElement, "", isCopy, sendNotifications);
						if(!resultfromxml)
							return resultfromxml;
						break;
					case "VirtualReferences":
					case "VirtualReferences_VirtualReference":
						// Same slot selection as for outputs, with indices 0 to 27.
						timp012devicepropsIndex = Convert.ToUInt32(xElement.Attributes("XmlArrayIndex").FirstOrDefault().Value, new System.Globalization.CultureInfo("en-US"));
						resultfromxml = VirtualReferences[timp012devicepropsIndex].FromXml(xElement, "", isCopy, sendNotifications);
						if(!resultfromxml)
							return resultfromxml;
						break;
					default:
						_UnknownNodes.Add(xElement);
						break;
				}
			}
            // When the load ran with notifications off, this turns _SendNotification back on and
            // raises one change event for the whole object.
            if(!sendNotifications)
            {
                _SendNotification = true;
                OnPropertyChanged("CTimp012DeviceProps");
            }
            return resultfromxml;
		}

		/// <summary>
		/// Clears this object's kept unknown attributes and elements, then each child's, so the
		/// next ToXml writes only recognised data.
		/// </summary>
		public override void ClearExtraNodes()
		{
			_UnknownNodes.Clear();
			_UnknownAttributes.Clear();
			
			Outputs[0].ClearExtraNodes();
			Outputs[1].ClearExtraNodes();
			Outputs[2].ClearExtraNodes();
			Outputs[3].ClearExtraNodes();
			Outputs[4].ClearExtraNodes();
			Outputs[5].ClearExtraNodes();
			Outputs[6].ClearExtraNodes();
			Outputs[7].ClearExtraNodes();
			Outputs[8].ClearExtraNodes();
			Outputs[9].ClearExtraNodes();
			Outputs[10].ClearExtraNodes();
			Outputs[11].ClearExtraNodes();
			VirtualReferences[0].ClearExtraNodes();
			VirtualReferences[1].ClearExtraNodes();
			VirtualReferences[2].ClearExtraNodes();
			VirtualReferences[3].ClearExtraNodes();
			VirtualReferences[4].ClearExtraNodes();
			VirtualReferences[5].ClearExtraNodes();
			VirtualReferences[6].ClearExtraNodes();
			VirtualReferences[7].ClearExtraNodes();
			VirtualReferences[8].ClearExtraNodes();
			VirtualReferences[9].ClearExtraNodes();
			VirtualReferences[10].ClearExtraNodes();
			VirtualReferences[11].ClearExtraNodes();
			VirtualReferences[12].ClearExtraNodes();
			VirtualReferences[13].ClearExtraNodes();
			VirtualReferences[14].ClearExtraNodes();
			VirtualReferences[15].ClearExtraNodes();
			VirtualReferences[16].ClearExtraNodes();
			VirtualReferences[17].ClearExtraNodes();
			VirtualReferences[18].ClearExtraNodes();
			VirtualReferences[19].ClearExtraNodes();
			VirtualReferences[20].ClearExtraNodes();
			VirtualReferences[21].ClearExtraNodes();
			VirtualReferences[22].ClearExtraNodes();
			VirtualReferences[23].ClearExtraNodes();
			VirtualReferences[24].ClearExtraNodes();
			VirtualReferences[25].ClearExtraNodes();
			VirtualReferences[26].ClearExtraNodes();
			VirtualReferences[27].ClearExtraNodes();
		}
		#endregion

		#region helper methods
		/// <summary>
		/// Returns false for null or for an array whose length differs from 12. Otherwise it
		/// compares slot by slot and stops at the first difference. For example, an array that
		/// differs only at slot 5 fails on the sixth comparison.
		/// </summary>
		public bool OutputsEquals(COutput[] other)
		{
			bool resultequals = true;
			if(other == null || Outputs.Length != other.Length)
				return false;

			for(int i = 0; i < other.Length; ++i)
			{
				resultequals = Outputs[i].Equals(other[i]);
				if(!resultequals)
					break;
			}

			return resultequals;
		}

		/// <summary>
		/// Same rules as OutputsEquals, against the twenty-eight virtual reference slots.
		/// </summary>
		public bool VirtualReferencesEquals(CVirtualReference[] other)
		{
			bool resultequals = true;
			if(other == null || VirtualReferences.Length != other.Length)
				return false;

			for(int i = 0; i < other.Length; ++i)
			{
				resultequals = VirtualReferences[i].Equals(other[i]);
				if(!resultequals)
					break;
			}
			
			return resultequals;
		}
		#endregion

		#region extensions
		/// <summary>
		/// Reached from GetObject once the request is known to lie below this object. The base gets
		/// the first chance, then each output, then each virtual reference, and the first match
		/// wins. The result is null when nothing matches.
		/// </summary>
		protected override CBaseObject GetObjectFromChild(CLocationID locationid)
		{
			// null 1st test, need to check against parent
			CBaseObject outputbaseobject = null;
			
			outputbaseobject = base.GetObjectFromChild(locationid);
			if(outputbaseobject != null)
				return outputbaseobject;

			if(outputbaseobject == null)
			{
				for(int i = 0; i < _Outputs.Length; ++i)
				{
					outputbaseobject = Outputs[i].GetObject(locationid);
					
					if(outputbaseobject != null)
						break;
				}
			}

			if(outputbaseobject == null)
			{
				for(int i = 0; i < _VirtualReferences.Length; ++i)
				{
					outputbaseobject = VirtualReferences[i].GetObject(locationid);
					
					if(outputbaseobject != null)
						break;
				}
			}

			return outputbaseobject;
		}

		/// <summary>
		/// Same search order as GetObjectFromChild, but it uses the children's room lookups.
		/// </summary>
		protected override object GetRoomObjectFromChild(CLocationID roomlocationid)
		{
			object outputbaseobject = null;

			outputbaseobject = base.GetRoomObjectFromChild(roomlocationid);
			if(outputbaseobject != null)
				return outputbaseobject;
			
			if(outputbaseobject == null)
			{
				for(int i = 0; i < _Outputs.Length; ++i)
				{
					outputbaseobject = Outputs[i].GetRoomObject(roomlocationid);
					
					if(outputbaseobject != null)
						break;
				}
			}

			if(outputbaseobject == null)
			{
				for(int i = 0; i < _VirtualReferences.Length; ++i)
				{
					outputbaseobject = VirtualReferences[i].GetRoomObject(roomlocationid);
					
					if(outputbaseobject != null)
						break;
				}
			}
			
			return outputbaseobject;
		}
		#endregion

		#region implicit cast methods
		/// <summary>
		/// Only the base-class part is copied from the source. Every output and virtual reference
		/// keeps the defaults set up by this().
		/// </summary>
		public CTimp012DeviceProps(CCP2DeviceProps ccp2DeviceProps) : this()
		{
			base.SetValues(ccp2DeviceProps);
		}
		#endregion
	}
}
