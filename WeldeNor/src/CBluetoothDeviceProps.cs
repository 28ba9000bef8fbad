using System;
using System.Dynamic;
using System.ComponentModel;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;
using System.Xml;
using System.Xml.Linq;

namespace WeldeNor
{
    /*
     * CBluetoothDeviceProps
     * 
     * CBluetoothDeviceProps Contains:
     * 
     * CLocationID
     * CBluetoothReceive 0 & 1
     * CBluetoothTransmit
     * 
     */
    /// <summary>
    /// CBluetoothDeviceProps class
    /// </summary>	
    [Serializable()]
	public class CBluetoothDeviceProps : CBaseObject, INotifyPropertyChanged, IPlinkDeviceProps, IBaseDeviceProps, IDeviceNameProps
	{
		// Index for all object datamembers.
		#region "ObjectDataMembers"

		/// <summary>
		/// DataMember Declaration for the Name property.
		/// </summary>
		private string _Name;
		/// <summary>
		/// DataMember Declaration for the SerialNumber property.
		/// </summary>
		private string _SerialNumber;
		/// <summary>
		/// DataMember Declaration for the MacAddress property.
		/// </summary>
		private string _MacAddress;
		/// <summary>
		/// DataMember Declaration for the PLinkOrder property.
		/// </summary>
		private byte _PLinkOrder;
		/// <summary>
		/// DataMember Declaration for the LocateTimeout property.
		/// </summary>
		private uint _LocateTimeout;
		/// <summary>
		/// DataMember Declaration for the OutOfRangeTimeout property.
		/// </summary>
		private ushort _OutOfRangeTimeout;
		/// <summary>
		/// DataMember Declaration for the NoAudioTimeout property.
		/// </summary>
		private ushort _NoAudioTimeout;
		/// <summary>
		/// DataMember Declaration for the OutOfRangeEnable property.
		/// </summary>
		private bool _OutOfRangeEnable;
		/// <summary>
		/// DataMember Declaration for the NoAudioEnable property.
		/// </summary>
		private bool _NoAudioEnable;
		/// <summary>
		/// DataMember Declaration for the Disable property.
		/// </summary>
		private bool _Disable;
		/// <summary>
		/// DataMember Declaration for the PairName property.
		/// </summary>
		private string _PairName;
		/// <summary>
		/// DataMember Declaration for the PairedDeviceName property.
		/// </summary>
		private string _PairedDeviceName;
		/// <summary>
		/// DataMember Declaration for the OnlinePLinkOrder property.
		/// </summary>
		private byte _OnlinePLinkOrder;
		/// <summary>
		/// DataMember Declaration for the Version property.
		/// </summary>
		private string _Version;
		/// <summary>
		/// DataMember Declaration for the LocationID property.
		/// </summary>
		private CLocationID _LocationID = new CLocationID();
		/// <summary>
		/// DataMember Declaration for the BluetoothReceive property.
		/// </summary>
		private CBluetoothReceive[] _BluetoothReceive = new CBluetoothReceive[2];
		/// <summary>
		/// DataMember Declaration for the BluetoothTransmit property.
		/// </summary>
		private CBluetoothTransmit _BluetoothTransmit = new CBluetoothTransmit();
		#endregion

		// This region shows the constructors of this object.
		#region "Constructors"
		/// <summary>
		/// Default constructor to create a new CBluetoothDeviceProps object with default values.
		/// 
		/// 1.) populates strings with empty strings
		/// 
		/// 2.) creates instances of CBluetoothReceive in Receive Array so no indices are ever null
		/// 
		/// 3.) populates all object members with default values through SetDefaultValues
		/// </summary>
		public CBluetoothDeviceProps() : base()
		{
            Name = string.Empty;
            SerialNumber = string.Empty;
            MacAddress = string.Empty;
            PairName = string.Empty;
            PairedDeviceName = string.Empty;
            Version = string.Empty;
            // Both receive slots are filled before SetDefaultValues runs, so every later access
            // can index them without a null check.
            BluetoothReceive[0] = new CBluetoothReceive();
			BluetoothReceive[1] = new CBluetoothReceive();
			// This runs after the strings are set to empty, so the setters compare against empty
			// text and not against null.
			SetDefaultValues();
			ExtInitializer();
		}
		/// <summary>
		/// Copy constructor to create a new CBluetoothDeviceProps based on an instance CBluetoothDeviceProps class.
		/// </summary>
		/// <param name="bluetoothdeviceprops">CBluetoothDeviceProps to use to create a new instance </param>
		/// 
		public CBluetoothDeviceProps(CBluetoothDeviceProps bluetoothdeviceprops) : this()
		{
			// this() has already built the children, so SetValues can copy into them in place.
			SetValues(bluetoothdeviceprops);
			ExtInitializer();
		}
		/// <summary>
		/// Constructor to create a new CBluetoothDeviceProps based on PLINK2 XML.
		/// </summary>
		/// <param name="rootNode">Node that contains the XML to build the object from</param>
		/// <param name="name">An option name prefix, used by other objects that want to add more context about the class type.</param>
		public CBluetoothDeviceProps(ref XElement rootNode, string name = "") : this()
		{
			ToXml(ref rootNode, name);
		}

		#endregion

		// This region is for setting and getting the values of CBluetoothDeviceProps.
		// If a setter is called with a value which would be invalid, the value is not changed.
		#region "Properties"

		/// <summary>
		/// Property to hold the DataType of the object.
		/// </summary>
		public override Constants.EDataType DataType
		{
			get
			{
				return Constants.EDataType.BluetoothDeviceProps;
			}
		}
		/// <summary>
		/// Name is the user defined name that will be given to an object.		
		/// </summary>
		public virtual string Name 
		{
			get { return _Name; }		
			set 
			{ 
				// The change event is raised whenever the incoming value differs from the stored
				// one, even when validation then rejects it and the field keeps its old value. A
				// listener that reads the property back may therefore see the value unchanged.
				if (value != _Name)
				{
					string tmp = value;
					if (IsValidName(tmp))
					{
						_Name = tmp; 
					}
					OnPropertyChanged("Name");
				}
			}		
		}
		/// <summary>
		/// SerialNumber returns the serial number of the object.		
		/// </summary>
		public virtual string SerialNumber 
		{
			get { return _SerialNumber; }		
			set 
			{ 
				if (value != _SerialNumber)
				{
					string tmp = value;
					if (IsValidSerialNumber(tmp))
					{
						_SerialNumber = tmp; 
					}
					OnPropertyChanged("SerialNumber");
				}
			}		
		}
		/// <summary>
		/// MacAddress will hold the Mac address of the ethernet port of the device.		
		/// </summary>
		public virtual string MacAddress 
		{
			get { return _MacAddress; }		
			set 
			{ 
				if (value != _MacAddress)
				{
					string tmp = value;
					if (IsValidMacAddress(tmp))
					{
						_MacAddress = tmp; 
					}
					OnPropertyChanged("MacAddress");
				}
			}		
		}
		/// <summary>
		/// Physical index of the plink device (connection index)
		/// MinMax<0, 32>
		/// </summary>
		public virtual byte PLinkOrder 
		{
			get { return _PLinkOrder; }		
			set 
			{ 
				if (value != _PLinkOrder)
				{
					byte tmp = value;
					// The value is clamped before it is validated, so 40 is stored as 32 rather
					// than refused.
					if (tmp > 32)
					{
						tmp = 32;
					}
					if (tmp < 0)
					{
						tmp = 0;
					}
					if (IsValidPLinkOrder(tmp))
					{
						_PLinkOrder = tmp; 
					}
					OnPropertyChanged("PLinkOrder");
				}
			}		
		}
		/// <summary>
		/// Property for the Locate command time out
		/// MinMax<1, 60>
		/// </summary>
		public virtual uint LocateTimeout 
		{
			get { return _LocateTimeout; }		
			set 
			{ 
				if (value != _LocateTimeout)
				{
					uint tmp = value;
					// The value is clamped into 1..60. For example, 0 becomes 1 and 100 becomes
					// 60. The setter never rejects a number; it pulls it to the nearest limit.
					if (tmp > 60)
					{
						tmp = 60;
					}
					if (tmp < 1)
					{
						tmp = 1;
					}
					if (IsValidLocateTimeout(tmp))
					{
						_LocateTimeout = tmp; 
					}
					OnPropertyChanged("LocateTimeout");
				}
			}		
		}
		/// <summary>
		/// OutOfRangeTimeout will hold the timeout for when the device goes out of range
		/// MinMax<1, 3600>
		/// </summary>
		public virtual ushort OutOfRangeTimeout 
		{
			get { return _OutOfRangeTimeout; }		
			set 
			{ 
				if (value != _OutOfRangeTimeout)
				{
					ushort tmp = value;
					// The value is clamped into 1..3600. For example, 5000 becomes 3600 and 0
					// becomes 1.
					if (tmp > 3600)
					{
						tmp = 3600;
					}
					if (tmp < 1)
					{
						tmp = 1;
					}
					if (IsValidOutOfRangeTimeout(tmp))
					{
						_OutOfRangeTimeout = tmp; 
					}
					OnPropertyChanged("OutOfRangeTimeout");
				}
			}		
		}
		/// <summary>
		/// NoAudioTimeout will hold the timeout when there is no audio
		/// MinMax<1, 3600>
		/// </summary>
		public virtual ushort NoAudioTimeout 
		{
			get { return _NoAudioTimeout; }		
			set 
			{ 
				if (value != _NoAudioTimeout)
				{
					ushort tmp = value;
					// This uses the same 1..3600 clamp as OutOfRangeTimeout. A value of 0 is
					// stored as 1.
					if (tmp > 3600)
					{
						tmp = 3600;
					}
					if (tmp < 1)
					{
						tmp = 1;
					}
					if (IsValidNoAudioTimeout(tmp))
					{
						_NoAudioTimeout = tmp; 
					}
					OnPropertyChanged("NoAudioTimeout");
				}
			}		
		}
		/// <summary>
		/// OutOfRangeEnable will state whether or not to use the out of range timeout.
		/// MinMax<False, True>
		/// </summary>
		public virtual bool OutOfRangeEnable 
		{
			get { return _OutOfRangeEnable; }		
			set 
			{ 
				if (value != _OutOfRangeEnable)
				{
					bool tmp = value;
					if (IsValidOutOfRangeEnable(tmp))
					{
						_OutOfRangeEnable = tmp; 
					}
					OnPropertyChanged("OutOfRangeEnable");
				}
			}		
		}
		/// <summary>
		/// NoAudioEnable will state whether or not to use the no audio timeout.
		/// MinMax<False, True>
		/// </summary>
		public virtual bool NoAudioEnable 
		{
			get { return _NoAudioEnable; }		
			set 
			{ 
				if (value != _NoAudioEnable)
				{
					bool tmp = value;
					if (IsValidNoAudioEnable(tmp))
					{
						_NoAudioEnable = tmp; 
					}
					OnPropertyChanged("NoAudioEnable");
				}
			}		
		}
		/// <summary>
		/// Disable is true when the item should be disabled, false otherwise.
		/// MinMax<False, True>
		/// </summary>
		public virtual bool Disable 
		{
			get { return _Disable; }		
			set 
			{ 
				if (value != _Disable)
				{
					bool tmp = value;
					if (IsValidDisable(tmp))
					{
						_Disable = tmp; 
					}
					OnPropertyChanged("Disable");
				}
			}		
		}
		/// <summary>
		/// PairName is the user defined name that will be used for people to pair with the device.		
		/// </summary>
		public virtual string PairName 
		{
			get { return _PairName; }		
			set 
			{ 
				if (value != _PairName)
				{
					string tmp = value;
					if (IsValidPairName(tmp))
					{
						_PairName = tmp; 
					}
					OnPropertyChanged("PairName");
				}
			}		
		}
		/// <summary>
		/// PairedDeviceName is the name of the device that is paired with the bluetooth device.		
		/// </summary>
		public virtual string PairedDeviceName 
		{
			get { return _PairedDeviceName; }		
			set 
			{ 
				if (value != _PairedDeviceName)
				{
					string tmp = value;
					if (IsValidPairedDeviceName(tmp))
					{
						_PairedDeviceName = tmp; 
					}
					OnPropertyChanged("PairedDeviceName");
				}
			}		
		}
		/// <summary>
		/// The index of the Plink device in the chain
		/// MinMax<0, 32>
		/// </summary>
		public virtual byte OnlinePLinkOrder 
		{
			get { return _OnlinePLinkOrder; }		
			set 
			{ 
				if (value != _OnlinePLinkOrder)
				{
					byte tmp = value;
					// The value is clamped to at most 32, the same as PLinkOrder. For example, 33
					// is stored as 32.
					if (tmp > 32)
					{
						tmp = 32;
					}
					if (tmp < 0)
					{
						tmp = 0;
					}
					if (IsValidOnlinePLinkOrder(tmp))
					{
						_OnlinePLinkOrder = tmp; 
					}
					OnPropertyChanged("OnlinePLinkOrder");
				}
			}		
		}
		/// <summary>
		/// Version will hold a version number in the form of 0xAABBCCDD which will be the string version of 'AA.BB.CC.DD'		
		/// </summary>
		public virtual string Version 
		{
			get { return _Version; }		
			set 
			{ 
				if (value != _Version)
				{
					string tmp = value;
					if (IsValidVersion(tmp))
					{
						_Version = tmp; 
					}
					OnPropertyChanged("Version");
				}
			}		
		}
		/// <summary>
		/// Property to hold the LocationID data member.
		/// </summary>
		public CLocationID LocationID
		{
			get { return _LocationID;}
			set { _LocationID = value; OnPropertyChanged("LocationID");}
		}
		/// <summary>
		/// Array CBluetoothReceive
		/// The array keeps its size; the given values are copied into a new array of the same length.
		/// </summary>
		public CBluetoothReceive[] BluetoothReceive
		{
			get { return _BluetoothReceive; }
			set
			{
				if (value == null)
				{
					return;
				}
				// The new array takes the length of the array already held, not the length of
				// value. For example, if 2 slots are held and one element is given, slot 1 ends up
				// null.
				_BluetoothReceive = new CBluetoothReceive[_BluetoothReceive.Length];
				value.CopyTo(_BluetoothReceive, 0);
				OnPropertyChanged("BluetoothReceive");
			}
		}

		/// <summary>
		/// Property to hold the BluetoothTransmit data member.
		/// </summary>
		public CBluetoothTransmit BluetoothTransmit
		{
			get { return _BluetoothTransmit;}
			set { _BluetoothTransmit = value; OnPropertyChanged("BluetoothTransmit");}
		}

		#endregion
		// This region defines constants for this class, which hold the default values and min-max values of the properties.
		// The min max values can be used in other classes to help create more bulletproof code.
		#region "PropertyConstants"
		/// <summary>
		/// Property to hold the "Name" data member maximum value.
		/// </summary>
		public static uint NameMax
		{
			get{ return 64;}
		}
		/// <summary>
		/// Property to hold the "Name" data member minimum value.
		/// </summary>
		public static uint NameMin
		{
			get{ return 0;}
		}
		/// <summary>
		/// Property to hold the "Name" data member default value.
		/// </summary>
		public static new string NameDefault
		{
			get{ return "";}
		}
		/// <summary>
		/// Property to hold the "Name" data member increment value.
		/// </summary>
		public static uint NameIncrement
		{
			get{ return 1;}
		}
		/// <summary>
		/// Property to hold the "Name" data member description value.
		/// </summary>
		public static string NameDescription
		{
			get{ return "Name is the user defined name that will be given to an object.";}
		}
		/// <summary>
		/// Property to hold the "Name" data member precision value.
		/// </summary>
		public static new byte NamePrecision
		{
			get{ return 1;}
		}
		/// <summary>
		/// Property to hold the "Name" data member array size value.
		/// </summary>
		public static uint NameArrayCount
		{
			get{ return 0;}
		}
		/// <summary>
		/// Property to hold the "Name" data member property ID value.
		/// </summary>
		public static uint NamePropertyID
		{
			get{ return 0;}
		}
		/// <summary>
		/// Property to hold the "Name" data member read only value.
		/// </summary>
		public static new bool NameReadOnly
		{
			get{ return false;}
		}
		/// <summary>
		/// Property to hold the "SerialNumber" data member maximum value.
		/// </summary>
		public static uint SerialNumberMax
		{
			get{ return 20;}
		}
		/// <summary>
		/// Property to hold the "SerialNumber" data member minimum value.
		/// </summary>
		public static uint SerialNumberMin
		{
			get{ return 0;}
		}
		/// <summary>
		/// Property to hold the "SerialNumber" data member default value.
		/// </summary>
		public static string SerialNumberDefault
		{
			get{ return "";}
		}
		/// <summary>
		/// Property to hold the "SerialNumber" data member increment value.
		/// </summary>
		public static uint SerialNumberIncrement
		{
			get{ return 1;}
		}
		/// <summary>
		/// Property to hold the "SerialNumber" data member description value.
		/// </summary>
		public static string SerialNumberDescription
		{
			get{ return "SerialNumber returns the serial number of the object.";}
		}
		/// <summary>
		/// Property to hold the "SerialNumber" data member precision value.
		/// </summary>
		public static byte SerialNumberPrecision
		{
			get{ return 1;}
		}
		/// <summary>
		/// Property to hold the "SerialNumber" data member array size value.
		/// </summary>
		public static uint SerialNumberArrayCount
		{
			get{ return 0;}
		}
		/// <summary>
		/// Property to hold the "SerialNumber" data member property ID value.
		/// </summary>
		public static uint SerialNumberPropertyID
		{
			get{ return 108;}
		}
		/// <summary>
		/// Property to hold the "SerialNumber" data member read only value.
		/// </summary>
		public static new bool SerialNumberReadOnly
		{
			get{ return true;}
		}
		/// <summary>
		/// Property to hold the "MacAddress" data member maximum value.
		/// </summary>
		public static uint MacAddressMax
		{
			get{ return 20;}
		}
		/// <summary>
		/// Property to hold the "MacAddress" data member minimum value.
		/// </summary>
		public static uint MacAddressMin
		{
			get{ return 0;}
		}
		/// <summary>
		/// Property to hold the "MacAddress" data member default value.
		/// </summary>
		public static string MacAddressDefault
		{
			get{ return "";}
		}
		/// <summary>
		/// Property to hold the "MacAddress" data member increment value.
		/// </summary>
		public static uint MacAddressIncrement
		{
			get{ return 1;}
		}
		/// <summary>
		/// Property to hold the "MacAddress" data member description value.
		/// </summary>
		public static string MacAddressDescription
		{
			get{ return "MacAddress will hold the Mac address of the ethernet port of the device.";}
		}
		/// <summary>
		/// Property to hold the "MacAddress" data member precision value.
		/// </summary>
		public static byte MacAddressPrecision
		{
			get{ return 1;}
		}
		/// <summary>
		/// Property to hold the "MacAddress" data member array size value.
		/// </summary>
		public static uint MacAddressArrayCount
		{
			get{ return 0;}
		}
		/// <summary>
		/// Property to hold the "MacAddress" data member property ID value.
		/// </summary>
		public static uint MacAddressPropertyID
		{
			get{ return 118;}
		}
		/// <summary>
		/// Property to hold the "MacAddress" data member read only value.
		/// </summary>
		public static new bool MacAddressReadOnly
		{
			get{ return false;}
		}
		/// <summary>
		/// Property to hold the "PLinkOrder" data member maximum value.
		/// </summary>
		public static byte PLinkOrderMax
		{
			get{ return 32;}
		}
		/// <summary>
		/// Property to hold the "PLinkOrder" data member minimum value.
		/// </summary>
		public static byte PLinkOrderMin
		{
			get{ return 0;}
		}
		/// <summary>
		/// Property to hold the "PLinkOrder" data member default value.
		/// </summary>
		public static byte PLinkOrderDefault
		{
			get{ return 0;}
		}
		/// <summary>
		/// Property to hold the "PLinkOrder" data member increment value.
		/// </summary>
		public static byte PLinkOrderIncrement
		{
			get{ return 1;}
		}
		/// <summary>
		/// Property to hold the "PLinkOrder" data member description value.
		/// </summary>
		public static string PLinkOrderDescription
		{
			get{ return "Physical index of the plink device (connection index)";}
		}
		/// <summary>
		/// Property to hold the "PLinkOrder" data member precision value.
		/// </summary>
		public static byte PLinkOrderPrecision
		{
			get{ return 1;}
		}
		/// <summary>
		/// Property to hold the "PLinkOrder" data member array size value.
		/// </summary>
		public static uint PLinkOrderArrayCount
		{
			get{ return 0;}
		}
		/// <summary>
		/// Property to hold the "PLinkOrder" data member property ID value.
		/// </summary>
		public static uint PLinkOrderPropertyID
		{
			get{ return 238;}
		}
		/// <summary>
		/// Property to hold the "PLinkOrder" data member read only value.
		/// </summary>
		public static new bool PLinkOrderReadOnly
		{
			get{ return false;}
		}
		/// <summary>
		/// Property to hold the "LocateTimeout" data member maximum value.
		/// </summary>
		public static uint LocateTimeoutMax
		{
			get{ return 60;}
		}
		/// <summary>
		/// Property to hold the "LocateTimeout" data member minimum value.
		/// </summary>
		public static uint LocateTimeoutMin
		{
			get{ return 1;}
		}
		/// <summary>
		/// Property to hold the "LocateTimeout" data member default value.
		/// </summary>
		public static uint LocateTimeoutDefault
		{
			get{ return 30;}
		}
		/// <summary>
		/// Property to hold the "LocateTimeout" data member increment value.
		/// </summary>
		public static uint LocateTimeoutIncrement
		{
			get{ return 1;}
		}
		/// <summary>
		/// Property to hold the "LocateTimeout" data member description value.
		/// </summary>
		public static string LocateTimeoutDescription
		{
			get{ return "Property for the Locate command time out";}
		}
		/// <summary>
		/// Property to hold the "LocateTimeout" data member precision value.
		/// </summary>
		public static byte LocateTimeoutPrecision
		{
			get{ return 1;}
		}
		/// <summary>
		/// Property to hold the "LocateTimeout" data member array size value.
		/// </summary>
		public static uint LocateTimeoutArrayCount
		{
			get{ return 0;}
		}
		/// <summary>
		/// Property to hold the "LocateTimeout" data member property ID value.
		/// </summary>
		public static uint LocateTimeoutPropertyID
		{
			get{ return 258;}
		}
		/// <summary>
		/// Property to hold the "LocateTimeout" data member read only value.
		/// </summary>
		public static new bool LocateTimeoutReadOnly
		{
			get{ return false;}
		}
		/// <summary>
		/// Property to hold the "OutOfRangeTimeout" data member maximum value.
		/// </summary>
		public static ushort OutOfRangeTimeoutMax
		{
			get{ return 3600;}
		}
		/// <summary>
		/// Property to hold the "OutOfRangeTimeout" data member minimum value.
		/// </summary>
		public static ushort OutOfRangeTimeoutMin
		{
			get{ return 1;}
		}
		/// <summary>
		/// Property to hold the "OutOfRangeTimeout" data member default value.
		/// </summary>
		public static ushort OutOfRangeTimeoutDefault
		{
			get{ return 60;}
		}
		/// <summary>
		/// Property to hold the "OutOfRangeTimeout" data member increment value.
		/// </summary>
		public static ushort OutOfRangeTimeoutIncrement
		{
			get{ return 1;}
		}
		/// <summary>
		/// Property to hold the "OutOfRangeTimeout" data member description value.
		/// </summary>
		public static string OutOfRangeTimeoutDescription
		{
			get{ return "OutOfRangeTimeout will hold the timeout for when the device goes out of range";}
		}
		/// <summary>
		/// Property to hold the "OutOfRangeTimeout" data member precision value.
		/// </summary>
		public static byte OutOfRangeTimeoutPrecision
		{
			get{ return 1;}
		}
		/// <summary>
		/// Property to hold the "OutOfRangeTimeout" data member array size value.
		/// </summary>
		public static uint OutOfRangeTimeoutArrayCount
		{
			get{ return 0;}
		}
		/// <summary>
		/// Property to hold the "OutOfRangeTimeout" data member property ID value.
		/// </summary>
		public static uint OutOfRangeTimeoutPropertyID
		{
			get{ return 283;}
		}
		/// <summary>
		/// Property to hold the "OutOfRangeTimeout" data member read only value.
		/// </summary>
		public static new bool OutOfRangeTimeoutReadOnly
		{
			get{ return false;}
		}
		/// <summary>
		/// Property to hold the "NoAudioTimeout" data member maximum value.
		/// </summary>
		public static ushort NoAudioTimeoutMax
		{
			get{ return 3600;}
		}
		/// <summary>
		/// Property to hold the "NoAudioTimeout" data member minimum value.
		/// </summary>
		public static ushort NoAudioTimeoutMin
		{
			get{ return 1;}
		}
		/// <summary>
		/// Property to hold the "NoAudioTimeout" data member default value.
		/// </summary>
		public static ushort NoAudioTimeoutDefault
		{
			get{ return 900;}
		}
		/// <summary>
		/// Property to hold the "NoAudioTimeout" data member increment value.
		/// </summary>
		public static ushort NoAudioTimeoutIncrement
		{
			get{ return 1;}
		}
		/// <summary>
		/// Property to hold the "NoAudioTimeout" data member description value.
		/// </summary>
		public static string NoAudioTimeoutDescription
		{
			get{ return "NoAudioTimeout will hold the timeout when there is no audio";}
		}
		/// <summary>
		/// Property to hold the "NoAudioTimeout" data member precision value.
		/// </summary>
		public static byte NoAudioTimeoutPrecision
		{
			get{ return 1;}
		}
		/// <summary>
		/// Property to hold the "NoAudioTimeout" data member array size value.
		/// </summary>
		public static uint NoAudioTimeoutArrayCount
		{
			get{ return 0;}
		}
		/// <summary>
		/// Property to hold the "NoAudioTimeout" data member property ID value.
		/// </summary>
		public static uint NoAudioTimeoutPropertyID
		{
			get{ return 284;}
		}
		/// <summary>
		/// Property to hold the "NoAudioTimeout" data member read only value.
		/// </summary>
		public static new bool NoAudioTimeoutReadOnly
		{
			get{ return false;}
		}
		/// <summary>
		/// Property to hold the "OutOfRangeEnable" data member maximum value.
		/// </summary>
		public static bool OutOfRangeEnableMax
		{
			get{ return true;}
		}
		/// <summary>
		/// Property to hold the "OutOfRangeEnable" data member minimum value.
		/// </summary>
		public static bool OutOfRangeEnableMin
		{
			get{ return false;}
		}
		/// <summary>
		/// Property to hold the "OutOfRangeEnable" data member default value.
		/// </summary>
		public static bool OutOfRangeEnableDefault
		{
			get{ return false;}
		}
		/// <summary>
		/// Property to hold the "OutOfRangeEnable" data member increment value.
		/// </summary>
		public static bool OutOfRangeEnableIncrement
		{
			get{ return true;}
		}
		/// <summary>
		/// Property to hold the "OutOfRangeEnable" data member description value.
		/// </summary>
		public static string OutOfRangeEnableDescription
		{
			get{ return "OutOfRangeEnable will state whether or not to use the out of range timeout.";}
		}
		/// <summary>
		/// Property to hold the "OutOfRangeEnable" data member precision value.
		/// </summary>
		public static byte OutOfRangeEnablePrecision
		{
			get{ return 1;}
		}
		/// <summary>
		/// Property to hold the "OutOfRangeEnable" data member array size value.
		/// </summary>
		public static uint OutOfRangeEnableArrayCount
		{
			get{ return 0;}
		}
		/// <summary>
		/// Property to hold the "OutOfRangeEnable" data member property ID value.
		/// </summary>
		public static uint OutOfRangeEnablePropertyID
		{
			get{ return 285;}
		}
		/// <summary>
		/// Property to hold the "OutOfRangeEnable" data member read only value.
		/// </summary>
		public static new bool OutOfRangeEnableReadOnly
		{
			get{ return false;}
		}
		/// <summary>
		/// Property to hold the "NoAudioEnable" data member maximum value.
		/// </summary>
		public static bool NoAudioEnableMax
		{
			get{ return true;}
		}
		/// <summary>
		/// Property to hold the "NoAudioEnable" data member minimum value.
		/// </summary>
		public static bool NoAudioEnableMin
		{
			get{ return false;}
		}
		/// <summary>
		/// Property to hold the "NoAudioEnable" data member default value.
		/// </summary>
		public static bool NoAudioEnableDefault
		{
			get{ return false;}
		}
		/// <summary>
		/// Property to hold the "NoAudioEnable" data member increment value.
		/// </summary>
		public static bool NoAudioEnableIncrement
		{
			get{ return true;}
		}
		/// <summary>
		/// Property to hold the "NoAudioEnable" data member description value.
		/// </summary>
		public static string NoAudioEnableDescription
		{
			get{ return "NoAudioEnable will state whether or not to use the no audio timeout.";}
		}
		/// <summary>
		/// Property to hold the "NoAudioEnable" data member precision value.
		/// </summary>
		public static byte NoAudioEnablePrecision
		{
			get{ return 1;}
		}
		/// <summary>
		/// Property to hold the "NoAudioEnable" data member array size value.
		/// </summary>
		public static uint NoAudioEnableArrayCount
		{
			get{ return 0;}
		}
		/// <summary>
		/// Property to hold the "NoAudioEnable" data member property ID value.
		/// </summary>
		public static uint NoAudioEnablePropertyID
		{
			get{ return 286;}
		}
		/// <summary>
		/// Property to hold the "NoAudioEnable" data member read only value.
		/// </summary>
		public static new bool NoAudioEnableReadOnly
		{
			get{ return false;}
		}
		/// <summary>
		/// Property to hold the "Disable" data member maximum value.
		/// </summary>
		public static bool DisableMax
		{
			get{ return true;}
		}
		/// <summary>
		/// Property to hold the "Disable" data member minimum value.
		/// </summary>
		public static bool DisableMin
		{
			get{ return false;}
		}
		/// <summary>
		/// Property to hold the "Disable" data member default value.
		/// </summary>
		public static bool DisableDefault
		{
			get{ return false;}
		}
		/// <summary>
		/// Property to hold the "Disable" data member increment value.
		/// </summary>
		public static bool DisableIncrement
		{
			get{ return true;}
		}
		/// <summary>
		/// Property to hold the "Disable" data member description value.
		/// </summary>
		public static string DisableDescription
		{
			get{ return "Disable is true when the item should be disabled, false otherwise.";}
		}
		/// <summary>
		/// Property to hold the "Disable" data member precision value.
		/// </summary>
		public static byte DisablePrecision
		{
			get{ return 1;}
		}
		/// <summary>
		/// Property to hold the "Disable" data member array size value.
		/// </summary>
		public static uint DisableArrayCount
		{
			get{ return 0;}
		}
		/// <summary>
		/// Property to hold the "Disable" data member property ID value.
		/// </summary>
		public static uint DisablePropertyID
		{
			get{ return 287;}
		}
		/// <summary>
		/// Property to hold the "Disable" data member read only value.
		/// </summary>
		public static new bool DisableReadOnly
		{
			get{ return false;}
		}
		/// <summary>
		/// Property to hold the "PairName" data member maximum value.
		/// </summary>
		public static uint PairNameMax
		{
			get{ return 256;}
		}
		/// <summary>
		/// Property to hold the "PairName" data member minimum value.
		/// </summary>
		public static uint PairNameMin
		{
			get{ return 0;}
		}
		/// <summary>
		/// Property to hold the "PairName" data member default value.
		/// </summary>
		public static string PairNameDefault
		{
			get{ return "";}
		}
		/// <summary>
		/// Property to hold the "PairName" data member increment value.
		/// </summary>
		public static uint PairNameIncrement
		{
			get{ return 1;}
		}
		/// <summary>
		/// Property to hold the "PairName" data member description value.
		/// </summary>
		public static string PairNameDescription
		{
			get{ return "PairName is the user defined name that will be used for people to pair with the device.";}
		}
		/// <summary>
		/// Property to hold the "PairName" data member precision value.
		/// </summary>
		public static byte PairNamePrecision
		{
			get{ return 1;}
		}
		/// <summary>
		/// Property to hold the "PairName" data member array size value.
		/// </summary>
		public static uint PairNameArrayCount
		{
			get{ return 0;}
		}
		/// <summary>
		/// Property to hold the "PairName" data member property ID value.
		/// </summary>
		public static uint PairNamePropertyID
		{
			get{ return 384;}
		}
		/// <summary>
		/// Property to hold the "PairName" data member read only value.
		/// </summary>
		public static new bool PairNameReadOnly
		{
			get{ return false;}
		}
		/// <summary>
		/// Property to hold the "PairedDeviceName" data member maximum value.
		/// </summary>
		public static uint PairedDeviceNameMax
		{
			get{ return 256;}
		}
		/// <summary>
		/// Property to hold the "PairedDeviceName" data member minimum value.
		/// </summary>
		public static uint PairedDeviceNameMin
		{
			get{ return 0;}
		}
		/// <summary>
		/// Property to hold the "PairedDeviceName" data member default value.
		/// </summary>
		public static string PairedDeviceNameDefault
		{
			get{ return "";}
		}
		/// <summary>
		/// Property to hold the "PairedDeviceName" data member increment value.
		/// </summary>
		public static uint PairedDeviceNameIncrement
		{
			get{ return 1;}
		}
		/// <summary>
		/// Property to hold the "PairedDeviceName" data member description value.
		/// </summary>
		public static string PairedDeviceNameDescription
		{
			get{ return "PairedDeviceName is the name of the device that is paired with the bluetooth device.";}
		}
		/// <summary>
		/// Property to hold the "PairedDeviceName" data member precision value.
		/// </summary>
		public static byte PairedDeviceNamePrecision
		{
			get{ return 1;}
		}
		/// <summary>
		/// Property to hold the "PairedDeviceName" data member array size value.
		/// </summary>
		public static uint PairedDeviceNameArrayCount
		{
			get{ return 0;}
		}
		/// <summary>
		/// Property to hold the "PairedDeviceName" data member property ID value.
		/// </summary>
		public static uint PairedDeviceNamePropertyID
		{
			get{ return 385;}
		}
		/// <summary>
		/// Property to hold the "PairedDeviceName" data member read only value.
		/// </summary>
		public static new bool PairedDeviceNameReadOnly
		{
			get{ return false;}
		}
		/// <summary>
		/// Property to hold the "OnlinePLinkOrder" data member maximum value.
		/// </summary>
		public static byte OnlinePLinkOrderMax
		{
			get{ return 32;}
		}
		/// <summary>
		/// Property to hold the "OnlinePLinkOrder" data member minimum value.
		/// </summary>
		public static byte OnlinePLinkOrderMin
		{
			get{ return 0;}
		}
		/// <summary>
		/// Property to hold the "OnlinePLinkOrder" data member default value.
		/// </summary>
		public static byte OnlinePLinkOrderDefault
		{
			get{ return 0;}
		}
		/// <summary>
		/// Property to hold the "OnlinePLinkOrder" data member increment value.
		/// </summary>
		public static byte OnlinePLinkOrderIncrement
		{
			get{ return 1;}
		}
		/// <summary>
		/// Property to hold the "OnlinePLinkOrder" data member description value.
		/// </summary>
		public static string OnlinePLinkOrderDescription
		{
			get{ return "The index of the Plink device in the chain";}
		}
		/// <summary>
		/// Property to hold the "OnlinePLinkOrder" data member precision value.
		/// </summary>
		public static byte OnlinePLinkOrderPrecision
		{
			get{ return 1;}
		}
		/// <summary>
		/// Property to hold the "OnlinePLinkOrder" data member array size value.
		/// </summary>
		public static uint OnlinePLinkOrderArrayCount
		{
			get{ return 0;}
		}
		/// <summary>
		/// Property to hold the "OnlinePLinkOrder" data member property ID value.
		/// </summary>
		public static uint OnlinePLinkOrderPropertyID
		{
			get{ return 460;}
		}
		/// <summary>
		/// Property to hold the "OnlinePLinkOrder" data member read only value.
		/// </summary>
		public static new bool OnlinePLinkOrderReadOnly
		{
			get{ return false;}
		}
		/// <summary>
		/// Property to hold the "Version" data member maximum value.
		/// </summary>
		public static uint VersionMax
		{
			get{ return 20;}
		}
		/// <summary>
		/// Property to hold the "Version" data member minimum value.
		/// </summary>
		public static uint VersionMin
		{
			get{ return 0;}
		}
		/// <summary>
		/// Property to hold the "Version" data member default value.
		/// </summary>
		public static string VersionDefault
		{
			get{ return "";}
		}
		/// <summary>
		/// Property to hold the "Version" data member increment value.
		/// </summary>
		public static uint VersionIncrement
		{
			get{ return 1;}
		}
		/// <summary>
		/// Property to hold the "Version" data member description value.
		/// </summary>
		public static string VersionDescription
		{
			get{ return "Version will hold a version number in the form of 0xAABBCCDD which will be the string version of 'AA.BB.CC.DD'";}
		}
		/// <summary>
		/// Property to hold the "Version" data member precision value.
		/// </summary>
		public static byte VersionPrecision
		{
			get{ return 1;}
		}
		/// <summary>
		/// Property to hold the "Version" data member array size value.
		/// </summary>
		public static uint VersionArrayCount
		{
			get{ return 0;}
		}
		/// <summary>
		/// Property to hold the "Version" data member property ID value.
		/// </summary>
		public static uint VersionPropertyID
		{
			get{ return 166;}
		}
		/// <summary>
		/// Property to hold the "Version" data member read only value.
		/// </summary>
		public static new bool VersionReadOnly
		{
			get{ return false;}
		}
        #endregion

        // This region allows for class manipulation and handling of messages and object identification.
        #region "Methods"

        #region "Overridden"
        /// <summary>
        /// Sets default values for all members of the object.
        /// </summary>
        public override void SetDefaultValues()
		{
			// The base defaults are set first, and then each field is set through its setter. A
			// setter raises a change event only when the value actually changes.
			base.SetDefaultValues();
			Name = "";
			SerialNumber = "";
			MacAddress = "";
			PLinkOrder = 0;
			// The defaults are LocateTimeout 30, OutOfRangeTimeout 60 and NoAudioTimeout 900. Each
			// lies inside its clamp range, so the setter stores it as given.
			LocateTimeout = 30;
			OutOfRangeTimeout = 60;
			NoAudioTimeout = 900;
			OutOfRangeEnable = false;
			NoAudioEnable = false;
			Disable = false;
			PairName = "";
			PairedDeviceName = "";
			OnlinePLinkOrder = 0;
			Version = "";
			LocationID.SetDefaultValues();
			// A slot can be null after a short array assignment, so it is recreated before its
			// defaults are set.
			if (_BluetoothReceive[0] == null)
			{
				_BluetoothReceive[0] = new CBluetoothReceive();
			}
			_BluetoothReceive[0].SetDefaultValues();
			// ObjectIndex matches the array slot, and SetLocationNodes uses it to build each
			// receive's path node.
			_BluetoothReceive[0].ObjectIndex = 0;
			if (_BluetoothReceive[1] == null)
			{
				_BluetoothReceive[1] = new CBluetoothReceive();
			}
			_BluetoothReceive[1].SetDefaultValues();
			_BluetoothReceive[1].ObjectIndex = 1;
			BluetoothTransmit.SetDefaultValues();
		}
		/// <summary>
		/// Set the local object's data values to equal the values that exist in obj.
		/// </summary>
		/// <param name="obj">The object to copy the values from.</param>
		public override void SetValues(CBaseObject obj)
		{
			if (obj == null)
			{
				return;
			}
			// A null source or one of a different type leaves this object untouched, and no
			// exception is thrown.
			CBluetoothDeviceProps src = obj as CBluetoothDeviceProps;
			if (src == null)
			{
				return;
			}

			// The values pass through the property setters, so they are clamped and validated here
			// just as if they had been set directly.
			base.SetValues(src);
			Name = src.Name;
			SerialNumber = src.SerialNumber;
			MacAddress = src.MacAddress;
			PLinkOrder = src.PLinkOrder;
			LocateTimeout = src.LocateTimeout;
			OutOfRangeTimeout = src.OutOfRangeTimeout;
			NoAudioTimeout = src.NoAudioTimeout;
			OutOfRangeEnable = src.OutOfRangeEnable;
			NoAudioEnable = src.NoAudioEnable;
			Disable = src.Disable;
			PairName = src.PairName;
			PairedDeviceName = src.PairedDeviceName;
			OnlinePLinkOrder = src.OnlinePLinkOrder;
			Version = src.Version;
			LocationID.SetValues(src.LocationID);
			// This copies into the existing receive objects rather than replacing them, so outside
			// references to them stay valid.
			BluetoothReceive[0].SetValues(src.BluetoothReceive[0]);
			BluetoothReceive[1].SetValues(src.BluetoothReceive[1]);
			BluetoothTransmit.SetValues(src.BluetoothTransmit);
		}
		/// <summary>
		/// Method to see if two objects are equal by using the 'Equals' method.
		/// </summary>
		/// <param name="other">the object to compare against to see if the objects are equal.</param>
		/// <returns>true if equal, false otherwise.</returns>
		public override bool Equals(object other)
		{
			CBluetoothDeviceProps castedObj = other as CBluetoothDeviceProps;
			if (castedObj == null)
			{
				return false;
			}
			// The base state is compared first. Only after that do the fields of this class and
			// then the children decide the result.
			if (base.Equals(other) == false) { return false; };
			if (Name != castedObj.Name) { return false; };
			if (SerialNumber != castedObj.SerialNumber) { return false; };
			if (MacAddress != castedObj.MacAddress) { return false; };
			if (PLinkOrder != castedObj.PLinkOrder) { return false; };
			if (LocateTimeout != castedObj.LocateTimeout) { return false; };
			if (OutOfRangeTimeout != castedObj.OutOfRangeTimeout) { return false; };
			if (NoAudioTimeout != castedObj.NoAudioTimeout) { return false; };
			if (OutOfRangeEnable != castedObj.OutOfRangeEnable) { return false; };
			if (NoAudioEnable != castedObj.NoAudioEnable) { return false; };
			if (Disable != castedObj.Disable) { return false; };
			if (PairName != castedObj.PairName) { return false; };
			if (PairedDeviceName != castedObj.PairedDeviceName) { return false; };
			if (OnlinePLinkOrder != castedObj.OnlinePLinkOrder) { return false; };
			if (Version != castedObj.Version) { return false; };
			// The children are compared by value through their own Equals, not by reference.
			if (LocationID.Equals(castedObj.LocationID) == false) { return false; };
			if (BluetoothReceive[0].Equals(castedObj.BluetoothReceive[0]) == false) { return false; };
			if (BluetoothReceive[1].Equals(castedObj.BluetoothReceive[1]) == false) { return false; };
			if (BluetoothTransmit.Equals(castedObj.BluetoothTransmit) == false) { return false; };
			return true;
		}
		/// <summary>
		/// Returns the hash code of the base object.
		/// </summary>
		/// <returns>The hash code.</returns>
		public override int GetHashCode()
		{
			return base.GetHashCode();
		}
		/// <summary>
		/// Method to check to see if the data members are valid within their constricted ranges.
		/// </summary>
		/// <returns>true if valid, false otherwise.</returns>
		public override bool IsValid()
		{

			return (base.IsValid() 
				|| IsValidName(Name) 
				|| IsValidSerialNumber(SerialNumber) 
				|| IsValidMacAddress(MacAddress) 
				|| IsValidPLinkOrder(PLinkOrder) 
				|| IsValidLocateTimeout(LocateTimeout) 
				|| IsValidOutOfRangeTimeout(OutOfRangeTimeout) 
				|| IsValidNoAudioTimeout(NoAudioTimeout) 
				|| IsValidOutOfRangeEnable(OutOfRangeEnable) 
				|| IsValidNoAudioEnable(NoAudioEnable) 
				|| IsValidDisable(Disable) 
				|| IsValidPairName(PairName) 
				|| IsValidPairedDeviceName(PairedDeviceName) 
				|| IsValidOnlinePLinkOrder(OnlinePLinkOrder) 
				|| IsValidVersion(Version));
		}
		
		/// <summary>
		/// Method to set the LocationID nodes on all children that have one. This will then recursively call itself
		/// on all child locations that have children.
		/// </summary>
		/// <param name="nodes">The node list to set on this object and all children.</param>
		/// <param name="addNode">whether or not we should add nodeType to this object instead of just setting it.</param>
		public virtual void SetLocationNodes(CIDNode[] nodes, bool addNode= true)
		{
			if (nodes == null)
			{
				return;
			}
			if (addNode == true)
			{
				// Create our node.
				CIDNode bluetoothDeviceNode = new CIDNode();
				// Set our ObjectID and type
				bluetoothDeviceNode.ObjectID = ObjectIndex;
				// The node added for this object is typed as BluetoothDeviceProps and carries
				// ObjectIndex. Together these form the last step of the path that GetObject
				// matches against.
				bluetoothDeviceNode.Type = (uint)Constants.EDataType.BluetoothDeviceProps;
				// Allocate an array that is one bigger.
				CIDNode[] newNodeList = new CIDNode[nodes.Length + 1];	
				// Copy over the other nodes.
				for (int index = 0; index < nodes.Length; index++)
				{
					// This copies the parent path. For example, a 2-node path becomes a 3-node
					// path with our node at the end, and the children then extend that same path.
					newNodeList[index] = nodes[index];
				}
				// Last item in the list is our node.
				newNodeList[newNodeList.Length - 1] = bluetoothDeviceNode;
				// Set our LocationID's node list to this.
				LocationID.IDNode = newNodeList;
			}			
			// Set on any other children below us.
			for (int index = 0; index < _BluetoothReceive.Length; index++)
			{
				// The children are given our freshly built path. This must run after the
				// LocationID assignment above, or they would extend the stale path.
				BluetoothReceive[index].SetLocationNodes(LocationID.IDNode, true);
			}
			BluetoothTransmit.SetLocationNodes(LocationID.IDNode, true);
		}

		/// <summary>
		/// This method will search itself for the object corresponding to the location id. If the locationID
		/// is for itself, 'this' will be returned. If no object is found, then null will be returned from this method.
		/// </summary>
		/// <param name="locationid">CLocationID to search for</param>
		/// <returns>CBaseObject if found, null if not found.</returns>
		public override CBaseObject GetObject(CLocationID locationid)
		{
			CBaseObject baseObject = null;
			if (locationid == null)
			{
				return baseObject;
			}
			
			CLocationID currentLocationID = LocationID;
			// If our node count is <= the request, then we can start searching.
			if (currentLocationID.IDNode.Length <= locationid.IDNode.Length)
			{
				// This is a prefix match. Our node path must be the leading part of the requested
				// path. For example, if we hold [A,B] and the request is [A,B,C], the two compare
				// equal for two nodes, and the search then goes on into the children.
				bool matchFound = true;
				// Only iterate based on how long our ID is.
				for (ushort index = 0; index < currentLocationID.IDNode.Length; index++)
				{
					// If they are not equal, then a match isn't possible
					if (currentLocationID.IDNode[index].Equals(locationid.IDNode[index]) == false)
					{
						matchFound = false;
						break;
					}
				}
				// If we found a match then
				if (matchFound == true)
				{
					// See whether we exactly match or if one of our children
					// has what we are looking for.
					if (locationid.IDNode.Length > currentLocationID.IDNode.Length)
					{
						// We don't exactly match, so check the children to see if they match.
						baseObject = GetObjectFromChild(locationid);
					}
					else
					{
						// This object is an exact match.
						baseObject = this;
					}
				}
			}
			return baseObject;
		}	
		
		/// <summary>
		/// This method will set the values of the object corresponding to the location id, either this object
		/// or one of its children.
		/// </summary>
		/// <param name="locationid">CLocationID to search for</param>
		/// <param name="obj">The object to copy the values from.</param>
		/// <returns>true if the values were set, false otherwise.</returns>
		public override bool SetObject(CLocationID locationid, CBaseObject obj)
		{
			bool dataSet = false;
			if (locationid == null)
			{
				return false;
			}
			// An exact location match copies the whole source object into this one. Otherwise the
			// matching child, if one is found, receives the copy.
			if (LocationID.Equals(locationid) == true)
			{
				// SetValues ignores an obj that is not a CBluetoothDeviceProps, yet dataSet is
				// still reported as true.
				SetValues(obj);
				dataSet = true;
			}
			else
			{
				// Look at our children to see if they can set the value.
				CBaseObject currObj = GetObject(locationid);
				if (currObj != null)
				{
					currObj.SetValues(obj);
					dataSet = true;
				}
			}
			
			return dataSet;
		}
		/// <summary>
		/// This object holds no room objects, so nothing is set.
		/// </summary>
		/// <param name="roomlocationid">CLocationID to search for</param>
		/// <param name="obj">The object to copy the values from.</param>
		/// <returns>Always false.</returns>
		public override bool SetRoomObject(CLocationID roomlocationid, CBaseObject obj)
		{
			// This object holds no room objects directly, so the result is always false. A null ID
			// also returns false.
			bool dataSet = false;
			if (roomlocationid == null)
			{
				return false;
			}
			return dataSet;
		}	

		
		/// <summary>
		/// This method will get the value of the given property based off of the CLocationID passed in. If locationid is within
		/// our hierarchy, then the value will be retrieved, otherwise null will be returned from this method.
		/// </summary>
		/// <param name="locationid">CLocationID to match against to see which CBaseObject should get its value fetched.</param>
		/// <param name="propertyid"> PropertyID of the value to get from the object found above.</param>
		/// <returns> Object value found from the locationid and propertyid given. If no match was found a null is returned.</returns>
		public override object GetValue(CLocationID locationid, uint propertyid)
		{
			object retVal = null;
			// Try to get the object with this CLocationID
			dynamic obj = GetObject(locationid);
			// Only an exact match on this object reads our own fields. A child match is handed to
			// that child, and no match returns null.
			if (obj is CBluetoothDeviceProps)
			{
				switch (propertyid)
				{
					case 0: // NamePropertyID
					{
						retVal = Name;
						break;
					}
					case 108: // SerialNumberPropertyID
					{
						retVal = SerialNumber;
						break;
					}
					case 118: // MacAddressPropertyID
					{
						retVal = MacAddress;
						break;
					}
					case 238: // PLinkOrderPropertyID
					{
						retVal = PLinkOrder;
						break;
					}
					case 258: // LocateTimeoutPropertyID
					{
						retVal = LocateTimeout;
						break;
					}
					case 283: // OutOfRangeTimeoutPropertyID
					{
						retVal = OutOfRangeTimeout;
						break;
					}
					case 284: // NoAudioTimeoutPropertyID
					{
						retVal = NoAudioTimeout;
						break;
					}
					case 285: // OutOfRangeEnablePropertyID
					{
						retVal = OutOfRangeEnable;
						break;
					}
					case 286: // NoAudioEnablePropertyID
					{
						retVal = NoAudioEnable;
						break;
					}
					case 287: // DisablePropertyID
					{
						retVal = Disable;
						break;
					}
					case 384: // PairNamePropertyID
					{
						retVal = PairName;
						break;
					}
					case 385: // PairedDeviceNamePropertyID
					{
						retVal = PairedDeviceName;
						break;
					}
					case 460: // OnlinePLinkOrderPropertyID
					{
						retVal = OnlinePLinkOrder;
						break;
					}
					case 166: // VersionPropertyID
					{
						retVal = Version;
						break;
					}

					// An unknown property ID returns null here. The setters instead fall back to
					// the base class.
					default:
						break;
				}

			}
			else if (obj != null)
			{
				retVal = obj.GetValue(locationid, propertyid);
			}

			return retVal;
		}
		
		/// <summary>
		/// This method will get the value of the given property based off of the room CLocationID passed in. If the id is within
		/// our hierarchy, then the value will be retrieved, otherwise null will be returned from this method.
		/// </summary>
		/// <param name="roomlocationid">CLocationID to match against to see which CBaseObject should get its value fetched.</param>
		/// <param name="propertyid"> PropertyID of the value to get from the object found above.</param>
		/// <returns> Object value found from the locationid and propertyid given. If no match was found a null is returned.</returns>
		public override object GetRoomValue(CLocationID roomlocationid, uint propertyid)
		{
			object retVal = null;
			// Try to get the object with this CLocationID
			dynamic obj = GetRoomObject(roomlocationid);
			if (obj is CBluetoothDeviceProps)
			{
				switch (propertyid)
				{
					case 0: // NamePropertyID
					{
						retVal = Name;
						break;
					}
					case 108: // SerialNumberPropertyID
					{
						retVal = SerialNumber;
						break;
					}
					case 118: // MacAddressPropertyID
					{
						retVal = MacAddress;
						break;
					}
					case 238: // PLinkOrderPropertyID
					{
						retVal = PLinkOrder;
						break;
					}
					case 258: // LocateTimeoutPropertyID
					{
						retVal = LocateTimeout;
						break;
					}
					case 283: // OutOfRangeTimeoutPropertyID
					{
						retVal = OutOfRangeTimeout;
						break;
					}
					case 284: // NoAudioTimeoutPropertyID
					{
						retVal = NoAudioTimeout;
						break;
					}
					case 285: // OutOfRangeEnablePropertyID
					{
						retVal = OutOfRangeEnable;
						break;
					}
					case 286: // NoAudioEnablePropertyID
					{
						retVal = NoAudioEnable;
						break;
					}
					case 287: // DisablePropertyID
					{
						retVal = Disable;
						break;
					}
					case 384: // PairNamePropertyID
					{
						retVal = PairName;
						break;
					}
					case 385: // PairedDeviceNamePropertyID
					{
						retVal = PairedDeviceName;
						break;
					}
					case 460: // OnlinePLinkOrderPropertyID
					{
						retVal = OnlinePLinkOrder;
						break;
					}
					case 166: // VersionPropertyID
					{
						retVal = Version;
						break;
					}

					default:
						break;
				}
			}
			else if (obj != null)
			{
				retVal = obj.GetRoomValue(roomlocationid, propertyid);
			}

			return retVal;
		}	
		
		/// <summary>
		/// This method will get the value of the given property based off of the stack CLocationID passed in. If the id is within
		/// our hierarchy, then the value will be retrieved, otherwise null will be returned from this method.
		/// </summary>
		/// <param name="stacklocationid">CLocationID to match against to see which CBaseObject should get its value fetched.</param>
		/// <param name="propertyid"> PropertyID of the value to get from the object found above.</param>
		/// <returns> Object value found from the locationid and propertyid given. If no match was found a null is returned.</returns>
		public override object GetStackValue(CLocationID stacklocationid, uint propertyid)
		{
			object retVal = null;
			// Try to get the object with this CLocationID
			dynamic obj = GetStackObject(stacklocationid);
			if (obj is CBluetoothDeviceProps)
			{
				switch (propertyid)
				{
					case 0: // NamePropertyID
					{
						retVal = Name;
						break;
					}
					case 108: // SerialNumberPropertyID
					{
						retVal = SerialNumber;
						break;
					}
					case 118: // MacAddressPropertyID
					{
						retVal = MacAddress;
						break;
					}
					case 238: // PLinkOrderPropertyID
					{
						retVal = PLinkOrder;
						break;
					}
					case 258: // LocateTimeoutPropertyID
					{
						retVal = LocateTimeout;
						break;
					}
					case 283: // OutOfRangeTimeoutPropertyID
					{
						retVal = OutOfRangeTimeout;
						break;
					}
					case 284: // NoAudioTimeoutPropertyID
					{
						retVal = NoAudioTimeout;
						break;
					}
					case 285: // OutOfRangeEnablePropertyID
					{
						retVal = OutOfRangeEnable;
						break;
					}
					case 286: // NoAudioEnablePropertyID
					{
						retVal = NoAudioEnable;
						break;
					}
					case 287: // DisablePropertyID
					{
						retVal = Disable;
						break;
					}
					case 384: // PairNamePropertyID
					{
						retVal = PairName;
						break;
					}
					case 385: // PairedDeviceNamePropertyID
					{
						retVal = PairedDeviceName;
						break;
					}
					case 460: // OnlinePLinkOrderPropertyID
					{
						retVal = OnlinePLinkOrder;
						break;
					}
					case 166: // VersionPropertyID
					{
						retVal = Version;
						break;
					}

					default:
						break;
				}
			}
			else if (obj != null)
			{
				retVal = obj.GetStackValue(stacklocationid, propertyid);
			}

			return retVal;
		}
		
		/// <summary>
		/// This method will set the value of the given property based off of the CLocationID passed in, if locationid is within
		/// our hierarchy.
		/// </summary>
		/// <param name="locationid">CLocationID to match against to see which CBaseObject should get its value set.</param>
		/// <param name="propertyid"> PropertyID of the value to set on the object found above.</param>
		/// <param name="value">The value to set.</param>
		/// <returns>true if the value was set, false otherwise.</returns>
		public override bool SetValue(CLocationID locationid, uint propertyid, object value)
		{
			bool dataSet = false;
			// Try to get the object with this CLocationID
			dynamic obj = GetObject(locationid);
			if (obj is CBluetoothDeviceProps)
			{
				switch (propertyid)
				{
					case 0: // NamePropertyID
					{
						// Convert.ToString with a null value returns an empty string, so a null
						// here clears Name rather than being rejected.
						Name = Convert.ToString(value,new CultureInfo("en-US"));
						dataSet = true;
						break;
					}
					case 108: // SerialNumberPropertyID
					{
						SerialNumber = Convert.ToString(value,new CultureInfo("en-US"));
						dataSet = true;
						break;
					}
					case 118: // MacAddressPropertyID
					{
						MacAddress = Convert.ToString(value,new CultureInfo("en-US"));
						dataSet = true;
						break;
					}
					case 238: // PLinkOrderPropertyID
					{
						// Convert.ToByte throws OverflowException for values above 255, such as
						// 300, before the setter can clamp them to 32. Values from 33 to 255 are
						// clamped. The same holds for the UInt16 and UInt32 conversions below.
						PLinkOrder = Convert.ToByte(value,new CultureInfo("en-US"));
						dataSet = true;
						break;
					}
					case 258: // LocateTimeoutPropertyID
					{
						LocateTimeout = Convert.ToUInt32(value,new CultureInfo("en-US"));
						dataSet = true;
						break;
					}
					case 283: // OutOfRangeTimeoutPropertyID
					{
						OutOfRangeTimeout = Convert.ToUInt16(value,new CultureInfo("en-US"));
						dataSet = true;
						break;
					}
					case 284: // NoAudioTimeoutPropertyID
					{
						NoAudioTimeout = Convert.ToUInt16(value,new CultureInfo("en-US"));
						dataSet = true;
						break;
					}
					case 285: // OutOfRangeEnablePropertyID
					{
						OutOfRangeEnable = Convert.ToBoolean(value,new CultureInfo("en-US"));
						dataSet = true;
						break;
					}
					case 286: // NoAudioEnablePropertyID
					{
						NoAudioEnable = Convert.ToBoolean(value,new CultureInfo("en-US"));
						dataSet = true;
						break;
					}
					case 287: // DisablePropertyID
					{
						Disable = Convert.ToBoolean(value,new CultureInfo("en-US"));
						dataSet = true;
						break;
					}
					case 384: // PairNamePropertyID
					{
						PairName = Convert.ToString(value,new CultureInfo("en-US"));
						dataSet = true;
						break;
					}
					case 385: // PairedDeviceNamePropertyID
					{
						PairedDeviceName = Convert.ToString(value,new CultureInfo("en-US"));
						dataSet = true;
						break;
					}
					case 460: // OnlinePLinkOrderPropertyID
					{
						OnlinePLinkOrder = Convert.ToByte(value,new CultureInfo("en-US"));
						dataSet = true;
						break;
					}
					case 166: // VersionPropertyID
					{
						Version = Convert.ToString(value,new CultureInfo("en-US"));
						dataSet = true;
						break;
					}

					default:
						// An unknown property ID is passed to the base class, which decides
						// whether it handles the ID.
						dataSet = base.SetValue(locationid, propertyid, value);
						break;
				}
			}		
			else if (obj != null)
			{
				dataSet = obj.SetValue(locationid, propertyid, value);
			}	

			return dataSet;
		}

		/// <summary>
		/// This method will set the value of the given property based off of the room CLocationID passed in, if the id is within
		/// our hierarchy.
		/// </summary>
		/// <param name="roomlocationid">CLocationID to match against to see which CBaseObject should get its value set.</param>
		/// <param name="propertyid"> PropertyID of the value to set on the object found above.</param>
		/// <param name="value">The value to set.</param>
		/// <returns>true if the value was set, false otherwise.</returns>
		public override bool SetRoomValue(CLocationID roomlocationid, uint propertyid, object value)
		{
			bool dataSet = false;
			// Try to get the object with this CLocationID
			dynamic obj = GetRoomObject(roomlocationid);
			if (obj is CBluetoothDeviceProps)
			{
				switch (propertyid)
				{
					case 0: // NamePropertyID
					{
						Name = Convert.ToString(value,new CultureInfo("en-US"));
						dataSet = true;
						break;
					}
					case 108: // SerialNumberPropertyID
					{
						SerialNumber = Convert.ToString(value,new CultureInfo("en-US"));
						dataSet = true;
						break;
					}
					case 118: // MacAddressPropertyID
					{
						MacAddress = Convert.ToString(value,new CultureInfo("en-US"));
						dataSet = true;
						break;
					}
					case 238: // PLinkOrderPropertyID
					{
						PLinkOrder = Convert.ToByte(value,new CultureInfo("en-US"));
						dataSet = true;
						break;
					}
					case 258: // LocateTimeoutPropertyID
					{
						LocateTimeout = Convert.ToUInt32(value,new CultureInfo("en-US"));
						dataSet = true;
						break;
					}
					case 283: // OutOfRangeTimeoutPropertyID
					{
						OutOfRangeTimeout = Convert.ToUInt16(value,new CultureInfo("en-US"));
						dataSet = true;
						break;
					}
					case 284: // NoAudioTimeoutPropertyID
					{
						NoAudioTimeout = Convert.ToUInt16(value,new CultureInfo("en-US"));
						dataSet = true;
						break;
					}
					case 285: // OutOfRangeEnablePropertyID
					{
						OutOfRangeEnable = Convert.ToBoolean(value,new CultureInfo("en-US"));
						dataSet = true;
						break;
					}
					case 286: // NoAudioEnablePropertyID
					{
						NoAudioEnable = Convert.ToBoolean(value,new CultureInfo("en-US"));
						dataSet = true;
						break;
					}
					case 287: // DisablePropertyID
					{
						Disable = Convert.ToBoolean(value,new CultureInfo("en-US"));
						dataSet = true;
						break;
					}
					case 384: // PairNamePropertyID
					{
						PairName = Convert.ToString(value,new CultureInfo("en-US"));
						dataSet = true;
						break;
					}
					case 385: // PairedDeviceNamePropertyID
					{
						PairedDeviceName = Convert.ToString(value,new CultureInfo("en-US"));
						dataSet = true;
						break;
					}
					case 460: // OnlinePLinkOrderPropertyID
					{
						OnlinePLinkOrder = Convert.ToByte(value,new CultureInfo("en-US"));
						dataSet = true;
						break;
					}
					case 166: // VersionPropertyID
					{
						Version = Convert.ToString(value,new CultureInfo("en-US"));
						dataSet = true;
						break;
					}

					default:
						dataSet = base.SetRoomValue(roomlocationid, propertyid, value);
						break;
				}
			}		
			else if (obj != null)
			{
				dataSet = obj.SetRoomValue(roomlocationid, propertyid, value);
			}	

			return dataSet;
		}

		/// <summary>
		/// This method will set the value of the given property based off of the stack CLocationID passed in, if the id is within
		/// our hierarchy.
		/// </summary>
		/// <param name="stacklocationid">CLocationID to match against to see which CBaseObject should get its value set.</param>
		/// <param name="propertyid"> PropertyID of the value to set on the object found above.</param>
		/// <param name="value">The value to set.</param>
		/// <returns>true if the value was set, false otherwise.</returns>
		public override bool SetStackValue(CLocationID stacklocationid, uint propertyid, object value)
		{
			bool dataSet = false;
			// Try to get the object with this CLocationID
			dynamic obj = GetStackObject(stacklocationid);
			if (obj is CBluetoothDeviceProps)
			{
				switch (propertyid)
				{
					case 0: // NamePropertyID
					{
						Name = Convert.ToString(value,new CultureInfo("en-US"));
						dataSet = true;
						break;
					}
					case 108: // SerialNumberPropertyID
					{
						SerialNumber = Convert.ToString(value,new CultureInfo("en-US"));
						dataSet = true;
						break;
					}
					case 118: // MacAddressPropertyID
					{
						MacAddress = Convert.ToString(value,new CultureInfo("en-US"));
						dataSet = true;
						break;
					}
					case 238: // PLinkOrderPropertyID
					{
						PLinkOrder = Convert.ToByte(value,new CultureInfo("en-US"));
						dataSet = true;
						break;
					}
					case 258: // LocateTimeoutPropertyID
					{
						LocateTimeout = Convert.ToUInt32(value,new CultureInfo("en-US"));
						dataSet = true;
						break;
					}
					case 283: // OutOfRangeTimeoutPropertyID
					{
						OutOfRangeTimeout = Convert.ToUInt16(value,new CultureInfo("en-US"));
						dataSet = true;
						break;
					}
					case 284: // NoAudioTimeoutPropertyID
					{
						NoAudioTimeout = Convert.ToUInt16(value,new CultureInfo("en-US"));
						dataSet = true;
						break;
					}
					case 285: // OutOfRangeEnablePropertyID
					{
						OutOfRangeEnable = Convert.ToBoolean(value,new CultureInfo("en-US"));
						dataSet = true;
						break;
					}
					case 286: // NoAudioEnablePropertyID
					{
						NoAudioEnable = Convert.ToBoolean(value,new CultureInfo("en-US"));
						dataSet = true;
						break;
					}
					case 287: // DisablePropertyID
					{
						Disable = Convert.ToBoolean(value,new CultureInfo("en-US"));
						dataSet = true;
						break;
					}
					case 384: // PairNamePropertyID
					{
						PairName = Convert.ToString(value,new CultureInfo("en-US"));
						dataSet = true;
						break;
					}
					case 385: // PairedDeviceNamePropertyID
					{
						PairedDeviceName = Convert.ToString(value,new CultureInfo("en-US"));
						dataSet = true;
						break;
					}
					case 460: // OnlinePLinkOrderPropertyID
					{
						OnlinePLinkOrder = Convert.ToByte(value,new CultureInfo("en-US"));
						dataSet = true;
						break;
					}
					case 166: // VersionPropertyID
					{
						Version = Convert.ToString(value,new CultureInfo("en-US"));
						dataSet = true;
						break;
					}

					default:
						dataSet = base.SetStackValue(stacklocationid, propertyid, value);
						break;
				}
			}		
			else if (obj != null)
			{
				dataSet = obj.SetStackValue(stacklocationid, propertyid, value);
			}	

			return dataSet;
		}

		/// <summary>
		/// This method will clone the object that calls it and return the cloned item to the caller.
		/// </summary>
		/// <returns>CBaseObject that was created that is a copy of the one that called the method.</returns>
		public override CBaseObject Clone()
		{
			// The copy constructor copies the values into new child objects, so the clone does not
			// share its children with the source.
			return new CBluetoothDeviceProps(this);
		}

		/// <summary>
		/// This method will search the children for the object corresponding to the room location id.
		/// </summary>
		/// <param name="locationid">CLocationID to search for</param>
		/// <returns>CBaseObject if found, null if not found.</returns>
		public override CBaseObject GetRoomObject(CLocationID locationid)
		{
			CBaseObject baseObject = null;
			if (baseObject == null)
			{
				// The search order is receive 0, then receive 1, then transmit. The first child
				// that returns an object ends the search.
				for (int index = 0; index < _BluetoothReceive.Length; index++)
				{
					baseObject = BluetoothReceive[index].GetRoomObject(locationid);
					if (baseObject != null)
					{
						break;
					}
				}
			}
			if (baseObject == null)
			{
				baseObject = BluetoothTransmit.GetRoomObject(locationid);
			}
			return baseObject;
		}

		public override bool SetRoomObjectByParent(CLocationID parentlocationid, CBaseObject obj)
		{
			bool found = false;
			if (obj == null)
			{
				return false;
			}
			if (found == false)
			{
				// The object is given to the first child that accepts it, and the search stops
				// there.
				for (int index = 0; index < _BluetoothReceive.Length; index++)
				{
					found = BluetoothReceive[index].SetRoomObjectByParent(parentlocationid, obj);
					if (found == true)
					{
						break;
					}
				}
			}
			if (found == false)
			{
				found = BluetoothTransmit.SetRoomObjectByParent(parentlocationid, obj);
			}
			return found;
		}
		public override bool RemoveRoomObject(CLocationID parentlocationid, CLocationID rmlocationid)
		{
			LocationID.RemoveRoomObject(parentlocationid, rmlocationid);
			// The location's own room entry is removed first. The receive search then stops at the
			// first channel that reports a removal.
			for (int index = 0; index < _BluetoothReceive.Length; index++)
			{
				bool found = BluetoothReceive[index].RemoveRoomObject(parentlocationid, rmlocationid);
				if (found == true)
				{
					break;
				}
			}
			return BluetoothTransmit.RemoveRoomObject(parentlocationid, rmlocationid);
		}

		/// <summary>
		/// Method to set the set room location nodes on all children that have one. This will then recursively call itself
		/// on all child locations that have children.
		/// </summary>
		/// <param name="nodes">The node list to set on this object and all children.</param>
		/// <param name="addNode">whether or not we should add nodeType to this object instead of just setting it.</param>
		/// <param name="addParentNode">Some objects take on the node of its parent to keep a hierarchy, if this is true then we add the parent's nodes</param>
		public override void SetRoomLocationNodes(CIDNode[] nodes, bool addNode = true, bool addParentNode = false)
		{
			if (nodes == null)
			{
				return;
			}
			CIDNode[] tempNodes = nodes;
			if (addNode == true)
			{
				// Append our own last node.
				tempNodes = nodes.Append(LocationID.IDNode.Last()).ToArray();
			}
			for (int index = 0; index < _BluetoothReceive.Length; index++)
			{
				if (BluetoothReceive[index] != null)
				{
					// Receive channels get addParentNode set to true, while the transmit channel
					// below gets false. The two child types therefore build their room paths
					// differently.
					BluetoothReceive[index].SetRoomLocationNodes(tempNodes, true, true);
				}
			}
			BluetoothTransmit.SetRoomLocationNodes(tempNodes, true, false);
		}
		/// <summary>
		/// Method to set a stacks location nodes on all children that have one. This will then recursively call itself
		/// on all child locations that have children.
		/// </summary>
		/// <param name="nodes">The node list to set on this object and all children.</param>
		/// <param name="addNode">whether or not we should add nodeType to this object.</param>
		public override void SetStackLocationNodes(CIDNode[] nodes, bool addNode = true)
		{
			if (nodes == null)
			{
				return;
			}


			// Set our stack location ID on our children.
			for (int index = 0; index < _BluetoothReceive.Length; index++)
			{
				if (BluetoothReceive[index] != null)
				{
					// addNode is passed to each child unchanged. This object adds no node of its
					// own to the stack path.
					BluetoothReceive[index].SetStackLocationNodes(nodes, addNode); 
				}
			}
			BluetoothTransmit.SetStackLocationNodes(nodes, addNode); 
		}
		/// <summary>
		/// Method that will get the object of a stack based on the CLocationID of the object being searched for. If
		/// the object is not found then a value of null will be returned.
		/// </summary>
		/// <param name="locationid">CLocationID to search for.</param>
		/// <returns>CBaseObject if found, null if not found.</returns>
		public override CBaseObject GetStackObject(CLocationID locationid)
		{
			CBaseObject baseObject = null;
			if (baseObject == null)
			{
				for (int index = 0; index < _BluetoothReceive.Length; index++)
				{
					baseObject = BluetoothReceive[index].GetStackObject(locationid);
					if (baseObject != null)
					{
						break;
					}
				}
			}
			if (baseObject == null)
			{
				baseObject = BluetoothTransmit.GetStackObject(locationid);
			}
			return baseObject;
		}	
		
		/// <summary>
		/// This object holds no stack objects, so nothing is set.
		/// </summary>
		/// <param name="stacklocationid">CLocationID to search for</param>
		/// <param name="obj">The object to copy the values from.</param>
		/// <returns>Always false.</returns>
		public override bool SetStackObject(CLocationID stacklocationid, CBaseObject obj)
		{
			// A null ID and any other ID both give false.
			bool dataSet = false;
			if (stacklocationid == null)
			{
				return false;
			}

			return dataSet;
		}
		
		/// <summary>
		/// This method is to be used to tell an object that it needs to remove its CBaseObject and all its children's
		/// CBaseObjects from memory.
		/// </summary>
		/// <param name="locationid">CLocationID to search for</param>
		/// <param name="exactMatch">whether only an exact match of the location id should be removed.</param>
		public override void RemoveObjectAndChildren(CLocationID locationid, bool exactMatch = false)
		{
			if (locationid == null)
			{
				return;
			}

			base.RemoveObjectAndChildren(locationid, exactMatch);

			// If it is asking us to remove the locationid itself, reset it with a new locationid.
			if(LocationID.Equals((locationid)))
			{
				// Our own location is reset to a fresh ID rather than left matching the removed
				// one.
				LocationID = new CLocationID();
			}

			// Reset for usage of array lists
			bool resizeBluetoothReceive = false;
			// Iterate through each child if it has one.
			for (int index = 0; index < BluetoothReceive.Length; index++)
			{
				// If the location IDs are exact, set the child on us to null.
				if (BluetoothReceive[index].LocationID.Equals(locationid) == true)
				{
					// An exact match on a child clears its slot and moves on to the next channel
					// without searching deeper.
					BluetoothReceive[index] = null;
					// Set flag True to see what reinitializations might be necessary
					resizeBluetoothReceive = true;
					continue;
				}
				// If the child's location id is bigger then this the removal id then we might have an object
				// we need to remove. (Even if exact match is false we still need to drill down to the bottom because
				// normally we remove just one child someplace deep with an exact match)
				bool objectFound = true;

				// Only iterate based on how small our ID child is because an item of that size results in matches or !matches
				int nodeLength = Math.Min(BluetoothReceive[index].LocationID.IDNode.Length, locationid.IDNode.Length);
				for (int nodeIndex = 0; nodeIndex < nodeLength; nodeIndex++)
				{
					// If they are not equal, then a match isn't possible and this child was not an object to remove
					if (BluetoothReceive[index].LocationID.IDNode[nodeIndex].Equals(locationid.IDNode[nodeIndex]) == false)
					{
						objectFound = false;
						break;
					}
				}		
				
				if(objectFound == true && exactMatch == false)
				{
					BluetoothReceive[index] = null;
					resizeBluetoothReceive = true;
				}
				else
				{
					BluetoothReceive[index].RemoveObjectAndChildren(locationid, exactMatch);
				}

			}
			// If one of our bluetoothreceive lists was reset then reinitialize.
			if (resizeBluetoothReceive == true)
			{
				// A removed slot gets a fresh default receive with the slot's index, so both slots
				// stay filled.
				for (int i = 0; i < _BluetoothReceive.Length; i++) if (_BluetoothReceive[i] == null) _BluetoothReceive[i] = new CBluetoothReceive { ObjectIndex = (uint)i };
				OnPropertyChanged("BluetoothReceive");
			}

			// The transmit channel is never null. An exact match replaces it with a new default
			// object.
			if (BluetoothTransmit.LocationID.Equals(locationid))
			{
				BluetoothTransmit = new CBluetoothTransmit();
			}
			else
			{
				BluetoothTransmit.RemoveObjectAndChildren(locationid, exactMatch);
			}
		}

		public override bool SetObjectProperty(string name, object obj)
		{
			bool retVal = true;
			switch (name)
			{
				case "Name":
					{
						// These are direct casts. A boxed value of another numeric type throws
						// InvalidCastException, because unboxing needs the exact type. For
						// example, a boxed int passed for "PLinkOrder" throws. A null string is
						// passed on to the setter, which rejects it.
						Name = (string)(obj);
						break;
					}
				case "SerialNumber":
					{
						SerialNumber = (string)(obj);
						break;
					}
				case "MacAddress":
					{
						MacAddress = (string)(obj);
						break;
					}
				case "PLinkOrder":
					{
						// The object must be a boxed byte. Any other boxed type throws
						// InvalidCastException before the range clamp runs.
						PLinkOrder = (byte)(obj);
						break;
					}
				case "LocateTimeout":
					{
						LocateTimeout = (uint)(obj);
						break;
					}
				case "OutOfRangeTimeout":
					{
						OutOfRangeTimeout = (ushort)(obj);
						break;
					}
				case "NoAudioTimeout":
					{
						NoAudioTimeout = (ushort)(obj);
						break;
					}
				case "OutOfRangeEnable":
					{
						OutOfRangeEnable = (bool)(obj);
						break;
					}
				case "NoAudioEnable":
					{
						NoAudioEnable = (bool)(obj);
						break;
					}
				case "Disable":
					{
						Disable = (bool)(obj);
						break;
					}
				case "PairName":
					{
						PairName = (string)(obj);
						break;
					}
				case "PairedDeviceName":
					{
						PairedDeviceName = (string)(obj);
						break;
					}
				case "OnlinePLinkOrder":
					{
						OnlinePLinkOrder = (byte)(obj);
						break;
					}
				case "Version":
					{
						Version = (string)(obj);
						break;
					}
				case "LocationID":
					{
						LocationID = (CLocationID)(obj);
						break;
					}
				case "BluetoothReceive":
					{
						// This goes through the array setter, so the values are copied into an
						// array of the current length. A longer array throws from CopyTo, and a
						// shorter one leaves the remaining slots null.
						BluetoothReceive = (CBluetoothReceive[])(obj);
						break;
					}
				case "BluetoothTransmit":
					{
						BluetoothTransmit = (CBluetoothTransmit)(obj);
						break;
					}

				default:
					retVal = base.SetObjectProperty(name, obj);
					break;
			}
			return retVal;
		}
		public override object GetObjectProperty(string name)
		{
			switch (name)
			{
				case "Name":
					{
						return Name;
					}
				case "SerialNumber":
					{
						return SerialNumber;
					}
				case "MacAddress":
					{
						return MacAddress;
					}
				case "PLinkOrder":
					{
						return PLinkOrder;
					}
				case "LocateTimeout":
					{
						return LocateTimeout;
					}
				case "OutOfRangeTimeout":
					{
						return OutOfRangeTimeout;
					}
				case "NoAudioTimeout":
					{
						return NoAudioTimeout;
					}
				case "OutOfRangeEnable":
					{
						return OutOfRangeEnable;
					}
				case "NoAudioEnable":
					{
						return NoAudioEnable;
					}
				case "Disable":
					{
						return Disable;
					}
				case "PairName":
					{
						return PairName;
					}
				case "PairedDeviceName":
					{
						return PairedDeviceName;
					}
				case "OnlinePLinkOrder":
					{
						return OnlinePLinkOrder;
					}
				case "Version":
					{
						return Version;
					}
				case "LocationID":
					{
						return LocationID;
					}
				case "BluetoothReceive":
					{
						return BluetoothReceive;
					}
				case "BluetoothTransmit":
					{
						return BluetoothTransmit;
					}

				default:
					return base.GetObjectProperty(name);
			}
		}

		/// <summary>
		/// Method to save the object data to XML.
		/// </summary>
		/// <param name="rootNode">Node to save the XML data to</param>
		/// <param name="name">Name used to help describe the XML of a list</param>
		/// <param name="index">current index being added of a list</param>
		/// <returns>true if there was no error, false otherwise</returns>
		public override bool ToXml(ref XElement rootNode, string name = "", uint index = 0)
		{
			if (rootNode == null)
			{
				return false;
			}
			bool retVal = true;
			try
			{
				// The element name carries the optional prefix. For example, name "Device" gives
				// "Device_BluetoothDeviceProps", and an empty name gives "BluetoothDeviceProps".
				// FromXml matches the children by these same two forms, for example
				// "BluetoothReceive" or "BluetoothReceive_BluetoothReceive".
				XElement node = new XElement(string.IsNullOrEmpty(name) ? "BluetoothDeviceProps" : name + "_BluetoothDeviceProps");
				node.SetAttributeValue("XmlArrayIndex", index);
				// Store Base Class Properties in Xml
				retVal = base.ToXml(ref node);
				if (!retVal) { return retVal; }
				node.SetAttributeValue("Name", Name);
				node.SetAttributeValue("SerialNumber", SerialNumber);
				node.SetAttributeValue("MacAddress", MacAddress);
				node.SetAttributeValue("PLinkOrder", PLinkOrder);
				node.SetAttributeValue("LocateTimeout", LocateTimeout);
				node.SetAttributeValue("OutOfRangeTimeout", OutOfRangeTimeout);
				node.SetAttributeValue("NoAudioTimeout", NoAudioTimeout);
				node.SetAttributeValue("OutOfRangeEnable", OutOfRangeEnable);
				node.SetAttributeValue("NoAudioEnable", NoAudioEnable);
				node.SetAttributeValue("Disable", Disable);
				node.SetAttributeValue("PairName", PairName);
				node.SetAttributeValue("PairedDeviceName", PairedDeviceName);
				node.SetAttributeValue("OnlinePLinkOrder", OnlinePLinkOrder);
				node.SetAttributeValue("Version", Version);
				// Attributes kept from an earlier FromXml are written back after the known ones.
				foreach (XAttribute unknownAttribute in _UnknownAttributes)
				{
					node.SetAttributeValue(unknownAttribute.Name, unknownAttribute.Value);
				}
				// Do the same for all objects we hold
				if (LocationID != null)
				{
					retVal = LocationID.ToXml(ref node, "LocationID");
					if (retVal == false)
					{
						return retVal;
					}
				}
				if (BluetoothReceive[0] != null)
				{
					retVal = BluetoothReceive[0].ToXml(ref node, "BluetoothReceive");
					if (retVal == false)
					{
						return retVal;
					}
				}
				if (BluetoothReceive[1] != null)
				{
					// The second channel is written with XmlArrayIndex 1, and the first takes the
					// default of 0. FromXml reads this attribute to pick the slot, so both writes
					// must keep their own index.
					retVal = BluetoothReceive[1].ToXml(ref node, "BluetoothReceive", 1);
					if (retVal == false)
					{
						return retVal;
					}
				}
				if (BluetoothTransmit != null)
				{
					retVal = BluetoothTransmit.ToXml(ref node, "BluetoothTransmit");
					if (retVal == false)
					{
						return retVal;
					}
				}
				// Nodes kept from an earlier FromXml are added after the known children.
				foreach (XElement unknownNode in _UnknownNodes)
				{
					node.Add(unknownNode);
				}
				// The node is attached only after every child has written itself. A failure in a
				// child returns early and leaves rootNode unchanged.
				rootNode.Add(node);
			}			
			catch (ArgumentException)
			{
				retVal = false;
			}
			return retVal;
		}
		
		/// <summary>
		/// Method to load the object data from XML.
		/// </summary>
		/// <param name="rootNode">Node to load the data from.</param>
		/// <param name="name">Optional name mainly used for list elements to describe a list item.</param>
		/// <param name="isCopy">When true, the Name and LocationID are not overwritten.</param>
		/// <param name="sendNotifications">
        /// For things like messages we want to prevent Property Changed notifications from being 
		/// sent while setting the properties from those messages. These messages will eventually
		/// get routed to the proper locations and then the values that were changed should then
		/// have their notifications sent at that time. In summary, this parameter should never be set to
		/// false when a user is initializing an object. This parameter should only be used when
		/// we are using this function to translate messages into objects.
		/// </param>
		/// <returns>true if there was no error, false otherwise</returns>
		public override bool FromXml(XElement rootNode, string name = "", bool isCopy = false, bool sendNotifications = true)
		{
			// The shared type mapping is initialised before any attribute is parsed.
			Constants.InitPropertyTypeMapping();
			if (rootNode == null)
			{
				return false;
			}
			bool retVal = true;	
			uint index = 0;	
			// Reset our unknown objects and nodes.
			_UnknownAttributes.Clear();
			_UnknownNodes.Clear();
			// Change events are muted while the attributes load. They are switched back on, with a
			// single event for the whole object, at the end of the method.
			if (sendNotifications == false)
			{
				_SendNotification = false;
			}
						
			// Enumerate all attributes of this node and store the data.
			foreach (XAttribute item in rootNode.Attributes())
			{
				switch (item.Name.LocalName)
				{
					case "Name":
					{
						// If this is a copy operation do not set Name as it would overwrite the name field with the same object details
						if (( isCopy == true ) || ( String.IsNullOrEmpty(item.Value) == true ) || ( String.IsNullOrWhiteSpace(item.Value) == true ))
						{
							break;
						}
						Name = Convert.ToString(item.Value,new CultureInfo("en-US"));
						break;
					}
					case "SerialNumber":
					{
						// Empty or whitespace attributes are skipped, so the field keeps the value
						// it had before the load instead of being reset.
						if ((String.IsNullOrEmpty(item.Value) == true) || (String.IsNullOrWhiteSpace(item.Value) == true))
						{
							break;
						}
						SerialNumber = Convert.ToString(item.Value,new CultureInfo("en-US"));
						break;
					}
					case "MacAddress":
					{
						if ((String.IsNullOrEmpty(item.Value) == true) || (String.IsNullOrWhiteSpace(item.Value) == true))
						{
							break;
						}
						MacAddress = Convert.ToString(item.Value,new CultureInfo("en-US"));
						break;
					}
					case "PLinkOrder":
					{
						if ((String.IsNullOrEmpty(item.Value) == true) || (String.IsNullOrWhiteSpace(item.Value) == true))
						{
							break;
						}
						// Convert.ToByte throws on text that is not a number or is above 255.
						// Values from 33 to 255 are clamped to 32 by the setter.
						PLinkOrder = Convert.ToByte(item.Value,new CultureInfo("en-US"));
						break;
					}
					case "LocateTimeout":
					{
						if ((String.IsNullOrEmpty(item.Value) == true) || (String.IsNullOrWhiteSpace(item.Value) == true))
						{
							break;
						}
						LocateTimeout = Convert.ToUInt32(item.Value,new CultureInfo("en-US"));
						break;
					}
					case "OutOfRangeTimeout":
					{
						if ((String.IsNullOrEmpty(item.Value) == true) || (String.IsNullOrWhiteSpace(item.Value) == true))
						{
							break;
						}
						OutOfRangeTimeout = Convert.ToUInt16(item.Value,new CultureInfo("en-US"));
						break;
					}
					case "NoAudioTimeout":
					{
						if ((String.IsNullOrEmpty(item.Value) == true) || (String.IsNullOrWhiteSpace(item.Value) == true))
						{
							break;
						}
						NoAudioTimeout = Convert.ToUInt16(item.Value,new CultureInfo("en-US"));
						break;
					}
					case "OutOfRangeEnable":
					{
						if ((String.IsNullOrEmpty(item.Value) == true) || (String.IsNullOrWhiteSpace(item.Value) == true))
						{
							break;
						}
						OutOfRangeEnable = Convert.ToBoolean(item.Value,new CultureInfo("en-US"));
						break;
					}
					case "NoAudioEnable":
					{
						if ((String.IsNullOrEmpty(item.Value) == true) || (String.IsNullOrWhiteSpace(item.Value) == true))
						{
							break;
						}
						NoAudioEnable = Convert.ToBoolean(item.Value,new CultureInfo("en-US"));
						break;
					}
					case "Disable":
					{
						if ((String.IsNullOrEmpty(item.Value) == true) || (String.IsNullOrWhiteSpace(item.Value) == true))
						{
							break;
						}
						Disable = Convert.ToBoolean(item.Value,new CultureInfo("en-US"));
						break;
					}
					case "PairName":
					{
						if ((String.IsNullOrEmpty(item.Value) == true) || (String.IsNullOrWhiteSpace(item.Value) == true))
						{
							break;
						}
						PairName = Convert.ToString(item.Value,new CultureInfo("en-US"));
						break;
					}
					case "PairedDeviceName":
					{
						if ((String.IsNullOrEmpty(item.Value) == true) || (String.IsNullOrWhiteSpace(item.Value) == true))
						{
							break;
						}
						PairedDeviceName = Convert.ToString(item.Value,new CultureInfo("en-US"));
						break;
					}
					case "OnlinePLinkOrder":
					{
						if ((String.IsNullOrEmpty(item.Value) == true) || (String.IsNullOrWhiteSpace(item.Value) == true))
						{
							break;
						}
						OnlinePLinkOrder = Convert.ToByte(item.Value,new CultureInfo("en-US"));
						break;
					}
					case "Version":
					{
						if ((String.IsNullOrEmpty(item.Value) == true) || (String.IsNullOrWhiteSpace(item.Value) == true))
						{
							break;
						}
						Version = Convert.ToString(item.Value,new CultureInfo("en-US"));
						break;
					}

					case "XmlArrayIndex":
					{
						if ((String.IsNullOrEmpty(item.Value) == true) || (String.IsNullOrWhiteSpace(item.Value) == true))
						{
							break;
						}
						// This is the index of this object within a parent list. Receive children
						// carry their own index, which is read below.
						index = Convert.ToUInt32(item.Value, new CultureInfo("en-US"));
						break;
					}
					default:
						// Attributes that are not recognised are kept so that ToXml writes them
						// back out, and so they survive a load and save.
						_UnknownAttributes.Add(item);
						break;
				}
			
            }
			
            // Read in child object data members.
            foreach (XElement node in rootNode.Elements())
            {
                switch (node.Name.LocalName)
				{
					case "BaseObject":
					case "BaseObject_BaseObject":
					{
						retVal = base.FromXml(node, "", isCopy, sendNotifications);
						if (!retVal) { return retVal; }
						break;
					}
					case "LocationID":
					case "LocationID_LocationID":
					{
						// In a copy load, the location is left as it is, so the object stays where
						// it sits in the tree.
						if (isCopy == true)
						{
							break;
						}
						retVal = LocationID.FromXml(node, "", isCopy, sendNotifications);
						if (!retVal) { return retVal; }
						break;
					}
					case "BluetoothReceive":
					case "BluetoothReceive_BluetoothReceive":
					{
						// Get the index and use that to update the object
						XAttribute indexAttribute = node.Attribute("XmlArrayIndex");
						if (indexAttribute == null)
						{
							return false;
						}
						// Convert.ToUInt32 throws FormatException or OverflowException on bad
						// text, and this method does not catch either one. Only a missing
						// attribute or an index that does not exist gives a false return.
						index = Convert.ToUInt32(indexAttribute.Value, new CultureInfo("en-US"));
						// Only indices 0 and 1 name an existing receive channel. If the index is
						// out of range or the slot is null, the whole load stops and returns
						// false.
						if ((index >= BluetoothReceive.Length) || (BluetoothReceive[index] == null))
						{
							return false;
						}
						retVal = BluetoothReceive[index].FromXml(node, "", isCopy, sendNotifications);
						if (!retVal) { return retVal; }
						break;
					}
					case "BluetoothTransmit":
					case "BluetoothTransmit_BluetoothTransmit":
					{
						retVal = BluetoothTransmit.FromXml(node, "", isCopy, sendNotifications);
						if (!retVal) { return retVal; }
						break;
					}

					default:
					{
						// Child elements that are not recognised are kept and added back after the
						// known children by ToXml.
						_UnknownNodes.Add(node);
						break;
					}
				}
            }
			// Re-enable notifications and notify listeners that the object changed.
			if (sendNotifications == false)
			{
				_SendNotification = true;
				// One event carrying the class name stands in for the events that were muted
				// above.
				OnPropertyChanged(nameof(CBluetoothDeviceProps));
			}
			return retVal;
		}
		/// <summary>
		/// This method will clear out included UnknownNodes of this object and all of this object's children
		/// </summary>
		public override void ClearExtraNodes()
		{
			_UnknownNodes.Clear();
			_UnknownAttributes.Clear();
			LocationID.ClearExtraNodes();
			// The extra nodes are cleared all the way down through the tree, so a following ToXml
			// writes only known data.
			BluetoothReceive[0].ClearExtraNodes();
			BluetoothReceive[1].ClearExtraNodes();
			BluetoothTransmit.ClearExtraNodes();
		}
		#endregion

		#region "ValidatorMethods"

		// These methods determine whether or not a value is valid	for a given
		// property using the protocols min max values defined above.		
		protected static bool IsValidName(string name) 
		{ 
			bool valid = true;
			// A null string is invalid, and any length from 0 to 64 characters is valid, so an
			// empty name is allowed.
			if (( name == null ) || ( 0 > name.Length ) || ( name.Length > 64 ))
			{
				valid = false;
			}
			return valid; 
		}
		protected static bool IsValidSerialNumber(string serialnumber) 
		{ 
			bool valid = true;
			// SerialNumber, MacAddress and Version each allow at most 20 characters, and null is
			// refused.
			if (( serialnumber == null ) || ( 0 > serialnumber.Length ) || ( serialnumber.Length > 20 ))
			{
				valid = false;
			}
			return valid; 
		}
		protected static bool IsValidMacAddress(string macaddress) 
		{ 
			bool valid = true;
			if (( macaddress == null ) || ( 0 > macaddress.Length ) || ( macaddress.Length > 20 ))
			{
				valid = false;
			}
			return valid; 
		}
		protected static bool IsValidPLinkOrder(byte plinkorder) 
		{ 
			bool valid = true;
			if (( plinkorder < 0 ) || ( plinkorder > 32 ))
			{
				valid = false;
			}
			else
				if ((((float)plinkorder-0) % 1 != 0 ) && ((float)plinkorder != 32 ))
			{
				valid = false;
			}
			return valid; 
		}
		protected static bool IsValidLocateTimeout(uint locatetimeout) 
		{ 
			bool valid = true;
			// This accepts 1..60, which is the same range the setter clamps into, so a clamped
			// value always passes.
			if (( locatetimeout < 1 ) || ( locatetimeout > 60 ))
			{
				valid = false;
			}
			else
				if ((((float)locatetimeout-1) % 1 != 0 ) && ((float)locatetimeout != 60 ))
			{
				valid = false;
			}
			return valid; 
		}
		protected static bool IsValidOutOfRangeTimeout(ushort outofrangetimeout) 
		{ 
			bool valid = true;
			if (( outofrangetimeout < 1 ) || ( outofrangetimeout > 3600 ))
			{
				valid = false;
			}
			else
				if ((((float)outofrangetimeout-1) % 1 != 0 ) && ((float)outofrangetimeout != 3600 ))
			{
				valid = false;
			}
			return valid; 
		}
		protected static bool IsValidNoAudioTimeout(ushort noaudiotimeout) 
		{ 
			bool valid = true;
			if (( noaudiotimeout < 1 ) || ( noaudiotimeout > 3600 ))
			{
				valid = false;
			}
			else
				if ((((float)noaudiotimeout-1) % 1 != 0 ) && ((float)noaudiotimeout != 3600 ))
			{
				valid = false;
			}
			return valid; 
		}
		protected static bool IsValidOutOfRangeEnable(bool outofrangeenable) 
		{ 
			bool valid = true;
			if ((outofrangeenable == false ) && (outofrangeenable == true ))
			{
				valid = false;
			}
			return valid; 
		}
		protected static bool IsValidNoAudioEnable(bool noaudioenable) 
		{ 
			bool valid = true;
			if ((noaudioenable == false ) && (noaudioenable == true ))
			{
				valid = false;
			}
			return valid; 
		}
		protected static bool IsValidDisable(bool disable) 
		{ 
			bool valid = true;
			if ((disable == false ) && (disable == true ))
			{
				valid = false;
			}
			return valid; 
		}
		protected static bool IsValidPairName(string pairname) 
		{ 
			bool valid = true;
			// PairName and PairedDeviceName allow up to 256 characters.
			if (( pairname == null ) || ( 0 > pairname.Length ) || ( pairname.Length > 256 ))
			{
				valid = false;
			}
			return valid; 
		}
		protected static bool IsValidPairedDeviceName(string paireddevicename) 
		{ 
			bool valid = true;
			if (( paireddevicename == null ) || ( 0 > paireddevicename.Length ) || ( paireddevicename.Length > 256 ))
			{
				valid = false;
			}
			return valid; 
		}
		protected static bool IsValidOnlinePLinkOrder(byte onlineplinkorder) 
		{ 
			bool valid = true;
			if (( onlineplinkorder < 0 ) || ( onlineplinkorder > 32 ))
			{
				valid = false;
			}
			else
				if ((((float)onlineplinkorder-0) % 1 != 0 ) && ((float)onlineplinkorder != 32 ))
			{
				valid = false;
			}
			return valid; 
		}
		protected static bool IsValidVersion(string version) 
		{ 
			bool valid = true;
			if (( version == null ) || ( 0 > version.Length ) || ( version.Length > 20 ))
			{
				valid = false;
			}
			return valid; 
		}
		#endregion

		#region "ChildClassMethods"
		// These following methods are to determine whether a data member of this class
		// is equal to the value being passed into this method.
		public bool LocationIDEquals(CLocationID other)
		{
			return LocationID.Equals(other);
		}
		public bool BluetoothReceiveEquals(CBluetoothReceive[] other)
		{
			bool equal = true;
			// A null array or one of a different length is never equal. Otherwise the channels are
			// compared slot by slot and the first difference ends the loop.
			if ((other == null) || (BluetoothReceive.Length != other.Length))
			{
				return false;
			}
			for (int index = 0; index < other.Length; index++)
			{
				equal = BluetoothReceive[index].Equals(other[index]);
				if (equal == false)
				{
					break;
				}
			}
			return equal;
		}
		public bool BluetoothTransmitEquals(CBluetoothTransmit other)
		{
			return BluetoothTransmit.Equals(other);
		}
		#endregion
		
		#region "Childmethods"

		/// <summary>
		/// This method will search the children for the object corresponding to the location id.
		/// If no object is found, then null will be returned from this method.
		/// </summary>
		/// <param name="locationid">CLocationID to search for</param>
		/// <returns>CBaseObject if found, null if not found.</returns>
		protected override CBaseObject GetObjectFromChild(CLocationID locationid)
		{
			CBaseObject baseObject = null;
			if (baseObject == null)
			{
				// The receive channels are searched in slot order before the transmit channel, and
				// the first hit wins.
				for (int index = 0; index < _BluetoothReceive.Length; index++)
				{
					baseObject = BluetoothReceive[index].GetObject(locationid);
					if (baseObject != null)
					{
						break;
					}
				}
			}
			if (baseObject == null)
			{
				baseObject = BluetoothTransmit.GetObject(locationid);
			}
			return baseObject;
		}
		
		protected override object GetRoomObjectFromChild(CLocationID roomlocationid)
		{
			object retVal = null;
			if (retVal == null)
			{
				// Our own LocationID is asked first, then each receive channel in order, and then
				// the transmit channel. The first result that is not null wins.
				retVal = LocationID.GetRoomObject(roomlocationid);
			}
			if (retVal == null)
			{
				for (int index = 0; index < _BluetoothReceive.Length; index++)
				{
					retVal = BluetoothReceive[index].GetRoomObject(roomlocationid);
					if (retVal != null)
					{
						break;
					}
				}
			}
			if (retVal == null)
			{
				retVal = BluetoothTransmit.GetRoomObject(roomlocationid);
			}
			return retVal;
		}	

		#endregion

		#endregion

		public void ExtInitializer()
        {
		}
	}
}
