/*
 * Models one device record in a tree of data objects: validated string, boolean and byte settings
 * with change notification, an ID node, a variable array of VTablePlink children and four fixed
 * EthernetValues slots. Each validated setter checks its value against a static length or range
 * limit and keeps the old value when the check fails, yet still raises PropertyChanged.
 * Location-based lookups, writes and removals try the ID node first, then each plink, then each
 * Ethernet slot, and stop at the first child that answers. The numeric property IDs in the Get/Set
 * value methods mirror the static *PropertyID getters. ToXml and FromXml round-trip the same
 * attributes and keep unrecognised attributes and elements so they can be written back.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Linq.Expressions;


namespace WeldeNor
{
	/// <summary>
	/// Several overrides call the base first (defaults, copying, equality, XML), and SetValue,
	/// SetRoomValue, SetStackValue, SetObjectProperty and GetObjectProperty fall back to the base
	/// for IDs or names they do not handle.
	/// </summary>
	public class CVTableDevice : CBaseObject, INotifyPropertyChanged, IGeneralDeviceProps
	{
		/// <summary>
		/// String fields start as null, so these assignments pass the setters' change check and
		/// store empty strings. The four Ethernet slots are created before SetDefaultValues runs,
		/// so that method resets existing objects instead of creating them.
		/// </summary>
		public CVTableDevice()
		{
			Name = string.Empty;
			IPAddress = string.Empty;
			SerialNumber = string.Empty;
			MacAddress = string.Empty;
			Version = string.Empty;
			FamilyID = string.Empty;
			VirtualDID = string.Empty;
			Password = string.Empty;
			DevicePath = string.Empty;
			Date = string.Empty;
			UserName = string.Empty;

			// The plink array starts empty; the VTablePlink setter keeps _VTablePlinkCount equal
			// to its length.
			_VTablePlinkCount = 0;
			VTablePlink = new CVTablePlink[_VTablePlinkCount];

			// The four slots, indexed 0 to 3, match the fixed indexes that SetValues, Equals,
			// ToXml and ClearExtraNodes use.
			EthernetValues[0] = new CEthernetValues();
			EthernetValues[1] = new CEthernetValues();
			EthernetValues[2] = new CEthernetValues();
			EthernetValues[3] = new CEthernetValues();

			SetDefaultValues();
		}

		/// <summary>
		/// Builds a defaulted device through this(), then copies every validated value from
		/// vtabledevice with SetValues, including new copies of each plink.
		/// </summary>
		public CVTableDevice(CVTableDevice vtabledevice) :
				this()
		{
			SetValues(vtabledevice);
		}
		
		/// <summary>
		/// Builds a defaulted device, then writes it with ToXml as a child element of rootNode
		/// under the given name.
		/// </summary>
		public CVTableDevice(ref System.Xml.Linq.XElement rootNode, string name = "") :
				this()
		{
			ToXml(ref rootNode, name);
		}

		/// <summary>
		/// These auto-properties have no validation or notification and are not part of Equals,
		/// SetValues or the XML round trip, so copies and clones do not carry them. Among the shown
		/// members only the CCP2DeviceProps constructor fills them.
		/// </summary>
		public uint LocateTimeout { get; set; }
		public string CpuTemp { get; set; }
		public string FanSpeed { get; set; }
		public bool TelnetEnable { get; set; }
		public bool SSHEnable { get; set; }
		public string PowerSupplyTemp { get; set; }
		public CLocationID LocationID { get; set; }
		public string HostName { get; set; }
		public uint DID { get; set; }

		/// <summary>
		/// SetRoomLocationNodes stores this type code in the ID node it appends for this device.
		/// </summary>
		public override Constants.EDataType DataType => Constants.EDataType.VTableDevice;

		private string _Name;
		public virtual string Name
		{
			get
			{
				return _Name;
			}
			// This is the pattern the validated setters below share. An unchanged value returns
			// without notification. Otherwise the value is stored only if IsValidName accepts it,
			// and PropertyChanged fires either way. For example, a 70-character name exceeds
			// NameMax of 64, so _Name keeps its old value while listeners are still told Name
			// changed. Null is rejected the same way.
			set
			{
				if (value == _Name)
				{
					return;
				}

				var tmpValue = value;
				if (IsValidName(tmpValue))
				{
					_Name = tmpValue;
				}

				OnPropertyChanged("Name");
			}
		}

		private string _IPAddress;
		public virtual string IPAddress
		{
			get
			{
				return _IPAddress;
			}
			// Only the length is checked, up to IPAddressMax of 20 characters. The text is not
			// parsed as an address.
			set
			{
				if (value == _IPAddress)
				{
					return;
				}

				var tmpValue = value;
				if (IsValidIPAddress(tmpValue))
				{
					_IPAddress = tmpValue;
				}

				OnPropertyChanged("IPAddress");
			}
		}

		private string _SerialNumber;
		public virtual string SerialNumber
		{
			get
			{
				return _SerialNumber;
			}
			// The setter does not read SerialNumberReadOnly. Any non-null string of up to 20
			// characters is stored, including values that SetValue and FromXml pass in.
			set
			{
				if (value == _SerialNumber)
				{
					return;
				}

				var tmpValue = value;
				if (IsValidSerialNumber(tmpValue))
				{
					_SerialNumber = tmpValue;
				}

				OnPropertyChanged("SerialNumber");
			}
		}

		private string _MacAddress;
		public virtual string MacAddress
		{
			get
			{
				return _MacAddress;
			}
			set
			{
				if (value == _MacAddress)
				{
					return;
				}

				var tmpValue = value;
				if (IsValidMacAddress(tmpValue))
				{
					_MacAddress = tmpValue;
				}

				OnPropertyChanged("MacAddress");
			}
		}

		private string _Version;
		public virtual string Version
		{
			get
			{
				return _Version;
			}
			set
			{
				if (value == _Version)
				{
					return;
				}

				var tmpValue = value;
				if (IsValidVersion(tmpValue))
				{
					_Version = tmpValue;
				}

				OnPropertyChanged("Version");
			}
		}

		private string _FamilyID;
		public virtual string FamilyID
		{
			get
			{
				return _FamilyID;
			}
			set
			{
				if (value == _FamilyID)
				{
					return;
				}

				var tmpValue = value;
				if (IsValidFamilyID(tmpValue))
				{
					_FamilyID = tmpValue;
				}

				OnPropertyChanged("FamilyID");
			}
		}

		private bool _USBDevice;
		public virtual bool USBDevice
		{
			get
			{
				return _USBDevice;
			}
			set
			{
				if (value == _USBDevice)
				{
					return;
				}

				var tmpValue = value;
				if (IsValidUSBDevice(tmpValue))
				{
					_USBDevice = tmpValue;
				}

				OnPropertyChanged("USBDevice");
			}
		}

		private bool _LocateLED;
		public virtual bool LocateLED
		{
			get
			{
				return _LocateLED;
			}
			set
			{
				if (value == _LocateLED)
				{
					return;
				}

				var tmpValue = value;
				if (IsValidLocateLED(tmpValue))
				{
					_LocateLED = tmpValue;
				}

				OnPropertyChanged("LocateLED");
			}
		}

		private string _VirtualDID;
		public virtual string VirtualDID
		{
			get
			{
				return _VirtualDID;
			}
			set
			{
				if (value == _VirtualDID)
				{
					return;
				}

				var tmpValue = value;
				if (IsValidVirtualDID(tmpValue))
				{
					_VirtualDID = tmpValue;
				}

				OnPropertyChanged("VirtualDID");
			}
		}

		private bool _LongDistancePlink;
		public virtual bool LongDistancePlink
		{
			get
			{
				return _LongDistancePlink;
			}
			set
			{
				if (value == _LongDistancePlink)
				{
					return;
				}

				var tmpValue = value;
				if (IsValidLongDistancePlink(tmpValue))
				{
					_LongDistancePlink = tmpValue;
				}

				OnPropertyChanged("LongDistancePlink");
			}
		}

		private bool _IsAvailable;
		public virtual bool IsAvailable
		{
			get
			{
				return _IsAvailable;
			}
			set
			{
				if (value == _IsAvailable)
				{
					return;
				}

				var tmpValue = value;
				if (IsValidIsAvailable(tmpValue))
				{
					_IsAvailable = tmpValue;
				}

				OnPropertyChanged("IsAvailable");
			}
		}

		private string _Password;
		/// <summary>
		/// ToXml writes this value as a plain attribute, and GetValue returns it under property ID
		/// 302. The only limit applied is the 256-character length.
		/// </summary>
		public virtual string Password
		{
			get
			{
				return _Password;
			}
			set
			{
				if (value == _Password)
				{
					return;
				}

				var tmpValue = value;
				if (IsValidPassword(tmpValue))
				{
					_Password = tmpValue;
				}

				OnPropertyChanged("Password");
			}
		}

		private string _DevicePath;
		public virtual string DevicePath
		{
			get
			{
				return _DevicePath;
			}
			set
			{
				if (value == _DevicePath)
				{
					return;
				}

				var tmpValue = value;
				if (IsValidDevicePath(tmpValue))
				{
					_DevicePath = tmpValue;
				}

				OnPropertyChanged("DevicePath");
			}
		}

		/// <summary>
		/// Held as free text of up to 50 characters. RaiseDateChanged parses it back with
		/// DateTime.Parse, so it must be parseable when that method runs.
		/// </summary>
		private string _Date;
		public virtual string Date
		{
			get
			{
				return _Date;
			}
			set
			{
				if (value == _Date)
				{
					return;
				}

				var tmpValue = value;
				if (IsValidDate(tmpValue))
				{
					_Date = tmpValue;
				}

				OnPropertyChanged("Date");
			}
		}

		private string _UserName;
		public virtual string UserName
		{
			get
			{
				return _UserName;
			}
			set
			{
				if (value == _UserName)
				{
					return;
				}

				var tmpValue = value;
				if (IsValidUserName(tmpValue))
				{
					_UserName = tmpValue;
				}

				OnPropertyChanged("UserName");
			}
		}

		private byte _OnlineCLinkOrder;
		public virtual byte OnlineCLinkOrder
		{
			get
			{
				return _OnlineCLinkOrder;
			}
			// Values above 32 are clamped before validation, so setting 40 stores 32 and raises
			// the notification rather than being rejected.
			set
			{
				if (value == _OnlineCLinkOrder)
				{
					return;
				}

				var tmpValue = value;
				if (tmpValue > 32)
				{
					tmpValue = 32;
				}
				if (tmpValue < 0)
				{
					tmpValue = 0;
				}
				if (IsValidOnlineCLinkOrder(tmpValue))
				{
					_OnlineCLinkOrder = tmpValue;
				}

				OnPropertyChanged("OnlineCLinkOrder");
			}
		}

		/// <summary>
		/// Created with the instance, so the IDNode calls in lookups, SetValues and the XML methods
		/// have a node to use even before SetDefaultValues runs.
		/// </summary>
		private CIDNode _IDNode = new CIDNode();
		public CIDNode IDNode
		{
			get
			{
				return _IDNode;
			}
			// This setter has no equality or validity check. It replaces the reference and raises
			// PropertyChanged on every call, even when the same node is assigned again.
			set
			{
				_IDNode = value;
				OnPropertyChanged("IDNode");
			}
		}

		private CVTablePlink[] _VTablePlink;
		public CVTablePlink[] VTablePlink
		{
			get { return _VTablePlink; }
			// A null array is ignored without notification. Otherwise the array is kept by
			// reference and _VTablePlinkCount is set to its length, which ToXml later writes as
			// the count attribute.
			set
			{
				if (value == null)
				{
					return;
				}
				_VTablePlink = value;
				_VTablePlinkCount = (uint) value.Length;
				OnPropertyChanged("VTablePlink");
			}
		}

		/// <summary>
		/// Starts with four null slots, which the constructors fill.
		/// </summary>
		private CEthernetValues[] _EthernetValues = new CEthernetValues[4];
		public CEthernetValues[] EthernetValues
		{
			get 
			{ 
				return _EthernetValues; 
			}
			// Copies the incoming elements into a new array sized like the current one, normally
			// four slots, so the caller's array is not kept but the element objects are shared. A
			// shorter input leaves the trailing slots null, and null input is ignored.
			set
			{
				if (value == null)
				{
					return;
				}

				_EthernetValues = new CEthernetValues[_EthernetValues.Length];
				value.CopyTo(_EthernetValues, 0);
				OnPropertyChanged("EthernetValues");
			}
		}

		/// <summary>
		/// FromXml reads this count from the _VTablePlinkCount attribute before it visits any child
		/// element, and uses it to size the plink array.
		/// </summary>
		private uint _VTablePlinkCount = 0;

		/// <summary>
		/// Each validated property has a block of static metadata: Max and Min (length bounds for
		/// strings, value bounds for the byte), Default, Increment, Precision, ReadOnly,
		/// ArrayCount, Description and PropertyID. The IsValid* helpers read only Max and Min, and
		/// the byte validator also reads Increment.
		/// </summary>
		static public uint NameMax
		{
			get
			{
				return 64;
			}
		}
		static public uint NameMin
		{
			get
			{
				return 0;
			}
		}
		static public string NameDefault
		{
			get
			{
				return "";
			}
		}
		static public uint NameIncrement
		{
			get
			{
				return 1;
			}
		}
		static public byte NamePrecision
		{
			get
			{
				return 1;
			}
		}
		static public bool NameReadOnly
		{
			get
			{
				return false;
			}
		}
		static public uint NameArrayCount
		{
			get
			{
				return 0;
			}
		}
		static public string NameDescription
		{
			get
			{
				return "Name is the user defined name that will be given to an object.";
			}
		}
		/// <summary>
		/// The PropertyID values are the case labels in the GetValue and SetValue switches; Name is
		/// ID 0.
		/// </summary>
		static public uint NamePropertyID
		{
			get
			{
				return 0;
			}
		}
		static public uint IPAddressMax
		{
			get
			{
				return 20;
			}
		}
		static public uint IPAddressMin
		{
			get
			{
				return 0;
			}
		}
		static public string IPAddressDefault
		{
			get
			{
				return "";
			}
		}
		static public uint IPAddressIncrement
		{
			get
			{
				return 1;
			}
		}
		static public byte IPAddressPrecision
		{
			get
			{
				return 1;
			}
		}
		static public bool IPAddressReadOnly
		{
			get
			{
				return false;
			}
		}
		static public uint IPAddressArrayCount
		{
			get
			{
				return 0;
			}
		}
		static public string IPAddressDescription
		{
			get
			{
				return "The format will be 203.0.113.101.";
			}
		}
		static public uint IPAddressPropertyID
		{
			get
			{
				return 36;
			}
		}
		static public uint SerialNumberMax
		{
			get
			{
				return 20;
			}
		}
		static public uint SerialNumberMin
		{
			get
			{
				return 0;
			}
		}
		static public string SerialNumberDefault
		{
			get
			{
				return "";
			}
		}
		static public uint SerialNumberIncrement
		{
			get
			{
				return 1;
			}
		}
		static public byte SerialNumberPrecision
		{
			get
			{
				return 1;
			}
		}
		static public bool SerialNumberReadOnly
		{
			get
			{
				return true;
			}
		}
		static public uint SerialNumberArrayCount
		{
			get
			{
				return 0;
			}
		}
		static public string SerialNumberDescription
		{
			get
			{
				return "SerialNumber returns the serial number of the object.";
			}
		}
		static public uint SerialNumberPropertyID
		{
			get
			{
				return 108;
			}
		}
		static public uint MacAddressMax
		{
			get
			{
				return 20;
			}
		}
		static public uint MacAddressMin
		{
			get
			{
				return 0;
			}
		}
		static public string MacAddressDefault
		{
			get
			{
				return "";
			}
		}
		static public uint MacAddressIncrement
		{
			get
			{
				return 1;
			}
		}
		static public byte MacAddressPrecision
		{
			get
			{
				return 1;
			}
		}
		static public bool MacAddressReadOnly
		{
			get
			{
				return false;
			}
		}
		static public uint MacAddressArrayCount
		{
			get
			{
				return 0;
			}
		}
		static public string MacAddressDescription
		{
			get
			{
				return "MacAddress will hold the Mac address of the ethernet port of the device.";
			}
		}
		static public uint MacAddressPropertyID
		{
			get
			{
				return 118;
			}
		}
		static public uint VersionMax
		{
			get
			{
				return 20;
			}
		}
		static public uint VersionMin
		{
			get
			{
				return 0;
			}
		}
		static public string VersionDefault
		{
			get
			{
				return "";
			}
		}
		static public uint VersionIncrement
		{
			get
			{
				return 1;
			}
		}
		static public byte VersionPrecision
		{
			get
			{
				return 1;
			}
		}
		static public bool VersionReadOnly
		{
			get
			{
				return false;
			}
		}
		static public uint VersionArrayCount
		{
			get
			{
				return 0;
			}
		}
		static public string VersionDescription
		{
			get
			{
				return "Version will hold a version number in the form of 0xAABBCCDD which will be the string version of 'AA.BB.CC.DD'";
			}
		}
		static public uint VersionPropertyID
		{
			get
			{
				return 166;
			}
		}
		static public uint FamilyIDMax
		{
			get
			{
				return 256;
			}
		}
		static public uint FamilyIDMin
		{
			get
			{
				return 0;
			}
		}
		static public string FamilyIDDefault
		{
			get
			{
				return "";
			}
		}
		static public uint FamilyIDIncrement
		{
			get
			{
				return 1;
			}
		}
		static public byte FamilyIDPrecision
		{
			get
			{
				return 1;
			}
		}
		static public bool FamilyIDReadOnly
		{
			get
			{
				return false;
			}
		}
		static public uint FamilyIDArrayCount
		{
			get
			{
				return 0;
			}
		}
		static public string FamilyIDDescription
		{
			get
			{
				return "The familyID is used to group devices together into a physical/logical association.";
			}
		}
		static public uint FamilyIDPropertyID
		{
			get
			{
				return 202;
			}
		}
		/// <summary>
		/// For boolean properties Max and Min are true and false. Only Min affects validation,
		/// because the boolean validators reject false only when Min is true.
		/// </summary>
		static public bool USBDeviceMax
		{
			get
			{
				return true;
			}
		}
		static public bool USBDeviceMin
		{
			get
			{
				return false;
			}
		}
		static public bool USBDeviceDefault
		{
			get
			{
				return false;
			}
		}
		static public bool USBDeviceIncrement
		{
			get
			{
				return true;
			}
		}
		static public byte USBDevicePrecision
		{
			get
			{
				return 1;
			}
		}
		static public bool USBDeviceReadOnly
		{
			get
			{
				return false;
			}
		}
		static public uint USBDeviceArrayCount
		{
			get
			{
				return 0;
			}
		}
		static public string USBDeviceDescription
		{
			get
			{
				return "USBDevice will state whether or not the device is connected via USB";
			}
		}
		static public uint USBDevicePropertyID
		{
			get
			{
				return 230;
			}
		}
		static public bool LocateLEDMax
		{
			get
			{
				return true;
			}
		}
		static public bool LocateLEDMin
		{
			get
			{
				return false;
			}
		}
		static public bool LocateLEDDefault
		{
			get
			{
				return false;
			}
		}
		static public bool LocateLEDIncrement
		{
			get
			{
				return true;
			}
		}
		static public byte LocateLEDPrecision
		{
			get
			{
				return 1;
			}
		}
		static public bool LocateLEDReadOnly
		{
			get
			{
				return false;
			}
		}
		static public uint LocateLEDArrayCount
		{
			get
			{
				return 0;
			}
		}
		static public string LocateLEDDescription
		{
			get
			{
				return "LocateLED will turn on (true) or off (false) the locate LED of a device.";
			}
		}
		static public uint LocateLEDPropertyID
		{
			get
			{
				return 235;
			}
		}
		static public uint VirtualDIDMax
		{
			get
			{
				return 11;
			}
		}

		static public uint VirtualDIDMin
		{
			get
			{
				return 0;
			}
		}
		static public string VirtualDIDDefault
		{
			get
			{
				return "";
			}
		}
		static public uint VirtualDIDIncrement
		{
			get
			{
				return 1;
			}
		}
		static public byte VirtualDIDPrecision
		{
			get
			{
				return 1;
			}
		}
		static public bool VirtualDIDReadOnly
		{
			get
			{
				return false;
			}
		}
		static public uint VirtualDIDArrayCount
		{
			get
			{
				return 0;
			}
		}
		static public string VirtualDIDDescription
		{
			get
			{
				return "Virtual DID";
			}
		}
		static public uint VirtualDIDPropertyID
		{
			get
			{
				return 245;
			}
		}
		static public bool LongDistancePlinkMax
		{
			get
			{
				return true;
			}
		}
		static public bool LongDistancePlinkMin
		{
			get
			{
				return false;
			}
		}
		static public bool LongDistancePlinkDefault
		{
			get
			{
				return false;
			}
		}
		static public bool LongDistancePlinkIncrement
		{
			get
			{
				return true;
			}
		}
		static public byte LongDistancePlinkPrecision
		{
			get
			{
				return 1;
			}
		}
		static public bool LongDistancePlinkReadOnly
		{
			get
			{
				return false;
			}
		}
		static public uint LongDistancePlinkArrayCount
		{
			get
			{
				return 0;
			}
		}
		static public string LongDistancePlinkDescription
		{
			get
			{
				return "0=Disabled 1=Enabled";
			}
		}
		static public uint LongDistancePlinkPropertyID
		{
			get
			{
				return 251;
			}
		}
		static public bool IsAvailableMax
		{
			get
			{
				return true;
			}
		}
		static public bool IsAvailableMin
		{
			get
			{
				return false;
			}
		}
		/// <summary>
		/// This agrees with SetDefaultValues, which sets IsAvailable to true, while the other
		/// boolean properties default to false.
		/// </summary>
		static public bool IsAvailableDefault
		{
			get
			{
				return true;
			}
		}
		static public bool IsAvailableIncrement
		{
			get
			{
				return true;
			}
		}
		static public byte IsAvailablePrecision
		{
			get
			{
				return 1;
			}
		}
		static public bool IsAvailableReadOnly
		{
			get
			{
				return false;
			}
		}
		static public uint IsAvailableArrayCount
		{
			get
			{
				return 0;
			}
		}
		static public string IsAvailableDescription
		{
			get
			{
				return "Hide a channel (that is not deallocated) in the GUI.  Will also cause FW to disable it.  Also used by Subroom to show available or not available";
			}
		}
		static public uint IsAvailablePropertyID
		{
			get
			{
				return 256;
			}
		}
		static public uint PasswordMax
		{
			get
			{
				return 256;
			}
		}
		static public uint PasswordMin
		{
			get
			{
				return 0;
			}
		}
		static public string PasswordDefault
		{
			get
			{
				return "";
			}
		}
		static public uint PasswordIncrement
		{
			get
			{
				return 1;
			}
		}
		static public byte PasswordPrecision
		{
			get
			{
				return 1;
			}
		}
		static public bool PasswordReadOnly
		{
			get
			{
				return false;
			}
		}
		static public uint PasswordArrayCount
		{
			get
			{
				return 0;
			}
		}
		static public string PasswordDescription
		{
			get
			{
				return "Password will contain the authentication string used to establish a connection to a system.";
			}
		}
		static public uint PasswordPropertyID
		{
			get
			{
				return 302;
			}
		}
		static public uint DevicePathMax
		{
			get
			{
				return 256;
			}
		}
		static public uint DevicePathMin
		{
			get
			{
				return 0;
			}
		}
		static public string DevicePathDefault
		{
			get
			{
				return "";
			}
		}
		static public uint DevicePathIncrement
		{
			get
			{
				return 1;
			}
		}
		static public byte DevicePathPrecision
		{
			get
			{
				return 1;
			}
		}
		static public bool DevicePathReadOnly
		{
			get
			{
				return false;
			}
		}
		static public uint DevicePathArrayCount
		{
			get
			{
				return 0;
			}
		}
		static public string DevicePathDescription
		{
			get
			{
				return "DevicePath is the connection string for non network enabled devices.";
			}
		}
		static public uint DevicePathPropertyID
		{
			get
			{
				return 307;
			}
		}
		static public uint DateMax
		{
			get
			{
				return 50;
			}
		}
		static public uint DateMin
		{
			get
			{
				return 0;
			}
		}
		static public string DateDefault
		{
			get
			{
				return "";
			}
		}
		static public uint DateIncrement
		{
			get
			{
				return 1;
			}
		}
		static public byte DatePrecision
		{
			get
			{
				return 1;
			}
		}
		static public bool DateReadOnly
		{
			get
			{
				return false;
			}
		}
		static public uint DateArrayCount
		{
			get
			{
				return 0;
			}
		}
		static public string DateDescription
		{
			get
			{
				return "Date will store the date and time in a property.";
			}
		}
		static public uint DatePropertyID
		{
			get
			{
				return 310;
			}
		}
		static public uint UserNameMax
		{
			get
			{
				return 32;
			}
		}
		static public uint UserNameMin
		{
			get
			{
				return 0;
			}
		}
		static public string UserNameDefault
		{
			get
			{
				return "";
			}
		}
		static public uint UserNameIncrement
		{
			get
			{
				return 1;
			}
		}
		static public byte UserNamePrecision
		{
			get
			{
				return 1;
			}
		}
		static public bool UserNameReadOnly
		{
			get
			{
				return false;
			}
		}
		static public uint UserNameArrayCount
		{
			get
			{
				return 0;
			}
		}
		static public string UserNameDescription
		{
			get
			{
				return "UserName will set the SNMP user name.";
			}
		}
		static public uint UserNamePropertyID
		{
			get
			{
				return 353;
			}
		}

		/// <summary>
		/// The setter clamps to this value and IsValidOnlineCLinkOrder uses it as the upper bound.
		/// The increment check also exempts this exact value.
		/// </summary>
		static public byte OnlineCLinkOrderMax
		{
			get
			{
				return 32;
			}
		}
		static public byte OnlineCLinkOrderMin
		{
			get
			{
				return 0;
			}
		}
		static public byte OnlineCLinkOrderDefault
		{
			get
			{
				return 0;
			}
		}
		static public byte OnlineCLinkOrderIncrement
		{
			get
			{
				return 1;
			}
		}
		static public byte OnlineCLinkOrderPrecision
		{
			get
			{
				return 1;
			}
		}
		static public bool OnlineCLinkOrderReadOnly
		{
			get
			{
				return false;
			}
		}
		static public uint OnlineCLinkOrderArrayCount
		{
			get
			{
				return 0;
			}
		}
		static public string OnlineCLinkOrderDescription
		{
			get
			{
				return "The index of the Clink device in the chain";
			}
		}
		static public uint OnlineCLinkOrderPropertyID
		{
			get
			{
				return 523;
			}
		}

		/// <summary>
		/// Resets every validated property through its setter, so listeners are notified only for
		/// values that differ from the defaults. The plink array is replaced by an empty one, so
		/// the loop below visits nothing and the count stays at zero.
		/// </summary>
		public override void SetDefaultValues()
		{
			base.SetDefaultValues();

			Name = "";
			IPAddress = "";
			SerialNumber = "";
			MacAddress = "";
			Version = "";
			FamilyID = "";
			USBDevice = false;
			LocateLED = false;
			VirtualDID = "";
			LongDistancePlink = false;
			IsAvailable = true;
			Password = "";
			DevicePath = "";
			Date = "";
			UserName = "";
			OnlineCLinkOrder = 0;

			IDNode.SetDefaultValues();

			_VTablePlinkCount = 0;
			VTablePlink = new CVTablePlink[_VTablePlinkCount];
			for (var i = 0; i < _VTablePlink.Length; i++)
			{
				VTablePlink[i] = new CVTablePlink();
				VTablePlink[i].SetDefaultValues();
				VTablePlink[i].ObjectIndex = (uint) i;
			}

			// A slot is recreated only if it is missing, so existing Ethernet objects keep their
			// identity and are reset in place. Each slot gets its position as ObjectIndex.
			if (_EthernetValues[0] == null)
			{
				_EthernetValues[0] = new CEthernetValues();
			}
			_EthernetValues[0].SetDefaultValues();
			_EthernetValues[0].ObjectIndex = 0;

			if (_EthernetValues[1] == null)
			{
				_EthernetValues[1] = new CEthernetValues();
			}
			_EthernetValues[1].SetDefaultValues();
			_EthernetValues[1].ObjectIndex = 1;

			if (_EthernetValues[2] == null)
			{
				_EthernetValues[2] = new CEthernetValues();
			}
			_EthernetValues[2].SetDefaultValues();
			_EthernetValues[2].ObjectIndex = 2;

			if (_EthernetValues[3] == null)
			{
				_EthernetValues[3] = new CEthernetValues();
			}
			_EthernetValues[3].SetDefaultValues();
			_EthernetValues[3].ObjectIndex = 3;

		}

		/// <summary>
		/// Does nothing unless obj is a CVTableDevice. Scalar values go through this device's
		/// setters and are validated again, so an invalid source value leaves the current one in
		/// place.
		/// </summary>
		public override void SetValues(
				CBaseObject obj)
		{
			var tmpObj = obj as CVTableDevice;
			if (tmpObj == null)
			{
				return;
			}

			base.SetValues(tmpObj);
			Name = tmpObj.Name;
			IPAddress = tmpObj.IPAddress;
			SerialNumber = tmpObj.SerialNumber;
			MacAddress = tmpObj.MacAddress;
			Version = tmpObj.Version;
			FamilyID = tmpObj.FamilyID;
			USBDevice = tmpObj.USBDevice;
			LocateLED = tmpObj.LocateLED;
			VirtualDID = tmpObj.VirtualDID;
			LongDistancePlink = tmpObj.LongDistancePlink;
			IsAvailable = tmpObj.IsAvailable;
			Password = tmpObj.Password;
			DevicePath = tmpObj.DevicePath;
			Date = tmpObj.Date;
			UserName = tmpObj.UserName;
			OnlineCLinkOrder = tmpObj.OnlineCLinkOrder;

			// The ID node and the Ethernet slots are updated in place, which needs non-null
			// entries at indexes 0 to 3 on both devices.
			IDNode.SetValues(tmpObj.IDNode);

			// A new array sized from the source replaces the old one through the setter, so
			// _VTablePlinkCount follows the source count. Each plink is a new copy, so the two
			// devices share no plink objects.
			VTablePlink = new CVTablePlink[tmpObj.VTablePlink.Length];
			for (var i = 0; i < VTablePlink.Length; i++)
			{
				VTablePlink[i] = new CVTablePlink(tmpObj.VTablePlink[i]);
			}

			EthernetValues[0].SetValues(tmpObj.EthernetValues[0]);
			EthernetValues[1].SetValues(tmpObj.EthernetValues[1]);
			EthernetValues[2].SetValues(tmpObj.EthernetValues[2]);
			EthernetValues[3].SetValues(tmpObj.EthernetValues[3]);
		}

		/// <summary>
		/// Value equality covers the base, every validated property, the ID node, the plinks
		/// element by element and the four Ethernet slots. Auto-properties such as HostName and DID
		/// are not compared.
		/// </summary>
		public override bool Equals(Object other)
		{
			return other is CVTableDevice otherType &&
				base.Equals(other) &&
				Name == otherType.Name &&
				IPAddress == otherType.IPAddress &&
				SerialNumber == otherType.SerialNumber &&
				MacAddress == otherType.MacAddress &&
				Version == otherType.Version &&
				FamilyID == otherType.FamilyID &&
				USBDevice == otherType.USBDevice &&
				LocateLED == otherType.LocateLED &&
				VirtualDID == otherType.VirtualDID &&
				LongDistancePlink == otherType.LongDistancePlink &&
				IsAvailable == otherType.IsAvailable &&
				Password == otherType.Password &&
				DevicePath == otherType.DevicePath &&
				Date == otherType.Date &&
				UserName == otherType.UserName &&
				OnlineCLinkOrder == otherType.OnlineCLinkOrder &&
				IDNode.Equals(otherType.IDNode) &&
				VTablePlinkEquals(otherType._VTablePlink) &&
				EthernetValues[0].Equals(otherType.EthernetValues[0]) &&
				EthernetValues[1].Equals(otherType.EthernetValues[1]) &&
				EthernetValues[2].Equals(otherType.EthernetValues[2]) &&
				EthernetValues[3].Equals(otherType.EthernetValues[3]);
		}

		/// <summary>
		/// Uses only the base hash. Any two devices that Equals accepts have already passed
		/// base.Equals.
		/// </summary>
		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		/// <summary>
		/// Joins the base check and each per-property validator with ||, so the result is true as
		/// soon as any one check passes. For a defaulted device, IsValidName("") alone already
		/// returns true.
		/// </summary>
		public override bool IsValid()
		{
			return
					base.IsValid() ||
					IsValidName(Name) ||
					IsValidIPAddress(IPAddress) ||
					IsValidSerialNumber(SerialNumber) ||
					IsValidMacAddress(MacAddress) ||
					IsValidVersion(Version) ||
					IsValidFamilyID(FamilyID) ||
					IsValidUSBDevice(USBDevice) ||
					IsValidLocateLED(LocateLED) ||
					IsValidVirtualDID(VirtualDID) ||
					IsValidLongDistancePlink(LongDistancePlink) ||
					IsValidIsAvailable(IsAvailable) ||
					IsValidPassword(Password) ||
					IsValidDevicePath(DevicePath) ||
					IsValidDate(Date) ||
					IsValidUserName(UserName) ||
					IsValidOnlineCLinkOrder(OnlineCLinkOrder);

		}

		/// <summary>
		/// Searches only the children, through GetObjectFromChild, in the order ID node, plinks,
		/// Ethernet slots.
		/// </summary>
		public override CBaseObject GetObject(
				CLocationID locationid)
		{
			return GetObjectFromChild(locationid);
		}

		public override bool SetObject(
				CLocationID locationid,
				CBaseObject obj)
		{
			var retValue = false;
			if (locationid == null)
			{
				return false;
			}

			return retValue;
		}

		public override bool SetRoomObject(
				CLocationID roomlocationid,
				CBaseObject obj)
		{
			var retValue = false;
			if (roomlocationid == null)
			{
				return false;
			}

			return retValue;
		}

		public bool IDNodeEquals(CIDNode other)
		{
			return IDNode.Equals(other);
		}

		/// <summary>
		/// Returns false for null or a length mismatch. Otherwise it compares element by element
		/// with each plink's Equals and stops at the first difference. Two empty arrays compare
		/// equal.
		/// </summary>
		public bool VTablePlinkEquals(CVTablePlink[] other)
		{
			var same = true;

			if (other == null ||
					VTablePlink.Length != other.Length)
			{
				return false;
			}
			for (var i = 0; i < other.Length; i++)
			{
				same = VTablePlink[i].Equals(other[i]);
				if (!same)
				{
					break;
				}
			}
			return same;
		}

		/// <summary>
		/// Follows the same rules as VTablePlinkEquals for the Ethernet slots. Equals compares the
		/// four slots directly instead of calling this method.
		/// </summary>
		public bool EthernetValuesEquals(CEthernetValues[] other)
		{
			var same = true;

			if (other == null ||
					EthernetValues.Length != other.Length)
			{
				return false;
			}
			for (var i = 0; i < other.Length; i++)
			{
				same = EthernetValues[i].Equals(other[i]);
				if (!same)
				{
					break;
				}
			}
			return same;
		}

		/// <summary>
		/// The search order is the ID node, then each plink in array order, then each Ethernet
		/// slot. The first non-null result wins, so a location that two children match resolves to
		/// the earlier child.
		/// </summary>
		protected override CBaseObject GetObjectFromChild(
				CLocationID locationid)
		{
			CBaseObject retObj = null;

			if (retObj == null)
			{
				retObj = IDNode.GetObject(locationid);
			}

			if (retObj == null)
			{
				for (var i = 0; i < _VTablePlink.Length; i++)
				{
					retObj = VTablePlink[i].GetObject(locationid);
					if (retObj != null)
					{
						break;
					}
				}
			}

			if (retObj == null)
			{
				for (var i = 0; i < _EthernetValues.Length; i++)
				{
					retObj = EthernetValues[i].GetObject(locationid);
					if (retObj != null)
					{
						break;
					}
				}
			}

			return retObj;
		}

		/// <summary>
		/// Uses the same order and first-match rule as GetObjectFromChild, with the room lookups.
		/// </summary>
		protected override object GetRoomObjectFromChild(
				CLocationID roomlocationid)
		{
			object retObj = null;

			if (retObj == null)
			{
				retObj = IDNode.GetRoomObject(roomlocationid);
			}

			if (retObj == null)
			{
				for (var i = 0; i < _VTablePlink.Length; i++)
				{
					retObj = VTablePlink[i].GetRoomObject(roomlocationid);
					if (retObj != null)
					{
						break;
					}
				}
			}

			if (retObj == null)
			{
				for (var i = 0; i < _EthernetValues.Length; i++)
				{
					retObj = EthernetValues[i].GetRoomObject(roomlocationid);
					if (retObj != null)
					{
						break;
					}
				}
			}
			return retObj;
		}

		/// <summary>
		/// Rebuilds the backing array directly from _VTablePlinkCount with new default plinks. It
		/// bypasses the setter, so no PropertyChanged is raised.
		/// </summary>
		private void SetVTablePlinkArray()
		{
			_VTablePlink = new CVTablePlink[_VTablePlinkCount];
			for (uint i = 0; i < _VTablePlinkCount; i++)
			{
				_VTablePlink[i] = new CVTablePlink();
			}
		}

		/// <summary>
		/// The string validators share one rule: reject null and accept any length from Min to Max
		/// inclusive. With NameMin 0 and NameMax 64, an empty name passes and a 65-character name
		/// fails.
		/// </summary>
		static protected bool IsValidName(
				string name)
		{
			var valid = true;
			if (name == null ||
				(name.Length < NameMin) ||
				(name.Length > NameMax))
			{
				valid = false;
			}
			return valid;
		}

		static protected bool IsValidIPAddress(
				string ipaddress)
		{
			var valid = true;
			if (ipaddress == null ||
				(ipaddress.Length < IPAddressMin) ||
				(ipaddress.Length > IPAddressMax))
			{
				valid = false;
			}
			return valid;
		}

		static protected bool IsValidSerialNumber(
				string serialnumber)
		{
			var valid = true;
			if (serialnumber == null ||
				(serialnumber.Length < SerialNumberMin) ||
				(serialnumber.Length > SerialNumberMax))
			{
				valid = false;
			}
			return valid;
		}

		static protected bool IsValidMacAddress(
				string macaddress)
		{
			var valid = true;
			if (macaddress == null ||
				(macaddress.Length < MacAddressMin) ||
				(macaddress.Length > MacAddressMax))
			{
				valid = false;
			}
			return valid;
		}

		static protected bool IsValidVersion(
				string version)
		{
			var valid = true;
			if (version == null ||
				(version.Length < VersionMin) ||
				(version.Length > VersionMax))
			{
				valid = false;
			}
			return valid;
		}

		static protected bool IsValidFamilyID(
				string familyid)
		{
			var valid = true;
			if (familyid == null ||
				(familyid.Length < FamilyIDMin) ||
				(familyid.Length > FamilyIDMax))
			{
				valid = false;
			}
			return valid;
		}

		/// <summary>
		/// The boolean validators reject false only when the matching Min is true. USBDeviceMin is
		/// false, so both values pass.
		/// </summary>
		static protected bool IsValidUSBDevice(
				bool usbdevice)
		{
			var valid = true;

			if (usbdevice == false &&
				USBDeviceMin == true)
			{
				valid = false;
			}
			return valid;
		}

		static protected bool IsValidLocateLED(
				bool locateled)
		{
			var valid = true;

			if (locateled == false &&
				LocateLEDMin == true)
			{
				valid = false;
			}
			return valid;
		}

		static protected bool IsValidVirtualDID(
				string virtualdid)
		{
			var valid = true;
			if (virtualdid == null ||
				(virtualdid.Length < VirtualDIDMin) ||
				(virtualdid.Length > VirtualDIDMax))
			{
				valid = false;
			}
			return valid;
		}

		static protected bool IsValidLongDistancePlink(
				bool longdistanceplink)
		{
			var valid = true;

			if (longdistanceplink == false &&
				LongDistancePlinkMin == true)
			{
				valid = false;
			}
			return valid;
		}

		static protected bool IsValidIsAvailable(
				bool isavailable)
		{
			var valid = true;

			if (isavailable == false &&
				IsAvailableMin == true)
			{
				valid = false;
			}
			return valid;
		}

		static protected bool IsValidPassword(
				string password)
		{
			var valid = true;
			if (password == null ||
				(password.Length < PasswordMin) ||
				(password.Length > PasswordMax))
			{
				valid = false;
			}
			return valid;
		}

		static protected bool IsValidDevicePath(
				string devicepath)
		{
			var valid = true;
			if (devicepath == null ||
				(devicepath.Length < DevicePathMin) ||
				(devicepath.Length > DevicePathMax))
			{
				valid = false;
			}
			return valid;
		}

		static protected bool IsValidDate(
				string date)
		{
			var valid = true;
			if (date == null ||
				(date.Length < DateMin) ||
				(date.Length > DateMax))
			{
				valid = false;
			}
			return valid;
		}

		static protected bool IsValidUserName(
				string username)
		{
			var valid = true;
			if (username == null ||
				(username.Length < UserNameMin) ||
				(username.Length > UserNameMax))
			{
				valid = false;
			}
			return valid;
		}

		/// <summary>
		/// Rejects values outside 0 to 32, then values off the increment grid unless they equal the
		/// maximum. With an increment of 1 every remainder is 0 (for example 17 % 1 = 0), so every
		/// byte from 0 to 32 passes.
		/// </summary>
		static protected bool IsValidOnlineCLinkOrder(
				byte onlineclinkorder)
		{
			var valid = true;

			if (onlineclinkorder < OnlineCLinkOrderMin || onlineclinkorder > OnlineCLinkOrderMax)
			{
				valid = false;
			}
			else if (onlineclinkorder % OnlineCLinkOrderIncrement != 0 && onlineclinkorder != OnlineCLinkOrderMax)
			{
				valid = false;
			}
			return valid;
		}

		/// <summary>
		/// Resolves locationid through GetObject, and a null result yields null. Any other object
		/// that is not a CVTableDevice answers for itself.
		/// </summary>
		public override object GetValue(CLocationID locationid, uint propertyid)
		{
			object retValue = null;

			var obj = GetObject(locationid);
			if (obj != null)
			{
				// When the resolved object is a CVTableDevice, the value comes from this
				// instance's properties. An unknown property ID yields null and does not consult
				// the base.
				if (obj is CVTableDevice)
				{
					switch (propertyid)
					{
					case 0:
						{
							retValue = Name;
						}
						break;

					case 36:
						{
							retValue = IPAddress;
						}
						break;

					case 108:
						{
							retValue = SerialNumber;
						}
						break;

					case 118:
						{
							retValue = MacAddress;
						}
						break;

					case 166:
						{
							retValue = Version;
						}
						break;

					case 202:
						{
							retValue = FamilyID;
						}
						break;

					case 230:
						{
							retValue = USBDevice;
						}
						break;

					case 235:
						{
							retValue = LocateLED;
						}
						break;

					case 245:
						{
							retValue = VirtualDID;
						}
						break;

					case 251:
						{
							retValue = LongDistancePlink;
						}
						break;

					case 256:
						{
							retValue = IsAvailable;
						}
						break;

					case 302:
						{
							retValue = Password;
						}
						break;

					case 307:
						{
							retValue = DevicePath;
						}
						break;

					case 310:
						{
							retValue = Date;
						}
						break;

					case 353:
						{
							retValue = UserName;
						}
						break;

					case 523:
						{
							retValue = OnlineCLinkOrder;
						}
						break;
					}
				}
				else
				{
					retValue = obj.GetValue(locationid, propertyid);
				}
			}

			return retValue;
		}

		/// <summary>
		/// Uses the same dispatch as GetValue, but resolves through GetRoomObject and passes
		/// objects that are not devices on to their GetRoomValue.
		/// </summary>
		public override object GetRoomValue(CLocationID roomlocationid, uint propertyid)
		{
			object retValue = null;

			var obj = GetRoomObject(roomlocationid);
			if (obj != null)
			{
				if (obj is CVTableDevice)
				{
					switch (propertyid)
					{
					case 0:
						{
							retValue = Name;
						}
						break;

					case 36:
						{
							retValue = IPAddress;
						}
						break;

					case 108:
						{
							retValue = SerialNumber;
						}
						break;

					case 118:
						{
							retValue = MacAddress;
						}
						break;

					case 166:
						{
							retValue = Version;
						}
						break;

					case 202:
						{
							retValue = FamilyID;
						}
						break;

					case 230:
						{
							retValue = USBDevice;
						}
						break;

					case 235:
						{
							retValue = LocateLED;
						}
						break;

					case 245:
						{
							retValue = VirtualDID;
						}
						break;

					case 251:
						{
							retValue = LongDistancePlink;
						}
						break;

					case 256:
						{
							retValue = IsAvailable;
						}
						break;

					case 302:
						{
							retValue = Password;
						}
						break;

					case 307:
						{
							retValue = DevicePath;
						}
						break;

					case 310:
						{
							retValue = Date;
						}
						break;

					case 353:
						{
							retValue = UserName;
						}
						break;

					case 523:
						{
							retValue = OnlineCLinkOrder;
						}
						break;
					}
				}
				else
				{
					retValue = obj.GetRoomValue(roomlocationid, propertyid);
				}
			}

			return retValue;
		}

		/// <summary>
		/// Uses the same dispatch as GetValue, but resolves through GetStackObject and passes
		/// objects that are not devices on to their GetStackValue.
		/// </summary>
		public override object GetStackValue(CLocationID stacklocationid, uint propertyid)
		{
			object retValue = null;

			var obj = GetStackObject(stacklocationid);
			if (obj != null)
			{
				if (obj is CVTableDevice)
				{
					switch (propertyid)
					{
					case 0:
						{
							retValue = Name;
						}
						break;

					case 36:
						{
							retValue = IPAddress;
						}
						break;

					case 108:
						{
							retValue = SerialNumber;
						}
						break;

					case 118:
						{
							retValue = MacAddress;
						}
						break;

					case 166:
						{
							retValue = Version;
						}
						break;

					case 202:
						{
							retValue = FamilyID;
						}
						break;

					case 230:
						{
							retValue = USBDevice;
						}
						break;

					case 235:
						{
							retValue = LocateLED;
						}
						break;

					case 245:
						{
							retValue = VirtualDID;
						}
						break;

					case 251:
						{
							retValue = LongDistancePlink;
						}
						break;

					case 256:
						{
							retValue = IsAvailable;
						}
						break;

					case 302:
						{
							retValue = Password;
						}
						break;

					case 307:
						{
							retValue = DevicePath;
						}
						break;

					case 310:
						{
							retValue = Date;
						}
						break;

					case 353:
						{
							retValue = UserName;
						}
						break;

					case 523:
						{
							retValue = OnlineCLinkOrder;
						}
						break;
					}
				}
				else
				{
					retValue = obj.GetStackValue(stacklocationid, propertyid);
				}
			}

			return retValue;
		}

		/// <summary>
		/// Converts value to the property's type with the en-US culture and assigns it through the
		/// setter. It returns true even when the setter rejects the result; for example, a
		/// 30-character IPAddress returns true but leaves IPAddress unchanged. Unknown IDs go to
		/// base.SetValue. A failed conversion throws, such as OverflowException from Convert.ToByte
		/// for 300.
		/// </summary>
		public override bool SetValue(CLocationID locationid, uint propertyid, object value)
		{
			var retValue = false;

			var obj = GetObject(locationid);
			if (obj != null)
			{
				if (obj is CVTableDevice)
				{
					switch (propertyid)
					{
					case 0:
						{
							// Convert.ToString turns a null object into an empty string, so null
							// clears Name instead of being rejected by the validator.
							Name = Convert.ToString(value,
									new CultureInfo("en-US"));
							retValue = true;
						}
						break;

					case 36:
						{
							IPAddress = Convert.ToString(value,
									new CultureInfo("en-US"));
							retValue = true;
						}
						break;

					case 108:
						{
							SerialNumber = Convert.ToString(value,
									new CultureInfo("en-US"));
							retValue = true;
						}
						break;

					case 118:
						{
							MacAddress = Convert.ToString(value,
									new CultureInfo("en-US"));
							retValue = true;
						}
						break;

					case 166:
						{
							Version = Convert.ToString(value,
									new CultureInfo("en-US"));
							retValue = true;
						}
						break;

					case 202:
						{
							FamilyID = Convert.ToString(value,
									new CultureInfo("en-US"));
							retValue = true;
						}
						break;

					case 230:
						{
							// For non-string inputs Convert.ToBoolean treats any nonzero number as
							// true. Strings must read True or False, in any case.
							USBDevice = Convert.ToBoolean(value,
									new CultureInfo("en-US"));
							retValue = true;
						}
						break;

					case 235:
						{
							LocateLED = Convert.ToBoolean(value,
									new CultureInfo("en-US"));
							retValue = true;
						}
						break;

					case 245:
						{
							VirtualDID = Convert.ToString(value,
									new CultureInfo("en-US"));
							retValue = true;
						}
						break;

					case 251:
						{
							LongDistancePlink = Convert.ToBoolean(value,
									new CultureInfo("en-US"));
							retValue = true;
						}
						break;

					case 256:
						{
							IsAvailable = Convert.ToBoolean(value,
									new CultureInfo("en-US"));
							retValue = true;
						}
						break;

					case 302:
						{
							Password = Convert.ToString(value,
									new CultureInfo("en-US"));
							retValue = true;
						}
						break;

					case 307:
						{
							DevicePath = Convert.ToString(value,
									new CultureInfo("en-US"));
							retValue = true;
						}
						break;

					case 310:
						{
							Date = Convert.ToString(value,
									new CultureInfo("en-US"));
							retValue = true;
						}
						break;

					case 353:
						{
							UserName = Convert.ToString(value,
									new CultureInfo("en-US"));
							retValue = true;
						}
						break;

					case 523:
						{
							OnlineCLinkOrder = Convert.ToByte(value,
									new CultureInfo("en-US"));
							retValue = true;
						}
						break;
					default:
						retValue = base.SetValue(locationid, propertyid, value);
						break;
					}
				}
				else
				{
					retValue = obj.SetValue(locationid, propertyid, value);
				}
			}

			return retValue;
		}

		/// <summary>
		/// Mirrors SetValue, but resolves through GetRoomObject and falls back to base.SetRoomValue
		/// for unknown IDs.
		/// </summary>
		public override bool SetRoomValue(CLocationID roomlocationid, uint propertyid, object value)
		{
			var retValue = false;

			var obj = GetRoomObject(roomlocationid);
			if (obj != null)
			{
				if (obj is CVTableDevice)
				{
					switch (propertyid)
					{
					case 0:
						{
							Name = Convert.ToString(value,
									new CultureInfo("en-US"));
							retValue = true;
						}
						break;

					case 36:
						{
							IPAddress = Convert.ToString(value,
									new CultureInfo("en-US"));
							retValue = true;
						}
						break;

					case 108:
						{
							SerialNumber = Convert.ToString(value,
									new CultureInfo("en-US"));
							retValue = true;
						}
						break;

					case 118:
						{
							MacAddress = Convert.ToString(value,
									new CultureInfo("en-US"));
							retValue = true;
						}
						break;

					case 166:
						{
							Version = Convert.ToString(value,
									new CultureInfo("en-US"));
							retValue = true;
						}
						break;

					case 202:
						{
							FamilyID = Convert.ToString(value,
									new CultureInfo("en-US"));
							retValue = true;
						}
						break;

					case 230:
						{
							USBDevice = Convert.ToBoolean(value,
									new CultureInfo("en-US"));
							retValue = true;
						}
						break;

					case 235:
						{
							LocateLED = Convert.ToBoolean(value,
									new CultureInfo("en-US"));
							retValue = true;
						}
						break;

					case 245:
						{
							VirtualDID = Convert.ToString(value,
									new CultureInfo("en-US"));
							retValue = true;
						}
						break;

					case 251:
						{
							LongDistancePlink = Convert.ToBoolean(value,
									new CultureInfo("en-US"));
							retValue = true;
						}
						break;

					case 256:
						{
							IsAvailable = Convert.ToBoolean(value,
									new CultureInfo("en-US"));
							retValue = true;
						}
						break;

					case 302:
						{
							Password = Convert.ToString(value,
									new CultureInfo("en-US"));
							retValue = true;
						}
						break;

					case 307:
						{
							DevicePath = Convert.ToString(value,
									new CultureInfo("en-US"));
							retValue = true;
						}
						break;

					case 310:
						{
							Date = Convert.ToString(value,
									new CultureInfo("en-US"));
							retValue = true;
						}
						break;

					case 353:
						{
							UserName = Convert.ToString(value,
									new CultureInfo("en-US"));
							retValue = true;
						}
						break;

					case 523:
						{
							OnlineCLinkOrder = Convert.ToByte(value,
									new CultureInfo("en-US"));
							retValue = true;
						}
						break;
					default:
						retValue = base.SetRoomValue(roomlocationid, propertyid, value);
						break;
					}
				}
				else
				{
					retValue = obj.SetRoomValue(roomlocationid, propertyid, value);
				}
			}

			return retValue;
		}

		/// <summary>
		/// Mirrors SetValue, but resolves through GetStackObject and falls back to
		/// base.SetStackValue for unknown IDs.
		/// </summary>
		public override bool SetStackValue(CLocationID stacklocationid, uint propertyid, object value)
		{
			var retValue = false;

			var obj = GetStackObject(stacklocationid);
			if (obj != null)
			{
				if (obj is CVTableDevice)
				{
					switch (propertyid)
					{
					case 0:
						{
							Name = Convert.ToString(value,
									new CultureInfo("en-US"));
							retValue = true;
						}
						break;

					case 36:
						{
							IPAddress = Convert.ToString(value,
									new CultureInfo("en-US"));
							retValue = true;
						}
						break;

					case 108:
						{
							SerialNumber = Convert.ToString(value,
									new CultureInfo("en-US"));
							retValue = true;
						}
						break;

					case 118:
						{
							MacAddress = Convert.ToString(value,
									new CultureInfo("en-US"));
							retValue = true;
						}
						break;

					case 166:
						{
							Version = Convert.ToString(value,
									new CultureInfo("en-US"));
							retValue = true;
						}
						break;

					case 202:
						{
							FamilyID = Convert.ToString(value,
									new CultureInfo("en-US"));
							retValue = true;
						}
						break;

					case 230:
						{
							USBDevice = Convert.ToBoolean(value,
									new CultureInfo("en-US"));
							retValue = true;
						}
						break;

					case 235:
						{
							LocateLED = Convert.ToBoolean(value,
									new CultureInfo("en-US"));
							retValue = true;
						}
						break;

					case 245:
						{
							VirtualDID = Convert.ToString(value,
									new CultureInfo("en-US"));
							retValue = true;
						}
						break;

					case 251:
						{
							LongDistancePlink = Convert.ToBoolean(value,
									new CultureInfo("en-US"));
							retValue = true;
						}
						break;

					case 256:
						{
							IsAvailable = Convert.ToBoolean(value,
									new CultureInfo("en-US"));
							retValue = true;
						}
						break;

					case 302:
						{
							Password = Convert.ToString(value,
									new CultureInfo("en-US"));
							retValue = true;
						}
						break;

					case 307:
						{
							DevicePath = Convert.ToString(value,
									new CultureInfo("en-US"));
							retValue = true;
						}
						break;

					case 310:
						{
							Date = Convert.ToString(value,
									new CultureInfo("en-US"));
							retValue = true;
						}
						break;

					case 353:
						{
							UserName = Convert.ToString(value,
									new CultureInfo("en-US"));
							retValue = true;
						}
						break;

					case 523:
						{
							OnlineCLinkOrder = Convert.ToByte(value,
									new CultureInfo("en-US"));
							retValue = true;
						}
						break;
					default:
						retValue = base.SetStackValue(stacklocationid, propertyid, value);
						break;
					}
				}
				else
				{
					retValue = obj.SetStackValue(stacklocationid, propertyid, value);
				}
			}

			return retValue;
		}

		/// <summary>
		/// Deep-copies through the copy constructor, so the clone has its own plink objects.
		/// Auto-properties such as HostName and DID are left unset.
		/// </summary>
		public override CBaseObject Clone()
		{
			return new CVTableDevice(this);
		}

		/// <summary>
		/// Visits the same children in the same order as GetRoomObjectFromChild, with foreach, and
		/// returns the first match.
		/// </summary>
		public override CBaseObject GetRoomObject(CLocationID locationid)
		{
			CBaseObject retObj = null;

			if (retObj == null)
			{
				retObj = IDNode.GetRoomObject(locationid);
			}

			if (retObj == null)
			{
				foreach (var node in _VTablePlink)
				{
					retObj = node.GetRoomObject(locationid);
					if (retObj != null)
					{
						break;
					}
				}
			}

			if (retObj == null)
			{
				foreach (var node in _EthernetValues)
				{
					retObj = node.GetRoomObject(locationid);
					if (retObj != null)
					{
						break;
					}
				}
			}

			return retObj;
		}

		/// <summary>
		/// Returns false at once for a null obj. Otherwise it offers obj to the ID node, then each
		/// plink, then each Ethernet slot, and stops at the first child that accepts it.
		/// </summary>
		public override bool SetRoomObjectByParent(CLocationID parentlocationid, CBaseObject obj)
		{
			bool retValue = false;
			if (obj == null)
			{
				return false;
			}

			if (!retValue)
			{
				retValue = IDNode.SetRoomObjectByParent(parentlocationid, obj);
			}

			if (!retValue)
			{
				foreach (var node in _VTablePlink)
				{
					retValue = node.SetRoomObjectByParent(parentlocationid, obj);
					if (retValue)
					{
						break;
					}
				}
			}

			if (!retValue)
			{
				foreach (var node in _EthernetValues)
				{
					retValue = node.SetRoomObjectByParent(parentlocationid, obj);
					if (retValue)
					{
						break;
					}
				}
			}
			return retValue;
		}

		/// <summary>
		/// Asks the ID node first. Once any call returns true, the || skips further calls and both
		/// loops break, so no child is asked after the first one that reports a removal.
		/// </summary>
		public override bool RemoveRoomObject(CLocationID parentlocationid, CLocationID rmlocationid)
		{
			bool retValue = false;

			retValue = IDNode.RemoveRoomObject(parentlocationid, rmlocationid);

			foreach (var node in _VTablePlink)
			{
				retValue = retValue || node.RemoveRoomObject(parentlocationid, rmlocationid);
				if (retValue)
				{
					break;
				}
			}

			foreach (var node in _EthernetValues)
			{
				retValue = retValue || node.RemoveRoomObject(parentlocationid, rmlocationid);
				if (retValue)
				{
					break;
				}
			}
			return retValue;
		}

		/// <summary>
		/// Builds the room path for this subtree. Unless addNode is false, a new ID node with this
		/// ObjectIndex and DataType is appended to the incoming path, so a 2-node path becomes 3
		/// nodes. The ID node gets the new path with addParentNode false, and each non-null plink
		/// and Ethernet slot gets it with addParentNode true.
		/// </summary>
		public override void SetRoomLocationNodes(CIDNode[] nodes, bool addNode = true, bool addParentNode = false)
		{
			if (nodes == null)
			{
				return;
			}

			var newNodes = nodes;
			if (addNode)
			{
				newNodes = nodes.Concat(new CIDNode[]
				{
					new CIDNode
					{
						ObjectID = ObjectIndex,
						Type = (uint)DataType
					}
				}).ToArray();
			}

			IDNode.SetRoomLocationNodes(newNodes, true, false);

			foreach (var child in _VTablePlink)
			{
				if(child != null)
                {
					child.SetRoomLocationNodes(newNodes, true, true);
				}
			}

			foreach (var child in _EthernetValues)
			{
				if (child != null)
				{
					child.SetRoomLocationNodes(newNodes, true, true);
				}
			}
		}

		/// <summary>
		/// Unlike the room version, this method appends nothing itself. The incoming path and
		/// addNode flag pass unchanged to the ID node and to every non-null child.
		/// </summary>
		public override void SetStackLocationNodes(CIDNode[] nodes, bool addNode = true)
		{
			if (nodes == null)
				return;

			IDNode.SetStackLocationNodes(nodes, addNode);

			foreach (var child in _VTablePlink)
			{
				if(child != null)
					child.SetStackLocationNodes(nodes, addNode);
			}

			foreach (var child in _EthernetValues)
			{
				if (child != null)
					child.SetStackLocationNodes(nodes, addNode);
			}
		}

		/// <summary>
		/// Uses the same child order and first-match rule as GetRoomObject, with the stack lookups.
		/// </summary>
		public override CBaseObject GetStackObject(
				CLocationID locationid)
		{
			CBaseObject retObj = null;

			if (retObj == null)
			{
				retObj = IDNode.GetStackObject(locationid);
			}

			if (retObj == null)
			{
				foreach (var node in _VTablePlink)
				{
					retObj = node.GetStackObject(locationid);
					if (retObj != null)
					{
						break;
					}
				}
			}

			if (retObj == null)
			{
				foreach (var node in _EthernetValues)
				{
					retObj = node.GetStackObject(locationid);
					if (retObj != null)
					{
						break;
					}
				}
			}

			return retObj;
		}

		public override bool SetStackObject(
				CLocationID stacklocationid,
				CBaseObject obj)
		{
			var retValue = false;
			if (stacklocationid == null)
			{
				return false;
			}

			return retValue;
		}

		/// <summary>
		/// Ignores a null location. It then lets the base, the ID node and every plink remove any
		/// matches beneath them.
		/// </summary>
		public override void RemoveObjectAndChildren(CLocationID locationid, bool exactMatch = false)
		{
			if (locationid == null)
			{
				return;
			}

			base.RemoveObjectAndChildren(locationid, exactMatch);

			IDNode.RemoveObjectAndChildren(locationid, exactMatch);

			bool check = false;
			for (int i = 0; i < VTablePlink.Length; i++)
			{
				VTablePlink[i].RemoveObjectAndChildren(locationid, exactMatch);
			}
			if (check)
			{
				VTablePlink = VTablePlink.Where(x => x != null).ToArray();
			}

			check = false;
			// An Ethernet slot whose location equals locationid is dropped. Without exactMatch, a
			// slot is also dropped when the two paths agree on every node of the shorter one. Any
			// slot that is kept is asked to remove matches within itself.
			for (int i = 0; i < EthernetValues.Length; i++)
			{
				if (EthernetValues[i].LocationID.Equals(locationid))
				{
					EthernetValues[i] = null;
					check = true;
					continue;
				}
				bool yes = true;
				// Compares every node of the shorter path. For example, paths of 3 and 2 nodes
				// compare nodes 0 and 1.
				for (int j = 0; j < Math.Min(EthernetValues[i].LocationID.IDNode.Length, locationid.IDNode.Length); j++)
				{
					if (!EthernetValues[i].LocationID.IDNode[j].Equals(locationid.IDNode[j]))
					{
						yes = false;
						break;
					}
				}
				if (yes && !exactMatch)
				{
					EthernetValues[i] = null;
					check = true;
					continue;
				}
				EthernetValues[i].RemoveObjectAndChildren(locationid, exactMatch);
			}
			// The compacted array goes through the EthernetValues setter, which keeps the current
			// slot count. Surviving slots move toward index 0 and the freed slots at the end
			// become null.
			if (check)
			{
				EthernetValues = EthernetValues.Where(x => x != null).ToArray();
			}
		}

		/// <summary>
		/// Assigns by property name with direct casts, so a value of the wrong type throws
		/// InvalidCastException. It returns true for every handled name even when the setter
		/// rejects the value, and passes other names to the base.
		/// </summary>
		public override bool SetObjectProperty(string name, object obj)
		{
			var retValue = true;

			switch (name)
			{
			case "Name": Name = (string)obj; break;
			case "IPAddress": IPAddress = (string)obj; break;
			case "SerialNumber": SerialNumber = (string)obj; break;
			case "MacAddress": MacAddress = (string)obj; break;
			case "Version": Version = (string)obj; break;
			case "FamilyID": FamilyID = (string)obj; break;
			case "USBDevice": USBDevice = (bool)obj; break;
			case "LocateLED": LocateLED = (bool)obj; break;
			case "VirtualDID": VirtualDID = (string)obj; break;
			case "LongDistancePlink": LongDistancePlink = (bool)obj; break;
			case "IsAvailable": IsAvailable = (bool)obj; break;
			case "Password": Password = (string)obj; break;
			case "DevicePath": DevicePath = (string)obj; break;
			case "Date": Date = (string)obj; break;
			case "UserName": UserName = (string)obj; break;
			case "OnlineCLinkOrder": OnlineCLinkOrder = (byte)obj; break;
			case "IDNode": IDNode = (CIDNode)obj; break;
			case "VTablePlink": VTablePlink = (CVTablePlink[])obj; break;
			case "EthernetValues": EthernetValues = (CEthernetValues[])obj; break;
			default:
				retValue = base.SetObjectProperty(name, obj);
				break;
			}

			return retValue;
		}

		/// <summary>
		/// Works as the name-based counterpart of SetObjectProperty. The ID node and both arrays
		/// are returned by reference, not copied.
		/// </summary>
		public override object GetObjectProperty(string name)
		{
			switch (name)
			{
			case "Name": return Name;
			case "IPAddress": return IPAddress;
			case "SerialNumber": return SerialNumber;
			case "MacAddress": return MacAddress;
			case "Version": return Version;
			case "FamilyID": return FamilyID;
			case "USBDevice": return USBDevice;
			case "LocateLED": return LocateLED;
			case "VirtualDID": return VirtualDID;
			case "LongDistancePlink": return LongDistancePlink;
			case "IsAvailable": return IsAvailable;
			case "Password": return Password;
			case "DevicePath": return DevicePath;
			case "Date": return Date;
			case "UserName": return UserName;
			case "OnlineCLinkOrder": return OnlineCLinkOrder;
			case "IDNode": return IDNode;
			case "VTablePlink": return VTablePlink;
			case "EthernetValues": return EthernetValues;
			default:
				return base.GetObjectProperty(name);
			}
		}
		
		/// <summary>
		/// Builds a child element named VTableDevice, or name_VTableDevice when a name is given,
		/// tagged with XmlArrayIndex. The element is added to rootNode only at the end, so a
		/// failing step or an ArgumentException from the XML API returns false without leaving a
		/// partial element behind.
		/// </summary>
		public override bool ToXml(
				ref System.Xml.Linq.XElement rootNode,
				string name = "",
				uint index = 0)
		{
			if (rootNode == null)
			{
				return false;
			}

			try
			{
				var node = new System.Xml.Linq.XElement(
						string.IsNullOrEmpty(name)
						? "VTableDevice"
						: name + "_VTableDevice");
				node.SetAttributeValue("XmlArrayIndex", index);

				// Base data goes into the new element first, and a failure there stops the method
				// before any device attribute is set.
				var returnValue = base.ToXml(ref node);
				if (returnValue == false)
				{
					return returnValue;
				}

				node.SetAttributeValue("Name", Name);
				node.SetAttributeValue("IPAddress", IPAddress);
				node.SetAttributeValue("SerialNumber", SerialNumber);
				node.SetAttributeValue("MacAddress", MacAddress);
				node.SetAttributeValue("Version", Version);
				node.SetAttributeValue("FamilyID", FamilyID);
				node.SetAttributeValue("USBDevice", USBDevice);
				node.SetAttributeValue("LocateLED", LocateLED);
				node.SetAttributeValue("VirtualDID", VirtualDID);
				node.SetAttributeValue("LongDistancePlink", LongDistancePlink);
				node.SetAttributeValue("IsAvailable", IsAvailable);
				node.SetAttributeValue("Password", Password);
				node.SetAttributeValue("DevicePath", DevicePath);
				node.SetAttributeValue("Date", Date);
				node.SetAttributeValue("UserName", UserName);
				node.SetAttributeValue("OnlineCLinkOrder", OnlineCLinkOrder);

				// Attributes that FromXml did not apply are written last. SetAttributeValue
				// replaces attributes by name, so a known name stored here, such as Name read
				// during a copy or a blank value, overwrites the value set just above.
				foreach (var attr in _UnknownAttributes)
				{
					node.SetAttributeValue(attr.Name, attr.Value);
				}

				if (IDNode != null)
				{
					returnValue = IDNode.ToXml(ref node, "IDNode");
					if (returnValue == false)
					{
						return returnValue;
					}
				}

				// The count is written even when it is zero. The VTablePlink container is added
				// only when there is at least one plink, with one child per non-null slot carrying
				// its position as XmlArrayIndex.
				node.SetAttributeValue("_VTablePlinkCount", _VTablePlinkCount);
				if (_VTablePlinkCount > 0)
				{
					var vtablePlinkNode = new System.Xml.Linq.XElement("VTablePlink");
					for (uint i = 0; i < _VTablePlinkCount; i++)
					{
						if (VTablePlink[i] != null)
						{
							returnValue = VTablePlink[i].ToXml(
									ref vtablePlinkNode,
									"VTablePlink",
									i);
							if (returnValue == false)
							{
								return returnValue;
							}
						}
					}
					node.Add(vtablePlinkNode);
				}

				// Ethernet slots are written directly under the device element, each with its
				// index 0 to 3, and FromXml uses that index to pick the slot to fill.
				if (EthernetValues[0] != null)
				{
					returnValue = EthernetValues[0].ToXml(ref node, "EthernetValues");
					if (returnValue == false)
					{
						return returnValue;
					}
				}

				if (EthernetValues[1] != null)
				{
					returnValue = EthernetValues[1].ToXml(ref node, "EthernetValues", 1);
					if (returnValue == false)
					{
						return returnValue;
					}
				}

				if (EthernetValues[2] != null)
				{
					returnValue = EthernetValues[2].ToXml(ref node, "EthernetValues", 2);
					if (returnValue == false)
					{
						return returnValue;
					}
				}

				if (EthernetValues[3] != null)
				{
					returnValue = EthernetValues[3].ToXml(ref node, "EthernetValues", 3);
					if (returnValue == false)
					{
						return returnValue;
					}
				}

				// Elements that FromXml did not recognise are appended after the known content, so
				// they survive a round trip.
				foreach (var nd in _UnknownNodes)
				{
					node.Add(nd);
				}

				rootNode.Add(node);
			}
			catch (ArgumentException)
			{
				return false;
			}

			return true;
		}

		/// <summary>
		/// Reads all attributes first and child elements second, so _VTablePlinkCount is known
		/// before the VTablePlink container is parsed. Known attributes with non-blank values are
		/// applied through the setters. Blank values and unknown names are kept in
		/// _UnknownAttributes.
		/// </summary>
		public override bool FromXml(
				System.Xml.Linq.XElement rootNode,
				string name = "",
				bool isCopy = false,
				bool sendNotifications = true)
		{
			Constants.InitPropertyTypeMapping();

			if (rootNode == null)
			{
				return false;
			}

			var returnValue = true;
			uint index = 0;

			// Leftovers from an earlier read are discarded, so only this element's unrecognised
			// content is kept.
			_UnknownAttributes.Clear();
			_UnknownNodes.Clear();

			// With notifications off, individual property changes are suppressed, and one summary
			// notification is raised at the end.
			if (!sendNotifications)
			{
				_SendNotification = false;
			}

			foreach (var attribute in rootNode.Attributes())
			{
				switch (attribute.Name.LocalName)
				{
				case "Name":
					// A copy keeps its current Name. The XML name is not applied and falls through
					// to the unknown attributes instead.
					if (!isCopy && !string.IsNullOrEmpty(attribute.Value) && !string.IsNullOrWhiteSpace(attribute.Value))
					{
							
						// Convert.ToString returns a string argument unchanged, so the number
						// format has no effect on text values.
						Name = Convert.ToString(attribute.Value,
								new CultureInfo("en-US").NumberFormat);
						continue;
					}
					break;
				case "IPAddress":
					if (!string.IsNullOrEmpty(attribute.Value) && !string.IsNullOrWhiteSpace(attribute.Value))
					{
							
						IPAddress = Convert.ToString(attribute.Value,
								new CultureInfo("en-US").NumberFormat);
						continue;
					}
					break;
				case "SerialNumber":
					if (!string.IsNullOrEmpty(attribute.Value) && !string.IsNullOrWhiteSpace(attribute.Value))
					{
							
						SerialNumber = Convert.ToString(attribute.Value,
								new CultureInfo("en-US").NumberFormat);
						continue;
					}
					break;
				case "MacAddress":
					if (!string.IsNullOrEmpty(attribute.Value) && !string.IsNullOrWhiteSpace(attribute.Value))
					{
							
						MacAddress = Convert.ToString(attribute.Value,
								new CultureInfo("en-US").NumberFormat);
						continue;
					}
					break;
				case "Version":
					if (!string.IsNullOrEmpty(attribute.Value) && !string.IsNullOrWhiteSpace(attribute.Value))
					{
							
						Version = Convert.ToString(attribute.Value,
								new CultureInfo("en-US").NumberFormat);
						continue;
					}
					break;
				case "FamilyID":
					if (!string.IsNullOrEmpty(attribute.Value) && !string.IsNullOrWhiteSpace(attribute.Value))
					{
							
						FamilyID = Convert.ToString(attribute.Value,
								new CultureInfo("en-US").NumberFormat);
						continue;
					}
					break;
				case "USBDevice":
					if (!string.IsNullOrEmpty(attribute.Value) && !string.IsNullOrWhiteSpace(attribute.Value))
					{
							
						// On a string, Convert.ToBoolean accepts only True or False in any case
						// and throws FormatException otherwise, for example for "1".
						USBDevice = Convert.ToBoolean(attribute.Value,
								new CultureInfo("en-US").NumberFormat);
						continue;
					}
					break;
				case "LocateLED":
					if (!string.IsNullOrEmpty(attribute.Value) && !string.IsNullOrWhiteSpace(attribute.Value))
					{
							
						LocateLED = Convert.ToBoolean(attribute.Value,
								new CultureInfo("en-US").NumberFormat);
						continue;
					}
					break;
				case "VirtualDID":
					if (!string.IsNullOrEmpty(attribute.Value) && !string.IsNullOrWhiteSpace(attribute.Value))
					{
							
						VirtualDID = Convert.ToString(attribute.Value,
								new CultureInfo("en-US").NumberFormat);
						continue;
					}
					break;
				case "LongDistancePlink":
					if (!string.IsNullOrEmpty(attribute.Value) && !string.IsNullOrWhiteSpace(attribute.Value))
					{
							
						LongDistancePlink = Convert.ToBoolean(attribute.Value,
								new CultureInfo("en-US").NumberFormat);
						continue;
					}
					break;
				case "IsAvailable":
					if (!string.IsNullOrEmpty(attribute.Value) && !string.IsNullOrWhiteSpace(attribute.Value))
					{
							
						IsAvailable = Convert.ToBoolean(attribute.Value,
								new CultureInfo("en-US").NumberFormat);
						continue;
					}
					break;
				case "Password":
					if (!string.IsNullOrEmpty(attribute.Value) && !string.IsNullOrWhiteSpace(attribute.Value))
					{
							
						Password = Convert.ToString(attribute.Value,
								new CultureInfo("en-US").NumberFormat);
						continue;
					}
					break;
				case "DevicePath":
					if (!string.IsNullOrEmpty(attribute.Value) && !string.IsNullOrWhiteSpace(attribute.Value))
					{
							
						DevicePath = Convert.ToString(attribute.Value,
								new CultureInfo("en-US").NumberFormat);
						continue;
					}
					break;
				case "Date":
					if (!string.IsNullOrEmpty(attribute.Value) && !string.IsNullOrWhiteSpace(attribute.Value))
					{
							
						Date = Convert.ToString(attribute.Value,
								new CultureInfo("en-US").NumberFormat);
						continue;
					}
					break;
				case "UserName":
					if (!string.IsNullOrEmpty(attribute.Value) && !string.IsNullOrWhiteSpace(attribute.Value))
					{
							
						UserName = Convert.ToString(attribute.Value,
								new CultureInfo("en-US").NumberFormat);
						continue;
					}
					break;
				case "OnlineCLinkOrder":
					if (!string.IsNullOrEmpty(attribute.Value) && !string.IsNullOrWhiteSpace(attribute.Value))
					{
							
						// Convert.ToByte throws OverflowException above 255. Values from 33 to 255
						// parse, and the setter clamps them to 32.
						OnlineCLinkOrder = Convert.ToByte(attribute.Value,
								new CultureInfo("en-US").NumberFormat);
						continue;
					}
					break;
				// This is set before the VTablePlink element is read because every attribute is
				// processed before the element loop starts.
				case "_VTablePlinkCount":
					if (!string.IsNullOrEmpty(attribute.Value) && !string.IsNullOrWhiteSpace(attribute.Value))
					{
						_VTablePlinkCount = Convert.ToUInt32(attribute.Value,
								new CultureInfo("en-US").NumberFormat);
						continue;
					}
					break;
				case "XmlArrayIndex":
					if (!string.IsNullOrEmpty(attribute.Value) && !string.IsNullOrWhiteSpace(attribute.Value))
					{
						index = Convert.ToUInt32(attribute.Value,
								new CultureInfo("en-US").NumberFormat);
						continue;
					}
					break;
				default:
					break;
				}
				// This line is reached for unrecognised names, for recognised names with blank
				// values, and for Name during a copy.
				_UnknownAttributes.Add(attribute);
			}

			foreach (var node in rootNode.Elements())
			{
				// Only child elements are read; text and comment nodes are skipped.
				var element = node;
				switch (element.Name.LocalName)
				{
				case "BaseObject":
				case "BaseObject_BaseObject":
					returnValue = base.FromXml(element, "", isCopy, sendNotifications);
					if (!returnValue)
					{
						return false;
					}
					continue;
				case "IDNode":
				case "IDNode_IDNode":
					returnValue = IDNode.FromXml(element, "", isCopy, sendNotifications);
					if (!returnValue)
					{
						return false;
					}
					continue;
				case "VTablePlink":
				case "VTablePlink_VTablePlink":
					// The read fails when the declared count exceeds the number of child elements;
					// for example, a count of 3 with two children returns false. If the array
					// length differs from the count, it is replaced by a new empty array of that
					// size.
					if (_VTablePlinkCount > (uint) element.Elements().Count())
					{
						return false;
					}
					if (VTablePlink.Length != _VTablePlinkCount)
					{
						VTablePlink = new CVTablePlink[_VTablePlinkCount];
					}
					foreach(var childNode in element.Elements())
					{
						var childElement = childNode;
						if (childElement.Name.LocalName == "VTablePlink" ||
								childElement.Name.LocalName == "VTablePlink_VTablePlink")
						{
							// Each plink child must carry XmlArrayIndex. An index at or past the
							// array length fails the whole read, and an empty slot gets a new
							// plink before it is parsed.
							index = Convert.ToUInt32(childElement.Attributes(
									"XmlArrayIndex").FirstOrDefault().Value,
									new CultureInfo("en-US").NumberFormat);
							if (index >= VTablePlink.Length)
							{
								return false;
							}
							if (VTablePlink[index] == null)
							{
								VTablePlink[index] = new CVTablePlink();
							}
							returnValue = VTablePlink[index].FromXml(
									childElement,
									"",
									isCopy,
									sendNotifications);
							if (!returnValue)
							{
								return false;
							}
							continue;
						}
						_UnknownNodes.Add(element);
					}
					continue;
				case "EthernetValues":
				case "EthernetValues_EthernetValues":
					// The slot comes from the element's XmlArrayIndex. An index of 4 or higher
					// fails the read, and the existing slot object is filled in place.
					index = Convert.ToUInt32(element.Attributes(
							"XmlArrayIndex").FirstOrDefault().Value,
							new CultureInfo("en-US").NumberFormat);
					if (index >= EthernetValues.Length)
					{
						return false;
					}
					returnValue = EthernetValues[index].FromXml(element, "", isCopy, sendNotifications);
					if (!returnValue)
					{
						return false;
					}
					continue;
				default:
					break;
				}
				// Any other element is kept as it is in _UnknownNodes so ToXml can write it again.
				_UnknownNodes.Add(element);
			}

			// Turns notifications back on and raises one summary change under the class name
			// instead of one per property.
			if (!sendNotifications)
			{
				_SendNotification = true;
				OnPropertyChanged("CVTableDevice");
			}
			return returnValue;
		}

		/// <summary>
		/// Drops the kept unknown XML for this device, its ID node and the four Ethernet slots, so
		/// the next ToXml writes only known content for them.
		/// </summary>
		public override void ClearExtraNodes()
		{
			_UnknownNodes.Clear();
			_UnknownAttributes.Clear();
			IDNode.ClearExtraNodes();
			EthernetValues[0].ClearExtraNodes();
			EthernetValues[1].ClearExtraNodes();
			EthernetValues[2].ClearExtraNodes();
			EthernetValues[3].ClearExtraNodes();
		}

		/// <summary>
		/// Converts a CCP2DeviceProps record. It does not chain to this(), so SetDefaultValues does
		/// not run. The Ethernet slots are those of obj, copied into a new four-slot array that
		/// holds the same element objects.
		/// </summary>
		public CVTableDevice(
				CCP2DeviceProps obj,
				string familyID,
				string virtualDID)
		{
			CpuTemp = obj.CpuTemp;
			FanSpeed = obj.FanSpeed;
			TelnetEnable = obj.TelnetEnable;
			SSHEnable = obj.SSHEnable;
			PowerSupplyTemp = obj.PowerSupplyTemp;
			LocationID = obj.LocationID;
			HostName = obj.HostName;
			DID = obj.DID;
			LocateTimeout = obj.LocateTimeout;
			EthernetValues = obj.EthernetValues;
			Name = obj.Name;
			ObjectIndex = obj.ObjectIndex;
			OnlineCLinkOrder = obj.OnlineCLinkOrder;
			SerialNumber = obj.SerialNumber;
			Version = obj.Version;
			FamilyID = familyID;
			// The device address is taken from the first Ethernet slot of obj.
			IPAddress = obj.EthernetValues[0].IPAddress;
			// FamilyID and VirtualDID come from the caller rather than from obj, and IsAvailable
			// is set to true.
			IsAvailable = true;
			VirtualDID = virtualDID;

			// Each child device in the lists of obj becomes one plink, grouped in the order
			// Bluetooth, BMA2, BMA360, BMACT, D20, GPIO expander, USB expander. The setter then
			// sets _VTablePlinkCount to the total. No ObjectIndex is assigned here.
			List<CVTablePlink> plinks = new List<CVTablePlink>();
			foreach (var node in obj.BluetoothDeviceProps)
			{
				plinks.Add(new CVTablePlink(node));
			}
			foreach (var node in obj.BMA2DeviceProps)
			{
				plinks.Add(new CVTablePlink(node));
			}
			foreach (var node in obj.BMA360DeviceProps)
			{
				plinks.Add(new CVTablePlink(node));
			}
			foreach (var node in obj.BMACTDeviceProps)
			{
				plinks.Add(new CVTablePlink(node));
			}
			foreach (var node in obj.D20DeviceProps)
			{
				plinks.Add(new CVTablePlink(node));
			}
			foreach (var node in obj.GPIOExpanderDeviceProps)
			{
				plinks.Add(new CVTablePlink(node));
			}
			foreach (var node in obj.USBExpanderDeviceProps)
			{
				plinks.Add(new CVTablePlink(node));
			}
			VTablePlink = plinks.ToArray();
		}

		/// <summary>
		/// Raises two change notifications for Date by moving the time one second forward and then
		/// back. The final text is the parsed time formatted in en-US style. DateTime.Parse uses
		/// the current culture and throws FormatException for an empty or unparseable Date.
		/// </summary>
		public void RaiseDateChanged()
		{
			DateTime tm = DateTime.Parse(Date);
			tm = tm.AddSeconds(1);
			Date = tm.ToString(new CultureInfo("en-US"));
			tm = tm.AddSeconds(-1);
			Date = tm.ToString(new CultureInfo("en-US"));
		}

		public void ExtInitializer() { }

		/// <summary>
		/// Finds the first discovered VTable device whose IPAddress equals this one and copies only
		/// its LocateLED. With no match the device is unchanged.
		/// </summary>
		public void SetDiscoveryData(CDiscoveryCmd discoveryData)
		{
			var vtable = discoveryData.VTable.VTableDevice.FirstOrDefault(x => x.IPAddress == IPAddress);
			if(vtable != null)
            {
				LocateLED = vtable.LocateLED;
            }
		}

		/// <summary>
		/// Shows Name when it is set, otherwise the base representation.
		/// </summary>
		public override string ToString()
		{
			if(string.IsNullOrEmpty(Name))
            {
				return base.ToString();
			}
			return Name;
		}
	}
}
