/*
 * Builds test projects by sending commands through the shared business manager. It adds devices,
 * then adds subdevices under them, then allocates their assets into the room of the first
 * configuration, and finally writes a fixed array of groups into the first subroom's first
 * configuration. Both test methods follow the same order. Devices are sent synchronously first,
 * and their property lists are then re-read from the kernel manager so the new location IDs can be
 * used as parents and allocation targets. Group members are read back from the configuration's
 * asset collections. SetDataObject must be called before ProjectName is read, because ProjectName
 * dereferences the kernel reference it stores.
 */
using WeldeNor;
using System;
using System.Linq;

using static WeldeNor.Constants;

namespace CP2.Models
{
	/// <summary>
	/// Model that holds a DSP data object and drives scripted device, subdevice, asset and group
	/// setup through the business manager and kernel manager captured at construction.
	/// </summary>
	public class CP2DevicesProjectModel
	{
		#region Constructor

		/// <summary>
		/// Both references come from the same static BusinessManager.Manager instance, so every
		/// model shares one manager. Kernel stays null until SetDataObject assigns it.
		/// </summary>
		public CP2DevicesProjectModel()
		{
			// CommandConsumer is only used by SetValue. The test methods call
			// BusinessManager.Manager.SendCommandSynchronous directly instead.
			this.CommandConsumer = BusinessModels.BusinessManager.Manager;
			this.KernelManager = BusinessModels.BusinessManager.Manager.KrnlManager;
		}

		#endregion

		#region Properties

		/// <summary>
		/// Local reference to a Business Manager.</summary>
		protected BusinessModels.Interfaces.ICommandConsumer CommandConsumer { get; private set; }

		/// <summary>
		/// Local reference to an object manager.</summary>
		protected BusinessModels.KernelManager KernelManager { get; private set; }

		/// <summary>
		/// Local reference to the DSP data object.</summary>
		protected CKernel Kernel { get; set; }

		/// <summary>
		/// The DSP-dependent project name.</summary>
		public string ProjectName
		{
			// Reads through Kernel with no null check, so reading this before SetDataObject has
			// stored a kernel throws a NullReferenceException.
			get { return this.Kernel.Name; }
		}

		#endregion

		#region Methods

		/// <summary>
		/// Set this model's reference to a model DSP data object.</summary>
		public void SetDataObject(CKernel kernel, bool newProject = false)
		{
			// A null kernel throws before the assignment completes, so the previously stored
			// Kernel is left unchanged. The newProject argument does not affect what is stored.
			this.Kernel = kernel ?? throw new NullReferenceException();
		}

		/// <summary>
		/// Set a property of an item of data.</summary>
		private void SetValue(CLocationID locationID, UInt32 propertyID, Object value)
		{
			// CommandHelpers turns the location, property ID and value into a single set-value
			// command, which is handed to the command consumer's SendCommand rather than to the
			// synchronous send used by the test methods.
			ICmd cmd = CommandHelpers.PropertyToSetValueCommand(string.Empty, locationID, propertyID, value);
			this.CommandConsumer.SendCommand(cmd);
		}

		/// <summary>
		/// Test a pre-defined number of a device of a specific type.</summary>
		public void TestAllocateMax()
		{
			// FirstOrDefault yields null when the kernel manager has no configurations, and the
			// next line then throws. At least one configuration must exist before this runs. Its
			// RoomLocationID is the target room for every allocation below, and its asset
			// collections later supply the group members.
			CConfig config = this.KernelManager.GetAllConfig().FirstOrDefault();
			config.IsActive = true;

			// Adds MAX_DEVICES_PER_SYSTEM_TIMP devices of type Timp128VTD with 1-based names. For
			// example, i = 0 gives "C128VTD_1" and i = 2 gives "C128VTD_3".
			for (UInt32 i = 0; i < Common.Constants.MAX_DEVICES_PER_SYSTEM_TIMP; i++)
			{
				CAddDeviceCmd add = new CAddDeviceCmd() { Type = (UInt32)Constants.EDevice.Timp128VTD, Name = $"C128VTD_{i + 1}" };
				// The synchronous send makes the device present in the kernel manager before
				// GetCP2DeviceProps is called below. The returned value is kept in a local only.
				var retval = BusinessModels.BusinessManager.Manager.SendCommandSynchronous(add);
			}

			// Re-reading after the adds picks up every Timp128VTD in the project, including any
			// that already existed, so devProps[0] is the first entry in the kernel manager's
			// order and not necessarily "C128VTD_1".
			var devProps = this.KernelManager.GetCP2DeviceProps(Constants.EDataType.Timp128VTD);

			// Add 6 BMACT busses to each of the first 6 devices.
			for (int d = 0; d < 6; d++)
			{
				// The inner loop runs 6 times for each of the first 6 devices, giving 36 BMACT
				// subdevices. devProps needs at least 6 entries, or indexing throws. A parent
				// named "C128VTD_2" with b = 0 yields "C128VTD_2_BMACT_1".
				for (int b = 0; b < 6; b++)
				{
					CAddSubDeviceCmd add = new CAddSubDeviceCmd()
					{
						Name = $"{devProps[d].Name}_BMACT_{b + 1}",
						ParentLocationID = devProps[d].LocationID,
						Type = (UInt32)Constants.EDataType.BMACTDeviceProps
					};

					// Each subdevice is sent synchronously so that GetPlinkDeviceProps can see it
					// when the BMACT channels are allocated further down.
					var retval = BusinessModels.BusinessManager.Manager.SendCommandSynchronous(add);
				}
			}

			// Add 3 D20 subdevices to each device.
			foreach (var device in devProps)
			{
				// Every device in devProps, not just the first 6, gets three D20 subdevices, named
				// with suffixes "_D20_1" to "_D20_3".
				for (int d = 0; d < 3; d++)
				{
					CAddSubDeviceCmd add = new CAddSubDeviceCmd()
					{
						Name = $"{device.Name}_D20_{d + 1}",
						ParentLocationID = device.LocationID,
						Type = (UInt32)Constants.EDataType.D20DeviceProps
					};
					var retval = BusinessModels.BusinessManager.Manager.SendCommandSynchronous(add);
				}
			}

			// Allocate all the non-advanced assets
			foreach (CTimp128VTDDeviceProps device in devProps)
			{
				// The typed foreach casts each entry to CTimp128VTDDeviceProps, so an entry of
				// another type throws InvalidCastException. Every microphone and every output of
				// each device is allocated to the configuration's room, with a 1-based index in
				// the asset name.
				for (int i = 0; i < device.Microphones.Length; i++)
				{
					CAllocateAssetCmd alloc = new CAllocateAssetCmd()
					{
						AssetLocationID = device.Microphones[i].LocationID,
						RoomLocationID = config.RoomLocationID,
						Name = $"{device.Name}_Microphone_{i + 1}"
					};

					var retval = BusinessModels.BusinessManager.Manager.SendCommandSynchronous(alloc);
				}

				for (int i = 0; i < device.Outputs.Length; i++)
				{
					CAllocateAssetCmd alloc = new CAllocateAssetCmd()
					{
						AssetLocationID = device.Outputs[i].LocationID,
						RoomLocationID = config.RoomLocationID,
						Name = $"{device.Name}_Output_{i + 1}"
					};

					var retval = BusinessModels.BusinessManager.Manager.SendCommandSynchronous(alloc);
				}
			}

			// Only the first device's processing blocks are allocated, and only indexes 0 to 5, so
			// that device must expose at least six ProcBlocks.
			for (int i = 0; i < 6; i++)
			{
				CAllocateAssetCmd alloc = new CAllocateAssetCmd()
				{
					AssetLocationID = ((CTimp128VTDDeviceProps)devProps[0]).ProcBlocks[i].LocationID,
					RoomLocationID = config.RoomLocationID,
					Name = $"{devProps[0].Name}_ProcBlock_{i + 1}"
				};

				var retval = BusinessModels.BusinessManager.Manager.SendCommandSynchronous(alloc);
			}

			// Same as the processing-block loop: six faders of devProps[0] only, so its Faders
			// array needs at least six entries.
			for (int i = 0; i < 6; i++)
			{
				CAllocateAssetCmd alloc = new CAllocateAssetCmd()
				{
					AssetLocationID = ((CTimp128VTDDeviceProps)devProps[0]).Faders[i].LocationID,
					RoomLocationID = config.RoomLocationID,
					Name = $"{devProps[0].Name}_Fader_{i + 1}"
				};

				var retval = BusinessModels.BusinessManager.Manager.SendCommandSynchronous(alloc);
			}

			// Allocate the BMACT channels
			var pLinkProps = this.KernelManager.GetPlinkDeviceProps(Constants.EDataType.BMACTDeviceProps);

			// Each BMACT subdevice contributes exactly one microphone, named "<subdevice>_Mic".
			foreach (var pLink in pLinkProps)
			{
				CAllocateAssetCmd alloc = new CAllocateAssetCmd()
				{
					AssetLocationID = ((CBMACTDeviceProps)pLink).BMACTMicrophone.LocationID,
					RoomLocationID = config.RoomLocationID,
					Name = $"{pLink.Name}_Mic"
				};

				var retval = BusinessModels.BusinessManager.Manager.SendCommandSynchronous(alloc);
			}

			// Speaker outputs are allocated only for the first three BMACT entries, two outputs
			// each, which is six allocations in total. pLinkProps needs at least three entries,
			// and each of those needs at least two speaker outputs.
			for (int i = 0; i < 3; i++)
			{
				for (int j = 0; j < 2; j++)
				{
					CAllocateAssetCmd alloc = new CAllocateAssetCmd()
					{
						AssetLocationID = ((CBMACTDeviceProps)pLinkProps[i]).BMACTSpeakerOutput[j].LocationID,
						RoomLocationID = config.RoomLocationID,
						Name = $"{pLinkProps[i].Name}_Speaker_{j + 1}"
					};

					var retval = BusinessModels.BusinessManager.Manager.SendCommandSynchronous(alloc);
				}
			}

			// Allocate the D20 channels
			var d20PLinkProps = this.KernelManager.GetPlinkDeviceProps(Constants.EDataType.D20DeviceProps);

			foreach (var d20 in d20PLinkProps)
			{

				// Every D20 subdevice found, across all parents, has all of its microphones
				// allocated. For example, a D20 named "C128VTD_1_D20_2" produces
				// "C128VTD_1_D20_2_Mic_1" and so on.
				for (int i = 0; i < ((CD20DeviceProps)d20).D20Microphone.Length; i++)
				{
					CAllocateAssetCmd alloc = new CAllocateAssetCmd()
					{
						AssetLocationID = ((CD20DeviceProps)d20).D20Microphone[i].LocationID,
						RoomLocationID = config.RoomLocationID,
						Name = $"{d20.Name}_Mic_{i + 1}"
					};

					var retval = BusinessModels.BusinessManager.Manager.SendCommandSynchronous(alloc);
				}
			}

			// Groups are built only when both a physical room and a subroom exist. The room is
			// used for that check alone, and otherwise the method ends after the allocations.
			CPhysicalRoom room = this.KernelManager.GetFirstPhysicalRoom();
			CSubroom subroom = this.KernelManager.GetFirstSubroom();
			CKernel kernel = this.KernelManager.GetKernel();

			if (room != null && subroom != null)
			{
				// Group members are taken from the configuration's collections, not from the
				// device props. Config.Microphones needs at least two entries and the other
				// collections used here at least three, or indexing throws. ObjectIndex values 0
				// to 6 match each group's position in the array assigned below.
				CGroup micGrp = new CGroup()
				{
					Name = "MicGroup",
					ControlGroup = false,
					ObjectIndex = 0,
					Type = (UInt32)EDataType.Microphone,
					MemberLocationIDs = new CLocationID[] { config.Microphones[0].LocationID, config.Microphones[1].LocationID },
					MemberRoomLocationIDs = new CLocationID[] { config.Microphones[0].RoomLocationID, config.Microphones[1].RoomLocationID },
				};

				CGroup outputGrp = new CGroup()
				{
					Name = "OutputGroup",
					ControlGroup = false,
					ObjectIndex = 1,
					Type = (UInt32)EDataType.Output,
					MemberLocationIDs = new CLocationID[] { config.Outputs[0].LocationID, config.Outputs[1].LocationID, config.Outputs[2].LocationID },
					MemberRoomLocationIDs = new CLocationID[] { config.Outputs[0].RoomLocationID, config.Outputs[1].RoomLocationID, config.Outputs[2].RoomLocationID },
				};

				CGroup procBlkGrp = new CGroup()
				{
					Name = "ProcBlockGroup",
					ControlGroup = false,
					ObjectIndex = 2,
					Type = (UInt32)EDataType.ProcBlock,
					MemberLocationIDs = new CLocationID[] { config.ProcBlocks[0].LocationID, config.ProcBlocks[1].LocationID, config.ProcBlocks[2].LocationID },
					MemberRoomLocationIDs = new CLocationID[] { config.ProcBlocks[0].RoomLocationID,config.ProcBlocks[1].RoomLocationID, config.ProcBlocks[2].RoomLocationID },
				};

				CGroup faderGrp = new CGroup()
				{
					Name = "FaderGroup",
					ControlGroup = false,
					ObjectIndex = 3,
					Type = (UInt32)EDataType.Fader,
					MemberLocationIDs = new CLocationID[] { config.Faders[0].LocationID, config.Faders[1].LocationID, config.Faders[2].LocationID },
					MemberRoomLocationIDs = new CLocationID[] { config.Faders[0].RoomLocationID,config.Faders[1].RoomLocationID, config.Faders[2].RoomLocationID },
				};

				CGroup plinkMicGrp = new CGroup()
				{
					Name = "BMACTMics",
					ControlGroup = false,
					ObjectIndex = 4,
					Type = (UInt32)EDataType.BMACTMicrophone,
					MemberLocationIDs = new CLocationID[] { config.BMACTMicrophones[0].LocationID, config.BMACTMicrophones[1].LocationID, config.BMACTMicrophones[2].LocationID },
					MemberRoomLocationIDs = new CLocationID[] { config.BMACTMicrophones[0].RoomLocationID, config.BMACTMicrophones[1].RoomLocationID, config.BMACTMicrophones[2].RoomLocationID },
				};

				CGroup plinkSpeakerGrp = new CGroup()
				{
					Name = "BMACTSpeakers",
					ControlGroup = false,
					ObjectIndex = 5,
					Type = (UInt32)EDataType.BMACTSpeakerOutput,
					MemberLocationIDs = new CLocationID[] { config.BMACTSpeakers[0].LocationID, config.BMACTSpeakers[1].LocationID, config.BMACTSpeakers[2].LocationID },
					MemberRoomLocationIDs = new CLocationID[] { config.BMACTSpeakers[0].RoomLocationID,config.BMACTSpeakers[1].RoomLocationID, config.BMACTSpeakers[2].RoomLocationID },
				};

				CGroup d20MicGrp = new CGroup()
				{
					Name = "D20Mics",
					ControlGroup = false,
					ObjectIndex = 6,
					Type = (UInt32)EDataType.D20Microphone,
					MemberLocationIDs = new CLocationID[] { config.D20Microphones[0].LocationID, config.D20Microphones[1].LocationID, config.D20Microphones[2].LocationID },
					MemberRoomLocationIDs = new CLocationID[] { config.D20Microphones[0].RoomLocationID,config.D20Microphones[1].RoomLocationID, config.D20Microphones[2].RoomLocationID },
				};

				// Assigns a new array to the first configuration of the subroom, replacing
				// whatever groups it held. The assignment is made on the model object directly,
				// not through a command, and Configurations must hold at least one entry.
				subroom.Configurations[0].Groups = 
					new CGroup[] 
					{ 
						micGrp, outputGrp, procBlkGrp, faderGrp,
						plinkMicGrp, plinkSpeakerGrp, d20MicGrp
					};
			}
		}

		/// <summary>
		/// Test a pre-defined number of devices of all CP2 types.</summary>
		public void TestAllocateAllCP2Types()
		{
			// Same precondition as TestAllocateMax: at least one configuration must exist, or this
			// dereference throws. That configuration is activated and its RoomLocationID becomes
			// the room for every allocation below.
			CConfig config = this.KernelManager.GetAllConfig().FirstOrDefault();
			config.IsActive = true;

			/* Adding Devices */

			for (UInt32 i = 0; i < 3; i++)
			{
				// Adds three Timp128VTD devices named "C128VTD_1" to "C128VTD_3". The 48T loop
				// below names its two devices "C48T_1" and "C48T_2".
				CAddDeviceCmd add = new CAddDeviceCmd() { Type = (UInt32)Constants.EDevice.Timp128VTD, Name = $"C128VTD_{i + 1}" };
				var retval = BusinessModels.BusinessManager.Manager.SendCommandSynchronous(add);
			}

			for (UInt32 i = 0; i < 2; i++)
			{
				CAddDeviceCmd add = new CAddDeviceCmd() { Type = (UInt32)Constants.EDevice.Timp48T, Name = $"C48T_{i + 1}" };
				var retval = BusinessModels.BusinessManager.Manager.SendCommandSynchronous(add);
			}

			// A single Timp128SR is added. Its subdevices and assets are set up only if
			// GetCP2DeviceProps returns it below.
			CAddDeviceCmd add128SR = new CAddDeviceCmd() { Type = (UInt32)Constants.EDevice.Timp128SR, Name = $"C128SR_1" };
			var retval128SR = BusinessModels.BusinessManager.Manager.SendCommandSynchronous(add128SR);

			/* Allocating DSP-Dependent Devices */

			/* * * * * * * *  Start allocating 128SRs * * * * * * * */

			var Timp128SRProps = this.KernelManager.GetCP2DeviceProps(Constants.EDataType.Timp128SR);

			// The block runs only when at least one 128SR exists, and it works on entry [0] alone,
			// so any further 128SR devices get no subdevices or allocations here.
			if (Timp128SRProps.Length > 0) {
				// Add the xUSB web
				for (int d = 0; d < 1; d++) {
					// The loop runs once, adding a single USB expander named with the suffix
					// "_xUsb_1" under the first 128SR.
					CAddSubDeviceCmd add = new CAddSubDeviceCmd() {
						Name = $"{Timp128SRProps[0].Name}_xUsb_{d + 1}",
						ParentLocationID = Timp128SRProps[0].LocationID,
						Type = (UInt32)Constants.EDataType.USBExpanderDeviceProps
					};
					var retval = BusinessModels.BusinessManager.Manager.SendCommandSynchronous(add);
				}

				// Two D20 subdevices go under the first 128SR. Their microphones are allocated
				// later by the D20 pass, together with all other D20s.
				for (int d = 0; d < 2; d++) {
					CAddSubDeviceCmd add = new CAddSubDeviceCmd() {
						Name = $"{Timp128SRProps[0].Name}_D20_{d + 1}",
						ParentLocationID = Timp128SRProps[0].LocationID,
						Type = (UInt32)Constants.EDataType.D20DeviceProps
					};
					var retval = BusinessModels.BusinessManager.Manager.SendCommandSynchronous(add);
				}

				// Add the BT web
				{
					// A Bluetooth subdevice is placed under the 128SR. Its receive and transmit
					// assets are allocated later in the Bluetooth pass.
					CAddSubDeviceCmd add = new CAddSubDeviceCmd() {
						Name = $"{Timp128SRProps[0].Name}_BT",
						ParentLocationID = Timp128SRProps[0].LocationID,
						Type = (UInt32)Constants.EDataType.BluetoothDeviceProps
					};
					var retval = BusinessModels.BusinessManager.Manager.SendCommandSynchronous(add);
				}

				/* Allocate all the non-advanced 128SR assets */
				for (int i = 0; i < 4; i++) {
					// Allocates standard microphones 0 to 3, so the 128SR must expose at least
					// four StandardMicrophones. Names run from "_StdMic_1" to "_StdMic_4".
					CAllocateAssetCmd alloc = new CAllocateAssetCmd() {
						AssetLocationID = ((CTimp128SRDeviceProps)Timp128SRProps[0]).StandardMicrophones[i].LocationID,
						RoomLocationID = config.RoomLocationID,
						Name = $"{Timp128SRProps[0].Name}_StdMic_{i + 1}"
					};

					var retval = BusinessModels.BusinessManager.Manager.SendCommandSynchronous(alloc);
				}

				for (int i = 0; i < 2; i++) {
					// The first two USB receives of the 128SR are allocated. The loop that follows
					// does the same for the first two USB transmits.
					CAllocateAssetCmd alloc = new CAllocateAssetCmd() {
						AssetLocationID = ((CTimp128SRDeviceProps)Timp128SRProps[0]).UsbReceives[i].LocationID,
						RoomLocationID = config.RoomLocationID,
						Name = $"{Timp128SRProps[0].Name}_UsbRx_{i + 1}"
					};

					var retval = BusinessModels.BusinessManager.Manager.SendCommandSynchronous(alloc);
				}

				for (int i = 0; i < 2; i++) {
					CAllocateAssetCmd alloc = new CAllocateAssetCmd() {
						AssetLocationID = ((CTimp128SRDeviceProps)Timp128SRProps[0]).UsbTransmits[i].LocationID,
						RoomLocationID = config.RoomLocationID,
						Name = $"{Timp128SRProps[0].Name}_UsbTx_{i + 1}"
					};

					var retval = BusinessModels.BusinessManager.Manager.SendCommandSynchronous(alloc);
				}
			}
			/* * * * * * * *  End allocating 128SRs * * * * * * * */


			/* * * * * * * *  Start allocating C128VTDs * * * * * * * */
			var C128VTDProps = this.KernelManager.GetCP2DeviceProps(Constants.EDataType.Timp128VTD);

			// The guard checks for one entry, but the steps inside use C128VTDProps[0], [1] and
			// [2] as parents, so three Timp128VTD devices are required for them to succeed.
			if (C128VTDProps.Length > 0) {
				// Add the BMA2 Busses
				for (int d = 0; d < 3; d++) {
					// Three BMA2 subdevices go under the first VTD. Their microphones are
					// allocated later in the shared BMA2 pass.
					CAddSubDeviceCmd add = new CAddSubDeviceCmd() {
						Name = $"{C128VTDProps[0].Name}_BMA2_{d + 1}",
						ParentLocationID = C128VTDProps[0].LocationID,
						Type = (UInt32)Constants.EDataType.BMA2DeviceProps
					};
					var retval = BusinessModels.BusinessManager.Manager.SendCommandSynchronous(add);
				}
				// Add the BT web
				{
					// A Bluetooth subdevice is added under the first VTD, named "<device>_BT".
					CAddSubDeviceCmd add = new CAddSubDeviceCmd() {
						Name = $"{C128VTDProps[0].Name}_BT",
						ParentLocationID = C128VTDProps[0].LocationID,
						Type = (UInt32)Constants.EDataType.BluetoothDeviceProps
					};
					var retval = BusinessModels.BusinessManager.Manager.SendCommandSynchronous(add);
				}

				// Add the BMACT Busses
				for (int d = 0; d < 3; d++) {
					// The BMACT subdevices go under the second VTD, C128VTDProps[1], and not the
					// first.
					CAddSubDeviceCmd add = new CAddSubDeviceCmd() {
						Name = $"{C128VTDProps[1].Name}_BMACT_{d + 1}",
						ParentLocationID = C128VTDProps[1].LocationID,
						Type = (UInt32)Constants.EDataType.BMACTDeviceProps
					};
					var retval = BusinessModels.BusinessManager.Manager.SendCommandSynchronous(add);
				}

				// Add the BT web
				{
					CAddSubDeviceCmd add = new CAddSubDeviceCmd() {
						Name = $"{C128VTDProps[0].Name}_BT",
						ParentLocationID = C128VTDProps[0].LocationID,
						Type = (UInt32)Constants.EDataType.BluetoothDeviceProps
					};
					var retval = BusinessModels.BusinessManager.Manager.SendCommandSynchronous(add);
				}


				// Add the BMA360 Busses
				for (int d = 0; d < 3; d++) {
					// The BMA360 subdevices go under the third VTD, C128VTDProps[2].
					CAddSubDeviceCmd add = new CAddSubDeviceCmd() {
						Name = $"{C128VTDProps[2].Name}_BMA360_{d + 1}",
						ParentLocationID = C128VTDProps[2].LocationID,
						Type = (UInt32)Constants.EDataType.BMA360DeviceProps
					};
					var retval = BusinessModels.BusinessManager.Manager.SendCommandSynchronous(add);
				}

				/* Allocate all the non-advanced C128VTD assets */
				foreach (CTimp128VTDDeviceProps device in C128VTDProps) {
					// Only microphones 0 to 2 of each VTD are allocated, so each needs at least
					// three. The USB loops that follow use each array's full length instead.
					for (int i = 0; i < 3; i++) {
						CAllocateAssetCmd alloc = new CAllocateAssetCmd() {
							AssetLocationID = device.Microphones[i].LocationID,
							RoomLocationID = config.RoomLocationID,
							Name = $"{device.Name}_Mic_{i + 1}"
						};

						var retval = BusinessModels.BusinessManager.Manager.SendCommandSynchronous(alloc);
					}

					for (int i = 0; i < device.UsbReceives.Length; i++) {
						CAllocateAssetCmd alloc = new CAllocateAssetCmd() {
							AssetLocationID = device.UsbReceives[i].LocationID,
							RoomLocationID = config.RoomLocationID,
							Name = $"{device.Name}_UsbRx{i + 1}"
						};

						var retval = BusinessModels.BusinessManager.Manager.SendCommandSynchronous(alloc);
					}

					for (int i = 0; i < device.UsbTransmits.Length; i++) {
						CAllocateAssetCmd alloc = new CAllocateAssetCmd() {
							AssetLocationID = device.UsbTransmits[i].LocationID,
							RoomLocationID = config.RoomLocationID,
							Name = $"{device.Name}_UsbTx{i + 1}"
						};

						var retval = BusinessModels.BusinessManager.Manager.SendCommandSynchronous(alloc);
					}

					// Each VTD gets one telco receive and one telco transmit allocation, taken
					// from its TelcoProps.
					CAllocateAssetCmd teleRx = new CAllocateAssetCmd() {
						AssetLocationID = device.TelcoProps.TelcoReceive.LocationID,
						RoomLocationID = config.RoomLocationID,
						Name = $"{device.Name}_TelcoRx"
					};

					var retvalTeleRx = BusinessModels.BusinessManager.Manager.SendCommandSynchronous(teleRx);

					CAllocateAssetCmd teleTx = new CAllocateAssetCmd() {
						AssetLocationID = device.TelcoProps.TelcoTransmit.LocationID,
						RoomLocationID = config.RoomLocationID,
						Name = $"{device.Name}_TelcoTx"
					};

					var retvalteleTx = BusinessModels.BusinessManager.Manager.SendCommandSynchronous(teleTx);

					// Only the first VoIP receive and the first VoIP transmit are allocated, so
					// both arrays need at least one entry.
					CAllocateAssetCmd voipRx = new CAllocateAssetCmd() {
						AssetLocationID = device.VoipProps.VoipReceives[0].LocationID,
						RoomLocationID = config.RoomLocationID,
						Name = $"{device.Name}_VoipRx"
					};

					var retvalVoipRx = BusinessModels.BusinessManager.Manager.SendCommandSynchronous(voipRx);

					CAllocateAssetCmd voipTx = new CAllocateAssetCmd() {
						AssetLocationID = device.VoipProps.VoipTransmits[0].LocationID,
						RoomLocationID = config.RoomLocationID,
						Name = $"{device.Name}_VoipTx"
					};

					var retvalVoipTx = BusinessModels.BusinessManager.Manager.SendCommandSynchronous(voipTx);


					// Outputs, processing blocks, faders, Dante inputs and Dante outputs are each
					// allocated for indexes 0 to 2 only, so each of these arrays needs at least
					// three entries on every VTD.
					for (int i = 0; i < 3; i++) {
						CAllocateAssetCmd alloc = new CAllocateAssetCmd() {
							AssetLocationID = device.Outputs[i].LocationID,
							RoomLocationID = config.RoomLocationID,
							Name = $"{device.Name}_Output_{i + 1}"
						};

						var retval = BusinessModels.BusinessManager.Manager.SendCommandSynchronous(alloc);
					}

					for (int i = 0; i < 3; i++) {
						CAllocateAssetCmd alloc = new CAllocateAssetCmd() {
							AssetLocationID = device.ProcBlocks[i].LocationID,
							RoomLocationID = config.RoomLocationID,
							Name = $"{device.Name}_ProcBlock_{i + 1}"
						};

						var retval = BusinessModels.BusinessManager.Manager.SendCommandSynchronous(alloc);
					}

					for (int i = 0; i < 3; i++) {
						CAllocateAssetCmd alloc = new CAllocateAssetCmd() {
							AssetLocationID = device.Faders[i].LocationID,
							RoomLocationID = config.RoomLocationID,
							Name = $"{device.Name}_Fader_{i + 1}"
						};

						var retval = BusinessModels.BusinessManager.Manager.SendCommandSynchronous(alloc);
					}

					for (int i = 0; i < 3; i++) {
						CAllocateAssetCmd alloc = new CAllocateAssetCmd() {
							AssetLocationID = device.DanteProps.DanteInputs[i].LocationID,
							RoomLocationID = config.RoomLocationID,
							Name = $"{device.Name}_DanteIn_{i + 1}"
						};

						var retval = BusinessModels.BusinessManager.Manager.SendCommandSynchronous(alloc);
					}

					for (int i = 0; i < 3; i++) {
						CAllocateAssetCmd alloc = new CAllocateAssetCmd() {
							AssetLocationID = device.DanteProps.DanteOutputs[i].LocationID,
							RoomLocationID = config.RoomLocationID,
							Name = $"{device.Name}_DanteOut_{i + 1}"
						};

						var retval = BusinessModels.BusinessManager.Manager.SendCommandSynchronous(alloc);
					}
				}
			}
			/* * * * * * * *  End allocating C128VTDs * * * * * * * */

			/* * * * * * * *  Start allocating C48Ts * * * * * * * */
			var C48TProps = this.KernelManager.GetCP2DeviceProps(Constants.EDataType.Timp48T);

			if (C48TProps.Length > 0) {

				// The typed foreach casts each entry to CTimp48TDeviceProps, so an entry of
				// another type throws InvalidCastException. Each 48T gets two speaker outputs plus
				// a telco receive and transmit.
				foreach (CTimp48TDeviceProps device in C48TProps) {
					for (int i = 0; i < 2; i++) {
						CAllocateAssetCmd alloc = new CAllocateAssetCmd() {
							AssetLocationID = device.SpeakerOutputs[i].LocationID,
							RoomLocationID = config.RoomLocationID,
							Name = $"{device.Name}_Speaker_{i + 1}"
						};

						var retval = BusinessModels.BusinessManager.Manager.SendCommandSynchronous(alloc);
					}

					CAllocateAssetCmd alloc3 = new CAllocateAssetCmd() {
						AssetLocationID = device.TelcoProps.TelcoReceive.LocationID,
						RoomLocationID = config.RoomLocationID,
						Name = $"{device.Name}_TelcoRx"
					};

					var retval3 = BusinessModels.BusinessManager.Manager.SendCommandSynchronous(alloc3);

					CAllocateAssetCmd alloc4 = new CAllocateAssetCmd() {
						AssetLocationID = device.TelcoProps.TelcoTransmit.LocationID,
						RoomLocationID = config.RoomLocationID,
						Name = $"{device.Name}_TelcoTx"
					};

					var retval4 = BusinessModels.BusinessManager.Manager.SendCommandSynchronous(alloc4);
				}
			}
			/* * * * * * * *  End allocating C48Ts * * * * * * * */

			/* Allocating DSP-Dependent Devices - Shared Assets */
			var BMA2PLinkProps = this.KernelManager.GetPlinkDeviceProps(Constants.EDataType.BMA2DeviceProps);

			// From here the passes work on subdevices of every parent at once, so subdevices that
			// existed before this method are allocated too. Each BMA2 contributes its single
			// microphone.
			foreach (var BMA2 in BMA2PLinkProps) {
				var bma2Chnl = (CBMA2DeviceProps)BMA2;
				CAllocateAssetCmd alloc = new CAllocateAssetCmd() {
					AssetLocationID = bma2Chnl.BMA2Microphone.LocationID,
					RoomLocationID = config.RoomLocationID,
					Name = $"{bma2Chnl.Name}_Mic"
				};

				var retval = BusinessModels.BusinessManager.Manager.SendCommandSynchronous(alloc);
			}

			var BMACTPLinkProps = this.KernelManager.GetPlinkDeviceProps(Constants.EDataType.BMACTDeviceProps);

			// Unlike TestAllocateMax, every BMACT here gets its microphone and then all of its
			// speaker outputs, with names such as "<subdevice>_Speaker1" that have no underscore
			// before the number.
			foreach (var BMACT in BMACTPLinkProps) {
				var bmactChnl = (CBMACTDeviceProps)BMACT;
				CAllocateAssetCmd alloc = new CAllocateAssetCmd() {
					AssetLocationID = bmactChnl.BMACTMicrophone.LocationID,
					RoomLocationID = config.RoomLocationID,
					Name = $"{bmactChnl.Name}_Mic"
				};

				var retval = BusinessModels.BusinessManager.Manager.SendCommandSynchronous(alloc);

				for (int i = 0; i < bmactChnl.BMACTSpeakerOutput.Length; i++) {
					alloc = new CAllocateAssetCmd() {
						AssetLocationID = bmactChnl.BMACTSpeakerOutput[i].LocationID,
						RoomLocationID = config.RoomLocationID,
						Name = $"{bmactChnl.Name}_Speaker{i + 1}"
					};

					retval = BusinessModels.BusinessManager.Manager.SendCommandSynchronous(alloc);
				}
			}

			var BMA360PLinkProps = this.KernelManager.GetPlinkDeviceProps(Constants.EDataType.BMA360DeviceProps);

			// BMA360 subdevices follow the BMACT pattern: one microphone, then every entry of
			// BMA360SpeakerOutput.
			foreach (var BMA360 in BMA360PLinkProps) {
				var bma360Chnl = (CBMA360DeviceProps)BMA360;
				CAllocateAssetCmd alloc = new CAllocateAssetCmd() {
					AssetLocationID = bma360Chnl.BMA360Microphone.LocationID,
					RoomLocationID = config.RoomLocationID,
					Name = $"{bma360Chnl.Name}_Mic"
				};

				var retval = BusinessModels.BusinessManager.Manager.SendCommandSynchronous(alloc);

				for (int i = 0; i < bma360Chnl.BMA360SpeakerOutput.Length; i++) {
					alloc = new CAllocateAssetCmd() {
						AssetLocationID = bma360Chnl.BMA360SpeakerOutput[i].LocationID,
						RoomLocationID = config.RoomLocationID,
						Name = $"{bma360Chnl.Name}_Speaker{i + 1}"
					};

					retval = BusinessModels.BusinessManager.Manager.SendCommandSynchronous(alloc);
				}
			}

			var D20PLinkProps = this.KernelManager.GetPlinkDeviceProps(Constants.EDataType.D20DeviceProps);

			// Each D20's microphones are named "<subdevice>_D20_<n>". In TestAllocateMax the same
			// assets are named "_Mic_<n>".
			foreach (var d20 in D20PLinkProps) {
				var d20Chnl = (CD20DeviceProps)d20;
				for (int i = 0; i < d20Chnl.D20Microphone.Length; i++) {
					CAllocateAssetCmd alloc = new CAllocateAssetCmd() {
						AssetLocationID = d20Chnl.D20Microphone[i].LocationID,
						RoomLocationID = config.RoomLocationID,
						Name = $"{d20Chnl.Name}_D20_{i + 1}"
					};

					var retval = BusinessModels.BusinessManager.Manager.SendCommandSynchronous(alloc);
				}
			}

			var USBExpPLinkProps = this.KernelManager.GetPlinkDeviceProps(Constants.EDataType.USBExpanderDeviceProps);

			// Each USB expander's receive and transmit arrays are allocated in full.
			foreach (var usb in USBExpPLinkProps) {
				var usbChnl = (CUSBExpanderDeviceProps)usb;
				for (int i = 0; i < usbChnl.UsbReceiveExp.Length; i++) {
					CAllocateAssetCmd alloc = new CAllocateAssetCmd() {
						AssetLocationID = usbChnl.UsbReceiveExp[i].LocationID,
						RoomLocationID = config.RoomLocationID,
						Name = $"{usbChnl.Name}_UsbRx{i + 1}"
					};

					var retval = BusinessModels.BusinessManager.Manager.SendCommandSynchronous(alloc);
				}
				for (int i = 0; i < usbChnl.UsbTransmitExp.Length; i++) {
					CAllocateAssetCmd alloc = new CAllocateAssetCmd() {
						AssetLocationID = usbChnl.UsbTransmitExp[i].LocationID,
						RoomLocationID = config.RoomLocationID,
						Name = $"{usbChnl.Name}_UsbTx{i + 1}"
					};

					var retval = BusinessModels.BusinessManager.Manager.SendCommandSynchronous(alloc);
				}
			}

			var BluetoothPLinkProps = this.KernelManager.GetPlinkDeviceProps(Constants.EDataType.BluetoothDeviceProps);

			// Bluetooth subdevices hold an array of receives but a single transmit, so each one
			// yields n receive allocations and one transmit allocation.
			foreach (var bt in BluetoothPLinkProps) {
				var btChnl = (CBluetoothDeviceProps)bt;
				for (int i = 0; i < btChnl.BluetoothReceive.Length; i++) {
					CAllocateAssetCmd alloc = new CAllocateAssetCmd() {
						AssetLocationID = btChnl.BluetoothReceive[i].LocationID,
						RoomLocationID = config.RoomLocationID,
						Name = $"{btChnl.Name}_BT_Rx{i + 1}"
					};

					var retval = BusinessModels.BusinessManager.Manager.SendCommandSynchronous(alloc);
				}

				CAllocateAssetCmd alloc2 = new CAllocateAssetCmd() {
					AssetLocationID = btChnl.BluetoothTransmit.LocationID,
					RoomLocationID = config.RoomLocationID,
					Name = $"{btChnl.Name}_BT_Tx"
				};

				var retval2 = BusinessModels.BusinessManager.Manager.SendCommandSynchronous(alloc2);
			}

			// Allocate Groups
			CPhysicalRoom room = this.KernelManager.GetFirstPhysicalRoom();
			// Group building again depends on both the first physical room and the first subroom
			// being present.
			CSubroom subroom = this.KernelManager.GetFirstSubroom();
			CKernel kernel = this.KernelManager.GetKernel();
			// The post-increment gives the first group ObjectIndex 0 and each later group the next
			// value, so the 22 groups receive 0 to 21 in the order they are created.
			UInt32 objectIndex = 0;

			if (room != null && subroom != null) {
				// Every group here reads indexes 0 and 1 of a configuration collection. Each of
				// these collections must therefore already hold at least two assets, or an
				// out-of-range exception stops the method before any groups are stored.
				CGroup micGrp = new CGroup() {
					Name = "MicGroup",
					ControlGroup = false,
					ObjectIndex = objectIndex++,
					Type = (UInt32)EDataType.Microphone,
					MemberLocationIDs = new CLocationID[] { config.Microphones[0].LocationID, config.Microphones[1].LocationID },
					MemberRoomLocationIDs = new CLocationID[] { config.Microphones[0].RoomLocationID, config.Microphones[1].RoomLocationID },
				};

				CGroup stdMicGrp = new CGroup() {
					Name = "StdMicGroup",
					ControlGroup = false,
					ObjectIndex = objectIndex++,
					Type = (UInt32)EDataType.StandardMicrophone,
					MemberLocationIDs = new CLocationID[] { config.StandardMicrophones[0].LocationID, config.StandardMicrophones[1].LocationID },
					MemberRoomLocationIDs = new CLocationID[] { config.StandardMicrophones[0].RoomLocationID, config.StandardMicrophones[1].RoomLocationID },
				};

				CGroup bma2MicGrp = new CGroup() {
					Name = "BMA2MicGroup",
					ControlGroup = false,
					ObjectIndex = objectIndex++,
					Type = (UInt32)EDataType.BMA2Microphone,
					MemberLocationIDs = new CLocationID[] { config.BMA2Microphones[0].LocationID, config.BMA2Microphones[1].LocationID },
					MemberRoomLocationIDs = new CLocationID[] { config.BMA2Microphones[0].RoomLocationID, config.BMA2Microphones[1].RoomLocationID },
				};

				CGroup bmactMicGrp = new CGroup() {
					Name = "BMACTMicGroup",
					ControlGroup = false,
					ObjectIndex = objectIndex++,
					Type = (UInt32)EDataType.BMACTMicrophone,
					MemberLocationIDs = new CLocationID[] { config.BMACTMicrophones[0].LocationID, config.BMACTMicrophones[1].LocationID },
					MemberRoomLocationIDs = new CLocationID[] { config.BMACTMicrophones[0].RoomLocationID, config.BMACTMicrophones[1].RoomLocationID },
				};

				CGroup bma360MicGrp = new CGroup() {
					Name = "BMA360MicGroup",
					ControlGroup = false,
					ObjectIndex = objectIndex++,
					Type = (UInt32)EDataType.BMA360Microphone,
					MemberLocationIDs = new CLocationID[] { config.BMA360Microphones[0].LocationID, config.BMA360Microphones[1].LocationID },
					MemberRoomLocationIDs = new CLocationID[] { config.BMA360Microphones[0].RoomLocationID, config.BMA360Microphones[1].RoomLocationID },
				};

				CGroup d20MicGrp = new CGroup() {
					Name = "D20Mics",
					ControlGroup = false,
					ObjectIndex = objectIndex++,
					Type = (UInt32)EDataType.D20Microphone,
					MemberLocationIDs = new CLocationID[] { config.D20Microphones[0].LocationID, config.D20Microphones[1].LocationID },
					MemberRoomLocationIDs = new CLocationID[] { config.D20Microphones[0].RoomLocationID, config.D20Microphones[1].RoomLocationID },
				};

				CGroup outputGrp = new CGroup() {
					Name = "OutputGroup",
					ControlGroup = false,
					ObjectIndex = objectIndex++,
					Type = (UInt32)EDataType.Output,
					MemberLocationIDs = new CLocationID[] { config.Outputs[0].LocationID, config.Outputs[1].LocationID },
					MemberRoomLocationIDs = new CLocationID[] { config.Outputs[0].RoomLocationID, config.Outputs[1].RoomLocationID },
				};



				CGroup spkrGrp = new CGroup() {
					Name = "SpeakerGroup",
					ControlGroup = false,
					ObjectIndex = objectIndex++,
					Type = (UInt32)EDataType.SpeakerOutput,
					MemberLocationIDs = new CLocationID[] { config.SpeakerOutputs[0].LocationID, config.SpeakerOutputs[1].LocationID },
					MemberRoomLocationIDs = new CLocationID[] { config.SpeakerOutputs[0].RoomLocationID, config.SpeakerOutputs[1].RoomLocationID },
				};

				CGroup bmactSpeakerGrp = new CGroup() {
					Name = "BMACTSpeakerGroup",
					ControlGroup = false,
					ObjectIndex = objectIndex++,
					Type = (UInt32)EDataType.BMACTSpeakerOutput,
					MemberLocationIDs = new CLocationID[] { config.BMACTSpeakers[0].LocationID, config.BMACTSpeakers[1].LocationID },
					MemberRoomLocationIDs = new CLocationID[] { config.BMACTSpeakers[0].RoomLocationID, config.BMACTSpeakers[1].RoomLocationID },
				};

				CGroup bma360SpeakerGrp = new CGroup() {
					Name = "BMA360SpeakerGroup",
					ControlGroup = false,
					ObjectIndex = objectIndex++,
					Type = (UInt32)EDataType.BMA360SpeakerOutput,
					MemberLocationIDs = new CLocationID[] { config.BMA360Speakers[0].LocationID, config.BMA360Speakers[1].LocationID },
					MemberRoomLocationIDs = new CLocationID[] { config.BMA360Speakers[0].RoomLocationID, config.BMA360Speakers[1].RoomLocationID },
				};

				CGroup procBlkGrp = new CGroup() {
					Name = "ProcBlockGroup",
					ControlGroup = false,
					ObjectIndex = objectIndex++,
					Type = (UInt32)EDataType.ProcBlock,
					MemberLocationIDs = new CLocationID[] { config.ProcBlocks[0].LocationID, config.ProcBlocks[1].LocationID },
					MemberRoomLocationIDs = new CLocationID[] { config.ProcBlocks[0].RoomLocationID, config.ProcBlocks[1].RoomLocationID },
				};

				CGroup faderGrp = new CGroup() {
					Name = "FaderGroup",
					ControlGroup = false,
					ObjectIndex = objectIndex++,
					Type = (UInt32)EDataType.Fader,
					MemberLocationIDs = new CLocationID[] { config.Faders[0].LocationID, config.Faders[1].LocationID },
					MemberRoomLocationIDs = new CLocationID[] { config.Faders[0].RoomLocationID, config.Faders[1].RoomLocationID },
				};

				// Uses the configuration's TUsbReceives collection. The USB expander groups below
				// read from UsbExpReceives and UsbExpTransmits instead.
				CGroup usbRxGrp = new CGroup() {
					Name = "UsbRxGroup",
					ControlGroup = false,
					ObjectIndex = objectIndex++,
					Type = (UInt32)EDataType.UsbReceive,
					MemberLocationIDs = new CLocationID[] { config.TUsbReceives[0].LocationID, config.TUsbReceives[1].LocationID },
					MemberRoomLocationIDs = new CLocationID[] { config.TUsbReceives[0].RoomLocationID, config.TUsbReceives[1].RoomLocationID },
				};

				CGroup xUsbRxGrp = new CGroup() {
					Name = "xUsbRxGroup",
					ControlGroup = false,
					ObjectIndex = objectIndex++,
					Type = (UInt32)EDataType.UsbReceiveExp,
					MemberLocationIDs = new CLocationID[] { config.UsbExpReceives[0].LocationID, config.UsbExpReceives[1].LocationID },
					MemberRoomLocationIDs = new CLocationID[] { config.UsbExpReceives[0].RoomLocationID, config.UsbExpReceives[1].RoomLocationID },
				};

				CGroup usbTxGrp = new CGroup() {
					Name = "UsbTxGroup",
					ControlGroup = false,
					ObjectIndex = objectIndex++,
					Type = (UInt32)EDataType.UsbTransmit,
					MemberLocationIDs = new CLocationID[] { config.TUsbTransmits[0].LocationID, config.TUsbTransmits[1].LocationID },
					MemberRoomLocationIDs = new CLocationID[] { config.TUsbTransmits[0].RoomLocationID, config.TUsbTransmits[1].RoomLocationID },
				};

				CGroup xUsbTxGrp = new CGroup() {
					Name = "xUsbTxGroup",
					ControlGroup = false,
					ObjectIndex = objectIndex++,
					Type = (UInt32)EDataType.UsbTransmitExp,
					MemberLocationIDs = new CLocationID[] { config.UsbExpTransmits[0].LocationID, config.UsbExpTransmits[1].LocationID },
					MemberRoomLocationIDs = new CLocationID[] { config.UsbExpTransmits[0].RoomLocationID, config.UsbExpTransmits[1].RoomLocationID },
				};

				CGroup telRxGrp = new CGroup() {
					Name = "TelcoRxGroup",
					ControlGroup = false,
					ObjectIndex = objectIndex++,
					Type = (UInt32)EDataType.TelcoReceive,
					MemberLocationIDs = new CLocationID[] { config.TelcoReceives[0].LocationID, config.TelcoReceives[1].LocationID },
					MemberRoomLocationIDs = new CLocationID[] { config.TelcoReceives[0].RoomLocationID, config.TelcoReceives[1].RoomLocationID },
				};

				CGroup telTxGrp = new CGroup() {
					Name = "TelcoTxGroup",
					ControlGroup = false,
					ObjectIndex = objectIndex++,
					Type = (UInt32)EDataType.TelcoTransmit,
					MemberLocationIDs = new CLocationID[] { config.TelcoTransmits[0].LocationID, config.TelcoTransmits[1].LocationID },
					MemberRoomLocationIDs = new CLocationID[] { config.TelcoTransmits[0].RoomLocationID, config.TelcoTransmits[1].RoomLocationID },
				};

				CGroup VoipRxGrp = new CGroup() {
					Name = "VoipRxGroup",
					ControlGroup = false,
					ObjectIndex = objectIndex++,
					Type = (UInt32)EDataType.VoipReceive,
					MemberLocationIDs = new CLocationID[] { config.VoipReceives[0].LocationID, config.VoipReceives[1].LocationID },
					MemberRoomLocationIDs = new CLocationID[] { config.VoipReceives[0].RoomLocationID, config.VoipReceives[1].RoomLocationID },
				};

				CGroup VoipTxGrp = new CGroup() {
					Name = "VoipTxGroup",
					ControlGroup = false,
					ObjectIndex = objectIndex++,
					Type = (UInt32)EDataType.VoipTransmit,
					MemberLocationIDs = new CLocationID[] { config.VoipTransmits[0].LocationID, config.VoipTransmits[1].LocationID },
					MemberRoomLocationIDs = new CLocationID[] { config.VoipTransmits[0].RoomLocationID, config.VoipTransmits[1].RoomLocationID },
				};

				CGroup BTRxGrp = new CGroup() {
					Name = "BTRxGroup",
					ControlGroup = false,
					ObjectIndex = objectIndex++,
					Type = (UInt32)EDataType.BluetoothReceive,
					MemberLocationIDs = new CLocationID[] { config.TBluetoothReceives[0].LocationID, config.TBluetoothReceives[1].LocationID },
					MemberRoomLocationIDs = new CLocationID[] { config.TBluetoothReceives[0].RoomLocationID, config.TBluetoothReceives[1].RoomLocationID },
				};

				CGroup BTTxGrp = new CGroup() {
					Name = "BTTxGroup",
					ControlGroup = false,
					ObjectIndex = objectIndex++,
					Type = (UInt32)EDataType.BluetoothTransmit,
					MemberLocationIDs = new CLocationID[] { config.TBluetoothTransmits[0].LocationID, config.TBluetoothTransmits[1].LocationID },
					MemberRoomLocationIDs = new CLocationID[] { config.TBluetoothTransmits[0].RoomLocationID, config.TBluetoothTransmits[1].RoomLocationID },
				};

				// The array order differs from the ObjectIndex order. For example, bmactMicGrp has
				// ObjectIndex 3 but sits at position 8. Code that relies on array position and
				// code that relies on ObjectIndex will see different orders. Any groups already in
				// the first configuration are replaced.
				subroom.Configurations[0].Groups =
					new CGroup[]
					{
						micGrp, stdMicGrp, bma2MicGrp, bma360MicGrp,
						outputGrp, spkrGrp, procBlkGrp, faderGrp, bmactMicGrp,
						bmactSpeakerGrp, d20MicGrp, bma360SpeakerGrp,
						telRxGrp, telTxGrp, VoipRxGrp, VoipTxGrp, usbRxGrp, usbTxGrp,
						BTRxGrp, BTTxGrp, xUsbRxGrp, xUsbTxGrp
					};
			}

		}

		#endregion
	}
}
