/*
 * Holds the configurable and reported state of one device as a bindable property bag. It covers
 * scalar settings such as name, ports, timeouts and room size, fixed-size arrays of sub-blocks,
 * variable-length lists of attached devices, and single nested objects. Every scalar setter
 * follows one pattern: skip an unchanged value, clamp numeric input to a range, ask an IsValid
 * method, store only if accepted, and raise PropertyChanged either way. The parameterless
 * constructor fills every fixed-size slot and empties every list before SetDefaultValues and
 * ExtInitializer run. The copy and XML constructors chain to it before applying their source.
 * Static members publish per-property limits, defaults, descriptions and numeric property IDs.
 */
using WeldeNor.Interfaces;
using System.Xml.Linq;

namespace WeldeNor
{
    public partial class CZalviroDeviceProps : CBaseObject, System.ComponentModel.INotifyPropertyChanged, IDeviceProps, IBaseDeviceProps, IPlinkDeviceProps, IDeviceNameProps, IGeneralDeviceProps, IHaveVoipProps, ISupportCamera
	{
		#region Constructors

		/// <summary>
		/// The field initializers have already allocated the fixed-length arrays by the time this
		/// body runs. The element assignments below only index into those arrays through the
		/// property getters, so they never pass through the array setters and raise no array
		/// notifications.
		/// </summary>
		public CZalviroDeviceProps()
		{
			// Each string goes through its setter. The backing field starts null, so the empty
			// string differs from it, reaches the IsValid check and raises a change notification
			// during construction. If the check refused the empty string, the field would stay
			// null.
			Name = string.Empty;
			SerialNumber = string.Empty;
			MacAddress = string.Empty;
			Version = string.Empty;
			CpuTemp = string.Empty;
			FanSpeed = string.Empty;
			DanteCustEvtMulticastIPAddress = string.Empty;
			PowerSupplyTemp = string.Empty;
			HostName = string.Empty;
			
			// Each fixed-size slot gets its own fresh instance so that no element starts null. The
			// indices used here (0 to 3 for faders, 0 to 1 for Ethernet entries) must stay within
			// the lengths given in the field declarations, or the assignment throws
			// IndexOutOfRangeException.
			Fader[0] = new CFader(); Fader[1] = new CFader(); Fader[2] = new CFader(); Fader[3] = new CFader();
			EthernetValues[0] = new CEthernetValues(); EthernetValues[1] = new CEthernetValues(); 
			

			// Each variable-length list starts as an empty array, not null. Setting the count
			// field to zero first is followed by the setter rewriting the count from the array
			// length, which is also zero, so both end at zero.
			_AnalogDevicePropsCount = 0;
			AnalogDeviceProps = new CAnalogDeviceProps[_AnalogDevicePropsCount];

			_HDMIDevicePropsCount = 0;
			HDMIDeviceProps = new CHDMIDeviceProps[_HDMIDevicePropsCount];

			// Two AEC blocks and four output processing blocks fill the arrays declared with
			// lengths 2 and 4.
			AECBlocks[0] = new CAECBlock();	AECBlocks[1] = new CAECBlock();
			OutputProcBlocks[0] = new COutputProcBlock(); OutputProcBlocks[1] = new COutputProcBlock(); OutputProcBlocks[2] = new COutputProcBlock(); OutputProcBlocks[3] = new COutputProcBlock(); 
			// Four processing blocks, matching _ZalviroProcBlocks.
			ZalviroProcBlocks[0] = new CZalviroProcBlock(); ZalviroProcBlocks[1] = new CZalviroProcBlock(); ZalviroProcBlocks[2] = new CZalviroProcBlock(); ZalviroProcBlocks[3] = new CZalviroProcBlock();

			// Twelve virtual references fill indices 0 to 11 of _VirtualReferences, which is
			// declared with length 12.
			VirtualReferences[0] = new CVirtualReference(); VirtualReferences[1] = new CVirtualReference(); VirtualReferences[2] = new CVirtualReference(); VirtualReferences[3] = new CVirtualReference();
			VirtualReferences[4] = new CVirtualReference(); VirtualReferences[5] = new CVirtualReference(); VirtualReferences[6] = new CVirtualReference(); VirtualReferences[7] = new CVirtualReference();
			VirtualReferences[8] = new CVirtualReference(); VirtualReferences[9] = new CVirtualReference(); VirtualReferences[10] = new CVirtualReference(); VirtualReferences[11] = new CVirtualReference();
			


			// The D20, USB expander, Bluetooth and BMA360 device lists follow the same empty-start
			// rule as the analog and HDMI lists above.
			_D20DevicePropsCount = 0;
			D20DeviceProps = new CD20DeviceProps[_D20DevicePropsCount];

			_USBExpanderDevicePropsCount = 0;
			USBExpanderDeviceProps = new CUSBExpanderDeviceProps[_USBExpanderDevicePropsCount];

			_BluetoothDevicePropsCount = 0;
			BluetoothDeviceProps = new CBluetoothDeviceProps[_BluetoothDevicePropsCount];

			_BMA360DevicePropsCount = 0;
			BMA360DeviceProps = new CBMA360DeviceProps[_BMA360DevicePropsCount];

			// Four speaker outputs, and below them four voice lift entries, fill their length-4
			// arrays one slot each.
			BMA360SpeakerOutput[0] = new CBMA360SpeakerOutput();
			BMA360SpeakerOutput[1] = new CBMA360SpeakerOutput();
			BMA360SpeakerOutput[2] = new CBMA360SpeakerOutput();
			BMA360SpeakerOutput[3] = new CBMA360SpeakerOutput();

			VoiceLift[0] = new CVoiceLift();
			VoiceLift[1] = new CVoiceLift();
			VoiceLift[2] = new CVoiceLift();
			VoiceLift[3] = new CVoiceLift();


			// Defaults are applied only after every fixed slot holds an object and every list is
			// an empty array, so nothing SetDefaultValues reaches through these properties is
			// null. ExtInitializer runs last, after the defaults.
			SetDefaultValues();

			ExtInitializer();
		}

		/// <summary>
		/// Copy constructor: chains to the parameterless constructor to get a fully populated
		/// instance, then overwrites its state from the source with SetValues.
		/// </summary>
		public CZalviroDeviceProps(CZalviroDeviceProps heberdeviceprops) : this()
		{
			SetValues(heberdeviceprops);

			// On this path ExtInitializer runs twice: once inside the chained constructor, and
			// again here after the copied values are in place.
			ExtInitializer();
		}


		/// <summary>
		/// The chained constructor builds the defaults first, and the XML node is read afterwards.
		/// The name argument defaults to an empty string and is passed through to FromXml
		/// unchanged. On this path ExtInitializer runs only once, inside the chained constructor,
		/// before any XML value is read.
		/// </summary>
		public CZalviroDeviceProps(ref XElement rootNode, string name = "") : this()
		{
			FromXml(rootNode, name);
		}

		#endregion // Constructors

		#region Properties

		/// <summary>
		/// Overrides the base type tag with a constant, so the result never depends on instance
		/// state.
		/// </summary>
		public override Constants.EDataType DataType => Constants.EDataType.ZalviroDeviceProps;

		public virtual string Name
		{
			get
			{
				return _Name;
			}
			set
			{
				// An equal value returns here, before validation and without a notification. Null
				// and the empty string compare as different, so switching between them does
				// notify.
				if (value == _Name) return;

				string mValue = value;

				// The setter applies no length limit of its own, although NameMax declares 64.
				// Only IsValidName can reject a value, and a rejected value leaves _Name as it
				// was.
				if (IsValidName(mValue))
				{
					_Name = mValue;
				}

				// The notification is raised whether or not the value was accepted. A listener
				// that re-reads Name after a rejected assignment therefore sees the old value.
				OnPropertyChanged(nameof(Name));
			}
		}

		public virtual string SerialNumber
		{
			get
			{
				return _SerialNumber;
			}
			set
			{
				if (value == _SerialNumber) return;

				string mValue = value;

				// Same validate-then-notify pattern as Name. SerialNumberMax declares 20, but this
				// setter itself does not check the length.
				if (IsValidSerialNumber(mValue))
				{
					_SerialNumber = mValue;
				}

				OnPropertyChanged(nameof(SerialNumber));
			}
		}

		public virtual string MacAddress
		{
			get
			{
				return _MacAddress;
			}
			set
			{
				if (value == _MacAddress) return;

				string mValue = value;

				if (IsValidMacAddress(mValue))
				{
					_MacAddress = mValue;
				}

				OnPropertyChanged(nameof(MacAddress));
			}
		}

		public virtual uint ObjectID
		{
			get
			{
				return _ObjectID;
			}
			set
			{
				if (value == _ObjectID) return;

				uint mValue = value;

				// These bounds span the full uint range, the same as ObjectIDMax and ObjectIDMin,
				// so every uint reaches IsValidObjectID unchanged.
				if (mValue > uint.MaxValue) mValue = uint.MaxValue;
				if (mValue < uint.MinValue) mValue = uint.MinValue;

				if (IsValidObjectID(mValue))
				{
					_ObjectID = mValue;
				}

				OnPropertyChanged(nameof(ObjectID));
			}
		}

		public virtual string Version
		{
			get
			{
				return _Version;
			}
			set
			{
				if (value == _Version) return;

				string mValue = value;

				if (IsValidVersion(mValue))
				{
					_Version = mValue;
				}

				OnPropertyChanged(nameof(Version));
			}
		}

		public virtual uint DID
		{
			get
			{
				return _DID;
			}
			set
			{
				if (value == _DID) return;

				uint mValue = value;

				// As with ObjectID, the bounds are the whole uint range, so the value passes to
				// IsValidDID as given.
				if (mValue > uint.MaxValue) mValue = uint.MaxValue;
				if (mValue < uint.MinValue) mValue = uint.MinValue;

				if (IsValidDID(mValue))
				{
					_DID = mValue;
				}

				OnPropertyChanged(nameof(DID));
			}
		}

		public virtual bool HasBluetoothExpander
		{
			get
			{
				return _HasBluetoothExpander;
			}
			set
			{
				if (value == _HasBluetoothExpander) return;

				bool mValue = value;

				// Boolean settings take no clamp step; only IsValidHasBluetoothExpander decides
				// whether the new value is stored.
				if (IsValidHasBluetoothExpander(mValue))
				{
					_HasBluetoothExpander = mValue;
				}

				OnPropertyChanged(nameof(HasBluetoothExpander));
			}
		}

		public virtual uint LocateTimeout
		{
			get
			{
				return _LocateTimeout;
			}
			set
			{
				if (value == _LocateTimeout) return;

				uint mValue = value;

				// Clamps to 1..60, matching LocateTimeoutMin and LocateTimeoutMax: 0 becomes 1 and
				// 90 becomes 60. The equality check above runs before clamping. So setting 90
				// while the value is already 60 still clamps to 60 and raises a notification even
				// though nothing changed.
				if (mValue > 60) mValue = 60;
				if (mValue < 1) mValue = 1;

				if (IsValidLocateTimeout(mValue))
				{
					_LocateTimeout = mValue;
				}

				OnPropertyChanged(nameof(LocateTimeout));
			}
		}

		public virtual string CpuTemp
		{
			get
			{
				return _CpuTemp;
			}
			set
			{
				if (value == _CpuTemp) return;

				string mValue = value;

				if (IsValidCpuTemp(mValue))
				{
					_CpuTemp = mValue;
				}

				OnPropertyChanged(nameof(CpuTemp));
			}
		}

		public virtual string FanSpeed
		{
			get
			{
				return _FanSpeed;
			}
			set
			{
				if (value == _FanSpeed) return;

				string mValue = value;

				if (IsValidFanSpeed(mValue))
				{
					_FanSpeed = mValue;
				}

				OnPropertyChanged(nameof(FanSpeed));
			}
		}

		/// <summary>
		/// Four-slot fader array. The getter hands out the live array, so a caller can replace a
		/// single element in place without any notification being raised.
		/// </summary>
		public CFader[] Fader
		{
			get
			{
				return _Fader;
			}
			set
			{
				// A null assignment is ignored silently and raises no notification.
				if (value is null) return;

				// A new array of the current length (4) is allocated, so the caller's array is not
				// aliased. CopyTo copies element references, so the fader objects themselves are
				// shared with the caller. A source longer than 4 makes CopyTo throw
				// ArgumentException after _Fader has already been replaced by the new, all-null
				// array. A shorter source leaves the trailing slots null.
				_Fader = new CFader[_Fader.Length];
				value.CopyTo(_Fader, 0);

				// No equality check comes before this, so every non-null assignment notifies, even
				// when the contents are identical.
				OnPropertyChanged(nameof(Fader));
			}
		}

		public virtual bool TelnetEnable
		{
			get
			{
				return _TelnetEnable;
			}
			set
			{
				if (value == _TelnetEnable) return;

				bool mValue = value;

				// Same boolean pattern as HasBluetoothExpander; the static metadata gives true as
				// the default for both TelnetEnable and SSHEnable.
				if (IsValidTelnetEnable(mValue))
				{
					_TelnetEnable = mValue;
				}

				OnPropertyChanged(nameof(TelnetEnable));
			}
		}

		public virtual bool SSHEnable
		{
			get
			{
				return _SSHEnable;
			}
			set
			{
				if (value == _SSHEnable) return;

				bool mValue = value;

				if (IsValidSSHEnable(mValue))
				{
					_SSHEnable = mValue;
				}

				OnPropertyChanged(nameof(SSHEnable));
			}
		}

		public virtual ushort DanteCustEvtListenPort
		{
			get
			{
				return _DanteCustEvtListenPort;
			}
			set
			{
				if (value == _DanteCustEvtListenPort) return;

				ushort mValue = value;

				// These are the full ushort bounds, so any port number passes unchanged to
				// IsValidDanteCustEvtListenPort. The static metadata gives 1400 as this port's
				// default and 1402 for the destination port.
				if (mValue > ushort.MaxValue) mValue = ushort.MaxValue;
				if (mValue < ushort.MinValue) mValue = ushort.MinValue;

				if (IsValidDanteCustEvtListenPort(mValue))
				{
					_DanteCustEvtListenPort = mValue;
				}

				OnPropertyChanged(nameof(DanteCustEvtListenPort));
			}
		}

		public virtual ushort DanteCustEvtDestinationPort
		{
			get
			{
				return _DanteCustEvtDestinationPort;
			}
			set
			{
				if (value == _DanteCustEvtDestinationPort) return;

				ushort mValue = value;

				if (mValue > ushort.MaxValue) mValue = ushort.MaxValue;
				if (mValue < ushort.MinValue) mValue = ushort.MinValue;

				if (IsValidDanteCustEvtDestinationPort(mValue))
				{
					_DanteCustEvtDestinationPort = mValue;
				}

				OnPropertyChanged(nameof(DanteCustEvtDestinationPort));
			}
		}

		public virtual string DanteCustEvtMulticastIPAddress
		{
			get
			{
				return _DanteCustEvtMulticastIPAddress;
			}
			set
			{
				if (value == _DanteCustEvtMulticastIPAddress) return;

				string mValue = value;

				// The address is kept as a plain string; whether its text is acceptable is decided
				// entirely by IsValidDanteCustEvtMulticastIPAddress.
				if (IsValidDanteCustEvtMulticastIPAddress(mValue))
				{
					_DanteCustEvtMulticastIPAddress = mValue;
				}

				OnPropertyChanged(nameof(DanteCustEvtMulticastIPAddress));
			}
		}

		public virtual string PowerSupplyTemp
		{
			get
			{
				return _PowerSupplyTemp;
			}
			set
			{
				if (value == _PowerSupplyTemp) return;

				string mValue = value;

				if (IsValidPowerSupplyTemp(mValue))
				{
					_PowerSupplyTemp = mValue;
				}

				OnPropertyChanged(nameof(PowerSupplyTemp));
			}
		}

		public virtual uint VoipSetupType
		{
			get
			{
				return _VoipSetupType;
			}
			set
			{
				if (value == _VoipSetupType) return;

				uint mValue = value;

				// Caps the value at 5, so 9 becomes 5. For a uint the lower check never changes
				// anything, so 0 through 5 pass through as given.
				if (mValue > 5) mValue = 5;
				if (mValue < 0) mValue = 0;

				if (IsValidVoipSetupType(mValue))
				{
					_VoipSetupType = mValue;
				}

				OnPropertyChanged(nameof(VoipSetupType));
			}
		}

		public virtual decimal RoomLength
		{
			get
			{
				return _RoomLength;
			}
			set
			{
				if (value == _RoomLength) return;

				decimal mValue = value;

				// Room size is clamped to 5.000..100.000 before IsValidRoomLength sees it: 2.5
				// becomes 5.000 and 150 becomes 100.000. Decimal equality ignores trailing zeros,
				// so 5 and 5.000 count as equal in the early return above.
				if (mValue > 100.000M) mValue = 100.000M;
				if (mValue < 5.000M) mValue = 5.000M;

				if (IsValidRoomLength(mValue))
				{
					_RoomLength = mValue;
				}

				OnPropertyChanged(nameof(RoomLength));
			}
		}

		public virtual decimal RoomWidth
		{
			get
			{
				return _RoomWidth;
			}
			set
			{
				if (value == _RoomWidth) return;

				decimal mValue = value;

				// Same 5.000..100.000 clamp as RoomLength; for example, 0.5 is stored as 5.000 if
				// the validator accepts it.
				if (mValue > 100.000M) mValue = 100.000M;
				if (mValue < 5.000M) mValue = 5.000M;

				if (IsValidRoomWidth(mValue))
				{
					_RoomWidth = mValue;
				}

				OnPropertyChanged(nameof(RoomWidth));
			}
		}

		public virtual byte PoeStatus
		{
			get
			{
				return _PoeStatus;
			}
			set
			{
				if (value == _PoeStatus) return;

				byte mValue = value;

				// These are the full byte bounds, so every value reaches IsValidPoeStatus
				// unchanged.
				if (mValue > byte.MaxValue) mValue = byte.MaxValue;
				if (mValue < byte.MinValue) mValue = byte.MinValue;

				if (IsValidPoeStatus(mValue))
				{
					_PoeStatus = mValue;
				}

				OnPropertyChanged(nameof(PoeStatus));
			}
		}

		public virtual bool UsingTvForSpeakers
		{
			get
			{
				return _UsingTvForSpeakers;
			}
			set
			{
				if (value == _UsingTvForSpeakers) return;

				bool mValue = value;

				if (IsValidUsingTvForSpeakers(mValue))
				{
					_UsingTvForSpeakers = mValue;
				}

				OnPropertyChanged(nameof(UsingTvForSpeakers));
			}
		}


		public virtual string HostName
		{
			get
			{
				return _HostName;
			}
			set
			{
				if (value == _HostName) return;

				string mValue = value;

				// Same string pattern as Name. An equal host name returns early; any other value
				// is stored only if IsValidHostName accepts it.
				if (IsValidHostName(mValue))
				{
					_HostName = mValue;
				}

				OnPropertyChanged(nameof(HostName));
			}
		}

		/// <summary>
		/// Two-slot array with the same copy-on-set rules as Fader. A source with more than 2
		/// entries makes CopyTo throw.
		/// </summary>
		public CEthernetValues[] EthernetValues
		{
			get
			{
				return _EthernetValues;
			}
			set
			{
				if (value is null) return;

				_EthernetValues = new CEthernetValues[_EthernetValues.Length];
				value.CopyTo(_EthernetValues, 0);

				OnPropertyChanged(nameof(EthernetValues));
			}
		}


		public CLocationID LocationID
		{
			get
			{
				return _LocationID;
			}
			set
			{
				// Reference properties like this one store any value, null included, with no
				// validation or equality check, and they always notify.
				_LocationID = value;
				OnPropertyChanged(nameof(LocationID));
			}
		}

		/// <summary>
		/// Variable-length list. Unlike the fixed-size arrays, the setter keeps the caller's array
		/// itself, so later element changes made through that array show up here without a
		/// notification.
		/// </summary>
		public CAnalogDeviceProps[] AnalogDeviceProps
		{
			get
			{
				return _AnalogDeviceProps;
			}
			set
			{
				if (value is null) return;
				_AnalogDeviceProps = value;

				// Keeps _AnalogDevicePropsCount equal to the list length. Assigning the list
				// through this setter is what keeps the two in step; a null assignment changes
				// neither.
				_AnalogDevicePropsCount = (uint)value.Length;

				OnPropertyChanged(nameof(AnalogDeviceProps));
			}
		}

		/// <summary>
		/// Same aliasing and count rule as AnalogDeviceProps.
		/// </summary>
		public CHDMIDeviceProps[] HDMIDeviceProps
		{
			get
			{
				return _HDMIDeviceProps;
			}
			set
			{
				if (value is null) return;
				_HDMIDeviceProps = value;

				_HDMIDevicePropsCount = (uint)value.Length;

				OnPropertyChanged(nameof(HDMIDeviceProps));
			}
		}

		public CAECBlock[] AECBlocks
		{
			get
			{
				return _AECBlocks;
			}
			set
			{
				if (value is null) return;

				// Fixed two-slot array. A fresh array of the current length receives the copy, so
				// the source needs exactly 2 entries to fill it.
				_AECBlocks = new CAECBlock[_AECBlocks.Length];
				value.CopyTo(_AECBlocks, 0);

				OnPropertyChanged(nameof(AECBlocks));
			}
		}

		public COutputProcBlock[] OutputProcBlocks
		{
			get
			{
				return _OutputProcBlocks;
			}
			set
			{
				if (value is null) return;

				// Fixed four-slot array with the same copy-on-set rules as Fader.
				_OutputProcBlocks = new COutputProcBlock[_OutputProcBlocks.Length];
				value.CopyTo(_OutputProcBlocks, 0);

				OnPropertyChanged(nameof(OutputProcBlocks));
			}
		}

		public CZalviroProcBlock[] ZalviroProcBlocks
		{
			get
			{
				return _ZalviroProcBlocks;
			}
			set
			{
				if (value is null) return;

				// Fixed four-slot array. Its length comes from the field declaration, not from the
				// incoming array.
				_ZalviroProcBlocks = new CZalviroProcBlock[_ZalviroProcBlocks.Length];
				value.CopyTo(_ZalviroProcBlocks, 0);

				OnPropertyChanged(nameof(ZalviroProcBlocks));
			}
		}

		public CZalviroDanteProps ZalviroDanteProps
		{
			get
			{
				return _ZalviroDanteProps;
			}
			set
			{
				// Replaces the nested object wholesale. Null is stored as given, so later reads
				// through this property can return null.
				_ZalviroDanteProps = value;

				OnPropertyChanged(nameof(ZalviroDanteProps));
			}
		}

		public CZalviroVoipProps ZalviroVoipProps
		{
			get
			{
				return _ZalviroVoipProps;
			}
			set
			{
				_ZalviroVoipProps = value;
				OnPropertyChanged(nameof(ZalviroVoipProps));
			}
		}

		public CVirtualReference[] VirtualReferences
		{
			get
			{
				return _VirtualReferences;
			}
			set
			{
				if (value is null) return;

				// Always reallocates at the current length of 12. A source with more than 12
				// entries makes CopyTo throw; a shorter one leaves the trailing slots null.
				_VirtualReferences = new CVirtualReference[_VirtualReferences.Length];
				value.CopyTo(_VirtualReferences, 0);

				OnPropertyChanged(nameof(VirtualReferences));
			}
		}

		

		public CD20DeviceProps[] D20DeviceProps
		{
			get
			{
				return _D20DeviceProps;
			}
			set
			{
				if (value is null) return;
				_D20DeviceProps = value;

				// The list is stored by reference and its count kept in step, as for the analog
				// list.
				_D20DevicePropsCount = (uint)value.Length;

				OnPropertyChanged(nameof(D20DeviceProps));
			}
		}

		public CUSBExpanderDeviceProps[] USBExpanderDeviceProps
		{
			get
			{
				return _USBExpanderDeviceProps;
			}
			set
			{
				if (value is null) return;
				_USBExpanderDeviceProps = value;

				// Same rule: the array itself is kept, and the count becomes its length.
				_USBExpanderDevicePropsCount = (uint)value.Length;

				OnPropertyChanged(nameof(USBExpanderDeviceProps));
			}
		}

		public CBluetoothDeviceProps[] BluetoothDeviceProps
		{
			get
			{
				return _BluetoothDeviceProps;
			}
			set
			{
				if (value is null) return;
				_BluetoothDeviceProps = value;

				// Same rule for the Bluetooth list; an empty array sets the count to 0.
				_BluetoothDevicePropsCount = (uint)value.Length;

				OnPropertyChanged(nameof(BluetoothDeviceProps));
			}
		}

		public CBMA360Microphone BMA360Microphone
		{
			get
			{
				return _BMA360Microphone;
			}
			set
			{
				// A single nested object created by the field initializer. Assignment stores any
				// reference, including null.
				_BMA360Microphone = value;
				OnPropertyChanged(nameof(BMA360Microphone));
			}
		}

		public CBMA360DeviceProps[] BMA360DeviceProps
		{
			get
			{
				return _BMA360DeviceProps;
			}
			set
			{
				if (value is null) return;
				_BMA360DeviceProps = value;

				// Same rule as the other variable-length lists: the array is aliased and the count
				// updated.
				_BMA360DevicePropsCount = (uint)value.Length;

				OnPropertyChanged(nameof(BMA360DeviceProps));
			}
		}

		public CBMA360SpeakerOutput[] BMA360SpeakerOutput
		{
			get
			{
				return _BMA360SpeakerOutput;
			}
			set
			{
				if (value is null) return;

				// Fixed four-slot array copied on set, with shared element references.
				_BMA360SpeakerOutput = new CBMA360SpeakerOutput[_BMA360SpeakerOutput.Length];
				value.CopyTo(_BMA360SpeakerOutput, 0);

				OnPropertyChanged(nameof(BMA360SpeakerOutput));
			}
		}

		public CVoiceLift[] VoiceLift
		{
			get
			{
				return _VoiceLift;
			}
			set
			{
				if (value is null) return;

				// Fixed four-slot array copied on set, with shared element references.
				_VoiceLift = new CVoiceLift[_VoiceLift.Length];
				value.CopyTo(_VoiceLift, 0);

				OnPropertyChanged(nameof(VoiceLift));
			}
		}

		public CSignalGenerator SignalGenerator
		{
			get
			{
				return _SignalGenerator;
			}
			set
			{
				_SignalGenerator = value;

				OnPropertyChanged(nameof(SignalGenerator));
			}
		}

		public CCameraProps CameraProps
		{
			get
			{
				return _CameraProps;
			}
			set
			{
				// Camera settings object created by the field initializer. Assignment stores any
				// reference and notifies.
				_CameraProps = value;

				OnPropertyChanged(nameof(CameraProps));
			}
		}
		#endregion // Properties

		#region Member Variables

		/// <summary>
		/// Backing fields for the scalar properties. The setters perform the clamping, validation
		/// and notification, so writing these fields directly bypasses all three.
		/// </summary>
		private string _Name;
		private string _SerialNumber;
		private string _MacAddress;
		private uint _ObjectID;
		private string _Version;
		private uint _DID;
		private bool _HasBluetoothExpander;
		/// <summary>
		/// Starts at 0, outside the 1..60 range the setter enforces, until a value is assigned
		/// through the setter.
		/// </summary>
		private uint _LocateTimeout;
		private string _CpuTemp;
		private string _FanSpeed;
		private bool _TelnetEnable;
		private bool _SSHEnable;
		private ushort _DanteCustEvtListenPort;
		private ushort _DanteCustEvtDestinationPort;
		private string _DanteCustEvtMulticastIPAddress;
		private string _PowerSupplyTemp;
		private uint _VoipSetupType;
		/// <summary>
		/// _RoomLength and _RoomWidth start at 0M, below the 5.000 floor the setters enforce, until
		/// a setter runs.
		/// </summary>
		private decimal _RoomLength;
		private decimal _RoomWidth;
		private byte _PoeStatus;
		private bool _UsingTvForSpeakers;
		private string _HostName;
		
		/// <summary>
		/// Fixed lengths are set here. The array setters in this class reallocate at the current
		/// length, so they keep these sizes: 4, 2, 2, 4, 4, 12, 4 and 4.
		/// </summary>
		private CFader[] _Fader = new CFader[4];
	    private CEthernetValues[] _EthernetValues = new CEthernetValues[2];
		/// <summary>
		/// Nested objects are created here rather than in the constructor, so they already exist
		/// when the constructor body and SetDefaultValues run.
		/// </summary>
		private CLocationID _LocationID = new CLocationID();
		/// <summary>
		/// Variable-length lists have no initializer; the constructor gives each one an empty
		/// array. Each list has a count field beside it that its setter keeps equal to the list's
		/// length.
		/// </summary>
		private CAnalogDeviceProps[] _AnalogDeviceProps;
		private uint _AnalogDevicePropsCount;
		private CHDMIDeviceProps[] _HDMIDeviceProps;
		private uint _HDMIDevicePropsCount;
		private CAECBlock[] _AECBlocks = new CAECBlock[2];
		private COutputProcBlock[] _OutputProcBlocks = new COutputProcBlock[4];
		private CZalviroProcBlock[] _ZalviroProcBlocks = new CZalviroProcBlock[4];
		private CZalviroDanteProps _ZalviroDanteProps = new CZalviroDanteProps();
		private CZalviroVoipProps _ZalviroVoipProps = new CZalviroVoipProps();
		/// <summary>
		/// Twelve virtual references, the largest of the fixed arrays.
		/// </summary>
		private CVirtualReference[] _VirtualReferences = new CVirtualReference[12];
		private CD20DeviceProps[] _D20DeviceProps;
		private uint _D20DevicePropsCount;
		private CUSBExpanderDeviceProps[] _USBExpanderDeviceProps;
		private uint _USBExpanderDevicePropsCount;
		private CBluetoothDeviceProps[] _BluetoothDeviceProps;
		private uint _BluetoothDevicePropsCount;
		/// <summary>
		/// Like the other single nested objects, the microphone settings are created at field
		/// initialization and can later be replaced through the property.
		/// </summary>
		private CBMA360Microphone _BMA360Microphone = new CBMA360Microphone();
		private CBMA360DeviceProps[] _BMA360DeviceProps;
		private uint _BMA360DevicePropsCount;
		private CBMA360SpeakerOutput[] _BMA360SpeakerOutput = new CBMA360SpeakerOutput[4];
		private CVoiceLift[] _VoiceLift = new CVoiceLift[4];
		private CSignalGenerator _SignalGenerator = new CSignalGenerator();
		private CCameraProps _CameraProps = new CCameraProps();
		#endregion // Member variables

		#region Static Property Methods

		/// <summary>
		/// NameMax 
		/// </summary>
		public static uint NameMax => 64;

		/// <summary>
		/// NameMin 
		/// </summary>
		public static uint NameMin => 0;

		/// <summary>
		/// NameDefault 
		/// </summary>
		public static string NameDefault => "";

		/// <summary>
		/// NameIncrement 
		/// </summary>
		public static uint NameIncrement => 1;

		/// <summary>
		/// NamePrecision 
		/// </summary>
		public static byte NamePrecision => 1;

		/// <summary>
		/// NameReadOnly 
		/// </summary>
		public static bool NameReadOnly => false;

		/// <summary>
		/// NameArrayCount 
		/// </summary>
		public static uint NameArrayCount => 0;

		/// <summary>
		/// NameDescription 
		/// </summary>
		public static string NameDescription => "Name is the user defined name that will be given to an object.";

		/// <summary>
		/// NamePropertyID 
		/// </summary>
		public static uint NamePropertyID => 0;


		/// <summary>
		/// SerialNumberMax 
		/// </summary>
		public static uint SerialNumberMax => 20;

		/// <summary>
		/// SerialNumberMin 
		/// </summary>
		public static uint SerialNumberMin => 0;

		/// <summary>
		/// SerialNumberDefault 
		/// </summary>
		public static string SerialNumberDefault => "";

		/// <summary>
		/// SerialNumberIncrement 
		/// </summary>
		public static uint SerialNumberIncrement => 1;

		/// <summary>
		/// SerialNumberPrecision 
		/// </summary>
		public static byte SerialNumberPrecision => 1;

		/// <summary>
		/// SerialNumberReadOnly 
		/// </summary>
		public static bool SerialNumberReadOnly => true;

		/// <summary>
		/// SerialNumberArrayCount 
		/// </summary>
		public static uint SerialNumberArrayCount => 0;

		/// <summary>
		/// SerialNumberDescription 
		/// </summary>
		public static string SerialNumberDescription => "SerialNumber returns the serial number of the object.";

		/// <summary>
		/// SerialNumberPropertyID 
		/// </summary>
		public static uint SerialNumberPropertyID => 108;


		/// <summary>
		/// MacAddressMax 
		/// </summary>
		public static uint MacAddressMax => 20;

		/// <summary>
		/// MacAddressMin 
		/// </summary>
		public static uint MacAddressMin => 0;

		/// <summary>
		/// MacAddressDefault 
		/// </summary>
		public static string MacAddressDefault => "";

		/// <summary>
		/// MacAddressIncrement 
		/// </summary>
		public static uint MacAddressIncrement => 1;

		/// <summary>
		/// MacAddressPrecision 
		/// </summary>
		public static byte MacAddressPrecision => 1;

		/// <summary>
		/// MacAddressReadOnly 
		/// </summary>
		public static bool MacAddressReadOnly => false;

		/// <summary>
		/// MacAddressArrayCount 
		/// </summary>
		public static uint MacAddressArrayCount => 0;

		/// <summary>
		/// MacAddressDescription 
		/// </summary>
		public static string MacAddressDescription => "MacAddress will hold the Mac address of the ethernet port of the device.";

		/// <summary>
		/// MacAddressPropertyID 
		/// </summary>
		public static uint MacAddressPropertyID => 118;


		/// <summary>
		/// ObjectIDMax 
		/// </summary>
		public static uint ObjectIDMax => uint.MaxValue;

		/// <summary>
		/// ObjectIDMin 
		/// </summary>
		public static uint ObjectIDMin => uint.MinValue;

		/// <summary>
		/// ObjectIDDefault 
		/// </summary>
		public static uint ObjectIDDefault => 0;

		/// <summary>
		/// ObjectIDIncrement 
		/// </summary>
		public static uint ObjectIDIncrement => 1;

		/// <summary>
		/// ObjectIDPrecision 
		/// </summary>
		public static byte ObjectIDPrecision => 1;

		/// <summary>
		/// ObjectIDReadOnly 
		/// </summary>
		public static bool ObjectIDReadOnly => false;

		/// <summary>
		/// ObjectIDArrayCount 
		/// </summary>
		public static uint ObjectIDArrayCount => 0;

		/// <summary>
		/// ObjectIDDescription 
		/// </summary>
		public static string ObjectIDDescription => "ObjectID is an identifier that will be used in identifying where an object exists within the grand scheme of things.";

		/// <summary>
		/// ObjectIDPropertyID 
		/// </summary>
		public static uint ObjectIDPropertyID => 143;


		/// <summary>
		/// VersionMax 
		/// </summary>
		public static uint VersionMax => 20;

		/// <summary>
		/// VersionMin 
		/// </summary>
		public static uint VersionMin => 0;

		/// <summary>
		/// VersionDefault 
		/// </summary>
		public static string VersionDefault => "";

		/// <summary>
		/// VersionIncrement 
		/// </summary>
		public static uint VersionIncrement => 1;

		/// <summary>
		/// VersionPrecision 
		/// </summary>
		public static byte VersionPrecision => 1;

		/// <summary>
		/// VersionReadOnly 
		/// </summary>
		public static bool VersionReadOnly => false;

		/// <summary>
		/// VersionArrayCount 
		/// </summary>
		public static uint VersionArrayCount => 0;

		/// <summary>
		/// VersionDescription 
		/// </summary>
		public static string VersionDescription => "Version will hold a version number in the form of 0xAABBCCDD which will be the string version of 'AA.BB.CC.DD'";

		/// <summary>
		/// VersionPropertyID 
		/// </summary>
		public static uint VersionPropertyID => 166;


		/// <summary>
		/// DIDMax 
		/// </summary>
		public static uint DIDMax => uint.MaxValue;

		/// <summary>
		/// DIDMin 
		/// </summary>
		public static uint DIDMin => uint.MinValue;

		/// <summary>
		/// DIDDefault 
		/// </summary>
		public static uint DIDDefault => 0;

		/// <summary>
		/// DIDIncrement 
		/// </summary>
		public static uint DIDIncrement => 1;

		/// <summary>
		/// DIDPrecision 
		/// </summary>
		public static byte DIDPrecision => 1;

		/// <summary>
		/// DIDReadOnly 
		/// </summary>
		public static bool DIDReadOnly => false;

		/// <summary>
		/// DIDArrayCount 
		/// </summary>
		public static uint DIDArrayCount => 0;

		/// <summary>
		/// DIDDescription 
		/// </summary>
		public static string DIDDescription => "DID of the Device";

		/// <summary>
		/// DIDPropertyID 
		/// </summary>
		public static uint DIDPropertyID => 247;


		/// <summary>
		/// HasBluetoothExpanderMax 
		/// </summary>
		public static bool HasBluetoothExpanderMax => true;

		/// <summary>
		/// HasBluetoothExpanderMin 
		/// </summary>
		public static bool HasBluetoothExpanderMin => false;

		/// <summary>
		/// HasBluetoothExpanderDefault 
		/// </summary>
		public static bool HasBluetoothExpanderDefault => false;

		/// <summary>
		/// HasBluetoothExpanderIncrement 
		/// </summary>
		public static bool HasBluetoothExpanderIncrement => true;

		/// <summary>
		/// HasBluetoothExpanderPrecision 
		/// </summary>
		public static byte HasBluetoothExpanderPrecision => 1;

		/// <summary>
		/// HasBluetoothExpanderReadOnly 
		/// </summary>
		public static bool HasBluetoothExpanderReadOnly => false;

		/// <summary>
		/// HasBluetoothExpanderArrayCount 
		/// </summary>
		public static uint HasBluetoothExpanderArrayCount => 0;

		/// <summary>
		/// HasBluetoothExpanderDescription 
		/// </summary>
		public static string HasBluetoothExpanderDescription => "Indicating whether the device has a dongle attached";

		/// <summary>
		/// HasBluetoothExpanderPropertyID 
		/// </summary>
		public static uint HasBluetoothExpanderPropertyID => 257;


		/// <summary>
		/// LocateTimeoutMax 
		/// </summary>
		public static uint LocateTimeoutMax => 60;

		/// <summary>
		/// LocateTimeoutMin 
		/// </summary>
		public static uint LocateTimeoutMin => 1;

		/// <summary>
		/// LocateTimeoutDefault 
		/// </summary>
		public static uint LocateTimeoutDefault => 30;

		/// <summary>
		/// LocateTimeoutIncrement 
		/// </summary>
		public static uint LocateTimeoutIncrement => 1;

		/// <summary>
		/// LocateTimeoutPrecision 
		/// </summary>
		public static byte LocateTimeoutPrecision => 1;

		/// <summary>
		/// LocateTimeoutReadOnly 
		/// </summary>
		public static bool LocateTimeoutReadOnly => false;

		/// <summary>
		/// LocateTimeoutArrayCount 
		/// </summary>
		public static uint LocateTimeoutArrayCount => 0;

		/// <summary>
		/// LocateTimeoutDescription 
		/// </summary>
		public static string LocateTimeoutDescription => "Property for the Locate command time out";

		/// <summary>
		/// LocateTimeoutPropertyID 
		/// </summary>
		public static uint LocateTimeoutPropertyID => 258;


		/// <summary>
		/// CpuTempMax 
		/// </summary>
		public static uint CpuTempMax => 250;

		/// <summary>
		/// CpuTempMin 
		/// </summary>
		public static uint CpuTempMin => 0;

		/// <summary>
		/// CpuTempDefault 
		/// </summary>
		public static string CpuTempDefault => "";

		/// <summary>
		/// CpuTempIncrement 
		/// </summary>
		public static uint CpuTempIncrement => 1;

		/// <summary>
		/// CpuTempPrecision 
		/// </summary>
		public static byte CpuTempPrecision => 1;

		/// <summary>
		/// CpuTempReadOnly 
		/// </summary>
		public static bool CpuTempReadOnly => false;

		/// <summary>
		/// CpuTempArrayCount 
		/// </summary>
		public static uint CpuTempArrayCount => 0;

		/// <summary>
		/// CpuTempDescription 
		/// </summary>
		public static string CpuTempDescription => "BoxTemp will state the temperature of a device.";

		/// <summary>
		/// CpuTempPropertyID 
		/// </summary>
		public static uint CpuTempPropertyID => 294;


		/// <summary>
		/// FanSpeedMax 
		/// </summary>
		public static uint FanSpeedMax => 255;

		/// <summary>
		/// FanSpeedMin 
		/// </summary>
		public static uint FanSpeedMin => 0;

		/// <summary>
		/// FanSpeedDefault 
		/// </summary>
		public static string FanSpeedDefault => "";

		/// <summary>
		/// FanSpeedIncrement 
		/// </summary>
		public static uint FanSpeedIncrement => 1;

		/// <summary>
		/// FanSpeedPrecision 
		/// </summary>
		public static byte FanSpeedPrecision => 1;

		/// <summary>
		/// FanSpeedReadOnly 
		/// </summary>
		public static bool FanSpeedReadOnly => false;

		/// <summary>
		/// FanSpeedArrayCount 
		/// </summary>
		public static uint FanSpeedArrayCount => 0;

		/// <summary>
		/// FanSpeedDescription 
		/// </summary>
		public static string FanSpeedDescription => "FanSpeed will report the speed of the fan inside the device.";

		/// <summary>
		/// FanSpeedPropertyID 
		/// </summary>
		public static uint FanSpeedPropertyID => 295;


		/// <summary>
		/// TelnetEnableMax 
		/// </summary>
		public static bool TelnetEnableMax => true;

		/// <summary>
		/// TelnetEnableMin 
		/// </summary>
		public static bool TelnetEnableMin => false;

		/// <summary>
		/// TelnetEnableDefault 
		/// </summary>
		public static bool TelnetEnableDefault => true;

		/// <summary>
		/// TelnetEnableIncrement 
		/// </summary>
		public static bool TelnetEnableIncrement => true;

		/// <summary>
		/// TelnetEnablePrecision 
		/// </summary>
		public static byte TelnetEnablePrecision => 1;

		/// <summary>
		/// TelnetEnableReadOnly 
		/// </summary>
		public static bool TelnetEnableReadOnly => false;

		/// <summary>
		/// TelnetEnableArrayCount 
		/// </summary>
		public static uint TelnetEnableArrayCount => 0;

		/// <summary>
		/// TelnetEnableDescription 
		/// </summary>
		public static string TelnetEnableDescription => "TelnetEnable will turn on or off the ability to telnet to the device.";

		/// <summary>
		/// TelnetEnablePropertyID 
		/// </summary>
		public static uint TelnetEnablePropertyID => 326;


		/// <summary>
		/// SSHEnableMax 
		/// </summary>
		public static bool SSHEnableMax => true;

		/// <summary>
		/// SSHEnableMin 
		/// </summary>
		public static bool SSHEnableMin => false;

		/// <summary>
		/// SSHEnableDefault 
		/// </summary>
		public static bool SSHEnableDefault => true;

		/// <summary>
		/// SSHEnableIncrement 
		/// </summary>
		public static bool SSHEnableIncrement => true;

		/// <summary>
		/// SSHEnablePrecision 
		/// </summary>
		public static byte SSHEnablePrecision => 1;

		/// <summary>
		/// SSHEnableReadOnly 
		/// </summary>
		public static bool SSHEnableReadOnly => false;

		/// <summary>
		/// SSHEnableArrayCount 
		/// </summary>
		public static uint SSHEnableArrayCount => 0;

		/// <summary>
		/// SSHEnableDescription 
		/// </summary>
		public static string SSHEnableDescription => "SSHEnable will turn on or off the ability to SSH to the device";

		/// <summary>
		/// SSHEnablePropertyID 
		/// </summary>
		public static uint SSHEnablePropertyID => 327;


		/// <summary>
		/// DanteCustEvtListenPortMax 
		/// </summary>
		public static ushort DanteCustEvtListenPortMax => ushort.MaxValue;

		/// <summary>
		/// DanteCustEvtListenPortMin 
		/// </summary>
		public static ushort DanteCustEvtListenPortMin => ushort.MinValue;

		/// <summary>
		/// DanteCustEvtListenPortDefault 
		/// </summary>
		public static ushort DanteCustEvtListenPortDefault => 1400;

		/// <summary>
		/// DanteCustEvtListenPortIncrement 
		/// </summary>
		public static ushort DanteCustEvtListenPortIncrement => 1;

		/// <summary>
		/// DanteCustEvtListenPortPrecision 
		/// </summary>
		public static byte DanteCustEvtListenPortPrecision => 1;

		/// <summary>
		/// DanteCustEvtListenPortReadOnly 
		/// </summary>
		public static bool DanteCustEvtListenPortReadOnly => false;

		/// <summary>
		/// DanteCustEvtListenPortArrayCount 
		/// </summary>
		public static uint DanteCustEvtListenPortArrayCount => 0;

		/// <summary>
		/// DanteCustEvtListenPortDescription 
		/// </summary>
		public static string DanteCustEvtListenPortDescription => "Dante Custom Event Listen port";

		/// <summary>
		/// DanteCustEvtListenPortPropertyID 
		/// </summary>
		public static uint DanteCustEvtListenPortPropertyID => 335;


		/// <summary>
		/// DanteCustEvtDestinationPortMax 
		/// </summary>
		public static ushort DanteCustEvtDestinationPortMax => ushort.MaxValue;

		/// <summary>
		/// DanteCustEvtDestinationPortMin 
		/// </summary>
		public static ushort DanteCustEvtDestinationPortMin => ushort.MinValue;

		/// <summary>
		/// DanteCustEvtDestinationPortDefault 
		/// </summary>
		public static ushort DanteCustEvtDestinationPortDefault => 1402;

		/// <summary>
		/// DanteCustEvtDestinationPortIncrement 
		/// </summary>
		public static ushort DanteCustEvtDestinationPortIncrement => 1;

		/// <summary>
		/// DanteCustEvtDestinationPortPrecision 
		/// </summary>
		public static byte DanteCustEvtDestinationPortPrecision => 1;

		/// <summary>
		/// DanteCustEvtDestinationPortReadOnly 
		/// </summary>
		public static bool DanteCustEvtDestinationPortReadOnly => false;

		/// <summary>
		/// DanteCustEvtDestinationPortArrayCount 
		/// </summary>
		public static uint DanteCustEvtDestinationPortArrayCount => 0;

		/// <summary>
		/// DanteCustEvtDestinationPortDescription 
		/// </summary>
		public static string DanteCustEvtDestinationPortDescription => "Dante custom event destination port";

		/// <summary>
		/// DanteCustEvtDestinationPortPropertyID 
		/// </summary>
		public static uint DanteCustEvtDestinationPortPropertyID => 336;


		/// <summary>
		/// DanteCustEvtMulticastIPAddressMax 
		/// </summary>
		public static uint DanteCustEvtMulticastIPAddressMax => 20;
		#endregion
	}
}
