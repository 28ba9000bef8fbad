/*
 * Holds the settings of a device made of one beam-forming microphone and two speaker outputs, plus
 * read-only serial number and version strings, and makes each part reachable by path. A
 * CLocationID path is an array of CIDNode entries. SetLocationNodes and SetStackLocationNodes
 * build this object's path by appending its own node, then push the path down to the children.
 * GetObject, GetStackObject and GetRoomObject follow such paths to a target, and the Get/Set*Value
 * methods then read or write that target by numeric property ID. SetValues, Equals, ToXml and
 * ClearExtraNodes handle the same fixed members, reaching the speaker array directly at slots 0
 * and 1.
 */
using System;
using System.Xml.Linq;
using System.Collections.Specialized;  // for BitVector32
using System.Linq;

namespace WeldeNor
{

	public partial class CCTKBeamForm2DeviceProps : CBaseObject, System.ComponentModel.INotifyPropertyChanged, WeldeNor.IDeviceProps, WeldeNor.IBaseDeviceProps, WeldeNor.IPlinkDeviceProps, WeldeNor.IDeviceNameProps
	{

		#region Constructors
		/// <summary>
		/// Builds an instance holding default values. The speaker array field starts as two null
		/// slots, so both slots are filled before SetDefaultValues resets them.
		/// </summary>
		public CCTKBeamForm2DeviceProps()
		{
			// set the default values
			this.SerialNumber = string.Empty;
			this.Version = string.Empty;
			this._CTKSpeakerOutput[0] = new CCTKSpeakerOutput();
			this._CTKSpeakerOutput[1] = new CCTKSpeakerOutput();
			SetDefaultValues();

			ExtInitializer();  // method is defined in custom partial file to make it easier to handcode
		} // end default constructor

		/// <summary>
		/// The copy runs the default constructor first, so it starts with two default speaker
		/// slots. SetValues then copies the source's values into this object's own child objects
		/// instead of taking over the source's references. ExtInitializer runs twice on this path,
		/// once through this() and once here; its body in the partial file is empty.
		/// </summary>
		public CCTKBeamForm2DeviceProps(CCTKBeamForm2DeviceProps ctkbeamform2deviceprops) : this()
		{
			SetValues(ctkbeamform2deviceprops);

			ExtInitializer();  // method is defined in custom partial file to make it easier to handcode
		}

		/// <summary>
		/// Writes the newly defaulted object into rootNode as a child element through ToXml;
		/// nothing is read from rootNode.
		/// </summary>
		public CCTKBeamForm2DeviceProps(ref XElement rootNode, string name = "") : this()
		{
			ToXml(ref rootNode, name);
		}

		/// <summary>
		/// This type tag is also written as the Type of the CIDNode that SetLocationNodes and
		/// SetStackLocationNodes append for this object.
		/// </summary>
		public override Constants.EDataType DataType { get {return Constants.EDataType.CTKBeamForm2DeviceProps;} }
		#endregion Constructors

		#region Properties
		protected string _SerialNumber;
		/// <summary>
		/// A value equal to the current one returns at once. A value that fails
		/// IsValidSerialNumber, because it is null or longer than 20 characters, is not stored.
		/// </summary>
		public virtual string SerialNumber
		{
			get { return this._SerialNumber; }
			set {
				if (value == _SerialNumber) 
				{
					return;
				}
				string temp = value;
				if (IsValidSerialNumber(temp))
				{
					this._SerialNumber = temp;
				}
				OnPropertyChanged("SerialNumber");
			} // end of set
		}
		/// <summary>
		/// Static metadata for SerialNumber. The maximum of 20 matches the length limit in
		/// IsValidSerialNumber, and PropertyID 108 is the case label used by every Get/Set*Value
		/// switch below.
		/// </summary>
		public static uint SerialNumberMax { get {return (byte)20;} }
		public static uint SerialNumberMin { get {return (byte)0;} }
		public static string SerialNumberDefault { get {return "";} }
		public static uint SerialNumberIncrement { get {return (byte)1;} }
		public static byte SerialNumberPrecision { get {return (byte)1;} }
		public static bool SerialNumberReadOnly { get {return true;} }
		public static uint SerialNumberArrayCount { get {return (byte)0;} }
		public static string SerialNumberDescription { get {return "SerialNumber returns the serial number of the object.";} }
		public static uint SerialNumberPropertyID { get {return 108;} }


		protected string _Version;
		/// <summary>
		/// Follows the same rules as SerialNumber: equal values are ignored, and values that are
		/// null or longer than 20 characters are not stored.
		/// </summary>
		public virtual string Version
		{
			get { return this._Version; }
			set {
				if (value == _Version) 
				{
					return;
				}
				string temp = value;
				if (IsValidVersion(temp))
				{
					this._Version = temp;
				}
				OnPropertyChanged("Version");
			} // end of set
		}
		/// <summary>
		/// Static metadata for Version. PropertyID 166 is the second case label handled in the
		/// value switches.
		/// </summary>
		public static uint VersionMax { get {return (byte)20;} }
		public static uint VersionMin { get {return (byte)0;} }
		public static string VersionDefault { get {return "";} }
		public static uint VersionIncrement { get {return (byte)1;} }
		public static byte VersionPrecision { get {return (byte)1;} }
		public static bool VersionReadOnly { get {return true;} }
		public static uint VersionArrayCount { get {return (byte)0;} }
		public static string VersionDescription { get {return "Version will hold a version number in the form of 0xAABBCCDD which will be the string version of \'AA.BB.CC.DD\'";} }
		public static uint VersionPropertyID { get {return 166;} }

		/// <summary>
		/// This path addresses the object in the main tree. SetLocationNodes fills it, and
		/// GetObject, SetObject and RemoveObjectAndChildren match against it. The setter stores
		/// whatever reference it is given.
		/// </summary>
		protected CLocationID _LocationID = new CLocationID();
		public CLocationID LocationID { 
			get { return this._LocationID; } 
			set
			{
				this._LocationID = value;
				OnPropertyChanged("LocationID");
			}
		}

		/// <summary>
		/// This separate path addresses the object in the stack tree. SetStackLocationNodes builds
		/// it, and GetStackObject and SetStackObject match it exactly.
		/// </summary>
		protected CLocationID _StackLocationID = new CLocationID();
		public CLocationID StackLocationID { 
			get { return this._StackLocationID; } 
			set
			{
				this._StackLocationID = value;
				OnPropertyChanged("StackLocationID");
			}
		}

		/// <summary>
		/// This child is searched first in every lookup over the children. RemoveObjectAndChildren
		/// swaps it for a new default instance when its LocationID matches.
		/// </summary>
		protected CCTKBeamFormingMicrophone _CTKBeamFormingMicrophone = new CCTKBeamFormingMicrophone();
		public CCTKBeamFormingMicrophone CTKBeamFormingMicrophone { 
			get { return this._CTKBeamFormingMicrophone; } 
			set
			{
				this._CTKBeamFormingMicrophone = value;
				OnPropertyChanged("CTKBeamFormingMicrophone");
			}
		}

		/// <summary>
		/// A fixed two-slot array. Slots 0 and 1 are indexed directly by SetValues, Equals, ToXml
		/// and ClearExtraNodes, so both slots are expected to hold objects.
		/// </summary>
		protected CCTKSpeakerOutput[] _CTKSpeakerOutput = new CCTKSpeakerOutput[2];
		public CCTKSpeakerOutput[] CTKSpeakerOutput { 
			get { return this._CTKSpeakerOutput; } 
			set
			{
				if (value == null)
				{
					return;
				}
				// create a new array object in case the array lengths are different
				this._CTKSpeakerOutput = new CCTKSpeakerOutput[this._CTKSpeakerOutput.Length];
				// CopyTo copies references, so the elements passed in become this object's
				// children. The new array keeps the old length of 2. A longer value makes CopyTo
				// throw ArgumentException, and a shorter value leaves the trailing slots null.
				value.CopyTo(this._CTKSpeakerOutput, 0);
				OnPropertyChanged("CTKSpeakerOutput");
			}
		}
		#endregion Properties

		#region Public Methods
		/// <summary>
		/// Resets the children in place instead of replacing them. Any missing speaker slot is
		/// recreated, and ObjectIndex is set to 0 and 1 so that each output's index matches its
		/// slot. That index later becomes the ObjectID in the output's own path node.
		/// </summary>
		public override void SetDefaultValues()
		{
			base.SetDefaultValues();
			this.SerialNumber = "";
			this.Version = "";
			this.LocationID.SetDefaultValues();
			this.StackLocationID.SetDefaultValues();
			this.CTKBeamFormingMicrophone.SetDefaultValues();
			if(this._CTKSpeakerOutput[0] == null)
				this._CTKSpeakerOutput[0] = new CCTKSpeakerOutput();
			this._CTKSpeakerOutput[0].SetDefaultValues();
			this._CTKSpeakerOutput[0].ObjectIndex = 0;
			if(this._CTKSpeakerOutput[1] == null)
				this._CTKSpeakerOutput[1] = new CCTKSpeakerOutput();
			this._CTKSpeakerOutput[1].SetDefaultValues();
			this._CTKSpeakerOutput[1].ObjectIndex = 1;
		} // end of SetDefaultValues()

		/// <summary>
		/// Returns without changes when obj is null or is not this type. Values are copied into the
		/// existing children, so each child object keeps its identity.
		/// </summary>
		public override void SetValues(CBaseObject obj)
		{
			if(obj == null)	return;
			CCTKBeamForm2DeviceProps ctkbeamform2deviceprops = obj as CCTKBeamForm2DeviceProps;
			if(ctkbeamform2deviceprops == null) return;
			base.SetValues(ctkbeamform2deviceprops);
			this.SerialNumber = ctkbeamform2deviceprops.SerialNumber;
			this.Version = ctkbeamform2deviceprops.Version;
			this.LocationID.SetValues(ctkbeamform2deviceprops.LocationID);
			this.StackLocationID.SetValues(ctkbeamform2deviceprops.StackLocationID);
			this.CTKBeamFormingMicrophone.SetValues(ctkbeamform2deviceprops.CTKBeamFormingMicrophone);
			this.CTKSpeakerOutput[0].SetValues(ctkbeamform2deviceprops.CTKSpeakerOutput[0]);
			this.CTKSpeakerOutput[1].SetValues(ctkbeamform2deviceprops.CTKSpeakerOutput[1]);
		}

		/// <summary>
		/// Compares the base state first, then each member in order, and stops at the first
		/// difference.
		/// </summary>
		public override bool Equals(object other)
		{
			bool ret = true;
			var otherObj = other as CCTKBeamForm2DeviceProps;
			if(otherObj == null || !base.Equals(other))
				return false;
			if(this.SerialNumber != otherObj.SerialNumber) return false;
			if(this.Version != otherObj.Version) return false;
			if(!this.LocationID.Equals(otherObj.LocationID))
				return false;
			if(!this.StackLocationID.Equals(otherObj.StackLocationID))
				return false;
			if(!this.CTKBeamFormingMicrophone.Equals(otherObj.CTKBeamFormingMicrophone))
				return false;
			if(!this.CTKSpeakerOutput[0].Equals(otherObj.CTKSpeakerOutput[0]))
					return false;
			if(!this.CTKSpeakerOutput[1].Equals(otherObj.CTKSpeakerOutput[1]))
					return false;
			return ret;
		} // end of Equals()

		/// <summary>
		/// Uses only the base hash; none of the members compared in Equals take part in it.
		/// </summary>
		public override int GetHashCode()
		{
			return base.GetHashCode();
		} // end of GetHashCode()

		public override bool IsValid()
		{
			bool ret = true;
			ret = base.IsValid() || IsValidSerialNumber(this.SerialNumber) || IsValidVersion(this.Version);
			return ret;
		} // end of isValid()

		/// <summary>
		/// Builds this object's path from the parent nodes plus one node {ObjectID = ObjectIndex,
		/// Type = this type tag}. For example, a parent path of 2 nodes with ObjectIndex 0 gives a
		/// 3-node LocationID whose last node is (0, tag). When addNode is false, the current
		/// LocationID is kept and only passed down to the children.
		/// </summary>
		public virtual void SetLocationNodes(CIDNode[] nodes, bool addNode = true)
		{
			if (nodes == null)
				return;
			if(addNode)
			{
				CIDNode node = new CIDNode(){ObjectID=this.ObjectIndex, Type=(uint)Constants.EDataType.CTKBeamForm2DeviceProps};
				CIDNode[] objIDNodes = new CIDNode[nodes.Length+1];
				for( int i=0; i < nodes.Length; i++)
				{
					objIDNodes[i] = nodes[i];
				}
				objIDNodes[objIDNodes.Length-1] = node;
				LocationID.IDNode = objIDNodes;
			}
CTKBeamFormingMicrophone.SetLocationNodes(LocationID.IDNode);
foreach(var obj in _CTKSpeakerOutput)
{
	obj.SetLocationNodes(LocationID.IDNode);
}
		}

		/// <summary>
		/// Matches by prefix. The query must be at least as long as this path, and this path's
		/// nodes must equal its leading nodes. For this path [A,B], the query [A,B] returns this,
		/// [A,B,C] is passed to GetObjectFromChild, and [A,X] or [A] returns null.
		/// </summary>
		public override CBaseObject GetObject(CLocationID locationid)
		{
			CBaseObject ret = null;
			if(locationid == null)  return ret;

			CLocationID tempLocationID = this.LocationID;
			if(tempLocationID.IDNode.Length <= locationid.IDNode.Length)
			{
				bool found = true;
				for(ushort i=0; i < tempLocationID.IDNode.Length; i++)
				{
					if(!tempLocationID.IDNode[i].Equals(locationid.IDNode[i]))
					{
						found = false;
						break;
					}
				}
				if(found)
				{
					if(locationid.IDNode.Length > tempLocationID.IDNode.Length)
					{
						ret = GetObjectFromChild(locationid);
					}
					else
					{
						ret = this;
					}
				} // end if(found)
			} // end if(tempLocationID.IDNode.Length <= locationid.IDNode.Length)
			return ret;
		} // end GetObject(CLocationID locationid)

		/// <summary>
		/// An exact LocationID match copies obj into this object; otherwise the GetObject target
		/// receives the copy. The return value shows whether a target was found, not whether
		/// SetValues accepted obj, which it silently ignores when obj is the wrong type.
		/// </summary>
		public override bool SetObject(CLocationID locationid, CBaseObject obj)
		{
			bool found = false;
			if(locationid == null)
				return false;
			if(this.LocationID.Equals(locationid))
			{
				// we found the object
				this.SetValues(obj);
				found = true;
			}
			else
			{
				CBaseObject tempObj = GetObject(locationid);
				if(tempObj != null)
				{
					// we found the object
					tempObj.SetValues(obj);
					found = true;
				}
			}
			return found;
		}

		public override bool SetRoomObject(CLocationID roomlocationid, CBaseObject obj)
		{
			bool found = false;
			if(roomlocationid == null)  return false;
			return found;
		} // end SetRoomObject(CLocationID roomlocationid, CBaseObject obj)


		/// <summary>
		/// Resolves the target by path. If the target is this type, property IDs 108 and 166 read
		/// this object's own fields and any other ID returns null. Any other target gets the call
		/// through dynamic dispatch, resolved at runtime, with the same path and ID.
		/// </summary>
		public override object GetValue(CLocationID locationid, uint propertyid)
		{
			object ret = null;
			dynamic tempObj = this.GetObject(locationid);
			if(tempObj != null)
			{
				if(tempObj is CCTKBeamForm2DeviceProps)
				{
					switch (propertyid)
					{
					case 108: // SerialNumber
						ret = this.SerialNumber;
						break;
					case 166: // Version
						ret = this.Version;
						break;
					} // end of switch(propertyid)
				}
				else
				{
					ret = tempObj.GetValue(locationid, propertyid);
				}
			}
			return ret;
		} // end of GetValue()

		/// <summary>
		/// Works like GetValue but resolves the target with GetRoomObject, which searches only the
		/// children and never returns this object.
		/// </summary>
		public override object GetRoomValue(CLocationID roomlocationid, uint propertyid)
		{
			object ret = null;
			dynamic tempObj = this.GetRoomObject(roomlocationid);
			if(tempObj != null)
			{
				if(tempObj is CCTKBeamForm2DeviceProps)
				{
					switch (propertyid)
					{
					case 108: // SerialNumber
						ret = this.SerialNumber;
						break;
					case 166: // Version
						ret = this.Version;
						break;
					} // end of switch(propertyid)
				}
				else
				{
					ret = tempObj.GetRoomValue(roomlocationid, propertyid);
				}
			}
			return ret;
		} // end of GetRoomValue()

		/// <summary>
		/// Works like GetValue but resolves the target with GetStackObject, which compares against
		/// StackLocationID.
		/// </summary>
		public override object GetStackValue(CLocationID stacklocationid, uint propertyid)
		{
			object ret = null;
			dynamic tempObj = this.GetStackObject(stacklocationid);
			if(tempObj != null)
			{
				if(tempObj is CCTKBeamForm2DeviceProps)
				{
					switch (propertyid)
					{
					case 108: // SerialNumber
						ret = this.SerialNumber;
						break;
					case 166: // Version
						ret = this.Version;
						break;
					} // end of switch(propertyid)
				}
				else
				{
					ret = tempObj.GetStackValue(stacklocationid, propertyid);
				}
			}
			return ret;
		} // end GetStackValue(CLocationID stacklocationid, uint propertyid)

		/// <summary>
		/// The value is converted to a string with en-US culture before it is assigned. Property
		/// IDs other than 108 and 166 go to base.SetValue. Cases 108 and 166 return true even when
		/// the setter keeps the old value, so a 21-character serial leaves SerialNumber unchanged
		/// and still reports true.
		/// </summary>
		public override bool SetValue(CLocationID locationid, uint propertyid, object value)
		{
			bool ret = false;
			dynamic tempObj = this.GetObject(locationid);
			if(tempObj != null)
			{
				if(tempObj is CCTKBeamForm2DeviceProps)
				{
					switch (propertyid)
					{
					case 108:
						this.SerialNumber = Convert.ToString(value, System.Globalization.CultureInfo.CreateSpecificCulture("en-US"));
						ret = true;
						break;
					case 166:
						this.Version = Convert.ToString(value, System.Globalization.CultureInfo.CreateSpecificCulture("en-US"));
						ret = true;
						break;
					default:
						ret = base.SetValue(locationid, propertyid, value);
						break;
					}  // end of switch (propertyid)
				}
				else
				{
					ret = tempObj.SetValue(locationid, propertyid, value);
				}
			}
			return ret;
		} // end of SetValue()

		/// <summary>
		/// Has the same switch and return rules as SetValue, with the target found by
		/// GetRoomObject.
		/// </summary>
		public override bool SetRoomValue(CLocationID roomlocationid, uint propertyid, object value)
		{
			bool ret = false;
			dynamic tempObj = this.GetRoomObject(roomlocationid);
			if(tempObj != null)
			{
				if(tempObj is CCTKBeamForm2DeviceProps)
				{
					switch (propertyid)
					{
					case 108:
						this.SerialNumber = Convert.ToString(value, System.Globalization.CultureInfo.CreateSpecificCulture("en-US"));
						ret = true;
						break;
					case 166:
						this.Version = Convert.ToString(value, System.Globalization.CultureInfo.CreateSpecificCulture("en-US"));
						ret = true;
						break;
					default:
						ret = base.SetRoomValue(roomlocationid, propertyid, value);
						break;
					}  // end of switch (propertyid)
				}
				else
				{
					ret = tempObj.SetRoomValue(roomlocationid, propertyid, value);
				}
			}
			return ret;
		} // end of SetRoomValue()

		/// <summary>
		/// Has the same switch and return rules as SetValue, with the target found by
		/// GetStackObject.
		/// </summary>
		public override bool SetStackValue(CLocationID stacklocationid, uint propertyid, object value)
		{
			bool ret = false;
			dynamic tempObj = this.GetStackObject(stacklocationid);
			if(tempObj != null)
			{
				if(tempObj is CCTKBeamForm2DeviceProps)
				{
					switch (propertyid)
					{
					case 108:
						this.SerialNumber = Convert.ToString(value, System.Globalization.CultureInfo.CreateSpecificCulture("en-US"));
						ret = true;
						break;
					case 166:
						this.Version = Convert.ToString(value, System.Globalization.CultureInfo.CreateSpecificCulture("en-US"));
						ret = true;
						break;
					default:
						ret = base.SetStackValue(stacklocationid, propertyid, value);
						break;
					}  // end of switch (propertyid)
				}
				else
				{
					ret = tempObj.SetStackValue(stacklocationid, propertyid, value);
				}
			}
			return ret;
		} // end SetStackValue(CLocationID stacklocationid, uint propertyid, object value)

		/// <summary>
		/// Copies through the copy constructor, so the clone gets its own child objects that hold
		/// the same values.
		/// </summary>
		public override WeldeNor.CBaseObject Clone()
		{
			return new CCTKBeamForm2DeviceProps(this);
		} // end of Clone()

		/// <summary>
		/// Never matches this object itself. It asks the microphone first, then each speaker slot
		/// in order, and the first non-null result wins.
		/// </summary>
		public override CBaseObject GetRoomObject(CLocationID locationid) 
		{
			CBaseObject ret = null;
			if(ret == null) // we haven't found the object yet
			{ 
				ret = CTKBeamFormingMicrophone.GetRoomObject(locationid);
			}
			if(ret == null) // we haven't found the object yet
			{
				foreach(var obj in _CTKSpeakerOutput)
				{
					ret = obj.GetRoomObject(locationid);
					if(ret != null) // we found the object
						break;
				}
			}
			return ret;
		} // end GetRoomObject(CLocationID locationid) 

		// This returns true if the parentlocationid matches the beginning of the locationid and sets the object
		public override bool SetRoomObjectByParent(CLocationID parentlocationid, CBaseObject obj)
		{
			// A null obj returns false before any child is asked. Otherwise the microphone is
			// tried first, then the speaker slots in order, and the search stops at the first
			// child that reports success.
			bool ret = false;
			if(obj == null)  return false;
			if(!ret)
				ret = CTKBeamFormingMicrophone.SetRoomObjectByParent(parentlocationid, obj);
			if(!ret)
			{
				foreach(var o in _CTKSpeakerOutput)
				{
					ret = o.SetRoomObjectByParent(parentlocationid, obj);
					if(ret) // we found the object
						break;
				}	
			}
			return ret;
		} // end SetRoomObjectByParent(CLocationID parentlocationid, CBaseObject obj)
		

		/// <summary>
		/// Because of short-circuit ||, once any step returns true the remaining members are not
		/// asked. The speaker loop then exits on its first pass.
		/// </summary>
		public override bool RemoveRoomObject(CLocationID parentlocationid, CLocationID rmlocationid)
		{
			bool ret = false;
			ret = this.LocationID.RemoveRoomObject(parentlocationid, rmlocationid);
			ret = ret || this.StackLocationID.RemoveRoomObject(parentlocationid, rmlocationid);
			ret = ret || CTKBeamFormingMicrophone.RemoveRoomObject(parentlocationid, rmlocationid);
			foreach(var obj in _CTKSpeakerOutput)
			{
				ret = ret || obj.RemoveRoomObject(parentlocationid, rmlocationid);
				if(ret)
					break;
			}
			return ret;
		} // end of RemoveRoomObject()


		/// <summary>
		/// When addNode is true, only the last node of this object's LocationID is appended to the
		/// given path, so LocationID must already be non-empty. No room path is stored on this
		/// object. Speakers also receive addParentNode = true, and the microphone does not.
		/// </summary>
		public override void SetRoomLocationNodes(CIDNode[] nodes, bool addNode = true, bool addParentNode = false)
		{
			if (nodes == null)
				return;
			CIDNode[] tempnodes = nodes;
			if(addNode)
			{
				tempnodes = nodes.Append(LocationID.IDNode[LocationID.IDNode.Length-1]).ToArray();
			}
			CTKBeamFormingMicrophone.SetRoomLocationNodes( tempnodes, true );
			foreach(var obj in _CTKSpeakerOutput)
			{
				if(obj != null)
				{
					obj.SetRoomLocationNodes(tempnodes, true, true);
				}
			}
		} // end SetRoomLocationNodes(CIDNode[] nodes, bool addNode = true)

		/// <summary>
		/// Mirrors SetLocationNodes but writes StackLocationID. For example, a stack parent path of
		/// 1 node gives a 2-node StackLocationID, which is then passed to the microphone and to
		/// each non-null speaker slot.
		/// </summary>
		public override void SetStackLocationNodes(CIDNode[] nodes, bool addNode = true)
		{
			if (nodes == null)
				return;
			if(addNode)
			{
				CIDNode node = new CIDNode(){ObjectID=this.ObjectIndex, Type=(uint)Constants.EDataType.CTKBeamForm2DeviceProps};
				CIDNode[] objIDNodes = new CIDNode[nodes.Length+1];
				for( int i=0; i < nodes.Length; i++)
				{
					objIDNodes[i] = nodes[i];
				}
				objIDNodes[objIDNodes.Length-1] = node;
				StackLocationID.IDNode = objIDNodes;
			}
CTKBeamFormingMicrophone.SetStackLocationNodes(StackLocationID.IDNode);
foreach(var obj in _CTKSpeakerOutput)
{
	if(obj != null)
	{
		obj.SetStackLocationNodes(StackLocationID.IDNode);
	}
}
		} // end of SetStackLocationNodes()

		/// <summary>
		/// Matches this object only on exact equality with StackLocationID; there is no prefix
		/// check. Otherwise the children are searched in the same order as GetRoomObject.
		/// </summary>
		public override CBaseObject GetStackObject(CLocationID locationid)
		{
			CBaseObject ret = null;
			if(StackLocationID.Equals(locationid))  
				ret = this;
			else
			{
				if(ret == null) // we haven't found the object yet
				{ 
					ret = CTKBeamFormingMicrophone.GetStackObject(locationid);
				}
				if(ret == null) // we haven't found the object yet
				{
					foreach(var obj in _CTKSpeakerOutput)
					{
						ret = obj.GetStackObject(locationid);
						if(ret != null) // we found the object
							break;
					}
				}
			}
			return ret;
		} // end GetStackObject(CLocationID locationid)

		/// <summary>
		/// An exact StackLocationID match copies obj into this object; otherwise obj is copied into
		/// the first child that GetStackObject finds. Returns whether a target was found.
		/// </summary>
		public override bool SetStackObject(CLocationID stacklocationid, CBaseObject obj)
		{
			bool found = false;
			if(stacklocationid == null)
				return false;
			if (StackLocationID.Equals(stacklocationid))
			{
				// we found the object
				this.SetValues(obj);
				found = true;
			}
			else
			{
				CBaseObject tempObj = GetStackObject(stacklocationid);
				if(tempObj != null)
				{
					// we found the object
					tempObj.SetValues(obj);
					found = true;
				}
			}
			return found;
		} // end SetStackObject(CLocationID stacklocationid, CBaseObject obj)

		// This removes all the objects referenced by the parent object
		public override void RemoveObjectAndChildren(CLocationID locationid, bool exactMatch = false)
		{
			// A null path returns before anything is changed. Base removal runs first, then each
			// matching path or child of this object is replaced with a new, empty instance.
			if(locationid == null)  return;

			base.RemoveObjectAndChildren(locationid, exactMatch);
			if (this.LocationID.Equals(locationid))
			{
				// we found it
				this.LocationID = new CLocationID();
			}
			if (this.StackLocationID.Equals(locationid))
			{
				// we found it
				this.StackLocationID = new CLocationID();
			}
			if (this.CTKBeamFormingMicrophone.LocationID.Equals(locationid))
			{
				// we found it
				this.CTKBeamFormingMicrophone = new CCTKBeamFormingMicrophone();
			} // end if (this.CTKBeamFormingMicrophone.LocationID.Equals(locationid))
			else
			{
				// call remove for the child
				this.CTKBeamFormingMicrophone.RemoveObjectAndChildren(locationid, exactMatch);
			}
			bool updated = false;
			for(int i=0; i < this.CTKSpeakerOutput.Length; i++)
			{
				// A slot is cleared when its path equals the query exactly. Otherwise, the nodes
				// the two paths share are compared, up to the shorter length.
				if (this.CTKSpeakerOutput[i].LocationID.Equals(locationid))
				{
					// we found it
					CTKSpeakerOutput[i] = null;
					updated = true;
				}
				else
				{
					// first we need to determine if it even could contain the one we want to delete
					bool found = true;
					// For example, output [A,B,C] with query [A,B,C,D] compares 3 nodes. Query
					// [A,B] compares 2 nodes, so a shorter query that is a prefix of the output
					// also counts as found. An empty query compares 0 nodes and leaves found true.
					for(int count = Math.Min(this.CTKSpeakerOutput[i].LocationID.IDNode.Length, locationid.IDNode.Length), j=0; j < count; j++)
					{
						if(!this.CTKSpeakerOutput[i].LocationID.IDNode[j].Equals(locationid.IDNode[j]))
						{
							found = false;
							break;
						}
					}
					// When exactMatch is false, any slot that shares the prefix is cleared as a
					// whole. When exactMatch is true, or the prefix differs, the output is asked
					// to remove matching descendants itself.
					if(found && !exactMatch)
					{
						// This one is the parent of the one we need to delete
						CTKSpeakerOutput[i] = null;
						updated = true;
					}
					else
					{
						// the item might be in this collection so call the method
						this.CTKSpeakerOutput[i].RemoveObjectAndChildren(locationid, exactMatch);
					}
				} // end else
			} // end for(int i=0; i < this.CTKSpeakerOutput.Length; i++)
			if(updated)
			{
				// The two slots are indexed directly elsewhere, so a removed output's slot gets a
				// fresh default output with that slot's index and this device's path.
				for(int i=0; i < this._CTKSpeakerOutput.Length; i++)
				{
					if(this._CTKSpeakerOutput[i] == null)
					{
						this._CTKSpeakerOutput[i] = new CCTKSpeakerOutput() { ObjectIndex = (uint)i };
						// The new output receives only the main LocationID path. Its stack path is
						// not set here.
						this._CTKSpeakerOutput[i].SetLocationNodes(LocationID.IDNode);
					}
				}
				// Raised once after every empty slot has been refilled, not once per removed
				// output.
				OnPropertyChanged("CTKSpeakerOutput");
			}
		} // end RemoveObjectAndChildren()

		/// <summary>
		/// Sets a member by its name. A wrong object type makes the cast throw
		/// InvalidCastException, and unknown names go to the base class. Path and microphone
		/// objects are assigned by reference. CTKSpeakerOutput goes through its setter, which
		/// copies the elements into a new two-slot array.
		/// </summary>
		public override bool SetObjectProperty(string name, object obj)
		{
			bool ret = true;
			switch(name)
			{
			case "SerialNumber":
				SerialNumber = (string)obj;
				break;
			case "Version":
				Version = (string)obj;
				break;
			case "LocationID":
				this.LocationID = (CLocationID)obj;
				break;
			case "StackLocationID":
				this.StackLocationID = (CLocationID)obj;
				break;
			case "CTKBeamFormingMicrophone":
				this.CTKBeamFormingMicrophone = (CCTKBeamFormingMicrophone)obj;
				break;
			case "CTKSpeakerOutput":
				this.CTKSpeakerOutput = (CCTKSpeakerOutput[])obj;
				break;
			default:
				ret = base.SetObjectProperty(name, obj);
				break;
			}
			return ret;
		} // end SetObjectProperty(string name, object obj)

		/// <summary>
		/// Returns the live member objects, not copies, so changes made through the result affect
		/// this object.
		/// </summary>
		public override object GetObjectProperty(string name)
		{
			switch(name)
			{
			case "SerialNumber":
				return SerialNumber;
			case "Version":
				return Version;
			case "LocationID":
				return this.LocationID;
			case "StackLocationID":
				return this.StackLocationID;
			case "CTKBeamFormingMicrophone":
				return this.CTKBeamFormingMicrophone;
			case "CTKSpeakerOutput":
				return this.CTKSpeakerOutput;
			default:
				return base.GetObjectProperty(name);
			}
		} // end GetObjectProperty(string name)


		/// <summary>
		/// The element name is "CTKBeamForm2DeviceProps", or name + "_CTKBeamForm2DeviceProps", so
		/// "Dev" gives "Dev_CTKBeamForm2DeviceProps". The element is attached to rootNode only
		/// after every member has been written, so a failing child leaves rootNode unchanged.
		/// </summary>
		public override bool ToXml(ref XElement rootNode, string name = "", uint index = 0)
		{
			if(rootNode == null)
				return false;
			bool ret;
			try
			{
				XElement xformObjectListNode = new XElement(String.IsNullOrEmpty(name)?"CTKBeamForm2DeviceProps":name + "_CTKBeamForm2DeviceProps");
				xformObjectListNode.SetAttributeValue("XmlArrayIndex", Convert.ToString(index, System.Globalization.CultureInfo.CreateSpecificCulture("en-US")));
				ret = base.ToXml(ref xformObjectListNode);
				if(!ret) return ret;
				xformObjectListNode.SetAttributeValue("SerialNumber", SerialNumber.ToString(System.Globalization.CultureInfo.CreateSpecificCulture("en-US")));
				xformObjectListNode.SetAttributeValue("Version", Version.ToString(System.Globalization.CultureInfo.CreateSpecificCulture("en-US")));
				// Writes back the attributes that FromXml did not recognise, so unknown data
				// survives a read-then-write cycle.
				foreach(var attr in _UnknownAttributes)
				{
					xformObjectListNode.SetAttributeValue(attr.Name, attr.Value);
				}
				if(this.LocationID != null)
				{
					ret = this.LocationID.ToXml(ref xformObjectListNode, "LocationID");
					if(!ret) return ret;
				}
				if(this.StackLocationID != null)
				{
					ret = this.StackLocationID.ToXml(ref xformObjectListNode, "StackLocationID");
					if(!ret) return ret;
				}
				if(this.CTKBeamFormingMicrophone != null)
				{
					ret = this.CTKBeamFormingMicrophone.ToXml(ref xformObjectListNode, "CTKBeamFormingMicrophone");
					if(!ret) return ret;
				}
				if(this.CTKSpeakerOutput[0] != null)
				{
					// The array index passed here becomes the speaker element's XmlArrayIndex,
					// which FromXml uses to choose the slot.
					ret = this.CTKSpeakerOutput[0].ToXml(ref xformObjectListNode, "CTKSpeakerOutput", 0);
					if(!ret) return ret;
				}
				if(this.CTKSpeakerOutput[1] != null)
				{
					ret = this.CTKSpeakerOutput[1].ToXml(ref xformObjectListNode, "CTKSpeakerOutput", 1);
					if(!ret) return ret;
				}
				foreach(var node in _UnknownNodes)
					xformObjectListNode.Add(node);
				rootNode.Add(xformObjectListNode);
			}
			catch(ArgumentException)
			{
				// An ArgumentException thrown while building the element, for example from an
				// invalid name, is reported as false.
				ret = false;
			}
			return ret;
		}

		/// <summary>
		/// Reads attributes first, then child elements. Attributes and elements that are not
		/// recognised are kept in the unknown lists for ToXml. While sendNotifications is false,
		/// _SendNotification is off, and at the end one notification named after the class is
		/// raised.
		/// </summary>
		public override bool FromXml(XElement rootNode, string name = "", bool isCopy = false, bool sendNotifications = true)
		{
			bool ret = true;
			Constants.InitPropertyTypeMapping();
			if(rootNode == null) return false;
			uint tempIndex = 0;
			_UnknownAttributes.Clear();  // potentially storing unknown attributes in this list
			_UnknownNodes.Clear();  // potentially storing unknown nodes in this list

			if (!sendNotifications)  // this flag may be overwritten in previous calls if isCopy==true
			{
				this._SendNotification = false;
			}

			foreach(XAttribute attribute in rootNode.Attributes()) 
			{
				switch(attribute.Name.LocalName)
				{
				case "SerialNumber":  // SerialNumber
					// Blank or whitespace values are skipped, so the current value stays as it is.
					if(!string.IsNullOrEmpty(attribute.Value) && !string.IsNullOrWhiteSpace(attribute.Value))
					{
						this.SerialNumber = Convert.ToString(attribute.Value, System.Globalization.CultureInfo.CreateSpecificCulture("en-US"));
					}
					break;
				case "Version":  // Version
					if(!string.IsNullOrEmpty(attribute.Value) && !string.IsNullOrWhiteSpace(attribute.Value))
					{
						this.Version = Convert.ToString(attribute.Value, System.Globalization.CultureInfo.CreateSpecificCulture("en-US"));
					}
					break;
				case "XmlArrayIndex":
					if(!string.IsNullOrEmpty(attribute.Value) && !string.IsNullOrWhiteSpace(attribute.Value))
					{
						tempIndex = Convert.ToUInt32(attribute.Value, System.Globalization.CultureInfo.CreateSpecificCulture("en-US"));
					}
					break;
				default:
					_UnknownAttributes.Add(attribute);
					break;
				} // end of switch statement
			} // end of foreach loop

			foreach(XElement element in rootNode.Elements()) 
			{
				switch(element.Name.LocalName)
				{
				case "BaseObject":
				case "BaseObject_BaseObject":
					ret = base.FromXml(element, "", isCopy, sendNotifications);
					if(!ret) return ret;
					break;
				case "LocationID":
				case "LocationID_LocationID":
					if(!isCopy) // we want to keep the original locations
					{
					ret = this.LocationID.FromXml(element, "", isCopy, sendNotifications);
					if(!ret) return ret;
					}
					break;
				case "StackLocationID":
				case "StackLocationID_LocationID":
					// Unlike LocationID, the stack path is read even when isCopy is true.
					ret = this.StackLocationID.FromXml(element, "", isCopy, sendNotifications);
					if(!ret) return ret;
					break;
				case "CTKBeamFormingMicrophone":
				case "CTKBeamFormingMicrophone_CTKBeamFormingMicrophone":
					ret = this.CTKBeamFormingMicrophone.FromXml(element, "", isCopy, sendNotifications);
					if(!ret) return ret;
					break;
				case "CTKSpeakerOutput":
				case "CTKSpeakerOutput_CTKSpeakerOutput":
					// The element needs an XmlArrayIndex attribute of 0 or 1. Without the
					// attribute, Value is read from null and throws. A larger index is outside the
					// two-slot array and also throws.
					tempIndex = Convert.ToUInt32(element.Attributes("XmlArrayIndex").FirstOrDefault().Value, System.Globalization.CultureInfo.CreateSpecificCulture("en-US"));
					ret = CTKSpeakerOutput[tempIndex].FromXml(element, "", isCopy, sendNotifications);
					if(!ret) return ret;
					break;
				default:
					_UnknownNodes.Add(element);
					break;
				} // end of switch statement
			} // end of foreach loop
			if (!sendNotifications)
			{
				this._SendNotification = true;
				this.OnPropertyChanged("CCTKBeamForm2DeviceProps");
			}

			return ret;
		}

		/// <summary>
		/// Drops the unknown XML kept at this level and in every child, so the next ToXml writes
		/// only known content.
		/// </summary>
		public override void ClearExtraNodes()
		{
			_UnknownNodes.Clear();
			_UnknownAttributes.Clear();
			this.LocationID.ClearExtraNodes();
			this.StackLocationID.ClearExtraNodes();
			this.CTKBeamFormingMicrophone.ClearExtraNodes();
			this.CTKSpeakerOutput[0].ClearExtraNodes();
			this.CTKSpeakerOutput[1].ClearExtraNodes();
		} // end of ClearExtraNodes()

		// This is a static method so we can check the value without instantiating the class
		protected static bool IsValidSerialNumber(string serialnumber)
		{
			// Accepts any non-null string of 0 to 20 characters, so the empty default passes.
			bool ret = true;
			if((serialnumber == null) || (serialnumber.Length < 0 || serialnumber.Length > 20))
			{
				// These fail the range check
				ret = false;
			}
			return ret;
		}

		// This is a static method so we can check the value without instantiating the class
		protected static bool IsValidVersion(string version)
		{
			// Accepts any non-null string of 0 to 20 characters, the same rule as for the serial
			// number.
			bool ret = true;
			if((version == null) || (version.Length < 0 || version.Length > 20))
			{
				// These fail the range check
				ret = false;
			}
			return ret;
		}

		public bool LocationIDEquals(CLocationID other)
		{
			return this.LocationID.Equals(other);
		}
		public bool StackLocationIDEquals(CLocationID other)
		{
			return this.StackLocationID.Equals(other);
		}
		public bool CTKBeamFormingMicrophoneEquals(CCTKBeamFormingMicrophone other)
		{
			return this.CTKBeamFormingMicrophone.Equals(other);
		}
		/// <summary>
		/// Returns false for null or for a length other than 2. Slots are compared in order, and
		/// the loop stops at the first one that differs.
		/// </summary>
		public bool CTKSpeakerOutputEquals(CCTKSpeakerOutput[] other)
		{
			bool ret = true;
			if(other == null)
				return false;
			if(CTKSpeakerOutput.Length != other.Length)
				return false;
			for(int i=0; i < other.Length; i++)
			{
				ret = CTKSpeakerOutput[i].Equals(other[i]);
				if(!ret) break;
			}
			return ret;
		}

		#endregion Public Methods

		#region Protected Methods
		/// <summary>
		/// Called by GetObject only when the query is longer than this object's path. It asks
		/// StackLocationID, then the microphone, then the speakers in slot order, and returns the
		/// first non-null result.
		/// </summary>
		protected override CBaseObject GetObjectFromChild(CLocationID locationid)
		{
			CBaseObject ret = null;
			if(ret == null)
			{
				ret = StackLocationID.GetObject(locationid);
			}
			if(ret == null)
			{
				ret = CTKBeamFormingMicrophone.GetObject(locationid);
			}
			if(ret == null)
				for(int i=0; i < _CTKSpeakerOutput.Length; i++)
				{
					ret = CTKSpeakerOutput[i].GetObject(locationid);
					if(ret != null)
						break;
				}
			return ret;
		} // end GetObjectFromChild(CLocationID locationid)

		/// <summary>
		/// Uses the same first-found order as GetObjectFromChild, except that LocationID is asked
		/// before StackLocationID.
		/// </summary>
		protected override object GetRoomObjectFromChild(CLocationID roomlocationid)
		{
			object ret = null;
			if(ret == null)
			{
				ret = LocationID.GetRoomObject(roomlocationid);
			}
			if(ret == null)
			{
				ret = StackLocationID.GetRoomObject(roomlocationid);
			}
			if(ret == null)
			{
				ret = CTKBeamFormingMicrophone.GetRoomObject(roomlocationid);
			}
			if(ret == null)
				for(int i=0; i < _CTKSpeakerOutput.Length; i++)
				{
					ret = CTKSpeakerOutput[i].GetRoomObject(roomlocationid);
					if(ret != null)
						break;
				}

			return ret;
		} // end GetRoomObjectFromChild(CLocationID roomlocationid)

		#endregion Protected Methods
	} // end of CCTKBeamForm2DeviceProps class
} // end of namespace
