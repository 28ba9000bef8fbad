/*
 * Gives this device object a path of location nodes, finds objects by that path, and reads or
 * writes their properties by numeric id. SetLocationNodes extends the parent's path with a node
 * for this object and passes the result to every child collection and single child. GetObject
 * compares a requested path with that stored path, then returns this object or passes the lookup
 * down to a child. SetObject and the value getters and setter first resolve the target object.
 * They then either handle a fixed table of property ids on this object or forward the call to the
 * resolved child, so lookups match only after paths have been assigned.
 */
using System;
using System.ComponentModel;
using System.Globalization;

namespace WeldeNor
{
    public partial class CZalviroDeviceProps : CBaseObject, INotifyPropertyChanged, IDeviceProps, WeldeNor.Interfaces.IHaveVoipProps, ISupportCamera
    {
        #region Public_Functions

		/// <summary>
		/// With addNode true, the parent path is copied into an array one slot longer, and a node
		/// for this object is put in the last slot. For example, a parent path of 2 nodes becomes a
		/// 3-node path. With addNode false the nodes argument is used only for the null check, and
		/// the already stored path is sent down again unchanged.
		/// </summary>
		public virtual void SetLocationNodes( CIDNode[] nodes, bool addNode = true)
		{
			// A null path returns before any propagation, so this object and all its children keep
			// whatever paths they held before.
			if(nodes == null)
			{
				return;
			}
    
			if (addNode)
			{
				// The node is built from this object's ObjectIndex with the fixed type value, so
				// the path ends in a node that identifies this object.
				CIDNode tempNode = new CIDNode() { ObjectID = this.ObjectIndex, Type = 1067 };

				CIDNode[] temp = new CIDNode[nodes.Length + 1];

                for (int i = 0; i < nodes.Length; i++)
                {
                    temp[i] = nodes[i];
                }

                temp[temp.Length - 1] = tempNode;

                // This array replaces the stored path. Every child below is then given this full
                // path as its parent path.
                this.LocationID.IDNode = temp;
			}
		
			foreach (CFader child in this._Fader)
			{
				child.SetLocationNodes(this.LocationID.IDNode);
			}
		
			foreach (CEthernetValues child in this._EthernetValues)
			{
				child.SetLocationNodes(this.LocationID.IDNode);
			}
		
			foreach (CAnalogDeviceProps child in this._AnalogDeviceProps)
			{
				child.SetLocationNodes(this.LocationID.IDNode);
			}
		
			foreach (CHDMIDeviceProps child in this._HDMIDeviceProps)
			{
				child.SetLocationNodes(this.LocationID.IDNode);
			}
		
			foreach (CAECBlock child in this._AECBlocks)
			{
				child.SetLocationNodes(this.LocationID.IDNode);
			}
		
			foreach (COutputProcBlock child in this._OutputProcBlocks)
			{
				child.SetLocationNodes(this.LocationID.IDNode);
			}
		
			foreach (CZalviroProcBlock child in this._ZalviroProcBlocks)
			{
				child.SetLocationNodes(this.LocationID.IDNode);
			}
		
			// These single children are called without a null check, so they must exist whenever
			// paths are assigned.
			this.ZalviroDanteProps.SetLocationNodes(this.LocationID.IDNode);
			this.ZalviroVoipProps.SetLocationNodes(this.LocationID.IDNode);
		
			foreach (CVirtualReference child in this._VirtualReferences)
			{
				child.SetLocationNodes(this.LocationID.IDNode);
			}
		
			foreach (CD20DeviceProps child in this._D20DeviceProps)
			{
				child.SetLocationNodes(this.LocationID.IDNode);
			}
		
			foreach (CUSBExpanderDeviceProps child in this._USBExpanderDeviceProps)
			{
				child.SetLocationNodes(this.LocationID.IDNode);
			}
		
			foreach (CBluetoothDeviceProps child in this._BluetoothDeviceProps)
			{
				child.SetLocationNodes(this.LocationID.IDNode);
			}
		
			// The microphone child is a single object here, while the BMA360 device props and
			// speaker outputs just below are collections.
			this.BMA360Microphone.SetLocationNodes(this.LocationID.IDNode);
		
			foreach (CBMA360DeviceProps child in this._BMA360DeviceProps)
			{
				child.SetLocationNodes(this.LocationID.IDNode);
			}
		
			foreach (CBMA360SpeakerOutput child in this._BMA360SpeakerOutput)
			{
				child.SetLocationNodes(this.LocationID.IDNode);
			}
		
			foreach (CVoiceLift child in this._VoiceLift)
			{
				child.SetLocationNodes(this.LocationID.IDNode);
			}
		
			// The signal generator and camera props are the last single children to receive the
			// path.
			this.SignalGenerator.SetLocationNodes(this.LocationID.IDNode);
			this.CameraProps.SetLocationNodes(this.LocationID.IDNode);
			
		}
		
		/// <summary>
		/// Returns this object when the requested path equals its own node by node. It asks
		/// GetObjectFromChild when its own path is a strict prefix of the request, and returns null
		/// otherwise. For example, own path [A,B] with request [A,B,C] goes to the child lookup,
		/// request [A,X] gives null, and request [A] gives null because it is shorter.
		/// </summary>
		public override CBaseObject GetObject(CLocationID locationid)
		{
			CBaseObject returnObject = null;

			if (locationid == null)
			{
				return returnObject;
			}
		
			CLocationID ourLocationID = this.LocationID;
		
			// The length check keeps index i within the requested path's array during the prefix
			// comparison.
			if (ourLocationID.IDNode.Length <= locationid.IDNode.Length)
			{
				bool test = true;
		
				for (ushort i = 0; i < ourLocationID.IDNode.Length; i++)
				{
					if (!ourLocationID.IDNode[i].Equals(locationid.IDNode[i]))
					{
						test = false;
						break;
					}
				}
		
				if (test)
				{
					// A longer matching path points below this object, so only the children can
					// resolve the remaining nodes.
					if (locationid.IDNode.Length > ourLocationID.IDNode.Length)
					{
						returnObject = GetObjectFromChild(locationid);
					}
					else
					{
						returnObject = this;
					}
				}
			}
		
			return returnObject;
		}
		
		/// <summary>
		/// If the path equals this object's own, obj's values are copied into this object.
		/// Otherwise the target is resolved through GetObject and the values are copied into it.
		/// The result is false for a null path or for a path that resolves to nothing.
		/// </summary>
		public override bool SetObject(CLocationID locationid, CBaseObject obj)
		{
			bool breturn = false;

			if (locationid == null)
			{
				return false;
			}
		
			if (this.LocationID.Equals(locationid))
			{
			   this.SetValues(obj);
			   breturn = true;
			}
			else
			{
			   CBaseObject myObj = this.GetObject(locationid);
			   if (myObj != null)
			   {
				  myObj.SetValues(obj);
				  breturn = true;
			   }
			}
		
			return breturn;
		}
		
		/// <summary>
		/// Returns false in every case, including a null room path, and no object is changed.
		/// </summary>
		public override bool SetRoomObject(CLocationID roomlocationid, CBaseObject obj)
		{
			bool breturn = false;

			if (roomlocationid == null)
			{
				return false;
			}

			return breturn;
		}
		
		/// <summary>
		/// The target is resolved by path first. If the result is of this type, the property id is
		/// mapped to one of this object's own properties. Ids missing from the table give null,
		/// because there is no default branch. Any other resolved object gets the same call.
		/// </summary>
		public override object GetValue(CLocationID locationid, uint propertyid)
		{
			object breturn = null;
			// Declared dynamic so that the forwarded GetValue call below binds at run time to the
			// resolved object's own override.
			dynamic thisObj = this.GetObject(locationid);
		
			if (thisObj != null)
			{
				if (thisObj is CZalviroDeviceProps)
				{
					switch (propertyid)
					{
						case 0:
							breturn = this.Name;
							break;
						case 108:
							breturn = this.SerialNumber;
							break;
						case 118:
							breturn = this.MacAddress;
							break;
						case 143:
							breturn = this.ObjectID;
							break;
						case 166:
							breturn = this.Version;
							break;
						case 247:
							breturn = this.DID;
							break;
						case 257:
							breturn = this.HasBluetoothExpander;
							break;
						case 258:
							breturn = this.LocateTimeout;
							break;
						case 294:
							breturn = this.CpuTemp;
							break;
						case 295:
							breturn = this.FanSpeed;
							break;
						case 326:
							breturn = this.TelnetEnable;
							break;
						case 327:
							breturn = this.SSHEnable;
							break;
						case 335:
							breturn = this.DanteCustEvtListenPort;
							break;
						case 336:
							breturn = this.DanteCustEvtDestinationPort;
							break;
						case 337:
							breturn = this.DanteCustEvtMulticastIPAddress;
							break;
						case 342:
							breturn = this.PowerSupplyTemp;
							break;
						case 511:
							breturn = this.VoipSetupType;
							break;
						case 545:
							breturn = this.RoomLength;
							break;
						case 544:
							breturn = this.RoomWidth;
							break;
						case 546:
							breturn = this.PoeStatus;
							break;
						case 547:
							breturn = this.UsingTvForSpeakers;
							break;
						case 559:
							breturn = this.HostName;
							break;
					}
				}
				else
				{
					// Passes the full path and the property id unchanged, so the child repeats the
					// same resolve-then-dispatch step at its own level.
					breturn = thisObj.GetValue(locationid, propertyid);
				}
			}
		
			return breturn;
		}
		
		/// <summary>
		/// Uses the same property-id table as GetValue but resolves the target through
		/// GetRoomObject. Unknown ids give null, and non-matching objects get GetRoomValue
		/// forwarded to them.
		/// </summary>
		public override object GetRoomValue(CLocationID roomlocationid, uint propertyid)
		{
			object breturn = null;
			dynamic thisObj = this.GetRoomObject(roomlocationid);
		
			if (thisObj != null)
			{
				if (thisObj is CZalviroDeviceProps)
				{
					switch (propertyid)
					{
						case 0:
							breturn = this.Name;
							break;
						case 108:
							breturn = this.SerialNumber;
							break;
						case 118:
							breturn = this.MacAddress;
							break;
						case 143:
							breturn = this.ObjectID;
							break;
						case 166:
							breturn = this.Version;
							break;
						case 247:
							breturn = this.DID;
							break;
						case 257:
							breturn = this.HasBluetoothExpander;
							break;
						case 258:
							breturn = this.LocateTimeout;
							break;
						case 294:
							breturn = this.CpuTemp;
							break;
						case 295:
							breturn = this.FanSpeed;
							break;
						case 326:
							breturn = this.TelnetEnable;
							break;
						case 327:
							breturn = this.SSHEnable;
							break;
						case 335:
							breturn = this.DanteCustEvtListenPort;
							break;
						case 336:
							breturn = this.DanteCustEvtDestinationPort;
							break;
						case 337:
							breturn = this.DanteCustEvtMulticastIPAddress;
							break;
						case 342:
							breturn = this.PowerSupplyTemp;
							break;
						case 511:
							breturn = this.VoipSetupType;
							break;
						case 545:
							breturn = this.RoomLength;
							break;
						case 544:
							breturn = this.RoomWidth;
							break;
						case 546:
							breturn = this.PoeStatus;
							break;
						case 547:
							breturn = this.UsingTvForSpeakers;
							break;
						case 559:
							breturn = this.HostName;
							break;
					}
				}
				else
				{
					breturn = thisObj.GetRoomValue(roomlocationid, propertyid);
				}
			}
		
			return breturn;
		}
		
		/// <summary>
		/// Uses the same property-id table again, resolving the target through GetStackObject.
		/// Unknown ids give null, and other resolved objects get GetStackValue forwarded to them.
		/// </summary>
		public override object GetStackValue(CLocationID stacklocationid, uint propertyid)
		{
			object breturn = null;
            dynamic thisObj = this.GetStackObject(stacklocationid);
		
			if (thisObj != null)
			{
				if (thisObj is CZalviroDeviceProps)
				{
					switch (propertyid)
					{
						case 0:
							breturn = this.Name;
							break;
						case 108:
							breturn = this.SerialNumber;
							break;
						case 118:
							breturn = this.MacAddress;
							break;
						case 143:
							breturn = this.ObjectID;
							break;
						case 166:
							breturn = this.Version;
							break;
						case 247:
							breturn = this.DID;
							break;
						case 257:
							breturn = this.HasBluetoothExpander;
							break;
						case 258:
							breturn = this.LocateTimeout;
							break;
						case 294:
							breturn = this.CpuTemp;
							break;
						case 295:
							breturn = this.FanSpeed;
							break;
						case 326:
							breturn = this.TelnetEnable;
							break;
						case 327:
							breturn = this.SSHEnable;
							break;
						case 335:
							breturn = this.DanteCustEvtListenPort;
							break;
						case 336:
							breturn = this.DanteCustEvtDestinationPort;
							break;
						case 337:
							breturn = this.DanteCustEvtMulticastIPAddress;
							break;
						case 342:
							breturn = this.PowerSupplyTemp;
							break;
						case 511:
							breturn = this.VoipSetupType;
							break;
						case 545:
							breturn = this.RoomLength;
							break;
						case 544:
							breturn = this.RoomWidth;
							break;
						case 546:
							breturn = this.PoeStatus;
							break;
						case 547:
							breturn = this.UsingTvForSpeakers;
							break;
						case 559:
							breturn = this.HostName;
							break;
					}
				}
				else
				{
					breturn = thisObj.GetStackValue(stacklocationid, propertyid);
				}
			}
		
			return breturn;
		}
		
		/// <summary>
		/// Converts value to each property's type with en-US formatting, so a string such as "3.75"
		/// parses with a dot as the decimal separator and sets RoomLength to 3.75m. A null value
		/// becomes an empty string for string properties and 0 or false for numeric and boolean
		/// ones. Unlike the getters, unknown ids go to the base class instead of failing quietly.
		/// </summary>
		public override bool SetValue(CLocationID locationid, uint propertyid, object value)
		{
			bool breturn = false;
		    dynamic thisObj = this.GetObject(locationid);
		
			if (thisObj != null)
			{
				if (thisObj is CZalviroDeviceProps)
				{
					switch (propertyid)
	                {
	                    case 0:
	                        // The culture is created on each call. Conversion errors such as
	                        // FormatException propagate to the caller, and then breturn is never
	                        // set.
	                        this.Name = Convert.ToString(value, new CultureInfo("en-US"));
	                        breturn = true;
	                        break;
                        case 108:
	                        this.SerialNumber = Convert.ToString(value, new CultureInfo("en-US"));
	                        breturn = true;
	                        break;
                        case 118:
	                        this.MacAddress = Convert.ToString(value, new CultureInfo("en-US"));
	                        breturn = true;
	                        break;
                        case 143:
	                        this.ObjectID = Convert.ToUInt32(value, new CultureInfo("en-US"));
	                        breturn = true;
	                        break;
                        case 166:
	                        this.Version = Convert.ToString(value, new CultureInfo("en-US"));
	                        breturn = true;
	                        break;
                        case 247:
	                        this.DID = Convert.ToUInt32(value, new CultureInfo("en-US"));
	                        breturn = true;
	                        break;
                        case 257:
	                        this.HasBluetoothExpander = Convert.ToBoolean(value, new CultureInfo("en-US"));
	                        breturn = true;
	                        break;
                        case 258:
	                        this.LocateTimeout = Convert.ToUInt32(value, new CultureInfo("en-US"));
	                        breturn = true;
	                        break;
                        case 294:
	                        this.CpuTemp = Convert.ToString(value, new CultureInfo("en-US"));
	                        breturn = true;
	                        break;
                        case 295:
	                        this.FanSpeed = Convert.ToString(value, new CultureInfo("en-US"));
	                        breturn = true;
	                        break;
                        case 326:
	                        this.TelnetEnable = Convert.ToBoolean(value, new CultureInfo("en-US"));
	                        breturn = true;
	                        break;
                        case 327:
	                        this.SSHEnable = Convert.ToBoolean(value, new CultureInfo("en-US"));
	                        breturn = true;
	                        break;
                        case 335:
	                        // Port values must fit in 0 to 65535. For example, 70000 throws
	                        // OverflowException before the property is touched.
	                        this.DanteCustEvtListenPort = Convert.ToUInt16(value, new CultureInfo("en-US"));
	                        breturn = true;
	                        break;
                        case 336:
	                        this.DanteCustEvtDestinationPort = Convert.ToUInt16(value, new CultureInfo("en-US"));
	                        breturn = true;
	                        break;
                        case 337:
	                        this.DanteCustEvtMulticastIPAddress = Convert.ToString(value, new CultureInfo("en-US"));
	                        breturn = true;
	                        break;
                        case 342:
	                        this.PowerSupplyTemp = Convert.ToString(value, new CultureInfo("en-US"));
	                        breturn = true;
	                        break;
                        case 511:
	                        this.VoipSetupType = Convert.ToUInt32(value, new CultureInfo("en-US"));
	                        breturn = true;
	                        break;
                        case 545:
	                        // Decimal conversion keeps fractional room sizes exactly, and ids 545
	                        // and 544 may appear in either order in the switch.
	                        this.RoomLength = Convert.ToDecimal(value, new CultureInfo("en-US"));
	                        breturn = true;
	                        break;
                        case 544:
	                        this.RoomWidth = Convert.ToDecimal(value, new CultureInfo("en-US"));
	                        breturn = true;
	                        break;
                        case 546:
	                        // PoeStatus takes only 0 to 255. Larger values, or negative ones,
	                        // throw OverflowException.
	                        this.PoeStatus = Convert.ToByte(value, new CultureInfo("en-US"));
	                        breturn = true;
	                        break;
                        case 547:
	                        this.UsingTvForSpeakers = Convert.ToBoolean(value, new CultureInfo("en-US"));
	                        breturn = true;
	                        break;
                        case 559:
	                        this.HostName = Convert.ToString(value, new CultureInfo("en-US"));
	                        breturn = true;
	                        break;
	                    default:
	                        // The base class gets the original path and value, so properties
	                        // shared by all objects can still be set here.
	                        breturn = base.SetValue(locationid, propertyid, value);
	                        break;
	                }
				}
				else
	            {
	                // Dynamic dispatch lets the resolved child apply its own property table and
	                // conversions.
	                breturn = thisObj.SetValue(locationid, propertyid, value);
	            }
			}
		
			return breturn;
		}
        #endregion Public_Functions
    }
}
