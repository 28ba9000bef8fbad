/*
 * Models one HDMI device node with seven scalar settings, a location path, and fixed pairs of HDMI
 * inputs and outputs, and routes reads and writes through that tree. Each scalar setter clamps
 * numbers into range and keeps the old value when validation fails. It raises a change
 * notification either way. GetObject matches a path of ID nodes against this device's own path and
 * hands deeper paths to the inputs, then the outputs; GetValue and SetValue then switch on a
 * numeric property ID. Room and stack lookups skip this device's own path and search only the
 * children. ToXml and FromXml round-trip the settings as attributes and the children as child
 * elements, keeping unrecognized attributes and elements so they are written back out.
 */
using System;
using System.Linq;
using System.Xml.Linq;
using System.Globalization;
using System.ComponentModel;
using System.Collections.Generic;

namespace WeldeNor
{
	public class CHDMIDeviceProps : CBaseObject, INotifyPropertyChanged, IPlinkDeviceProps, IBaseDeviceProps, IDeviceNameProps
	{
		/// <summary>
		/// Fills both input and output slots before SetDefaultValues runs, so the defaults reach
		/// real child objects and each child gets its slot number as ObjectIndex. The Empty
		/// assignments go through the setters while the backing fields are still null, so each one
		/// differs from the field, passes validation, is stored and is notified.
		/// </summary>
		public CHDMIDeviceProps() : base()
		{
			Name = String.Empty;
			SerialNumber = String.Empty;
			Version = String.Empty;
			HDMIInputs[0] = new CHDMIInput();
			HDMIInputs[1] = new CHDMIInput();
			HDMIOutputs[0] = new CHDMIOutput();
			HDMIOutputs[1] = new CHDMIOutput();
			SetDefaultValues();
		}
		
		/// <summary>
		/// Copies through SetValues onto the freshly defaulted children, so the copy gets its own
		/// child objects rather than the source's arrays; every value passes the setters again, so
		/// clamping and validation apply to it.
		/// </summary>
		public CHDMIDeviceProps(CHDMIDeviceProps hdmideviceprops) : this()
		{
			SetValues(hdmideviceprops);
		}
		
		/// <summary>
		/// Serializes this freshly defaulted object into rootNode through ToXml, appending a new
		/// child element to it; nothing is read from rootNode.
		/// </summary>
		public CHDMIDeviceProps(ref XElement rootNode, string name = "") : this()
		{
			ToXml(ref rootNode, name);
		}
		
		public override Constants.EDataType DataType
		{
			get
			{
				return Constants.EDataType.HDMIDeviceProps;
			}
		}
		
		#region Properties
		public virtual string Name
		{
			get
			{
				return _Name;
			}
			set
			{
				// Assigning the current value returns here without any notification; only a real
				// change reaches validation.
				if(value == _Name)
				{
					return;
				}
				
				string newName = value; 
				// Accepts non-null strings of up to 64 characters; a rejected value leaves _Name
				// as it was.
				if(IsValidName(newName))
				{
					_Name = newName;
				}
				// Runs whether or not the value was accepted: a 65-character name keeps the old
				// _Name but still raises Name.
				OnPropertyChanged("Name");
			}
		}
		private string _Name;
		/// <summary>
		/// NameMax matches the 64-character limit in IsValidName, and NamePropertyID 0 is the ID
		/// the GetValue and SetValue switches use for Name.
		/// </summary>
		public static uint NameMax { get { return 64; } }
		public static uint NameMin { get { return 0; } }
		public static string NameDefault { get { return ""; } }
		public static uint NameIncrement { get { return 1; } }
		public static byte NamePrecision { get { return 1; } }
		public static bool NameReadOnly { get { return false; } }
		public static uint NameArrayCount { get { return 0; } }
		public static string NameDescription { get { return "Name is the user defined name that will be given to an object."; } }
		public static uint NamePropertyID { get { return 0; } }
		
		public virtual string SerialNumber
		{
			get
			{
				return _SerialNumber;
			}
			set
			{
				if(value == _SerialNumber)
				{
					return;
				}
				
				string newSerialNumber = value; 
				// Accepts non-null strings of at most 20 characters; a rejected value keeps the
				// old serial number and still raises SerialNumber.
				if(IsValidSerialNumber(newSerialNumber))
				{
					_SerialNumber = newSerialNumber;
				}
				OnPropertyChanged("SerialNumber");
			}
		}
		private string _SerialNumber;
		public static uint SerialNumberMax { get { return 20; } }
		public static uint SerialNumberMin { get { return 0; } }
		public static string SerialNumberDefault { get { return ""; } }
		public static uint SerialNumberIncrement { get { return 1; } }
		public static byte SerialNumberPrecision { get { return 1; } }
		/// <summary>
		/// Reported as metadata only; nothing in this class reads it before writing SerialNumber,
		/// so SetValue with ID 108, SetObjectProperty and FromXml all still assign it.
		/// </summary>
		public static bool SerialNumberReadOnly { get { return true; } }
		public static uint SerialNumberArrayCount { get { return 0; } }
		public static string SerialNumberDescription { get { return "SerialNumber returns the serial number of the object."; } }
		public static uint SerialNumberPropertyID { get { return 108; } }
		
		/// <summary>
		/// Holds an index, not a rate; by BaudRateDescription, the default 3 stands for 57600.
		/// </summary>
		public virtual byte BaudRate
		{
			get
			{
				return _BaudRate;
			}
			set
			{
				if(value == _BaudRate)
				{
					return;
				}
				
				byte newBaudRate = value;
				// Values above 4 are clamped rather than rejected, so assigning 7 stores 4 and the
				// validity check below passes for the clamped byte.
				if(newBaudRate > 4) 
				{
					newBaudRate = 4;
				}
				
				if(newBaudRate < 0)
				{
					newBaudRate= 0;
				}

				if(IsValidBaudRate(newBaudRate))
				{
					_BaudRate = newBaudRate;
				}
				OnPropertyChanged("BaudRate");
			}
		}
		private byte _BaudRate;
		public static byte BaudRateMax { get { return 4; } }
		public static byte BaudRateMin { get { return 0; } }
		public static byte BaudRateDefault { get { return 3; } }
		public static byte BaudRateIncrement { get { return 1; } }
		public static byte BaudRatePrecision { get { return 1; } }
		public static bool BaudRateReadOnly { get { return false; } }
		public static uint BaudRateArrayCount { get { return 0; } }
		public static string BaudRateDescription { get { return "BaudRate will set the rate for the serial port connection. 0 = 9600, 1 = 19200, 2 = 38400, 3 = 57600, 4 = 115200."; } }
		public static uint BaudRatePropertyID { get { return 109; } }
		
		public virtual byte PLinkOrder
		{
			get
			{
				return _PLinkOrder;
			}
			set
			{
				if(value == _PLinkOrder)
				{
					return;
				}
				
				byte newPLinkOrder = value;
				// Clamps to 32, so assigning 40 stores 32 rather than leaving the old value.
				if(newPLinkOrder > 32) 
				{
					newPLinkOrder = 32;
				}
				
				if(newPLinkOrder < 0)
				{
					newPLinkOrder= 0;
				}

				if(IsValidPLinkOrder(newPLinkOrder))
				{
					_PLinkOrder = newPLinkOrder;
				}
				OnPropertyChanged("PLinkOrder");
			}
		}
		private byte _PLinkOrder;
		public static byte PLinkOrderMax { get { return 32; } }
		public static byte PLinkOrderMin { get { return 0; } }
		public static byte PLinkOrderDefault { get { return 0; } }
		public static byte PLinkOrderIncrement { get { return 1; } }
		public static byte PLinkOrderPrecision { get { return 1; } }
		public static bool PLinkOrderReadOnly { get { return false; } }
		public static uint PLinkOrderArrayCount { get { return 0; } }
		public static string PLinkOrderDescription { get { return "Physical index of the plink device (connection index)"; } }
		public static uint PLinkOrderPropertyID { get { return 238; } }
		
		public virtual byte OnlinePLinkOrder
		{
			get
			{
				return _OnlinePLinkOrder;
			}
			set
			{
				if(value == _OnlinePLinkOrder)
				{
					return;
				}
				
				byte newOnlinePLinkOrder = value;
				// Same clamping as PLinkOrder, held as a separate value under its own property ID
				// 460.
				if(newOnlinePLinkOrder > 32) 
				{
					newOnlinePLinkOrder = 32;
				}
				
				if(newOnlinePLinkOrder < 0)
				{
					newOnlinePLinkOrder= 0;
				}

				if(IsValidOnlinePLinkOrder(newOnlinePLinkOrder))
				{
					_OnlinePLinkOrder = newOnlinePLinkOrder;
				}
				OnPropertyChanged("OnlinePLinkOrder");
			}
		}
		private byte _OnlinePLinkOrder;
		public static byte OnlinePLinkOrderMax { get { return 32; } }
		public static byte OnlinePLinkOrderMin { get { return 0; } }
		public static byte OnlinePLinkOrderDefault { get { return 0; } }
		public static byte OnlinePLinkOrderIncrement { get { return 1; } }
		public static byte OnlinePLinkOrderPrecision { get { return 1; } }
		public static bool OnlinePLinkOrderReadOnly { get { return false; } }
		public static uint OnlinePLinkOrderArrayCount { get { return 0; } }
		public static string OnlinePLinkOrderDescription { get { return "The index of the Plink device in the chain"; } }
		public static uint OnlinePLinkOrderPropertyID { get { return 460; } }
		
		public virtual uint LocateTimeout
		{
			get
			{
				return _LocateTimeout;
			}
			set
			{
				if(value == _LocateTimeout)
				{
					return;
				}
				
				uint newLocateTimeout = value;
				// Clamps into 1 to 60: 0 becomes 1 and 100 becomes 60, so an out-of-range write
				// lands on a bound instead of being ignored.
				if(newLocateTimeout > 60) 
				{
					newLocateTimeout = 60;
				}
				
				if(newLocateTimeout < 1)
				{
					newLocateTimeout= 1;
				}

				if(IsValidLocateTimeout(newLocateTimeout))
				{
					_LocateTimeout = newLocateTimeout;
				}
				OnPropertyChanged("LocateTimeout");
			}
		}
		private uint _LocateTimeout;
		public static uint LocateTimeoutMax { get { return 60; } }
		public static uint LocateTimeoutMin { get { return 1; } }
		public static uint LocateTimeoutDefault { get { return 30; } }
		public static uint LocateTimeoutIncrement { get { return 1; } }
		public static byte LocateTimeoutPrecision { get { return 1; } }
		public static bool LocateTimeoutReadOnly { get { return false; } }
		public static uint LocateTimeoutArrayCount { get { return 0; } }
		public static string LocateTimeoutDescription { get { return "Property for the Locate command time out"; } }
		public static uint LocateTimeoutPropertyID { get { return 258; } }
		
		public virtual string Version
		{
			get
			{
				return _Version;
			}
			set
			{
				if(value == _Version)
				{
					return;
				}
				
				string newVersion = value; 
				// Same 20-character limit as SerialNumber; the string is stored as given, with no
				// check of the dotted form VersionDescription mentions.
				if(IsValidVersion(newVersion))
				{
					_Version = newVersion;
				}
				OnPropertyChanged("Version");
			}
		}
		private string _Version;
		public static uint VersionMax { get { return 20; } }
		public static uint VersionMin { get { return 0; } }
		public static string VersionDefault { get { return ""; } }
		public static uint VersionIncrement { get { return 1; } }
		public static byte VersionPrecision { get { return 1; } }
		public static bool VersionReadOnly { get { return false; } }
		public static uint VersionArrayCount { get { return 0; } }
		public static string VersionDescription { get { return "Version will hold a version number in the form of 0xAABBCCDD which will be the string version of 'AA.BB.CC.DD'"; } }
		public static uint VersionPropertyID { get { return 166; } }
		
		public CLocationID LocationID 
		{
			get
			{
				return _LocationID;
			}
			set
			{
				// Stores the reference as given, with no null or equality check, and always raises
				// LocationID; SetLocationNodes, GetObject and ToXml all read through this
				// reference afterwards.
				_LocationID = value;
				OnPropertyChanged("LocationID");
			}
		}
		private CLocationID _LocationID =  new CLocationID();

		public CHDMIInput[] HDMIInputs 
		{
			get
			{
				return _HDMIInputs;
			}
			set
			{
				if(value == null)
				{
					return;
				}
				// The new array keeps the current length, not the incoming one: a shorter value
				// leaves trailing null slots, and a longer one makes CopyTo throw
				// ArgumentException. Elements are copied as references, so the caller's input
				// objects become this device's children.
				_HDMIInputs = new CHDMIInput[_HDMIInputs.Length];
				value.CopyTo(_HDMIInputs, 0);					
				OnPropertyChanged("HDMIInputs");
			}
		}
		/// <summary>
		/// Two slots from construction on; SetDefaultValues, SetValues, Equals, ToXml and
		/// ClearExtraNodes address indexes 0 and 1 directly.
		/// </summary>
		private CHDMIInput[] _HDMIInputs = new CHDMIInput[2];
		
		public CHDMIOutput[] HDMIOutputs 
		{
			get
			{
				return _HDMIOutputs;
			}
			set
			{
				if(value == null)
				{
					return;
				}
				_HDMIOutputs = new CHDMIOutput[_HDMIOutputs.Length];
				value.CopyTo(_HDMIOutputs, 0);					
				OnPropertyChanged("HDMIOutputs");
			}
		}
		private CHDMIOutput[] _HDMIOutputs = new CHDMIOutput[2];
		#endregion
		
		/// <summary>
		/// Resets through the setters, so each field that actually changes raises its own
		/// notification; the values match the *Default statics above, such as BaudRate 3 and
		/// LocateTimeout 30.
		/// </summary>
		public override void SetDefaultValues()
		{
			base.SetDefaultValues();
			Name = "";
			SerialNumber = "";
			BaudRate = 3;
			PLinkOrder = 0;
			OnlinePLinkOrder = 0;
			LocateTimeout = 30;
			Version = "";
			LocationID.SetDefaultValues();
			// Refills a slot left null by RemoveObjectAndChildren or by a short array assigned to
			// HDMIInputs, so the index-based code elsewhere finds an object at 0 and 1;
			// ObjectIndex is then set to the slot number.
			if(_HDMIInputs[0] == null)
			{
				_HDMIInputs[0] = new CHDMIInput();
			}
			_HDMIInputs[0].SetDefaultValues();
			_HDMIInputs[0].ObjectIndex = 0;
			if(_HDMIInputs[1] == null)
			{
				_HDMIInputs[1] = new CHDMIInput();
			}
			_HDMIInputs[1].SetDefaultValues();
			_HDMIInputs[1].ObjectIndex = 1;
			if(_HDMIOutputs[0] == null)
			{
				_HDMIOutputs[0] = new CHDMIOutput();
			}
			_HDMIOutputs[0].SetDefaultValues();
			_HDMIOutputs[0].ObjectIndex = 0;
			if(_HDMIOutputs[1] == null)
			{
				_HDMIOutputs[1] = new CHDMIOutput();
			}
			_HDMIOutputs[1].SetDefaultValues();
			_HDMIOutputs[1].ObjectIndex = 1;
		}
		
		public override void SetValues(CBaseObject obj)
		{
			// A null or any other type is ignored silently, leaving every value as it was.
			if(obj == null || !(obj is CHDMIDeviceProps))
			{
				return;
			}
			
			CHDMIDeviceProps tmpHDMIDeviceProps = (CHDMIDeviceProps)obj;
			
			// base first, then each scalar through its setter, so values are clamped and validated
			// again and only the changed ones notify.
			base.SetValues(tmpHDMIDeviceProps);
			Name = tmpHDMIDeviceProps.Name; 
			SerialNumber = tmpHDMIDeviceProps.SerialNumber; 
			BaudRate = tmpHDMIDeviceProps.BaudRate; 
			PLinkOrder = tmpHDMIDeviceProps.PLinkOrder; 
			OnlinePLinkOrder = tmpHDMIDeviceProps.OnlinePLinkOrder; 
			LocateTimeout = tmpHDMIDeviceProps.LocateTimeout; 
			Version = tmpHDMIDeviceProps.Version; 
			LocationID.SetValues(tmpHDMIDeviceProps.LocationID);
			// Copies into the existing child objects rather than swapping references; both slots
			// must be filled on both sides.
			HDMIInputs[0].SetValues(tmpHDMIDeviceProps.HDMIInputs[0]);
			HDMIInputs[1].SetValues(tmpHDMIDeviceProps.HDMIInputs[1]);
			HDMIOutputs[0].SetValues(tmpHDMIDeviceProps.HDMIOutputs[0]);
			HDMIOutputs[1].SetValues(tmpHDMIDeviceProps.HDMIOutputs[1]);
		}
		
		/// <summary>
		/// Returns false at the first difference in this order: type, base state, each scalar,
		/// LocationID, then the four children in slot order.
		/// </summary>
		public override bool Equals(object other)
		{
			CHDMIDeviceProps tmpHDMIDeviceProps = other as CHDMIDeviceProps;
			
			if(tmpHDMIDeviceProps == null)
			{
				return false;
			}
			
			if(!base.Equals(other))
			{
				return false;
			}
			
			if(!(Name == tmpHDMIDeviceProps.Name))
			{
				return false;
			}
			if(!(SerialNumber == tmpHDMIDeviceProps.SerialNumber))
			{
				return false;
			}
			if(!(BaudRate == tmpHDMIDeviceProps.BaudRate))
			{
				return false;
			}
			if(!(PLinkOrder == tmpHDMIDeviceProps.PLinkOrder))
			{
				return false;
			}
			if(!(OnlinePLinkOrder == tmpHDMIDeviceProps.OnlinePLinkOrder))
			{
				return false;
			}
			if(!(LocateTimeout == tmpHDMIDeviceProps.LocateTimeout))
			{
				return false;
			}
			if(!(Version == tmpHDMIDeviceProps.Version))
			{
				return false;
			}
			if(!LocationID.Equals(tmpHDMIDeviceProps.LocationID))
			{
				return false;
			}
			if(!HDMIInputs[0].Equals(tmpHDMIDeviceProps.HDMIInputs[0]))
			{
				return false;
			}
			if(!HDMIInputs[1].Equals(tmpHDMIDeviceProps.HDMIInputs[1]))
			{
				return false;
			}
			if(!HDMIOutputs[0].Equals(tmpHDMIDeviceProps.HDMIOutputs[0]))
			{
				return false;
			}
			if(!HDMIOutputs[1].Equals(tmpHDMIDeviceProps.HDMIOutputs[1]))
			{
				return false;
			}
			return true;
			
		}
		
		/// <summary>
		/// Uses only the base hash, so instances that differ only in fields this class's Equals
		/// checks share a hash code.
		/// </summary>
		public override int GetHashCode()
		{
			return base.GetHashCode();
		}
		
		/// <summary>
		/// Returns true as soon as any single check passes, starting with base.IsValid; false comes
		/// back only when base and all seven field checks fail.
		/// </summary>
		public override bool IsValid()
		{
			if(base.IsValid())
			{
				return true;
			}
			if(IsValidName(Name))
			{
				return true;
			}
			if(IsValidSerialNumber(SerialNumber))
			{
				return true;
			}
			if(IsValidBaudRate(BaudRate))
			{
				return true;
			}
			if(IsValidPLinkOrder(PLinkOrder))
			{
				return true;
			}
			if(IsValidOnlinePLinkOrder(OnlinePLinkOrder))
			{
				return true;
			}
			if(IsValidLocateTimeout(LocateTimeout))
			{
				return true;
			}
			if(IsValidVersion(Version))
			{
				return true;
			}
			return false;
		}
		
		#region "Node Management"
		/// <summary>
		/// Builds this device's path from its parent's and pushes it down to every input and output
		/// so they extend it in turn; the nodes array passed in is not changed.
		/// </summary>
		public virtual void SetLocationNodes(CIDNode[] nodes, bool addNode = true)
		{
			if(nodes == null)
			{
				return;
			}
			
			// With addNode false, LocationID is left as is and the children receive the current
			// path.
			if(addNode)
			{
				// The new last node carries this device's ObjectIndex and the fixed type code
				// 0x042D.
				var tmpNode = new CIDNode()
				{
					ObjectID = ObjectIndex,
					Type = 0x042D
				};
				
				// Example: a parent path of two nodes gives this device a three-node path, and
				// each child then receives those three nodes.
				CIDNode[] tmpNodes = new CIDNode[nodes.Length + 1];

				for(int i = 0; i < nodes.Length; ++i)
				{
					tmpNodes[i] = nodes[i];
				}
				tmpNodes[tmpNodes.Length - 1] = tmpNode;

				LocationID.IDNode = tmpNodes;
			}
			
			foreach(var child in _HDMIInputs)
			{
				child.SetLocationNodes(LocationID.IDNode, true);
			}

			foreach(var child in _HDMIOutputs)
			{
				child.SetLocationNodes(LocationID.IDNode, true);
			}

		}
		
		/// <summary>
		/// Example: with an own path [A,B], a target [A,B] returns this, [A,B,C] is passed to the
		/// children, and [A,X] or [A] returns null.
		/// </summary>
		public override CBaseObject GetObject(CLocationID locationid)
		{
			CBaseObject foundObject = null;
			
			if(locationid == null)
			{
				return foundObject;
			}
			
			CLocationID tmpLID = LocationID;
			
			// A target shorter than this device's own path cannot lie at or below it.
			if(tmpLID.IDNode.Length > locationid.IDNode.Length)
			{
				return foundObject;
			}
			
			bool found = true;
			// Compares this device's nodes with the target's leading nodes; an empty own path
			// matches any target.
			for(ushort i = 0; i < tmpLID.IDNode.Length; ++i)
			{
				if(!tmpLID.IDNode[i].Equals(locationid.IDNode[i]))
				{
					found = false;
					break;
				}
			}
			
			if(found)
			{
				// A longer matching target names something below this device, so
				// GetObjectFromChild tries the inputs and then the outputs.
				if(locationid.IDNode.Length > tmpLID.IDNode.Length)
				{
					foundObject = GetObjectFromChild(locationid);
				}
				else
				{
					foundObject = this;
				}
			}
			
			return foundObject;
		}
		
		/// <summary>
		/// Returns true once a match is found, even if SetValues then ignores obj for not being the
		/// right type.
		/// </summary>
		public override bool SetObject(CLocationID locationid, CBaseObject obj)
		{
			bool result = false;
			if(locationid == null)
			{
				return false;
			}
			// An exact match copies into this device; otherwise the located descendant copies obj
			// through its own SetValues.
			if(LocationID.Equals(locationid))
			{
				SetValues(obj);
				result = true;
			}
			else
			{
				CBaseObject foundObject = GetObject(locationid);
				if(foundObject != null)
				{
					foundObject.SetValues(obj);
					result = true;
				}
			}
			return result;
		}
		
		public override bool SetRoomObject(CLocationID roomlocationid, CBaseObject obj)
		{
			bool result = false;
			if(roomlocationid == null)
			{
				return false;
			}
			return result;
		}
		#endregion
		#region "Property Management"
		/// <summary>
		/// IDs match the static *PropertyID values: 0, 108, 109, 238, 460, 258 and 166. When the
		/// located object is of this type, the switch reads this instance's own properties; a path
		/// that matches nothing returns null.
		/// </summary>
		public override object GetValue(CLocationID locationid, uint propertyid)
		{
			object value = null;
			var tmpObj = GetObject(locationid);
			if(tmpObj != null)
			{
				if(tmpObj is CHDMIDeviceProps)
				{
					switch(propertyid)		
					{
						case 0:
						{
							value = Name;
							break;
						}
						case 108:
						{
							value = SerialNumber;
							break;
						}
						case 109:
						{
							value = BaudRate;
							break;
						}
						case 238:
						{
							value = PLinkOrder;
							break;
						}
						case 460:
						{
							value = OnlinePLinkOrder;
							break;
						}
						case 258:
						{
							value = LocateTimeout;
							break;
						}
						case 166:
						{
							value = Version;
							break;
						}
						// An unknown ID returns null here, while SetValue falls back to base for
						// one.
						default:
						{
							break;
						}
					}
				}
				else
				{
					// Any other located object answers with the same path and ID.
					value = tmpObj.GetValue(locationid, propertyid);
				}
			}
			return value;
		}
		
		/// <summary>
		/// GetRoomObject searches only the inputs and outputs, never this device's own path, so the
		/// switch runs only if a child hands back an object of this type; otherwise the located
		/// child answers.
		/// </summary>
		public override object GetRoomValue(CLocationID roomlocationid, uint propertyid)
		{
			object value = null;
			var tmpObj = GetRoomObject(roomlocationid);
			if(tmpObj != null)
			{
				if(tmpObj is CHDMIDeviceProps)
				{
					switch(propertyid)		
					{
						case 0:
						{
							value = Name;
							break;
						}
						case 108:
						{
							value = SerialNumber;
							break;
						}
						case 109:
						{
							value = BaudRate;
							break;
						}
						case 238:
						{
							value = PLinkOrder;
							break;
						}
						case 460:
						{
							value = OnlinePLinkOrder;
							break;
						}
						case 258:
						{
							value = LocateTimeout;
							break;
						}
						case 166:
						{
							value = Version;
							break;
						}
						default:
						{
							break;
						}
					}
				}
				else
				{
					value = tmpObj.GetRoomValue(roomlocationid, propertyid);
				}
			}
			return value;
		}
		
		/// <summary>
		/// Same flow as GetRoomValue, but located through GetStackObject, which also searches only
		/// the children.
		/// </summary>
		public override object GetStackValue(CLocationID stacklocationid, uint propertyid)
		{
			object value = null;
			var tmpObj = GetStackObject(stacklocationid);
			if(tmpObj != null)
			{
				if(tmpObj is CHDMIDeviceProps)
				{
					switch(propertyid)		
					{
						case 0:
						{
							value = Name;
							break;
						}
						case 108:
						{
							value = SerialNumber;
							break;
						}
						case 109:
						{
							value = BaudRate;
							break;
						}
						case 238:
						{
							value = PLinkOrder;
							break;
						}
						case 460:
						{
							value = OnlinePLinkOrder;
							break;
						}
						case 258:
						{
							value = LocateTimeout;
							break;
						}
						case 166:
						{
							value = Version;
							break;
						}
						default:
						{
							break;
						}
					}
				}
				else
				{
					value = tmpObj.GetStackValue(stacklocationid, propertyid);
				}
			}
			return value;
		}
		
		/// <summary>
		/// Converts with the en-US culture, then assigns through the setters, so clamping and
		/// validation still apply: 200 for BaudRate stores 4, and a 65-character Name returns true
		/// while Name stays unchanged.
		/// </summary>
		public override bool SetValue(CLocationID locationid, uint propertyid, object value)
		{
			bool result = false; 
			var tmpObj = GetObject(locationid);
			if(tmpObj != null)
			{
				if(tmpObj is CHDMIDeviceProps)
				{
					switch(propertyid)		
					{
						case 0:
						{
							Name = Convert.ToString(value, new CultureInfo("en-US"));
							result = true;
							break;
						}
						case 108:
						{
							SerialNumber = Convert.ToString(value, new CultureInfo("en-US"));
							result = true;
							break;
						}
						case 109:
						{
							// Convert.ToByte throws OverflowException for values outside 0 to 255,
							// such as 300, and FormatException for a non-numeric string; neither
							// is caught here.
							BaudRate = Convert.ToByte(value, new CultureInfo("en-US"));
							result = true;
							break;
						}
						case 238:
						{
							PLinkOrder = Convert.ToByte(value, new CultureInfo("en-US"));
							result = true;
							break;
						}
						case 460:
						{
							OnlinePLinkOrder = Convert.ToByte(value, new CultureInfo("en-US"));
							result = true;
							break;
						}
						case 258:
						{
							LocateTimeout = Convert.ToUInt32(value, new CultureInfo("en-US"));
							result = true;
							break;
						}
						case 166:
						{
							Version = Convert.ToString(value, new CultureInfo("en-US"));
							result = true;
							break;
						}
						default:
						{
							// An ID this class does not own is handed to base with the original
							// path.
							result = base.SetValue(locationid, propertyid, value);
							break;
						}
					}
				}
				else
				{
					// A located child writes the value into itself.
					result = tmpObj.SetValue(locationid, propertyid, value);
				}
			}
			return result;
		}
		
		/// <summary>
		/// Room variant of SetValue: GetRoomObject searches only the children, as in GetRoomValue,
		/// and unknown IDs go to base.SetRoomValue.
		/// </summary>
		public override bool SetRoomValue(CLocationID roomlocationid, uint propertyid, object value)
		{
			bool result = false; 
			var tmpObj = GetRoomObject(roomlocationid);
			if(tmpObj != null)
			{
				if(tmpObj is CHDMIDeviceProps)
				{
					switch(propertyid)		
					{
						case 0:
						{
							Name = Convert.ToString(value, new CultureInfo("en-US"));
							result = true;
							break;
						}
						case 108:
						{
							SerialNumber = Convert.ToString(value, new CultureInfo("en-US"));
							result = true;
							break;
						}
						case 109:
						{
							BaudRate = Convert.ToByte(value, new CultureInfo("en-US"));
							result = true;
							break;
						}
						case 238:
						{
							PLinkOrder = Convert.ToByte(value, new CultureInfo("en-US"));
							result = true;
							break;
						}
						case 460:
						{
							OnlinePLinkOrder = Convert.ToByte(value, new CultureInfo("en-US"));
							result = true;
							break;
						}
						case 258:
						{
							LocateTimeout = Convert.ToUInt32(value, new CultureInfo("en-US"));
							result = true;
							break;
						}
						case 166:
						{
							Version = Convert.ToString(value, new CultureInfo("en-US"));
							result = true;
							break;
						}
						default:
						{
							result = base.SetRoomValue(roomlocationid, propertyid, value);
							break;
						}
					}
				}
				else
				{
					result = tmpObj.SetRoomValue(roomlocationid, propertyid, value);
				}
			}
			return result;
		}
		
		/// <summary>
		/// Stack variant of SetValue with the same conversions, clamping and true-on-rejection
		/// result, located through GetStackObject.
		/// </summary>
		public override bool SetStackValue(CLocationID stacklocationid, uint propertyid, object value)
		{
			bool result = false; 
			var tmpObj = GetStackObject(stacklocationid);
			if(tmpObj != null)
			{
				if(tmpObj is CHDMIDeviceProps)
				{
					switch(propertyid)		
					{
						case 0:
						{
							Name = Convert.ToString(value, new CultureInfo("en-US"));
							result = true;
							break;
						}
						case 108:
						{
							SerialNumber = Convert.ToString(value, new CultureInfo("en-US"));
							result = true;
							break;
						}
						case 109:
						{
							BaudRate = Convert.ToByte(value, new CultureInfo("en-US"));
							result = true;
							break;
						}
						case 238:
						{
							PLinkOrder = Convert.ToByte(value, new CultureInfo("en-US"));
							result = true;
							break;
						}
						case 460:
						{
							OnlinePLinkOrder = Convert.ToByte(value, new CultureInfo("en-US"));
							result = true;
							break;
						}
						case 258:
						{
							LocateTimeout = Convert.ToUInt32(value, new CultureInfo("en-US"));
							result = true;
							break;
						}
						case 166:
						{
							Version = Convert.ToString(value, new CultureInfo("en-US"));
							result = true;
							break;
						}
						default:
						{
							result = base.SetStackValue(stacklocationid, propertyid, value);
							break;
						}
					}
				}
				else
				{
					result = tmpObj.SetStackValue(stacklocationid, propertyid, value);
				}
			}
			return result;
		}
		#endregion
		
		#region "Object Management"
		
		/// <summary>
		/// The copy constructor gives the clone its own child objects with copied values.
		/// </summary>
		public override CBaseObject Clone()
		{
			return new CHDMIDeviceProps(this);
		}
		
		/// <summary>
		/// Asks each input, then each output, and returns the first non-null answer; unlike
		/// GetRoomObjectFromChild it does not consult this device's LocationID.
		/// </summary>
		public override CBaseObject GetRoomObject(CLocationID locationid)
		{
			CBaseObject result = null;
			
			if(result == null)
			{
				foreach(var tmpHdmiInput in _HDMIInputs)
				{
					result = tmpHdmiInput.GetRoomObject(locationid);
					if(result != null)
					{
						break;
					}
				}
			}
			
			if(result == null)
			{
				foreach(var tmpHdmiOutput in _HDMIOutputs)
				{
					result = tmpHdmiOutput.GetRoomObject(locationid);
					if(result != null)
					{
						break;
					}
				}
			}
			
			return result;
		}
		
		/// <summary>
		/// Offers obj to each input, then each output, stopping at the first that accepts it; a
		/// null obj returns false before any child is asked.
		/// </summary>
		public override bool SetRoomObjectByParent(CLocationID parentlocationid, CBaseObject obj)
		{
			var result = false;
			
			if(obj == null)
			{
				return false;
			}
			
			if(!result)
			{
				foreach(var tmpHdmiInput in _HDMIInputs)
				{
					result = tmpHdmiInput.SetRoomObjectByParent(parentlocationid, obj);
					if(result)
					{
						break;
					}
				}
			}
			
			if(!result)
			{
				foreach(var tmpHdmiOutput in _HDMIOutputs)
				{
					result = tmpHdmiOutput.SetRoomObjectByParent(parentlocationid, obj);
					if(result)
					{
						break;
					}
				}
			}
			
			return result;
		}
		
		public override bool RemoveRoomObject(CLocationID parentlocationid, CLocationID rmlocationid)
		{
			var result = false;
			
			// Once a child reports a removal, result stays true and the later children are not
			// asked.
			result = LocationID.RemoveRoomObject(parentlocationid, rmlocationid);
			
			foreach(var tmpHdmiInput in _HDMIInputs)
			{
				result = result || tmpHdmiInput.RemoveRoomObject(parentlocationid, rmlocationid);
				if(result)
				{
					break;
				}
			}

			// If an input already reported a removal, this loop breaks on its first pass without
			// asking any output.
			foreach(var tmpHdmiOutput in _HDMIOutputs)
			{
				result = result || tmpHdmiOutput.RemoveRoomObject(parentlocationid, rmlocationid);
				if(result)
				{
					break;
				}
			}

			return result;
		}
		
		/// <summary>
		/// Extends the room path by this device's own last location node and passes it to every
		/// non-null child with both flags set. Example: a room path [R1,R2] becomes [R1,R2,N], N
		/// being the last node of this device's LocationID.
		/// </summary>
		public override void SetRoomLocationNodes(CIDNode[] nodes, bool addNode = true, bool addParentNode = false)
		{
			if(nodes == null) { return; }
			
			var tmpNodes = nodes;
			if(addNode)
			{
				// Needs a non-empty own path, as set by SetLocationNodes; an empty IDNode array
				// gives index -1 and throws. Append returns a new sequence, so nodes itself is
				// left untouched.
				tmpNodes = nodes.Append(LocationID.IDNode[LocationID.IDNode.Length - 1]).ToArray();
			}
			
			foreach(var child in _HDMIInputs)
			{
				if(child != null)
				{
					child.SetRoomLocationNodes(tmpNodes, true, true);
				}
			}

			foreach(var child in _HDMIOutputs)
			{
				if(child != null)
				{
					child.SetRoomLocationNodes(tmpNodes, true, true);
				}
			}
		}
		
		/// <summary>
		/// Adds no node for this device: the stack path and addNode flag pass unchanged to every
		/// non-null input and output.
		/// </summary>
		public override void SetStackLocationNodes(CIDNode[] nodes, bool addNode = true)
		{
			if(nodes == null) { return; }
			
			foreach(var child in _HDMIInputs)
			{
				if(child != null)
				{
					child.SetStackLocationNodes(nodes, addNode);
				}
			}

			foreach(var child in _HDMIOutputs)
			{
				if(child != null)
				{
					child.SetStackLocationNodes(nodes, addNode);
				}
			}
		}
		/// <summary>
		/// Same search order as GetRoomObject: inputs first, then outputs, and the first non-null
		/// result wins.
		/// </summary>
		public override CBaseObject GetStackObject(CLocationID locationid)
		{
			
			CBaseObject result = null;
			
			if(result == null)
			{
				foreach(var tmpHdmiInput in _HDMIInputs)
				{
					result = tmpHdmiInput.GetStackObject(locationid);
					if(result != null)
					{
						break;
					}
				}
			}
			
			if(result == null)
			{
				foreach(var tmpHdmiOutput in _HDMIOutputs)
				{
					result = tmpHdmiOutput.GetStackObject(locationid);
					if(result != null)
					{
						break;
					}
				}
			}
			
			return result;
		}
		
		public override bool SetStackObject(CLocationID stacklocationid, CBaseObject obj)
		{		
			bool result = false;
			
			if(stacklocationid == null)
			{
				return false;
			}
			
			return result;
		}
		
		/// <summary>
		/// Removes the target and everything under it from this device's tree, after
		/// base.RemoveObjectAndChildren has run.
		/// </summary>
		public override void RemoveObjectAndChildren(CLocationID locationid, bool exactMatch = false)
		{
			if(locationid == null)
			{
				return;
			}
			
			base.RemoveObjectAndChildren(locationid, exactMatch);
			
			// If the target is this device itself, its path is reset to an empty CLocationID, but
			// the children are still examined below.
			if(LocationID.Equals(locationid))
			{
				LocationID = new CLocationID();
			}
			
			bool updated = false;
			for(int i = 0; i < HDMIInputs.Length; ++i)
			{
				// An input whose path equals the target is dropped, whatever exactMatch says.
				if(HDMIInputs[i].LocationID.Equals(locationid))
				{
					HDMIInputs[i] = null;
					updated = true;
				}
				else
				{
					bool found = true;
					
					// Compares every node of the shorter path. For example, a 3-node input path and
					// a 4-node target compare nodes 0 to 2.
					var tmpCount = Math.Min(HDMIInputs[i].LocationID.IDNode.Length, locationid.IDNode.Length);
					for(int j = 0; j < tmpCount; ++j)
					{
						if(!HDMIInputs[i].LocationID.IDNode[j].Equals(locationid.IDNode[j]))
						{
							found = false;
							break;
						}
					}
					
					// Without exactMatch any prefix match drops the whole input, whether the
					// target is an ancestor of it or lies deeper inside it; with exactMatch the
					// input is only searched recursively.
					if(found && !exactMatch)
					{
						HDMIInputs[i] = null;
						updated = true;
					}
					else
					{
						HDMIInputs[i].RemoveObjectAndChildren(locationid, exactMatch);
					}
				}
			}
			
			if(updated)
			{
				// Assigning through the setter keeps the array at its old length: dropping input 0
				// of two gives [old input 1, null], so the survivor moves to slot 0 and slot 1 is
				// left null.
				HDMIInputs = HDMIInputs.Where(x => x != null).ToArray();
			}
			
			updated = false;
			// Outputs follow the same rules as inputs, with updated reset so only output removals
			// trigger the compaction below.
			for(int i = 0; i < HDMIOutputs.Length; ++i)
			{
				if(HDMIOutputs[i].LocationID.Equals(locationid))
				{
					HDMIOutputs[i] = null;
					updated = true;
				}
				else
				{
					bool found = true;
					
					var tmpCount = Math.Min(HDMIOutputs[i].LocationID.IDNode.Length, locationid.IDNode.Length);
					for(int j = 0; j < tmpCount; ++j)
					{
						if(!HDMIOutputs[i].LocationID.IDNode[j].Equals(locationid.IDNode[j]))
						{
							found = false;
							break;
						}
					}
					
					if(found && !exactMatch)
					{
						HDMIOutputs[i] = null;
						updated = true;
					}
					else
					{
						HDMIOutputs[i].RemoveObjectAndChildren(locationid, exactMatch);
					}
				}
			}
			
			if(updated)
			{
				HDMIOutputs = HDMIOutputs.Where(x => x != null).ToArray();
			}
			
		}
		
		/// <summary>
		/// Direct casts need the exact boxed type: a boxed int for BaudRate throws
		/// InvalidCastException instead of converting. Known names return true even when the setter
		/// rejects the value; other names go to base.SetObjectProperty.
		/// </summary>
		public override bool SetObjectProperty(string name, object obj)
		{
			bool result = true;
			
			switch(name)
			{
				case "Name":
				{
					Name = (string)obj;
					break;
				}
				case "SerialNumber":
				{
					SerialNumber = (string)obj;
					break;
				}
				case "BaudRate":
				{
					BaudRate = (byte)obj;
					break;
				}
				case "PLinkOrder":
				{
					PLinkOrder = (byte)obj;
					break;
				}
				case "OnlinePLinkOrder":
				{
					OnlinePLinkOrder = (byte)obj;
					break;
				}
				case "LocateTimeout":
				{
					LocateTimeout = (uint)obj;
					break;
				}
				case "Version":
				{
					Version = (string)obj;
					break;
				}
				case "LocationID":
				{
					// Stores the given reference; the HDMIInputs and HDMIOutputs cases copy into
					// arrays of the current length, as their setters do.
					LocationID = (CLocationID)obj;
					break;
				}
				case "HDMIInputs":
				{
					HDMIInputs = (CHDMIInput[])obj;
					break;
				}
				case "HDMIOutputs":
				{
					HDMIOutputs = (CHDMIOutput[])obj;
					break;
				}
				default:
				{
					result = base.SetObjectProperty(name, obj);
					break;
				}				
			}
			return result;
		}

		/// <summary>
		/// Returns the live LocationID and array references, so changes a caller makes to them
		/// change this device.
		/// </summary>
		public override object GetObjectProperty(string name)
		{
			switch(name)
			{
				case "Name":
				{
					return Name;
				}
				case "SerialNumber":
				{
					return SerialNumber;
				}
				case "BaudRate":
				{
					return BaudRate;
				}
				case "PLinkOrder":
				{
					return PLinkOrder;
				}
				case "OnlinePLinkOrder":
				{
					return OnlinePLinkOrder;
				}
				case "LocateTimeout":
				{
					return LocateTimeout;
				}
				case "Version":
				{
					return Version;
				}
				case "LocationID":
				{
					return LocationID;
				}
				case "HDMIInputs":
				{
					return HDMIInputs;
				}
				case "HDMIOutputs":
				{
					return HDMIOutputs;
				}
				default:
				{
					return base.GetObjectProperty(name);
				}
			}
		}

		/// <summary>
		/// Builds the whole element apart from rootNode and adds it only at the end, so any failure
		/// returns false with rootNode unchanged.
		/// </summary>
		public override bool ToXml(ref XElement rootNode, string name = "", uint index = 0)
		{
			if(rootNode == null)
			{
				return false;
			}
			
			bool result = false;
			try
			{	
				// Example: name "Main" gives an element named Main_HDMIDeviceProps, and an empty
				// name gives HDMIDeviceProps.
				XElement localroot = new XElement(string.IsNullOrEmpty(name) ? "HDMIDeviceProps" : name + "_HDMIDeviceProps");		
				localroot.SetAttributeValue("XmlArrayIndex", index);
				// base writes its part into the new element first; if that fails, nothing is
				// added.
				result = base.ToXml(ref localroot);
				if(!result)
				{
					return result;
				}

				localroot.SetAttributeValue("Name", Name);
				localroot.SetAttributeValue("SerialNumber", SerialNumber);
				localroot.SetAttributeValue("BaudRate", BaudRate);
				localroot.SetAttributeValue("PLinkOrder", PLinkOrder);
				localroot.SetAttributeValue("OnlinePLinkOrder", OnlinePLinkOrder);
				localroot.SetAttributeValue("LocateTimeout", LocateTimeout);
				localroot.SetAttributeValue("Version", Version);
				
				// Re-emits attributes FromXml did not recognize, keeping them across a read and a
				// write.
				foreach(var tmpAttrib in _UnknownAttributes)
				{
					localroot.SetAttributeValue(tmpAttrib.Name, tmpAttrib.Value);
				}

				if(LocationID != null)
				{
					result = LocationID.ToXml(ref localroot, "LocationID", 0);
					if(!result)
					{
						return result;
					}
				}

				// Each child gets its slot as the index argument, and FromXml later picks the slot
				// from a child element's XmlArrayIndex attribute.
				if(HDMIInputs[0] != null)
				{
					result = HDMIInputs[0].ToXml(ref localroot, "HDMIInputs", 0);
					if(!result)
					{
						return result;
					}
				}
				if(HDMIInputs[1] != null)
				{
					result = HDMIInputs[1].ToXml(ref localroot, "HDMIInputs", 1);
					if(!result)
					{
						return result;
					}
				}
				if(HDMIOutputs[0] != null)
				{
					result = HDMIOutputs[0].ToXml(ref localroot, "HDMIOutputs", 0);
					if(!result)
					{
						return result;
					}
				}
				if(HDMIOutputs[1] != null)
				{
					result = HDMIOutputs[1].ToXml(ref localroot, "HDMIOutputs", 1);
					if(!result)
					{
						return result;
					}
				}
				// Unknown elements captured by FromXml are appended after the known children.
				foreach(var tmpNode in _UnknownNodes)
				{
					localroot.Add(tmpNode);
				}
				rootNode.Add(localroot);
			}
			catch(System.ArgumentException)
			{
				// An ArgumentException while building the element marks the whole write as failed.
				result = false;
			}
			return result;
		}

		/// <summary>
		/// Reads attributes first, then child elements; known values go through the setters, and
		/// anything unrecognized is kept for ToXml.
		/// </summary>
		public override bool FromXml(XElement rootNode, string name = "", bool isCopy = false, bool sendNotifications = true)
		{
			Constants.InitPropertyTypeMapping();
			if(rootNode == null)
			{
				return false;
			}
			bool result = true;
			uint ArrayIndex = 0;
			
			// Clears leftovers from an earlier read so only this element's unknown content is
			// kept.
			_UnknownAttributes.Clear();
			_UnknownNodes.Clear();
			
			// With notifications off, the setters below change values silently, and one combined
			// CHDMIDeviceProps notification is raised at the end instead.
			if(!sendNotifications)
			{
				_SendNotification = false;
			}
						
			foreach(var Attrib in rootNode.Attributes())
			{
				switch(Attrib.Name.LocalName)
				{									
					case "Name":
					{
						// Empty or whitespace values are skipped and leave the current value. With
						// isCopy set, Name is not read, so a copy keeps this device's own name.
						if(!isCopy && !string.IsNullOrEmpty(Attrib.Value) && !string.IsNullOrWhiteSpace(Attrib.Value))
						{
							Name = Convert.ToString(Attrib.Value, new CultureInfo("en-US"));
						}
						break;
					}
					case "SerialNumber":
					{
						if(!string.IsNullOrEmpty(Attrib.Value) && !string.IsNullOrWhiteSpace(Attrib.Value))
						{
							SerialNumber = Convert.ToString(Attrib.Value, new CultureInfo("en-US"));
						}
						break;
					}
					case "BaudRate":
					{
						if(!string.IsNullOrEmpty(Attrib.Value) && !string.IsNullOrWhiteSpace(Attrib.Value))
						{
							// Parsed values are clamped by the setter, so "9" stores 4; a value
							// outside the byte range such as "300" throws OverflowException, which
							// this method does not catch.
							BaudRate = Convert.ToByte(Attrib.Value, new CultureInfo("en-US"));
						}
						break;
					}
					case "PLinkOrder":
					{
						if(!string.IsNullOrEmpty(Attrib.Value) && !string.IsNullOrWhiteSpace(Attrib.Value))
						{
							PLinkOrder = Convert.ToByte(Attrib.Value, new CultureInfo("en-US"));
						}
						break;
					}
					case "OnlinePLinkOrder":
					{
						if(!string.IsNullOrEmpty(Attrib.Value) && !string.IsNullOrWhiteSpace(Attrib.Value))
						{
							OnlinePLinkOrder = Convert.ToByte(Attrib.Value, new CultureInfo("en-US"));
						}
						break;
					}
					case "LocateTimeout":
					{
						if(!string.IsNullOrEmpty(Attrib.Value) && !string.IsNullOrWhiteSpace(Attrib.Value))
						{
							LocateTimeout = Convert.ToUInt32(Attrib.Value, new CultureInfo("en-US"));
						}
						break;
					}
					case "Version":
					{
						if(!string.IsNullOrEmpty(Attrib.Value) && !string.IsNullOrWhiteSpace(Attrib.Value))
						{
							Version = Convert.ToString(Attrib.Value, new CultureInfo("en-US"));
						}
						break;
					}
					case "XmlArrayIndex":
					{
						if(!string.IsNullOrEmpty(Attrib.Value) && !string.IsNullOrWhiteSpace(Attrib.Value))
						{
							ArrayIndex = Convert.ToUInt32(Attrib.Value, new CultureInfo("en-US"));
						}
						break;
					}
					default:
					{
						// Kept so ToXml writes it back unchanged.
						_UnknownAttributes.Add(Attrib);
						break;
					}
				}
			}
			foreach(XElement Node in rootNode.Elements())
			{
				switch(Node.Name.LocalName)
				{
					// Both element names are accepted for the base part.
					case "BaseObject":
					case "BaseObject_BaseObject":
					{
						result = base.FromXml(Node, "", isCopy, sendNotifications);
						if(!result)
						{
							return result;
						}
						break;
					}
					case "LocationID":
					case "LocationID_LocationID":
					{
						// With isCopy set, the location path is not read, so a copy keeps this
						// device's place in the tree.
						if(isCopy)	{	  break;	}
						result = LocationID.FromXml(Node, "", isCopy, sendNotifications);
						if(!result)
						{
							return result;
						}
						break;
					}
					case "HDMIInputs":	
					case "HDMIInputs_HDMIInput":
					{
						// The child element's own XmlArrayIndex attribute picks the slot; it must
						// be present and be 0 or 1, because a missing attribute dereferences null
						// and a larger number falls outside the two-slot array.
						ArrayIndex = Convert.ToUInt32(Node.Attributes("XmlArrayIndex").FirstOrDefault().Value, new CultureInfo("en-US"));				
						result = HDMIInputs[ArrayIndex].FromXml(Node, "", isCopy, sendNotifications);
						if(!result)
						{
							return result;
						}
						break;
					}
					case "HDMIOutputs":	
					case "HDMIOutputs_HDMIOutput":
					{
						ArrayIndex = Convert.ToUInt32(Node.Attributes("XmlArrayIndex").FirstOrDefault().Value, new CultureInfo("en-US"));				
						result = HDMIOutputs[ArrayIndex].FromXml(Node, "", isCopy, sendNotifications);
						if(!result)
						{
							return result;
						}
						break;
					}
					default:
					{
						// Kept so ToXml appends it again after the known children.
						_UnknownNodes.Add(Node);
						break;
					}
				}
			}
			if(!sendNotifications)
			{
				_SendNotification = true;
				OnPropertyChanged("CHDMIDeviceProps");
			}
			return result;
		}

		/// <summary>
		/// Drops the stored unknown content here and in LocationID and all four children, so the
		/// next ToXml writes only recognized data.
		/// </summary>
		public override void ClearExtraNodes()
		{
			_UnknownNodes.Clear();
			_UnknownAttributes.Clear();
			
			LocationID.ClearExtraNodes();
			HDMIInputs[0].ClearExtraNodes();
			HDMIInputs[1].ClearExtraNodes();
			HDMIOutputs[0].ClearExtraNodes();
			HDMIOutputs[1].ClearExtraNodes();
		}
		#endregion
		
		#region "Validation"

		/// <summary>
		/// Accepts any non-null string of up to 64 characters, including the empty string.
		/// </summary>
		protected static bool IsValidName(string name)
		{
			bool result = true;
			if((name == null)||(name.Length < 0)||(name.Length > 64))
			{
				result = false;
			}
			return result;
		}

		protected static bool IsValidSerialNumber(string serialnumber)
		{
			bool result = true;
			if((serialnumber == null)||(serialnumber.Length < 0)||(serialnumber.Length > 20))
			{
				result = false;
			}
			return result;
		}

		/// <summary>
		/// Accepts 0 to 4; the setter clamps before calling it, so through the setter only an
		/// already-clamped value reaches this check.
		/// </summary>
		protected static bool IsValidBaudRate(byte baudrate)
		{
			bool result = true;
			if(baudrate < 0 || baudrate > 4)
			{
				result = false;
			}
			else if(baudrate % 1 != 0 && baudrate != 4) 
			{
				result = false;
			}
			return result;
		}

		/// <summary>
		/// Accepts 0 to 32, the same bounds the setter clamps to.
		/// </summary>
		protected static bool IsValidPLinkOrder(byte plinkorder)
		{
			bool result = true;
			if(plinkorder < 0 || plinkorder > 32)
			{
				result = false;
			}
			else if(plinkorder % 1 != 0 && plinkorder != 32) 
			{
				result = false;
			}
			return result;
		}

		/// <summary>
		/// Accepts 0 to 32, matching the OnlinePLinkOrder setter's clamp.
		/// </summary>
		protected static bool IsValidOnlinePLinkOrder(byte onlineplinkorder)
		{
			bool result = true;
			if(onlineplinkorder < 0 || onlineplinkorder > 32)
			{
				result = false;
			}
			else if(onlineplinkorder % 1 != 0 && onlineplinkorder != 32) 
			{
				result = false;
			}
			return result;
		}

		/// <summary>
		/// Accepts 1 to 60, the same bounds the setter clamps to.
		/// </summary>
		protected static bool IsValidLocateTimeout(uint locatetimeout)
		{
			bool result = true;
			if(locatetimeout < 1 || locatetimeout > 60)
			{
				result = false;
			}
			else if((locatetimeout - 1) % 1 != 0 && locatetimeout != 60) 
			{
				result = false;
			}
			return result;
		}

		/// <summary>
		/// Accepts any non-null string of up to 20 characters.
		/// </summary>
		protected static bool IsValidVersion(string version)
		{
			bool result = true;
			if((version == null)||(version.Length < 0)||(version.Length > 20))
			{
				result = false;
			}
			return result;
		}
		#endregion
		#region "Comparison"
		public bool LocationIDEquals(CLocationID other)
		{
			return LocationID.Equals(other);
		}
		/// <summary>
		/// False for null or a different length; otherwise compares slot by slot with each input's
		/// Equals and stops at the first mismatch. Example: two equal inputs in swapped order
		/// compare unequal.
		/// </summary>
		public bool HDMIInputsEquals(CHDMIInput[] other)
		{
			var result = true;
			if(other == null || HDMIInputs.Length != other.Length)
			{
				return false;
			}
			for(int i = 0; i < other.Length; ++i)
			{
				if(!HDMIInputs[i].Equals(other[i]))
				{
					result = false;
					break;
				}
			}
			return result;
		}
		/// <summary>
		/// Same rules for outputs: length first, then slot-by-slot Equals.
		/// </summary>
		public bool HDMIOutputsEquals(CHDMIOutput[] other)
		{
			var result = true;
			if(other == null || HDMIOutputs.Length != other.Length)
			{
				return false;
			}
			for(int i = 0; i < other.Length; ++i)
			{
				if(!HDMIOutputs[i].Equals(other[i]))
				{
					result = false;
					break;
				}
			}
			return result;
		}
		#endregion
		
		#region "Object Management Helper"
		/// <summary>
		/// Called by GetObject for paths deeper than this device's own; asks every input before any
		/// output and returns the first non-null match, or null.
		/// </summary>
		protected override CBaseObject GetObjectFromChild(CLocationID locationid)
		{
			CBaseObject foundObject = null;
			if(foundObject == null)
			{
				for(int i = 0; i < _HDMIInputs.Length; ++i)
				{
					foundObject = HDMIInputs[i].GetObject(locationid);
					if(foundObject != null)
					{
						break;
					}
				}
			}
			if(foundObject == null)
			{
				for(int i = 0; i < _HDMIOutputs.Length; ++i)
				{
					foundObject = HDMIOutputs[i].GetObject(locationid);
					if(foundObject != null)
					{
						break;
					}
				}
			}
			return foundObject;
		}
		#endregion
		#region "Object Management Helper"
		/// <summary>
		/// Consults this device's LocationID first, then each input, then each output, and returns
		/// the first non-null result.
		/// </summary>
		protected override object GetRoomObjectFromChild(CLocationID roomlocationid)
		{
			object value = null;
			if(value == null)
			{
				value = LocationID.GetRoomObject(roomlocationid);
			}
			if(value == null)
			{
				for(int i = 0; i < _HDMIInputs.Length; ++i)
				{
					value = HDMIInputs[i].GetRoomObject(roomlocationid);
					if(value != null)
					{
						break;
					}
				}
			}
			if(value == null)
			{
				for(int i = 0; i < _HDMIOutputs.Length; ++i)
				{
					value = HDMIOutputs[i].GetRoomObject(roomlocationid);
					if(value != null)
					{
						break;
					}
				}
			}
			return value;
		}
		#endregion
	}
}
