/*
 * Spreads location IDs down a device's tree of child objects, finds stack objects among those
 * children, and removes objects from them. SetRoomLocationNodes, SetStackLocationNodes,
 * GetStackObject and RemoveObjectAndChildren all visit the children in the same fixed order. That
 * order covers the fader, Ethernet, analog, HDMI, AEC, output and processing block arrays, then
 * the Dante and VoIP children, and then the virtual reference, D20, USB expander and Bluetooth
 * arrays. After those come the BMA360 microphone, the BMA360 device and speaker arrays, voice
 * lift, and last the signal generator and camera. The single children are never null-checked in
 * this code, so they must always be set; RemoveObjectAndChildren keeps that rule by replacing them
 * instead of nulling them.
 */
#nullable enable

using WeldeNor;
using System;
using System.Collections.Generic;
using System.Linq;

namespace WeldeNor
{
	public partial class CZalviroDeviceProps : CBaseObject, System.ComponentModel.INotifyPropertyChanged, IDeviceProps, IBaseDeviceProps, IPlinkDeviceProps, IDeviceNameProps, IGeneralDeviceProps, WeldeNor.Interfaces.IHaveVoipProps, ISupportCamera
	{
		#region Functions

		#region LocationID restore/set
		/// <summary>
		/// Pushes a room location path down to every child. With addNode true, the path handed on
		/// is nodes plus the last node of this object's own LocationID; for example, nodes [R1, R2]
		/// and an own ID ending in D7 give [R1, R2, D7]. Append and ToArray build a new array, so
		/// the caller's array is left unchanged. A null nodes returns at once and no child is
		/// touched.
		/// </summary>
		public override void SetRoomLocationNodes(CIDNode[]? nodes, bool addNode = true, bool addParentNode = false)
		{
			if (nodes == null)
			{
				return;
			}

			// With addNode false, the caller's array itself is handed to every child unchanged.
			CIDNode[]? retNodes = nodes;
			if (addNode)
			{
				// Last needs at least one node in this object's own LocationID; with none it
				// throws InvalidOperationException before any child is updated.
				retNodes = nodes.Append(LocationID.IDNode.Last()).ToArray();
			}
			// Array children get addParentNode true, while the five single children below get
			// false; each child's own override decides what those flags do with retNodes. Null
			// array slots are skipped.
			foreach (var item in _Fader)
			{
				if (item != null)
				{
					item.SetRoomLocationNodes(retNodes, addNode: true, addParentNode: true);
				}
			}
			foreach (var item in _EthernetValues)
			{
				if (item != null)
				{
					item.SetRoomLocationNodes(retNodes, addNode: true, addParentNode: true);
				}
			}
			foreach (var item in _AnalogDeviceProps)
			{
				if (item != null)
				{
					item.SetRoomLocationNodes(retNodes, addNode: true, addParentNode: true);
				}
			}
			foreach (var item in _HDMIDeviceProps)
			{
				if (item != null)
				{
					item.SetRoomLocationNodes(retNodes, addNode: true, addParentNode: true);
				}
			}
			foreach (var item in _AECBlocks)
			{
				if (item != null)
				{
					item.SetRoomLocationNodes(retNodes, addNode: true, addParentNode: true);
				}
			}
			foreach (var item in _OutputProcBlocks)
			{
				if (item != null)
				{
					item.SetRoomLocationNodes(retNodes, addNode: true, addParentNode: true);
				}
			}
			foreach (var item in _ZalviroProcBlocks)
			{
				if (item != null)
				{
					item.SetRoomLocationNodes(retNodes, addNode: true, addParentNode: true);
				}
			}
			// Single children are called without a null check, so they must be set before this
			// runs.
			ZalviroDanteProps.SetRoomLocationNodes(retNodes, addNode: true, addParentNode: false);
			ZalviroVoipProps.SetRoomLocationNodes(retNodes, addNode: true, addParentNode: false);
			foreach (var item in _VirtualReferences)
			{
				if (item != null)
				{
					item.SetRoomLocationNodes(retNodes, addNode: true, addParentNode: true);
				}
			}
			foreach (var item in _D20DeviceProps)
			{
				if (item != null)
				{
					item.SetRoomLocationNodes(retNodes, addNode: true, addParentNode: true);
				}
			}
			foreach (var item in _USBExpanderDeviceProps)
			{
				if (item != null)
				{
					item.SetRoomLocationNodes(retNodes, addNode: true, addParentNode: true);
				}
			}
			foreach (var item in _BluetoothDeviceProps)
			{
				if (item != null)
				{
					item.SetRoomLocationNodes(retNodes, addNode: true, addParentNode: true);
				}
			}
			BMA360Microphone.SetRoomLocationNodes(retNodes, addNode: true, addParentNode: false);
			foreach (var item in _BMA360DeviceProps)
			{
				if (item != null)
				{
					item.SetRoomLocationNodes(retNodes, addNode: true, addParentNode: true);
				}
			}
			foreach (var item in _BMA360SpeakerOutput)
			{
				if (item != null)
				{
					item.SetRoomLocationNodes(retNodes, addNode: true, addParentNode: true);
				}
			}
			foreach (var item in _VoiceLift)
			{
				if (item != null)
				{
					item.SetRoomLocationNodes(retNodes, addNode: true, addParentNode: true);
				}
			}
			SignalGenerator.SetRoomLocationNodes(retNodes, addNode: true, addParentNode: false);
			CameraProps.SetRoomLocationNodes(retNodes, addNode: true, addParentNode: false);
		}

		/// <summary>
		/// Hands the stack path to every child as given. Unlike the room variant, no node of this
		/// object is appended here and addNode is passed straight through, so each child applies it
		/// itself. A null nodes returns with nothing changed; null array slots are skipped and
		/// single children are called directly.
		/// </summary>
		public override void SetStackLocationNodes(CIDNode[]? nodes, bool addNode = true)
		{
			if (nodes == null)
			{
				return;
			}
			foreach (var item in _Fader)
			{
				if (item != null)
				{
					item.SetStackLocationNodes(nodes, addNode);
				}
			}
			foreach (var item in _EthernetValues)
			{
				if (item != null)
				{
					item.SetStackLocationNodes(nodes, addNode);
				}
			}
			foreach (var item in _AnalogDeviceProps)
			{
				if (item != null)
				{
					item.SetStackLocationNodes(nodes, addNode);
				}
			}
			foreach (var item in _HDMIDeviceProps)
			{
				if (item != null)
				{
					item.SetStackLocationNodes(nodes, addNode);
				}
			}
			foreach (var item in _AECBlocks)
			{
				if (item != null)
				{
					item.SetStackLocationNodes(nodes, addNode);
				}
			}
			foreach (var item in _OutputProcBlocks)
			{
				if (item != null)
				{
					item.SetStackLocationNodes(nodes, addNode);
				}
			}
			foreach (var item in _ZalviroProcBlocks)
			{
				if (item != null)
				{
					item.SetStackLocationNodes(nodes, addNode);
				}
			}
			ZalviroDanteProps.SetStackLocationNodes(nodes, addNode);
			ZalviroVoipProps.SetStackLocationNodes(nodes, addNode);
			foreach (var item in _VirtualReferences)
			{
				if (item != null)
				{
					item.SetStackLocationNodes(nodes, addNode);
				}
			}
			foreach (var item in _D20DeviceProps)
			{
				if (item != null)
				{
					item.SetStackLocationNodes(nodes, addNode);
				}
			}
			foreach (var item in _USBExpanderDeviceProps)
			{
				if (item != null)
				{
					item.SetStackLocationNodes(nodes, addNode);
				}
			}
			foreach (var item in _BluetoothDeviceProps)
			{
				if (item != null)
				{
					item.SetStackLocationNodes(nodes, addNode);
				}
			}
			BMA360Microphone.SetStackLocationNodes(nodes, addNode);
			foreach (var item in _BMA360DeviceProps)
			{
				if (item != null)
				{
					item.SetStackLocationNodes(nodes, addNode);
				}
			}
			foreach (var item in _BMA360SpeakerOutput)
			{
				if (item != null)
				{
					item.SetStackLocationNodes(nodes, addNode);
				}
			}
			foreach (var item in _VoiceLift)
			{
				if (item != null)
				{
					item.SetStackLocationNodes(nodes, addNode);
				}
			}
			// As in the room variant, the signal generator and camera are called without a null
			// check.
			SignalGenerator.SetStackLocationNodes(nodes, addNode);
			CameraProps.SetStackLocationNodes(nodes, addNode);
		}
		#endregion LocationID restore/set

		#region Stack Object Functions
		/// <summary>
		/// Searches the children for the object at locationid and returns the first non-null hit,
		/// or null when no child reports one. Only children are asked; this object's own LocationID
		/// is not compared here. Once ret is set, every later if block is skipped, so if two
		/// children could answer, the one earlier in the order wins; for example, a fader beats the
		/// camera. Array elements are called without a null check, so the arrays must hold no null
		/// slot.
		/// </summary>
		public override CBaseObject? GetStackObject(CLocationID? locationid)
		{
			CBaseObject? ret = null;
			if (ret == null)
			{
				foreach (var item in _Fader)
				{
					// A null result keeps the loop going; the first hit breaks out and leaves ret
					// set, so the checks below are passed over.
					ret = item.GetStackObject(locationid);
					if (ret != null)
					{
						break;
					}
				}
			}
			if (ret == null)
			{
				foreach (var item in _EthernetValues)
				{
					ret = item.GetStackObject(locationid);
					if (ret != null)
					{
						break;
					}
				}
			}
			if (ret == null)
			{
				foreach (var item in _AnalogDeviceProps)
				{
					ret = item.GetStackObject(locationid);
					if (ret != null)
					{
						break;
					}
				}
			}
			if (ret == null)
			{
				foreach (var item in _HDMIDeviceProps)
				{
					ret = item.GetStackObject(locationid);
					if (ret != null)
					{
						break;
					}
				}
			}
			if (ret == null)
			{
				foreach (var item in _AECBlocks)
				{
					ret = item.GetStackObject(locationid);
					if (ret != null)
					{
						break;
					}
				}
			}
			if (ret == null)
			{
				foreach (var item in _OutputProcBlocks)
				{
					ret = item.GetStackObject(locationid);
					if (ret != null)
					{
						break;
					}
				}
			}
			if (ret == null)
			{
				foreach (var item in _ZalviroProcBlocks)
				{
					ret = item.GetStackObject(locationid);
					if (ret != null)
					{
						break;
					}
				}
			}
			// Single children are asked only if every array before them missed.
			if (ret == null)
			{
				ret = ZalviroDanteProps.GetStackObject(locationid);
			}
			if (ret == null)
			{
				ret = ZalviroVoipProps.GetStackObject(locationid);
			}
			if (ret == null)
			{
				foreach (var item in _VirtualReferences)
				{
					ret = item.GetStackObject(locationid);
					if (ret != null)
					{
						break;
					}
				}
			}
			if (ret == null)
			{
				foreach (var item in _D20DeviceProps)
				{
					ret = item.GetStackObject(locationid);
					if (ret != null)
					{
						break;
					}
				}
			}
			if (ret == null)
			{
				foreach (var item in _USBExpanderDeviceProps)
				{
					ret = item.GetStackObject(locationid);
					if (ret != null)
					{
						break;
					}
				}
			}
			if (ret == null)
			{
				foreach (var item in _BluetoothDeviceProps)
				{
					ret = item.GetStackObject(locationid);
					if (ret != null)
					{
						break;
					}
				}
			}
			if (ret == null)
			{
				ret = BMA360Microphone.GetStackObject(locationid);
			}
			if (ret == null)
			{
				foreach (var item in _BMA360DeviceProps)
				{
					ret = item.GetStackObject(locationid);
					if (ret != null)
					{
						break;
					}
				}
			}
			if (ret == null)
			{
				foreach (var item in _BMA360SpeakerOutput)
				{
					ret = item.GetStackObject(locationid);
					if (ret != null)
					{
						break;
					}
				}
			}
			if (ret == null)
			{
				foreach (var item in _VoiceLift)
				{
					ret = item.GetStackObject(locationid);
					if (ret != null)
					{
						break;
					}
				}
			}
			if (ret == null)
			{
				ret = SignalGenerator.GetStackObject(locationid);
			}
			if (ret == null)
			{
				ret = CameraProps.GetStackObject(locationid);
			}
			// Null here means no child in any collection claimed locationid.
			return ret;
		}

		public override bool SetStackObject(CLocationID? stacklocationid, CBaseObject? obj)
		{
			bool retbool = false;
			// A null stacklocationid returns false before anything else is looked at.
			if (stacklocationid == null)
			{
				return false;
			}

			return retbool;
		}
		#endregion Stack Object Functions

		#region Remove Object/Children
		/// <summary>
		/// Removes the object whose LocationID equals locationid, or with exactMatch false also any
		/// child whose ID shares the leading nodes. Array children are cleared: freed slots of the
		/// fixed-size arrays get fresh default children, the other arrays are compacted. Single
		/// children are replaced by new default instances, so they are never left null. A null
		/// locationid returns before anything, including the base call, is touched.
		/// </summary>
		public override void RemoveObjectAndChildren(CLocationID locationid, bool exactMatch = false)
		{
			if (locationid == null)
			{
				return;
			}

			// The base part runs first, then each child collection in the same order as the other
			// methods here.
			base.RemoveObjectAndChildren(locationid, exactMatch);
			// restore records whether the current collection lost at least one element. It is
			// reset before each collection, so refilling or compaction and the change notice
			// happen only for collections that actually changed.
			bool restore = false;
			// Elements are dereferenced without a null check; the refill or compaction after each
			// loop keeps the arrays free of null slots for the next call. An exact hit is nulled
			// and the loop goes on, so all elements with a duplicate ID are removed.
			for (int i = 0; i < Fader.Length; i++)
			{
				// An exact match is removed outright and not recursed into, so its own children go
				// with it.
				if (Fader[i].LocationID.Equals(locationid))
				{
					Fader[i] = null;
					restore = true;
				}
				else
				{
					//Get minvalue of id nodes
					int minval = Math.Min(Fader[i].LocationID.IDNode.Length, locationid.IDNode.Length);
					bool idnodesmatch = true;
					// Every node of the shorter ID is compared. Example: element [1,2,3] and target
					// [1,2,9] give minval 3 and differ at node 2, so the element is kept. A target
					// [1,2] matches it, so the element is dropped when exactMatch is false.
					for (int j = 0; j < minval; j++)
					{
						if (!Fader[i].LocationID.IDNode[j].Equals(locationid.IDNode[j]))
						{
							idnodesmatch = false;
							break;
						}
					}
					// The match also works the other way: an element [1,2] against target [1,2,3]
					// gives minval 2 and matches, so an element on the target's path is dropped
					// too. If either ID has no nodes, minval is 0, the inner loop never runs, and
					// every element of this array is dropped when exactMatch is false.
					if (idnodesmatch && !exactMatch)
					{
						Fader[i] = null;
						restore = true;
					}
					else
					{
						// Kept elements are asked to remove matching descendants of their own,
						// with the same exactMatch.
						Fader[i].RemoveObjectAndChildren(locationid, exactMatch);
					}
				}
			}

			// Removed slots are nulled during the loop and refilled only afterwards, each with a
			// fresh default object carrying the slot's index, so the fixed-size array keeps no
			// null slot.
			if (restore == true)
			{
				// The refill writes through the backing field and then raises one
				// OnPropertyChanged after all slots are filled. Example: removing slot 2 of four
				// faders gives [f0, f1, null, f3]; the refill puts a new CFader with ObjectIndex 2
				// there, so indexes keep matching slot positions.
				for (int i = 0; i < _Fader.Length; i++) if (_Fader[i] == null) _Fader[i] = new CFader { ObjectIndex = (uint)i };
				OnPropertyChanged(nameof(Fader));
			}

			restore = false;
			// Ethernet values follow the fader pattern: nulled slots are refilled with defaults
			// carrying their index, and the array length stays the same.
			for (int i = 0; i < EthernetValues.Length; i++)
			{
				if (EthernetValues[i].LocationID.Equals(locationid))
				{
					EthernetValues[i] = null;
					restore = true;
				}
				else
				{
					//Get minvalue of id nodes
					int minval = Math.Min(EthernetValues[i].LocationID.IDNode.Length, locationid.IDNode.Length);
					bool idnodesmatch = true;
					for (int j = 0; j < minval; j++)
					{
						if (!EthernetValues[i].LocationID.IDNode[j].Equals(locationid.IDNode[j]))
						{
							idnodesmatch = false;
							break;
						}
					}
					if (idnodesmatch && !exactMatch)
					{
						EthernetValues[i] = null;
						restore = true;
					}
					else
					{
						EthernetValues[i].RemoveObjectAndChildren(locationid, exactMatch);
					}
				}
			}
			if (restore == true)
			{
				for (int i = 0; i < _EthernetValues.Length; i++) if (_EthernetValues[i] == null) _EthernetValues[i] = new CEthernetValues { ObjectIndex = (uint)i };
				OnPropertyChanged(nameof(EthernetValues));
			}

			// Only an exact match resets this object's own LocationID to a new empty one; a shared
			// prefix leaves it as it is.
			if (LocationID.Equals(locationid))
			{
				LocationID = new CLocationID();
			}

			restore = false;
			// Analog devices are not refilled. Their array is compacted after the loop, so it can
			// shrink.
			for (int i = 0; i < AnalogDeviceProps.Length; i++)
			{
				if (AnalogDeviceProps[i].LocationID.Equals(locationid))
				{
					AnalogDeviceProps[i] = null;
					restore = true;
				}
				else
				{
					//Get minvalue of id nodes
					int minval = Math.Min(AnalogDeviceProps[i].LocationID.IDNode.Length, locationid.IDNode.Length);
					bool idnodesmatch = true;
					for (int j = 0; j < minval; j++)
					{
						if (!AnalogDeviceProps[i].LocationID.IDNode[j].Equals(locationid.IDNode[j]))
						{
							idnodesmatch = false;
							break;
						}
					}
					if (idnodesmatch && !exactMatch)
					{
						AnalogDeviceProps[i] = null;
						restore = true;
					}
					else
					{
						AnalogDeviceProps[i].RemoveObjectAndChildren(locationid, exactMatch);
					}
				}
			}
			if (restore == true)
			{
				// Compaction goes through the property setter and drops nulls, shifting later
				// elements down: [a, null, c] becomes [a, c], and c moves from index 2 to 1.
				// Indexes held into this array must not be relied on after a removal.
				AnalogDeviceProps = AnalogDeviceProps.Where(x => x != null).ToArray();
			}

			restore = false;
			for (int i = 0; i < HDMIDeviceProps.Length; i++)
			{
				if (HDMIDeviceProps[i].LocationID.Equals(locationid))
				{
					HDMIDeviceProps[i] = null;
					restore = true;
				}
				else
				{
					//Get minvalue of id nodes
					int minval = Math.Min(HDMIDeviceProps[i].LocationID.IDNode.Length, locationid.IDNode.Length);
					bool idnodesmatch = true;
					for (int j = 0; j < minval; j++)
					{
						if (!HDMIDeviceProps[i].LocationID.IDNode[j].Equals(locationid.IDNode[j]))
						{
							idnodesmatch = false;
							break;
						}
					}
					if (idnodesmatch && !exactMatch)
					{
						HDMIDeviceProps[i] = null;
						restore = true;
					}
					else
					{
						HDMIDeviceProps[i].RemoveObjectAndChildren(locationid, exactMatch);
					}
				}
			}
			if (restore)
			{
				// HDMI devices are compacted the same way, so their count can drop.
				HDMIDeviceProps = HDMIDeviceProps.Where(x => x != null).ToArray();
			}

			restore = false;
			for (int i = 0; i < AECBlocks.Length; i++)
			{
				if (AECBlocks[i].LocationID.Equals(locationid))
				{
					AECBlocks[i] = null;
					restore = true;
				}
				else
				{
					//Get minvalue of id nodes
					int minval = Math.Min(AECBlocks[i].LocationID.IDNode.Length, locationid.IDNode.Length);
					bool idnodesmatch = true;
					for (int j = 0; j < minval; j++)
					{
						if (!AECBlocks[i].LocationID.IDNode[j].Equals(locationid.IDNode[j]))
						{
							idnodesmatch = false;
							break;
						}
					}
					if (idnodesmatch && !exactMatch)
					{
						AECBlocks[i] = null;
						restore = true;
					}
					else
					{
						AECBlocks[i].RemoveObjectAndChildren(locationid, exactMatch);
					}
				}
			}
			if (restore)
			{
				// AEC blocks are a fixed-size array: nulled slots get new CAECBlock defaults with
				// their slot index, and one change notice follows.
				for (int i = 0; i < _AECBlocks.Length; i++) if (_AECBlocks[i] == null) _AECBlocks[i] = new CAECBlock { ObjectIndex = (uint)i };
				OnPropertyChanged(nameof(AECBlocks));
			}

			restore = false;
			for (int i = 0; i < OutputProcBlocks.Length; i++)
			{
				if (OutputProcBlocks[i].LocationID.Equals(locationid))
				{
					OutputProcBlocks[i] = null;
					restore = true;
				}
				else
				{
					//Get minvalue of id nodes
					int minval = Math.Min(OutputProcBlocks[i].LocationID.IDNode.Length, locationid.IDNode.Length);
					bool idnodesmatch = true;
					for (int j = 0; j < minval; j++)
					{
						if (!OutputProcBlocks[i].LocationID.IDNode[j].Equals(locationid.IDNode[j]))
						{
							idnodesmatch = false;
							break;
						}
					}
					if (idnodesmatch && !exactMatch)
					{
						OutputProcBlocks[i] = null;
						restore = true;
					}
					else
					{
						OutputProcBlocks[i].RemoveObjectAndChildren(locationid, exactMatch);
					}
				}
			}
			if (restore)
			{
				// Output blocks are refilled like AEC blocks, keeping both the length and the slot
				// indexes.
				for (int i = 0; i < _OutputProcBlocks.Length; i++) if (_OutputProcBlocks[i] == null) _OutputProcBlocks[i] = new COutputProcBlock { ObjectIndex = (uint)i };
				OnPropertyChanged(nameof(OutputProcBlocks));
			}

			restore = false;
			for (int i = 0; i < ZalviroProcBlocks.Length; i++)
			{
				if (ZalviroProcBlocks[i].LocationID.Equals(locationid))
				{
					ZalviroProcBlocks[i] = null;
					restore = true;
				}
				else
				{
					//Get minvalue of id nodes
					int minval = Math.Min(ZalviroProcBlocks[i].LocationID.IDNode.Length, locationid.IDNode.Length);
					bool idnodesmatch = true;
					for (int j = 0; j < minval; j++)
					{
						if (!ZalviroProcBlocks[i].LocationID.IDNode[j].Equals(locationid.IDNode[j]))
						{
							idnodesmatch = false;
							break;
						}
					}
					if (idnodesmatch && !exactMatch)
					{
						ZalviroProcBlocks[i] = null;
						restore = true;
					}
					else
					{
						ZalviroProcBlocks[i].RemoveObjectAndChildren(locationid, exactMatch);
					}
				}
			}
			if (restore)
			{
				// Processing blocks are likewise refilled rather than compacted.
				for (int i = 0; i < _ZalviroProcBlocks.Length; i++) if (_ZalviroProcBlocks[i] == null) _ZalviroProcBlocks[i] = new CZalviroProcBlock { ObjectIndex = (uint)i };
				OnPropertyChanged(nameof(ZalviroProcBlocks));
			}

			// Single children are removed only on an exact ID match, even when exactMatch is
			// false; otherwise they are searched recursively. A removed one is replaced by a new
			// default object and never set to null, so the traversals that call it directly keep
			// working.
			if (ZalviroDanteProps.LocationID.Equals(locationid))
			{
				ZalviroDanteProps = new CZalviroDanteProps();
			}
			else
			{
				ZalviroDanteProps.RemoveObjectAndChildren(locationid, exactMatch);
			}

			if (ZalviroVoipProps.LocationID.Equals(locationid))
			{
				ZalviroVoipProps = new CZalviroVoipProps();
			}
			else
			{
				ZalviroVoipProps.RemoveObjectAndChildren(locationid, exactMatch);
			}

			restore = false;
			for (int i = 0; i < VirtualReferences.Length; i++)
			{
				if (VirtualReferences[i].LocationID.Equals(locationid))
				{
					VirtualReferences[i] = null;
					restore = true;
				}
				else
				{
					//Get minvalue of id nodes
					int minval = Math.Min(VirtualReferences[i].LocationID.IDNode.Length, locationid.IDNode.Length);
					bool idnodesmatch = true;
					for (int j = 0; j < minval; j++)
					{
						if (!VirtualReferences[i].LocationID.IDNode[j].Equals(locationid.IDNode[j]))
						{
							idnodesmatch = false;
							break;
						}
					}
					if (idnodesmatch && !exactMatch)
					{
						VirtualReferences[i] = null;
						restore = true;
					}
					else
					{
						VirtualReferences[i].RemoveObjectAndChildren(locationid, exactMatch);
					}
				}
			}
			if (restore)
			{
				// Virtual references are refilled by slot, like faders.
				for (int i = 0; i < _VirtualReferences.Length; i++) if (_VirtualReferences[i] == null) _VirtualReferences[i] = new CVirtualReference { ObjectIndex = (uint)i };
				OnPropertyChanged(nameof(VirtualReferences));
			}

			restore = false;
			for (int i = 0; i < D20DeviceProps.Length; i++)
			{
				if (D20DeviceProps[i].LocationID.Equals(locationid))
				{
					D20DeviceProps[i] = null;
					restore = true;
				}
				else
				{
					//Get minvalue of id nodes
					int minval = Math.Min(D20DeviceProps[i].LocationID.IDNode.Length, locationid.IDNode.Length);
					bool idnodesmatch = true;
					for (int j = 0; j < minval; j++)
					{
						if (!D20DeviceProps[i].LocationID.IDNode[j].Equals(locationid.IDNode[j]))
						{
							idnodesmatch = false;
							break;
						}
					}
					if (idnodesmatch && !exactMatch)
					{
						D20DeviceProps[i] = null;
						restore = true;
					}
					else
					{
						D20DeviceProps[i].RemoveObjectAndChildren(locationid, exactMatch);
					}
				}
			}
			if (restore)
			{
				// D20 devices are compacted, so their array can shrink.
				D20DeviceProps = D20DeviceProps.Where(x => x != null).ToArray();
			}

			restore = false;
			for (int i = 0; i < USBExpanderDeviceProps.Length; i++)
			{
				if (USBExpanderDeviceProps[i].LocationID.Equals(locationid))
				{
					USBExpanderDeviceProps[i] = null;
					restore = true;
				}
				else
				{
					//Get minvalue of id nodes
					int minval = Math.Min(USBExpanderDeviceProps[i].LocationID.IDNode.Length, locationid.IDNode.Length);
					bool idnodesmatch = true;
					for (int j = 0; j < minval; j++)
					{
						if (!USBExpanderDeviceProps[i].LocationID.IDNode[j].Equals(locationid.IDNode[j]))
						{
							idnodesmatch = false;
							break;
						}
					}
					if (idnodesmatch && !exactMatch)
					{
						USBExpanderDeviceProps[i] = null;
						restore = true;
					}
					else
					{
						USBExpanderDeviceProps[i].RemoveObjectAndChildren(locationid, exactMatch);
					}
				}
			}
			if (restore)
			{
				// USB expanders are compacted, so their array can shrink.
				USBExpanderDeviceProps = USBExpanderDeviceProps.Where(x => x != null).ToArray();
			}

			restore = false;
			for (int i = 0; i < BluetoothDeviceProps.Length; i++)
			{
				if (BluetoothDeviceProps[i].LocationID.Equals(locationid))
				{
					BluetoothDeviceProps[i] = null;
					restore = true;
				}
				else
				{
					//Get minvalue of id nodes
					int minval = Math.Min(BluetoothDeviceProps[i].LocationID.IDNode.Length, locationid.IDNode.Length);
					bool idnodesmatch = true;
					for (int j = 0; j < minval; j++)
					{
						if (!BluetoothDeviceProps[i].LocationID.IDNode[j].Equals(locationid.IDNode[j]))
						{
							idnodesmatch = false;
							break;
						}
					}
					if (idnodesmatch && !exactMatch)
					{
						BluetoothDeviceProps[i] = null;
						restore = true;
					}
					else
					{
						BluetoothDeviceProps[i].RemoveObjectAndChildren(locationid, exactMatch);
					}
				}
			}
			if (restore)
			{
				// Bluetooth devices are compacted like the other device arrays.
				BluetoothDeviceProps = BluetoothDeviceProps.Where(x => x != null).ToArray();
			}

			// The microphone follows the single-child rule: an exact match replaces it with a new
			// default, and anything else recurses into it.
			if (BMA360Microphone.LocationID.Equals(locationid))
			{
				BMA360Microphone = new CBMA360Microphone();
			}
			else
			{
				BMA360Microphone.RemoveObjectAndChildren(locationid, exactMatch);
			}

			restore = false;
			for (int i = 0; i < BMA360DeviceProps.Length; i++)
			{
				if (BMA360DeviceProps[i].LocationID.Equals(locationid))
				{
					BMA360DeviceProps[i] = null;
					restore = true;
				}
				else
				{
					//Get minvalue of id nodes
					int minval = Math.Min(BMA360DeviceProps[i].LocationID.IDNode.Length, locationid.IDNode.Length);
					bool idnodesmatch = true;
					for (int j = 0; j < minval; j++)
					{
						if (!BMA360DeviceProps[i].LocationID.IDNode[j].Equals(locationid.IDNode[j]))
						{
							idnodesmatch = false;
							break;
						}
					}
					if (idnodesmatch && !exactMatch)
					{
						BMA360DeviceProps[i] = null;
						restore = true;
					}
					else
					{
						BMA360DeviceProps[i].RemoveObjectAndChildren(locationid, exactMatch);
					}
				}
			}
			if (restore)
			{
				// BMA360 devices are compacted, while the speaker outputs below are refilled by
				// slot.
				BMA360DeviceProps = BMA360DeviceProps.Where(x => x != null).ToArray();
			}

			restore = false;
			for (int i = 0; i < BMA360SpeakerOutput.Length; i++)
			{
				if (BMA360SpeakerOutput[i].LocationID.Equals(locationid))
				{
					BMA360SpeakerOutput[i] = null;
					restore = true;
				}
				else
				{
					//Get minvalue of id nodes
					int minval = Math.Min(BMA360SpeakerOutput[i].LocationID.IDNode.Length, locationid.IDNode.Length);
					bool idnodesmatch = true;
					for (int j = 0; j < minval; j++)
					{
						if (!BMA360SpeakerOutput[i].LocationID.IDNode[j].Equals(locationid.IDNode[j]))
						{
							idnodesmatch = false;
							break;
						}
					}
					if (idnodesmatch && !exactMatch)
					{
						BMA360SpeakerOutput[i] = null;
						restore = true;
					}
					else
					{
						BMA360SpeakerOutput[i].RemoveObjectAndChildren(locationid, exactMatch);
					}
				}
			}
			if (restore)
			{
				// Speaker outputs keep their length: each freed slot gets a new default with its
				// index.
				for (int i = 0; i < _BMA360SpeakerOutput.Length; i++) if (_BMA360SpeakerOutput[i] == null) _BMA360SpeakerOutput[i] = new CBMA360SpeakerOutput { ObjectIndex = (uint)i };
				OnPropertyChanged(nameof(BMA360SpeakerOutput));
			}

			restore = false;
			for (int i = 0; i < VoiceLift.Length; i++)
			{
				if (VoiceLift[i].LocationID.Equals(locationid))
				{
					VoiceLift[i] = null;
					restore = true;
				}
				else
				{
					//Get minvalue of id nodes
					int minval = Math.Min(VoiceLift[i].LocationID.IDNode.Length, locationid.IDNode.Length);
					bool idnodesmatch = true;
					for (int j = 0; j < minval; j++)
					{
						if (!VoiceLift[i].LocationID.IDNode[j].Equals(locationid.IDNode[j]))
						{
							idnodesmatch = false;
							break;
						}
					}
					if (idnodesmatch && !exactMatch)
					{
						VoiceLift[i] = null;
						restore = true;
					}
					else
					{
						VoiceLift[i].RemoveObjectAndChildren(locationid, exactMatch);
					}
				}
			}
			if (restore)
			{
				// Voice lift slots are refilled the same way before one change notice is raised.
				for (int i = 0; i < _VoiceLift.Length; i++) if (_VoiceLift[i] == null) _VoiceLift[i] = new CVoiceLift { ObjectIndex = (uint)i };
				OnPropertyChanged(nameof(VoiceLift));
			}

			if (SignalGenerator.LocationID.Equals(locationid))
			{
				SignalGenerator = new CSignalGenerator();
			}
			else
			{
				SignalGenerator.RemoveObjectAndChildren(locationid, exactMatch);
			}

			// The camera is handled last. On an exact match it is replaced and the method returns;
			// otherwise the recursion below is the final step.
			if (CameraProps.LocationID.Equals(locationid))
			{
				CameraProps = new CCameraProps();
				return;
			}
			CameraProps.RemoveObjectAndChildren(locationid, exactMatch);
		}
		#endregion Remove Object/Children

		#endregion Functions
	}
}
