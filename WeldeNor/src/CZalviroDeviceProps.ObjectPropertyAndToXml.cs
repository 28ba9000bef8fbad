/*
 * Reads and writes this device's members by string name, and writes the device and all of its
 * nested parts into an XML tree. SetObjectProperty and GetObjectProperty switch on the exact name,
 * either casting the value into the typed member or returning it boxed, and send any name they do
 * not list to the base class. ToXml builds one element and lets the base class fill it first. It
 * then adds the scalar members as attributes, writes back unrecognized attributes from
 * _UnknownAttributes, and calls ToXml on each nested object in a fixed order before appending
 * _UnknownNodes. The first child that reports failure stops the walk, and the element is then
 * never attached to the parent.
 */
using System.Xml.Linq;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Xml;
using System;
using WeldeNor.Interfaces;

namespace WeldeNor
{
    /// <summary>
    /// Class to hold properties for devices making up the Zalviro System
    /// </summary>	 
    public partial class CZalviroDeviceProps: CBaseObject, System.ComponentModel.INotifyPropertyChanged, 
		IDeviceProps, IBaseDeviceProps, IPlinkDeviceProps, IDeviceNameProps, IGeneralDeviceProps, IHaveVoipProps, ISupportCamera
	{
		/// <summary>
		/// SetObjectProperty
		/// </summary>
		/// <param name="name">Name of Property</param>
		/// <param name="obj">Value</param>
		/// <returns>Success/Failure</returns>
		public override bool SetObjectProperty(string name, object obj)
		{
			// rVal stays true for every listed name; only the default branch can make it false, by
			// passing on the base class's answer.
			bool rVal = true;
			// A C# string switch matches exactly and is case-sensitive, so "name" is not treated
			// as "Name" and falls through to the base class.
			switch (name)
			{
				// Although default is written first, it runs only when no case label matches; the
				// order of labels in a C# switch does not affect matching.
				default:
				{
					rVal = base.SetObjectProperty(name, obj);
				}
				break;
			

				// Each case casts obj directly. A value of the wrong type throws
				// InvalidCastException instead of returning false, and the exception propagates to
				// the caller.
				case "Name":
				Name = (string)obj;
				break;
			

				case "SerialNumber":
				SerialNumber = (string)obj;
				break;
			

				case "MacAddress":
				MacAddress = (string)obj;
				break;
			

				// Unboxing needs the exact boxed type. A boxed int 5 passed for ObjectID throws
				// even though 5 fits in a uint, and a null obj throws NullReferenceException for
				// any value-type member.
				case "ObjectID":
				ObjectID = (uint)obj;
				break;
			

				case "Version":
				Version = (string)obj;
				break;
			

				case "DID":
				DID = (uint)obj;
				break;
			

				case "HasBluetoothExpander":
				HasBluetoothExpander = (bool)obj;
				break;
			

				case "LocateTimeout":
				LocateTimeout = (uint)obj;
				break;
			

				case "CpuTemp":
				CpuTemp = (string)obj;
				break;
			

				case "FanSpeed":
				FanSpeed = (string)obj;
				break;
			

				case "TelnetEnable":
				TelnetEnable = (bool)obj;
				break;
			

				case "SSHEnable":
				SSHEnable = (bool)obj;
				break;
			

				// The caller must box a ushort here; a boxed int 5000 throws InvalidCastException
				// even though 5000 is a valid port number.
				case "DanteCustEvtListenPort":
				DanteCustEvtListenPort = (ushort)obj;
				break;
			

				case "DanteCustEvtDestinationPort":
				DanteCustEvtDestinationPort = (ushort)obj;
				break;
			

				case "DanteCustEvtMulticastIPAddress":
				DanteCustEvtMulticastIPAddress = (string)obj;
				break;
			

				case "PowerSupplyTemp":
				PowerSupplyTemp = (string)obj;
				break;
			

				case "VoipSetupType":
				VoipSetupType = (uint)obj;
				break;
			

				// Only a boxed decimal is accepted, so 3.5m works but a boxed double 3.5 throws
				// InvalidCastException.
				case "RoomLength":
				RoomLength = (decimal)obj;
				break;
			

				case "RoomWidth":
				RoomWidth = (decimal)obj;
				break;
			

				// PoeStatus needs a boxed byte; a boxed int of the same value throws.
				case "PoeStatus":
				PoeStatus = (byte)obj;
				break;
			

				case "UsingTvForSpeakers":
				UsingTvForSpeakers = (bool)obj;
				break;
			

				case "HostName":
				HostName = (string)obj;
				break;
			

				// Array members take the whole array in one call; there is no per-slot setter
				// among these names.
				case "Fader":
				Fader = (CFader[])obj;
				break;
			

				case "EthernetValues":
				EthernetValues = (CEthernetValues[])obj;
				break;
			

				case "LocationID":
				LocationID = (CLocationID)obj;
				break;
			

				case "AnalogDeviceProps":
				AnalogDeviceProps = (CAnalogDeviceProps[])obj;
				break;
			

				case "HDMIDeviceProps":
				HDMIDeviceProps = (CHDMIDeviceProps[])obj;
				break;
			

				case "AECBlocks":
				AECBlocks = (CAECBlock[])obj;
				break;
			

				case "OutputProcBlocks":
				OutputProcBlocks = (COutputProcBlock[])obj;
				break;
			

				case "ZalviroProcBlocks":
				ZalviroProcBlocks = (CZalviroProcBlock[])obj;
				break;
			

				case "ZalviroDanteProps":
				ZalviroDanteProps = (CZalviroDanteProps)obj;
				break;
			

				case "ZalviroVoipProps":
				ZalviroVoipProps = (CZalviroVoipProps)obj;
				break;
			

				case "VirtualReferences":
				VirtualReferences = (CVirtualReference[])obj;
				break;
			

				case "D20DeviceProps":
				D20DeviceProps = (CD20DeviceProps[])obj;
				break;
			

				case "USBExpanderDeviceProps":
				USBExpanderDeviceProps = (CUSBExpanderDeviceProps[])obj;
				break;
			

				case "BluetoothDeviceProps":
				BluetoothDeviceProps = (CBluetoothDeviceProps[])obj;
				break;
			

				case "BMA360Microphone":
				BMA360Microphone = (CBMA360Microphone)obj;
				break;
			

				case "BMA360DeviceProps":
				BMA360DeviceProps = (CBMA360DeviceProps[])obj;
				break;
			

				case "BMA360SpeakerOutput":
				BMA360SpeakerOutput = (CBMA360SpeakerOutput[])obj;
				break;
			

				case "VoiceLift":
				VoiceLift = (CVoiceLift[])obj;
				break;
			

				case "SignalGenerator":
				SignalGenerator = (CSignalGenerator)obj;
				break;

				case "CameraProps":
				CameraProps = (CCameraProps)obj;
				break;
			}
			// True is returned for any listed name, including when a reference-type member was set
			// to null.
			return rVal;
		}

		/// <summary>
		/// GetObjectProperty
		/// </summary>
		/// <param name="name">Name of Property</param>
		/// <returns>TheProperty Value</returns>
		public override object GetObjectProperty(string name)
		{
			// The names here are the ones SetObjectProperty accepts, so a value read here can be
			// passed back under the same name.
			switch (name)
			{
				// Unlisted names return whatever the base class gives for them.
				default:
				return base.GetObjectProperty(name);
				
				
				case "Name":
				return Name;
				
				
				case "SerialNumber":
				return SerialNumber;
				
				
				case "MacAddress":
				return MacAddress;
				
				
				// Value-type members come back boxed, so the caller must unbox with the exact
				// type, for example (uint)GetObjectProperty("ObjectID").
				case "ObjectID":
				return ObjectID;
				
				
				case "Version":
				return Version;
				
				
				case "DID":
				return DID;
				
				
				case "HasBluetoothExpander":
				return HasBluetoothExpander;
				
				
				case "LocateTimeout":
				return LocateTimeout;
				
				
				case "CpuTemp":
				return CpuTemp;
				
				
				case "FanSpeed":
				return FanSpeed;
				
				
				case "TelnetEnable":
				return TelnetEnable;
				
				
				case "SSHEnable":
				return SSHEnable;
				
				
				case "DanteCustEvtListenPort":
				return DanteCustEvtListenPort;
				
				
				case "DanteCustEvtDestinationPort":
				return DanteCustEvtDestinationPort;
				
				
				case "DanteCustEvtMulticastIPAddress":
				return DanteCustEvtMulticastIPAddress;
				
				
				case "PowerSupplyTemp":
				return PowerSupplyTemp;
				
				
				case "VoipSetupType":
				return VoipSetupType;
				
				
				case "RoomLength":
				return RoomLength;
				
				
				case "RoomWidth":
				return RoomWidth;
				
				
				case "PoeStatus":
				return PoeStatus;
				
				
				case "UsingTvForSpeakers":
				return UsingTvForSpeakers;
				
				
				case "HostName":
				return HostName;
				
				
				// For array members the array object itself is returned.
				case "Fader":
				return Fader;
				
				
				case "EthernetValues":
				return EthernetValues;
				
				
				case "LocationID":
				return LocationID;
				
				
				case "AnalogDeviceProps":
				return AnalogDeviceProps;
				
				
				case "HDMIDeviceProps":
				return HDMIDeviceProps;
				
				
				case "AECBlocks":
				return AECBlocks;
				
				
				case "OutputProcBlocks":
				return OutputProcBlocks;
				
				
				case "ZalviroProcBlocks":
				return ZalviroProcBlocks;
				
				
				case "ZalviroDanteProps":
				return ZalviroDanteProps;
				
				
				case "ZalviroVoipProps":
				return ZalviroVoipProps;
				
				
				case "VirtualReferences":
				return VirtualReferences;
				
				
				case "D20DeviceProps":
				return D20DeviceProps;
				
				
				case "USBExpanderDeviceProps":
				return USBExpanderDeviceProps;
				
				
				case "BluetoothDeviceProps":
				return BluetoothDeviceProps;
				
				
				case "BMA360Microphone":
				return BMA360Microphone;
				
				
				case "BMA360DeviceProps":
				return BMA360DeviceProps;
				
				
				case "BMA360SpeakerOutput":
				return BMA360SpeakerOutput;
				
				
				case "VoiceLift":
				return VoiceLift;
				
				
				case "SignalGenerator":
				return SignalGenerator;

				case "CameraProps":
				return CameraProps;
			}
		}
		
		/// <summary>
		/// Save properties to Xml
		/// </summary>
		/// <param name="rootNode">parent node to add to</param>
		/// <param name="name">prefix of the node name</param>
		/// <param name="index">array index of the node</param>
		/// <returns>Success</returns>
		public override bool ToXml(ref XElement rootNode, string name = "", uint index = 0)
		{
			// A null parent makes the call fail before any element is built.
			if (rootNode == null)
				return false;

			// rVal starts false, so the method reports failure unless the base call and the later
			// steps set it to true.
			bool rVal = false;
			// Only ArgumentException is caught here. Any other exception, for example an
			// IndexOutOfRangeException from a short array, propagates to the caller.
			try
			{
				// The element name depends on the caller's prefix: an empty name gives
				// "ZalviroDeviceProps", a name of "Dev" gives "Dev_ZalviroDeviceProps". XmlArrayIndex
				// records the slot so a reader can place this element back into an array.
				XElement thisNode = new XElement(string.IsNullOrEmpty(name)?"ZalviroDeviceProps": name + "_ZalviroDeviceProps");
				// XmlArrayIndex is written on every element, including 0 when this object is not
				// part of an array.
				thisNode.SetAttributeValue("XmlArrayIndex", index);
				
				// The base class writes into thisNode first. Any attribute below with the same
				// name replaces the base class's value. If the base call fails, nothing is written
				// to rootNode.
				rVal = base.ToXml(ref thisNode);
				if (!rVal)
					return rVal;

				// LINQ to XML's SetAttributeValue skips or removes the attribute when the value is
				// null, so a null Name or HostName leaves no attribute. Bool and decimal values
				// are written in XML form, for example true as "true".
				thisNode.SetAttributeValue("Name", Name);
				thisNode.SetAttributeValue("SerialNumber", SerialNumber);
				thisNode.SetAttributeValue("MacAddress", MacAddress);
				thisNode.SetAttributeValue("ObjectID", ObjectID);
				thisNode.SetAttributeValue("Version", Version);
				thisNode.SetAttributeValue("DID", DID);
				thisNode.SetAttributeValue("HasBluetoothExpander", HasBluetoothExpander);
				thisNode.SetAttributeValue("LocateTimeout", LocateTimeout);
				thisNode.SetAttributeValue("CpuTemp", CpuTemp);
				thisNode.SetAttributeValue("FanSpeed", FanSpeed);
				thisNode.SetAttributeValue("TelnetEnable", TelnetEnable);
				thisNode.SetAttributeValue("SSHEnable", SSHEnable);
				thisNode.SetAttributeValue("DanteCustEvtListenPort", DanteCustEvtListenPort);
				thisNode.SetAttributeValue("DanteCustEvtDestinationPort", DanteCustEvtDestinationPort);
				thisNode.SetAttributeValue("DanteCustEvtMulticastIPAddress", DanteCustEvtMulticastIPAddress);
				thisNode.SetAttributeValue("PowerSupplyTemp", PowerSupplyTemp);
				thisNode.SetAttributeValue("VoipSetupType", VoipSetupType);
				thisNode.SetAttributeValue("RoomLength", RoomLength);
				thisNode.SetAttributeValue("RoomWidth", RoomWidth);
				thisNode.SetAttributeValue("PoeStatus", PoeStatus);
				thisNode.SetAttributeValue("UsingTvForSpeakers", UsingTvForSpeakers);
				thisNode.SetAttributeValue("HostName", HostName);
				// Attributes that this class did not recognize on an earlier read are written back
				// here. Because SetAttributeValue replaces an existing attribute, an unknown
				// attribute whose name matches a known one overwrites the value set above.
				foreach (XAttribute xatt in _UnknownAttributes)
				{
					thisNode.SetAttributeValue(xatt.Name, xatt.Value);
				}
				// Fader is read at fixed slots 0 to 3, so the array needs at least four elements.
				// A null slot is skipped. Each child attaches its own element directly under
				// thisNode, named from the "Fader" prefix, with its slot as the index.
				if (Fader[0] != null) {
					rVal = Fader[0].ToXml(ref thisNode, "Fader", 0);
					if (!rVal)
						return rVal;
				}
				
				if (Fader[1] != null) {
					rVal = Fader[1].ToXml(ref thisNode, "Fader", 1);
					if (!rVal)
						return rVal;
				}
				
				if (Fader[2] != null) {
					rVal = Fader[2].ToXml(ref thisNode, "Fader", 2);
					if (!rVal)
						return rVal;
				}
				
				if (Fader[3] != null) {
					rVal = Fader[3].ToXml(ref thisNode, "Fader", 3);
					if (!rVal)
						return rVal;
				}
				
				// EthernetValues is read at slots 0 and 1 only.
				if (EthernetValues[0] != null) {
					rVal = EthernetValues[0].ToXml(ref thisNode, "EthernetValues", 0);
					if (!rVal)
						return rVal;
				}
				
				if (EthernetValues[1] != null) {
					rVal = EthernetValues[1].ToXml(ref thisNode, "EthernetValues", 1);
					if (!rVal)
						return rVal;
				}
				
				// Single nested objects pass index 0, in the same way a standalone element would.
				if (LocationID != null) {
					rVal = LocationID.ToXml(ref thisNode, "LocationID", 0);
					if (!rVal)
						return rVal;
				}
				// The count is written even when it is zero. For lists like this one, the count
				// can differ from the array's length.
				thisNode.SetAttributeValue("_AnalogDevicePropsCount", _AnalogDevicePropsCount);
				XElement xArrayNodeAnalogDeviceProps = null;
				// Variable-length lists go into a wrapper element instead of sitting directly
				// under thisNode. For example, a count of 3 gives one "AnalogDeviceProps" wrapper
				// holding children indexed 0, 1 and 2, while a count of 0 gives no wrapper. A
				// count larger than the array length throws IndexOutOfRangeException.
				if (_AnalogDevicePropsCount > 0) {
					
					xArrayNodeAnalogDeviceProps = new XElement("AnalogDeviceProps");
					for (uint i=0; i < _AnalogDevicePropsCount; i++) {
						// A null entry is skipped but its index is still used up. This leaves a
						// gap in the written indexes, while the count attribute still reports the
						// full count.
						if (AnalogDeviceProps[(int)i] != null) {
							rVal = AnalogDeviceProps[(int)i].ToXml(ref xArrayNodeAnalogDeviceProps, "AnalogDeviceProps", i);
							if (!rVal)
								return rVal;
						}
					}
					// The wrapper is attached only after every entry succeeds; an earlier return
					// leaves it out.
					thisNode.Add(xArrayNodeAnalogDeviceProps);
				}
				// HDMIDeviceProps uses the same count, wrapper and null-skip pattern as
				// AnalogDeviceProps.
				thisNode.SetAttributeValue("_HDMIDevicePropsCount", _HDMIDevicePropsCount);
				XElement xArrayNodeHDMIDeviceProps = null;
				if (_HDMIDevicePropsCount > 0) {
					
					xArrayNodeHDMIDeviceProps = new XElement("HDMIDeviceProps");
					for (uint i=0; i < _HDMIDevicePropsCount; i++) {
						if (HDMIDeviceProps[(int)i] != null) {
							rVal = HDMIDeviceProps[(int)i].ToXml(ref xArrayNodeHDMIDeviceProps, "HDMIDeviceProps", i);
							if (!rVal)
								return rVal;
						}
					}
					thisNode.Add(xArrayNodeHDMIDeviceProps);
				}
				// AECBlocks is read at slots 0 and 1, directly under thisNode.
				if (AECBlocks[0] != null) {
					rVal = AECBlocks[0].ToXml(ref thisNode, "AECBlocks", 0);
					if (!rVal)
						return rVal;
				}
				
				if (AECBlocks[1] != null) {
					rVal = AECBlocks[1].ToXml(ref thisNode, "AECBlocks", 1);
					if (!rVal)
						return rVal;
				}
				
				// OutputProcBlocks and ZalviroProcBlocks are each read at slots 0 to 3.
				if (OutputProcBlocks[0] != null) {
					rVal = OutputProcBlocks[0].ToXml(ref thisNode, "OutputProcBlocks", 0);
					if (!rVal)
						return rVal;
				}
				
				if (OutputProcBlocks[1] != null) {
					rVal = OutputProcBlocks[1].ToXml(ref thisNode, "OutputProcBlocks", 1);
					if (!rVal)
						return rVal;
				}
				
				if (OutputProcBlocks[2] != null) {
					rVal = OutputProcBlocks[2].ToXml(ref thisNode, "OutputProcBlocks", 2);
					if (!rVal)
						return rVal;
				}
				
				if (OutputProcBlocks[3] != null) {
					rVal = OutputProcBlocks[3].ToXml(ref thisNode, "OutputProcBlocks", 3);
					if (!rVal)
						return rVal;
				}
				
				if (ZalviroProcBlocks[0] != null) {
					rVal = ZalviroProcBlocks[0].ToXml(ref thisNode, "ZalviroProcBlocks", 0);
					if (!rVal)
						return rVal;
				}
				
				if (ZalviroProcBlocks[1] != null) {
					rVal = ZalviroProcBlocks[1].ToXml(ref thisNode, "ZalviroProcBlocks", 1);
					if (!rVal)
						return rVal;
				}
				
				if (ZalviroProcBlocks[2] != null) {
					rVal = ZalviroProcBlocks[2].ToXml(ref thisNode, "ZalviroProcBlocks", 2);
					if (!rVal)
						return rVal;
				}
				
				if (ZalviroProcBlocks[3] != null) {
					rVal = ZalviroProcBlocks[3].ToXml(ref thisNode, "ZalviroProcBlocks", 3);
					if (!rVal)
						return rVal;
				}
				
				// The Dante and VoIP objects are single children and are written only when
				// present.
				if (ZalviroDanteProps != null) {
					rVal = ZalviroDanteProps.ToXml(ref thisNode, "ZalviroDanteProps", 0);
					if (!rVal)
						return rVal;
				}
				
				if (ZalviroVoipProps != null) {
					rVal = ZalviroVoipProps.ToXml(ref thisNode, "ZalviroVoipProps", 0);
					if (!rVal)
						return rVal;
				}
				
				// VirtualReferences is read at slots 0 to 11, so the array needs at least twelve
				// elements.
				if (VirtualReferences[0] != null) {
					rVal = VirtualReferences[0].ToXml(ref thisNode, "VirtualReferences", 0);
					if (!rVal)
						return rVal;
				}
				
				if (VirtualReferences[1] != null) {
					rVal = VirtualReferences[1].ToXml(ref thisNode, "VirtualReferences", 1);
					if (!rVal)
						return rVal;
				}
				
				if (VirtualReferences[2] != null) {
					rVal = VirtualReferences[2].ToXml(ref thisNode, "VirtualReferences", 2);
					if (!rVal)
						return rVal;
				}
				
				if (VirtualReferences[3] != null) {
					rVal = VirtualReferences[3].ToXml(ref thisNode, "VirtualReferences", 3);
					if (!rVal)
						return rVal;
				}
				
				if (VirtualReferences[4] != null) {
					rVal = VirtualReferences[4].ToXml(ref thisNode, "VirtualReferences", 4);
					if (!rVal)
						return rVal;
				}
				
				if (VirtualReferences[5] != null) {
					rVal = VirtualReferences[5].ToXml(ref thisNode, "VirtualReferences", 5);
					if (!rVal)
						return rVal;
				}
				
				if (VirtualReferences[6] != null) {
					rVal = VirtualReferences[6].ToXml(ref thisNode, "VirtualReferences", 6);
					if (!rVal)
						return rVal;
				}
				
				if (VirtualReferences[7] != null) {
					rVal = VirtualReferences[7].ToXml(ref thisNode, "VirtualReferences", 7);
					if (!rVal)
						return rVal;
				}
				
				if (VirtualReferences[8] != null) {
					rVal = VirtualReferences[8].ToXml(ref thisNode, "VirtualReferences", 8);
					if (!rVal)
						return rVal;
				}
				
				if (VirtualReferences[9] != null) {
					rVal = VirtualReferences[9].ToXml(ref thisNode, "VirtualReferences", 9);
					if (!rVal)
						return rVal;
				}
				
				if (VirtualReferences[10] != null) {
					rVal = VirtualReferences[10].ToXml(ref thisNode, "VirtualReferences", 10);
					if (!rVal)
						return rVal;
				}
				
				if (VirtualReferences[11] != null) {
					rVal = VirtualReferences[11].ToXml(ref thisNode, "VirtualReferences", 11);
					if (!rVal)
						return rVal;
				}
				// D20DeviceProps follows the counted wrapper pattern: the count attribute first,
				// then one wrapper holding indexed children.
				thisNode.SetAttributeValue("_D20DevicePropsCount", _D20DevicePropsCount);
				XElement xArrayNodeD20DeviceProps = null;
				if (_D20DevicePropsCount > 0) {
					
					xArrayNodeD20DeviceProps = new XElement("D20DeviceProps");
					for (uint i=0; i < _D20DevicePropsCount; i++) {
						if (D20DeviceProps[(int)i] != null) {
							rVal = D20DeviceProps[(int)i].ToXml(ref xArrayNodeD20DeviceProps, "D20DeviceProps", i);
							if (!rVal)
								return rVal;
						}
					}
					thisNode.Add(xArrayNodeD20DeviceProps);
				}
				// USBExpanderDeviceProps is counted and wrapped in the same way.
				thisNode.SetAttributeValue("_USBExpanderDevicePropsCount", _USBExpanderDevicePropsCount);
				XElement xArrayNodeUSBExpanderDeviceProps = null;
				if (_USBExpanderDevicePropsCount > 0) {
					
					xArrayNodeUSBExpanderDeviceProps = new XElement("USBExpanderDeviceProps");
					for (uint i=0; i < _USBExpanderDevicePropsCount; i++) {
						if (USBExpanderDeviceProps[(int)i] != null) {
							rVal = USBExpanderDeviceProps[(int)i].ToXml(ref xArrayNodeUSBExpanderDeviceProps, "USBExpanderDeviceProps", i);
							if (!rVal)
								return rVal;
						}
					}
					thisNode.Add(xArrayNodeUSBExpanderDeviceProps);
				}
				// BluetoothDeviceProps is counted and wrapped in the same way.
				thisNode.SetAttributeValue("_BluetoothDevicePropsCount", _BluetoothDevicePropsCount);
				XElement xArrayNodeBluetoothDeviceProps = null;
				if (_BluetoothDevicePropsCount > 0) {
					
					xArrayNodeBluetoothDeviceProps = new XElement("BluetoothDeviceProps");
					for (uint i=0; i < _BluetoothDevicePropsCount; i++) {
						if (BluetoothDeviceProps[(int)i] != null) {
							rVal = BluetoothDeviceProps[(int)i].ToXml(ref xArrayNodeBluetoothDeviceProps, "BluetoothDeviceProps", i);
							if (!rVal)
								return rVal;
						}
					}
					thisNode.Add(xArrayNodeBluetoothDeviceProps);
				}
				// BMA360Microphone is a single child, written between the Bluetooth list and the
				// BMA360 device list.
				if (BMA360Microphone != null) {
					rVal = BMA360Microphone.ToXml(ref thisNode, "BMA360Microphone", 0);
					if (!rVal)
						return rVal;
				}
				// BMA360DeviceProps is counted and wrapped in the same way.
				thisNode.SetAttributeValue("_BMA360DevicePropsCount", _BMA360DevicePropsCount);
				XElement xArrayNodeBMA360DeviceProps = null;
				if (_BMA360DevicePropsCount > 0) {
					
					xArrayNodeBMA360DeviceProps = new XElement("BMA360DeviceProps");
					for (uint i=0; i < _BMA360DevicePropsCount; i++) {
						if (BMA360DeviceProps[(int)i] != null) {
							rVal = BMA360DeviceProps[(int)i].ToXml(ref xArrayNodeBMA360DeviceProps, "BMA360DeviceProps", i);
							if (!rVal)
								return rVal;
						}
					}
					thisNode.Add(xArrayNodeBMA360DeviceProps);
				}
				// BMA360SpeakerOutput is read at slots 0 to 3, directly under thisNode.
				if (BMA360SpeakerOutput[0] != null) {
					rVal = BMA360SpeakerOutput[0].ToXml(ref thisNode, "BMA360SpeakerOutput", 0);
					if (!rVal)
						return rVal;
				}
				
				if (BMA360SpeakerOutput[1] != null) {
					rVal = BMA360SpeakerOutput[1].ToXml(ref thisNode, "BMA360SpeakerOutput", 1);
					if (!rVal)
						return rVal;
				}
				
				if (BMA360SpeakerOutput[2] != null) {
					rVal = BMA360SpeakerOutput[2].ToXml(ref thisNode, "BMA360SpeakerOutput", 2);
					if (!rVal)
						return rVal;
				}
				
				if (BMA360SpeakerOutput[3] != null) {
					rVal = BMA360SpeakerOutput[3].ToXml(ref thisNode, "BMA360SpeakerOutput", 3);
					if (!rVal)
						return rVal;
				}
				
				// VoiceLift is read at slots 0 to 3, directly under thisNode.
				if (VoiceLift[0] != null) {
					rVal = VoiceLift[0].ToXml(ref thisNode, "VoiceLift", 0);
					if (!rVal)
						return rVal;
				}
				
				if (VoiceLift[1] != null) {
					rVal = VoiceLift[1].ToXml(ref thisNode, "VoiceLift", 1);
					if (!rVal)
						return rVal;
				}
				
				if (VoiceLift[2] != null) {
					rVal = VoiceLift[2].ToXml(ref thisNode, "VoiceLift", 2);
					if (!rVal)
						return rVal;
				}
				
				if (VoiceLift[3] != null) {
					rVal = VoiceLift[3].ToXml(ref thisNode, "VoiceLift", 3);
					if (!rVal)
						return rVal;
				}
				
				// SignalGenerator and CameraProps are the last known children; a failure in either
				// still leaves rootNode untouched.
				if (SignalGenerator != null) {
					rVal = SignalGenerator.ToXml(ref thisNode, "SignalGenerator", 0);
					if (!rVal)
						return rVal;
				}

				if (CameraProps != null) {
					rVal = CameraProps.ToXml(ref thisNode, "CameraProps", 0);
					if (!rVal)
						return rVal;
				}


				// Unrecognized child elements are appended after all known children, so they keep
				// their content but not their original position. LINQ to XML clones any element
				// that already has a parent when it is added.
				foreach (XElement element in _UnknownNodes)
				{
					thisNode.Add(element);
				}				
				// The element is attached only at the end, so any earlier return leaves rootNode
				// unchanged. The ref parameter is never reassigned.
				rootNode.Add(thisNode);
			}
			catch (ArgumentException)
			{
				// When an ArgumentException is caught, false is returned and the partly built
				// element is discarded.
				rVal = false;
			}

			return rVal;
		}
	}
}
