using static Common.Constants;
using Common.Enumerations;
using Common.Helpers;
using DataModels.Helpers;
using WeldeNor;
using static WeldeNor.Constants;
using System;
using System.Collections.Generic;
using System.Linq;
using DataModels;
using DataModels.Interfaces;

namespace BusinessModels
{
	public partial class KernelManager : IDisposable
	{
		//Functions

		//[EOssmeError] New Kernel setup with default values, erase all current project data.
		/// <summary>
		/// Sets up a new Kanab using the default page values from the kanab.
		/// </summary>
		/// <param name="version">Project version.</param>
		/// <returns>Always EOssmeError.E_SUCCESS.</returns>
		private EErrorCode SetupNewKanabProject(CVersion version)
		{
			EErrorCode result = EErrorCode.EOssmeError_E_SUCCESS;
			_CurrentProject.DeviceType = (byte)EDevice.EDeviceKanab;

			_CurrentProject.Version = new CVersion(version);
			_CurrentProject.Kernel.CurrentVersion = new CVersion(version);
			_CurrentProject.Kernel.OriginalVersion = new CVersion(version);

			_CurrentProject.Kernel.PhysicalRooms = new CPhysicalRoom[]
			{
				new CPhysicalRoom()
			};

			_CurrentProject.Kernel.PhysicalRooms[0].IsSystemRoom = false;

			_CurrentProject.Kernel.PhysicalRooms[0].Subrooms = new CSubroom[]
			{
				new CSubroom()
			};
			_CurrentProject.Kernel.PhysicalRooms[0].Subrooms[0].Configurations = new CConfig[]
			{
				new CConfig()
			};
			
			// Zero refers to the one configuration created above; the subroom is marked base,
			// atomic, active and available because it is the only one.
			_CurrentProject.Kernel.PhysicalRooms[0].Subrooms[0].DefaultConfigID = 0;
			_CurrentProject.Kernel.PhysicalRooms[0].Subrooms[0].IsActive = true;
			_CurrentProject.Kernel.PhysicalRooms[0].Subrooms[0].IsAtomicSubroom = true;
			_CurrentProject.Kernel.PhysicalRooms[0].Subrooms[0].IsAvailable = true;
			_CurrentProject.Kernel.PhysicalRooms[0].Subrooms[0].IsBaseSubroom = true;

			var kanab = new CKanab();
			_CurrentProject.Kernel.DeviceProperties.BluetoothDevProps = new[] { new CKBluetoothDeviceProps(kanab.KBluetoothDeviceProps) };
			_CurrentProject.Kernel.DeviceProperties.USBExpanderDevProps = new[] { new CKUSBExpanderDeviceProps(kanab.KUSBExpanderDeviceProps) };
			_CurrentProject.Kernel.DeviceProperties.KanabDeviceProps = new[] { new CKanabDeviceProps(kanab.KanabDeviceProps) };
			_CurrentProject.Kernel.DeviceProperties.CTKBeamForm2DevProps = new[] { new CCTKBeamForm2DeviceProps(kanab.CTKBeamForm2DeviceProps) };
			_CurrentProject.Kernel.DeviceProperties.KBMA2DeviceProps = new[] { new CKBMA2DeviceProps(kanab.KBMA2DeviceProps) };
			
			// SetLocationID takes a ref object, so each props instance is boxed through one shared
			// variable; the reference-typed props already stored in the arrays get their location
			// IDs set in place.
			object channelBase = _CurrentProject.Kernel.DeviceProperties.BluetoothDevProps[0];
			kanab.SetLocationID(ref channelBase);
			channelBase = _CurrentProject.Kernel.DeviceProperties.USBExpanderDevProps[0];
			kanab.SetLocationID(ref channelBase);
			channelBase = _CurrentProject.Kernel.DeviceProperties.CTKBeamForm2DevProps[0];
			kanab.SetLocationID(ref channelBase);
			channelBase = _CurrentProject.Kernel.DeviceProperties.KBMA2DeviceProps[0];
			kanab.SetLocationID(ref channelBase);
			_CurrentProject.Kernel.DeviceProperties.KanabDeviceProps[0].Status = 1;

			// The config is read back from the hierarchy built above, so every later assignment
			// lands in the project rather than in a detached copy.
			CConfig config = _CurrentProject.Kernel.PhysicalRooms[0].Subrooms[0].Configurations[0];
			config.IsActive = true;

			config.BluetoothReceives = new[] { new CKBluetoothReceive(kanab.KBluetoothDeviceProps.KBluetoothReceive[0]) };
			config.BluetoothTransmits = new[] { new CKBluetoothTransmit(kanab.KBluetoothDeviceProps.KBluetoothTransmit) };
			config.CTKBeamformingMicrophones = new[] { new CCTKBeamFormingMicrophone(kanab.CTKBeamForm2DeviceProps.CTKBeamFormingMicrophone) };
			// Two speaker outputs are copied from template indices 0 and 1; the group and names
			// below rely on exactly this count of two.
			config.CTKSpeakerOutput = new[] { new CCTKSpeakerOutput(kanab.CTKBeamForm2DeviceProps.CTKSpeakerOutput[0]), new CCTKSpeakerOutput(kanab.CTKBeamForm2DeviceProps.CTKSpeakerOutput[1]) };
			config.UsbReceives = new[] { new CKUsbReceive(kanab.KUSBExpanderDeviceProps.KUsbReceive) };
			config.UsbTransmits = new[] { new CKUsbTransmit(kanab.KUSBExpanderDeviceProps.KUsbTransmit) };

			CGroup[] groups = { new CGroup() {
				// Suffixing "s" gives the group the plural of the speaker default name; both
				// speakers below add " 1" and " 2" to the same base.
				Name = BmaCthSpeakerDefaultName + "s",
				ControlGroup = false,
				Expanded = false,
				HideRoute = true,
				IsSelected = false,
				SubroomID = 0,
				Type = (uint)EObject.EObjectCombinedSpeaker,
				MemberLocationIDs = new CLocationID[]
				{
					config.CTKSpeakerOutput[0].LocationID,
					config.CTKSpeakerOutput[1].LocationID
				}
			} };

			config.Groups = groups;

			// The null-coalescing keeps a missing default name from leaving a null Name; the
			// two speaker names below always get text from the concatenation.
			config.BluetoothReceives[0].Name = BluetoothRxDefaultName ?? "";
			config.BluetoothTransmits[0].Name = BluetoothTxDefaultName ?? "";
			config.UsbReceives[0].Name = UsbRxDefaultName ?? "";
			config.UsbTransmits[0].Name = UsbTxDefaultName ?? "";
			config.CTKBeamformingMicrophones[0].Name = BmaCthMicDefaultName ?? "";
			config.CTKSpeakerOutput[0].Name = BmaCthSpeakerDefaultName + " 1";
			config.CTKSpeakerOutput[1].Name = BmaCthSpeakerDefaultName + " 2";

			// Filter slots 0 and 1 are indexed directly, so the copied microphone must come with
			// at least two filter entries or this throws.
			config.CTKBeamformingMicrophones[0].Filter[0].Frequency = 80;
			config.CTKBeamformingMicrophones[0].Filter[0].Enable = 1;
			config.CTKBeamformingMicrophones[0].Filter[0].FilterType = (byte)EFilter.K11PeakParametric;
			config.CTKBeamformingMicrophones[0].Filter[1].Frequency = 5400;
			config.CTKBeamformingMicrophones[0].Filter[1].Enable = 1;
			config.CTKBeamformingMicrophones[0].Filter[1].FilterType = (byte)EFilter.K11HighShelf;

			// Room nodes are rebuilt from an empty list with the flag set, after all channels and
			// groups have their location IDs, so node state reflects the finished config.
			foreach (CPhysicalRoom room in _CurrentProject.Kernel.PhysicalRooms)
			{
				room.SetRoomLocationNodes(Array.Empty<CIDNode>(), true);
			}

			// Stack nodes are rebuilt after the room nodes, with the same empty input.
			_CurrentProject.Kernel.SetStackLocationNodes(Array.Empty<CIDNode>(), true);

			return result;
		}

		//[EOssmeError] New Kernel setup with default values, erase all current project data.
		/// <summary>
		/// Sets up a new Timp using the default page values from the timp.
		/// </summary>
		/// <param name="version">Project version</param>
		/// <returns>Always EOssmeError.E_SUCCESS.</returns>
		private EErrorCode SetupNewTimpProject(CVersion version)
		{
			EErrorCode result = EErrorCode.EOssmeError_E_SUCCESS;
			_CurrentProject.DeviceType = (byte)EDevice.EDeviceTimp;

			_CurrentProject.Version = new CVersion(version);
			_CurrentProject.Kernel.CurrentVersion = new CVersion(version);
			_CurrentProject.Kernel.OriginalVersion = new CVersion(version);

			_CurrentProject.Kernel.PhysicalRooms = new CPhysicalRoom[]
			{
				new CPhysicalRoom()
			};

			_CurrentProject.Kernel.PhysicalRooms[0].IsSystemRoom = false;

			_CurrentProject.Kernel.PhysicalRooms[0].Subrooms = new CSubroom[]
			{
				new CSubroom()
			};
			_CurrentProject.Kernel.PhysicalRooms[0].Subrooms[0].Configurations = new CConfig[]
			{
				new CConfig()
			};
			// Unlike the Kanab setup, the configuration is left with no channels or groups; only
			// the room, subroom and active flags are set.
			_CurrentProject.Kernel.PhysicalRooms[0].Subrooms[0].Configurations[0].IsActive  = true;
			_CurrentProject.Kernel.PhysicalRooms[0].Subrooms[0].DefaultConfigID = 0;
			_CurrentProject.Kernel.PhysicalRooms[0].Subrooms[0].IsActive = true;
			_CurrentProject.Kernel.PhysicalRooms[0].Subrooms[0].IsAtomicSubroom = true;
			_CurrentProject.Kernel.PhysicalRooms[0].Subrooms[0].IsAvailable = true;
			_CurrentProject.Kernel.PhysicalRooms[0].Subrooms[0].IsBaseSubroom = true;

			// This call on room 0 runs again for the same room in the loop below, so the room is
			// rebuilt twice with the same arguments.
			_CurrentProject.Kernel.PhysicalRooms[0].SetRoomLocationNodes(Array.Empty<CIDNode>(), true);

			foreach (CPhysicalRoom room in _CurrentProject.Kernel.PhysicalRooms)
			{
				room.SetRoomLocationNodes(Array.Empty<CIDNode>(), true);
			}

			_CurrentProject.Kernel.SetStackLocationNodes(Array.Empty<CIDNode>(), true);

			return result;
		}

		/// <summary>
		/// Returns a list of the available allocatable resources.
		/// </summary>
		/// <returns>List of allocatable resources.</returns>
		private List<IAllocatableResource> GetAvailableChannelResources()
		{
			var channels = new List<IAllocatableResource>();

			foreach (var device in GetAllTimpDeviceProps())
			{
				foreach (var resource in GetAvailableNames(device))
				{
					// Each CP2 device may add several resources, one for each allocatable name;
					// a device with none adds nothing. The device's channels are unnamed, so the
					// displayed name is the device name, the type's base name and the one-based
					// index, e.g. "CP2_Output_1"; it is the name the channel takes when allocated,
					// and a named channel in an active room counts as allocated.
					string baseName = CTemplateLibrary.GetTemplateBaseName(new TemplateIdentifier(resource.resourceType, default));
					channels.Add(new AllocatableResource(resource.resourceType, 0, 0, device.ObjectIndex, device.ObjectID, device.Name + "_" + baseName + "_" + (resource.location.IDNode.Last().ObjectID + 1))
					{
						LocationID = resource.location,
						IsAllocated = GetAllocatedChannel(resource.location) != null
					});
				}
			}

			return channels;
		}

		/// <summary>
		/// Gets the gating groups from the project configuration.
		/// </summary>
		private List<IAllocatableResource> GetAvailableGatingGroupResources()
		{
			var resources = new List<IAllocatableResource>();

			foreach (var gg in _CurrentProject.Kernel.StackSettings.GatingGroups)
			{
				// The displayed name is one-based, so ObjectIndex 0 gives "Stack :: GatingGroup1".
				resources.Add(new AllocatableResource
				(
					EDataType.EDataTypeGatingGroup,
					null,
					gg.StackLocationID,
					null,
					gg.ObjectIndex,
					"Stack :: GatingGroup" + (gg.ObjectIndex + 1)
				)
				{
					IsAllocated = ActiveConfigurations.Any(config => config.GatingGroups.Any(allocated => allocated.StackLocationID.Equals(gg.StackLocationID)))
				});
			}

			return resources;
		}

		/// <summary>
		/// Generates a list of all the channels available for an association.
		/// </summary>
		/// <param name="cp2DevProp">CP2 device to get resources from.</param>
		/// <returns>Names, data types and locations of the resources that can be associated with the provided device.</returns>
		private static List<(string name, EDataType resourceType, CLocationID location)> GetAvailableNames(CCP2DeviceProps cp2DevProp)
		{
			var result = new List<(string name, EDataType resourceType, CLocationID location)>();

			foreach (var resource in CP2DevicePropsHelper.GetAllocatableResources(cp2DevProp))
				result.Add(resource);

			return result;
		}

		/// <summary>
		/// Recursively iterates the checklist tree until it finds an item with the corresponding id.
		/// </summary>
		/// <param name="itemID">Id of the current checklist item.</param>
		/// <param name="checkListItems">List of current checklist item.</param>
		/// <returns>Currently selected checklistitem or child.</returns>
		private CCheckListItem GetCheckListItem(string itemID, CCheckListItem[] checkListItems)
		{
			// Depth-first, in array order: an item is checked before its children, and the first
			// match anywhere wins, so a duplicate ID deeper or later is never returned.
			foreach (CCheckListItem checkListItem in checkListItems)
			{
				if (checkListItem.ItemID == itemID)
					return checkListItem;
				else if (checkListItem.CheckListItem.Any())
				{
					CCheckListItem output = GetCheckListItem(itemID, checkListItem.CheckListItem);
					// Null from a subtree means no match there, so the search continues with the
					// next sibling instead of stopping.
					if (output != null)
						return output;
				}
			}

			// Null when no item in this tree has the ID, including when the array is empty.
			return null;
		}

		private void RecordAction(ActionBundle actionBundle)
		{
			// With no HistoryManager the action is dropped silently, not queued.
			this.HistoryManager?.RecordAction(actionBundle);
		}

	}
}
