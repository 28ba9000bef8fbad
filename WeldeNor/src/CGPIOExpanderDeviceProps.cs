/*
 * Holds the settings of one GPIO expander device: six scalar fields, a location path, 24 pin
 * objects and one serial port object. Scalar setters clamp numbers into range, validate, store and
 * raise a change notification, using the limits in the static members. Paths are arrays of ID
 * nodes that SetLocationNodes builds from the parent's path, and they address this object and its
 * children. The Get/Set value methods resolve a path, answer this object's own property IDs in a
 * switch and hand other targets to the resolved child. ToXml and FromXml write and read the tree
 * as nested XML elements, carrying unknown attributes and elements through.
 */
using WeldeNor;
using System;
using System.Linq;
using System.Collections.Generic;
using System.Xml.Linq;
using System.Globalization;
using System.ComponentModel;


namespace WeldeNor
{
	/// <summary>
	/// CGPIOExpanderDeviceProps is a class that contains the properties for a GPIOExpanders
	/// </summary>
	public class CGPIOExpanderDeviceProps : CBaseObject, System.ComponentModel.INotifyPropertyChanged, IPlinkDeviceProps, IBaseDeviceProps, IDeviceNameProps, IHaveSerialPort
	{

		// Attribute variables
		private string _Name;
		/// <summary>
		/// Stored only when the setter accepts it: a null value or one longer than SerialNumberMax
		/// (20 characters) leaves the previous value in place.
		/// </summary>
		private string _SerialNumber;
		/// <summary>
		/// Kept within 0..32; the setter turns any larger byte into 32 before it is stored.
		/// </summary>
		private byte _PLinkOrder;
		/// <summary>
		/// Kept within 1..60 by the setter's clamping; SetDefaultValues sets it to 30, matching
		/// LocateTimeoutDefault.
		/// </summary>
		private UInt32 _LocateTimeout;
		/// <summary>
		/// Same 0..32 clamping as _PLinkOrder, using the OnlinePLinkOrder limits.
		/// </summary>
		private byte _OnlinePLinkOrder;
		private string _Version;
	

		// Node variables
		private CLocationID _LocationID = new CLocationID();
		/// <summary>
		/// Always 24 slots, because the GPIOPin setter copies into a fresh array of this same
		/// length instead of adopting the caller's array. A shorter source leaves the trailing
		/// slots null, and SetDefaultValues refills null slots; a longer one makes Array.CopyTo
		/// throw. Most methods here dereference every slot, so each is expected to hold a pin.
		/// </summary>
		private CGPIOPin[] _GPIOPin = new CGPIOPin[24];
		/// <summary>
		/// Replaced only through the SerialPort property setter, which SetObjectProperty and
		/// RemoveObjectAndChildren also use; SetValues and FromXml update the existing object in
		/// place.
		/// </summary>
		private CSerialPort _SerialPort = new CSerialPort();
	


		// Constructors
		public CGPIOExpanderDeviceProps()
		{
			//Creates a CGPIOExpanderDeviceProps with default values.
			Name = string.Empty;
			SerialNumber = string.Empty;
			Version = string.Empty;

			// Each slot receives a pin here, before SetDefaultValues runs. This way its
			// reset-and-index steps find an object in every slot and its null checks do not fire
			// during construction.
			GPIOPin[0] = new CGPIOPin();
			GPIOPin[1] = new CGPIOPin();
			GPIOPin[2] = new CGPIOPin();
			GPIOPin[3] = new CGPIOPin();
			GPIOPin[4] = new CGPIOPin();
			GPIOPin[5] = new CGPIOPin();
			GPIOPin[6] = new CGPIOPin();
			GPIOPin[7] = new CGPIOPin();
			GPIOPin[8] = new CGPIOPin();
			GPIOPin[9] = new CGPIOPin();
			GPIOPin[10] = new CGPIOPin();
			GPIOPin[11] = new CGPIOPin();
			GPIOPin[12] = new CGPIOPin();
			GPIOPin[13] = new CGPIOPin();
			GPIOPin[14] = new CGPIOPin();
			GPIOPin[15] = new CGPIOPin();
			GPIOPin[16] = new CGPIOPin();
			GPIOPin[17] = new CGPIOPin();
			GPIOPin[18] = new CGPIOPin();
			GPIOPin[19] = new CGPIOPin();
			GPIOPin[20] = new CGPIOPin();
			GPIOPin[21] = new CGPIOPin();
			GPIOPin[22] = new CGPIOPin();
			GPIOPin[23] = new CGPIOPin();

			// Called after the slots are filled. Because it is virtual, an override in a derived
			// class also runs here, before that class's own constructor body has run.
			SetDefaultValues();
			ExtInitializer();
		}
		
		/// <summary>
		/// Chains to the default constructor first, so this object's own pins, port and location
		/// exist with defaults. SetValues then copies the source's values into them instead of
		/// taking the source's child objects.
		/// </summary>
		public CGPIOExpanderDeviceProps(CGPIOExpanderDeviceProps gpioexpanderdeviceprops) : this()
		{
			//Copy constructor
			SetValues(gpioexpanderdeviceprops);
			ExtInitializer();
		}

		/// <summary>
		/// After this() sets defaults, ToXml appends an element for this default-valued object to
		/// rootNode, named from name and given array index 0. Nothing is read from rootNode, and
		/// the ToXml result is discarded.
		/// </summary>
		public CGPIOExpanderDeviceProps(ref XElement rootNode, string name = "") : this()
		{
			//Create object with default value then call ToXml
			ToXml(ref rootNode, name, 0);
		}

		
		// Properties
		public override Constants.EDataType DataType { get { return Constants.EDataType.GPIOExpanderDeviceProps; } }
		/// <summary>
		/// Rules shared by the string setters: assigning the stored value returns at once with no
		/// notification. An invalid value, here null or over 64 characters, keeps the old value but
		/// still raises the notification. Example: assigning a 70-character name leaves Name
		/// unchanged and fires a "Name" change.
		/// </summary>
		public virtual string Name
		{
			get { return _Name; }
			set
			{
				if (value == _Name) { return; }
				// validate in
				string inName = value;
				if (IsValidName(inName))
				{
					_Name = inName;
				}
				OnPropertyChanged("Name");
			}
		}
		/// <summary>
		/// Same pattern as Name, with SerialNumberMax (20 characters) as the length limit.
		/// </summary>
		public virtual string SerialNumber
		{
			get { return _SerialNumber; }
			set
			{
				if (value == _SerialNumber) { return; }
				// validate in
				string inSerialNumber = value;
				if (IsValidSerialNumber(inSerialNumber))
				{
					_SerialNumber = inSerialNumber;
				}
				OnPropertyChanged("SerialNumber");
			}
		}
		/// <summary>
		/// Clamps before validating, so 40 becomes 32 and is stored. Every value in 0..32 is a
		/// multiple of the step 1, so IsValidPLinkOrder accepts whatever clamping yields. As a
		/// result, any assignment that gets past the early return is stored.
		/// </summary>
		public virtual byte PLinkOrder
		{
			get { return _PLinkOrder; }
			set
			{
				if (value == _PLinkOrder) { return; }
				// validate in
				byte inPLinkOrder = value;
				if (inPLinkOrder > PLinkOrderMax)
				{
					inPLinkOrder = PLinkOrderMax;
				}
				if (inPLinkOrder < PLinkOrderMin)
				{
					inPLinkOrder = PLinkOrderMin;
				}
				if (IsValidPLinkOrder(inPLinkOrder))
				{
					_PLinkOrder = inPLinkOrder;
				}
				OnPropertyChanged("PLinkOrder");
			}
		}
		/// <summary>
		/// Clamps into 1..60 first: 0 becomes 1 and 100 becomes 60. The early return compares the
		/// raw input with the stored value, so assigning 100 while 60 is held gets past it, stores
		/// 60 again and raises another notification.
		/// </summary>
		public virtual UInt32 LocateTimeout
		{
			get { return _LocateTimeout; }
			set
			{
				if (value == _LocateTimeout) { return; }
				// validate in
				UInt32 inLocateTimeout = value;
				if (inLocateTimeout > LocateTimeoutMax)
				{
					inLocateTimeout = LocateTimeoutMax;
				}
				if (inLocateTimeout < LocateTimeoutMin)
				{
					inLocateTimeout = LocateTimeoutMin;
				}
				if (IsValidLocateTimeout(inLocateTimeout))
				{
					_LocateTimeout = inLocateTimeout;
				}
				OnPropertyChanged("LocateTimeout");
			}
		}
		/// <summary>
		/// Same clamp-then-validate steps as PLinkOrder within 0..32; 255 is stored as 32.
		/// </summary>
		public virtual byte OnlinePLinkOrder
		{
			get { return _OnlinePLinkOrder; }
			set
			{
				if (value == _OnlinePLinkOrder) { return; }
				// validate in
				byte inOnlinePLinkOrder = value;
				if (inOnlinePLinkOrder > OnlinePLinkOrderMax)
				{
					inOnlinePLinkOrder = OnlinePLinkOrderMax;
				}
				if (inOnlinePLinkOrder < OnlinePLinkOrderMin)
				{
					inOnlinePLinkOrder = OnlinePLinkOrderMin;
				}
				if (IsValidOnlinePLinkOrder(inOnlinePLinkOrder))
				{
					_OnlinePLinkOrder = inOnlinePLinkOrder;
				}
				OnPropertyChanged("OnlinePLinkOrder");
			}
		}
		/// <summary>
		/// Same pattern as Name, with VersionMax (20 characters) as the length limit.
		/// </summary>
		public virtual string Version
		{
			get { return _Version; }
			set
			{
				if (value == _Version) { return; }
				// validate in
				string inVersion = value;
				if (IsValidVersion(inVersion))
				{
					_Version = inVersion;
				}
				OnPropertyChanged("Version");
			}
		}
	
	
		/// <summary>
		/// Setting replaces the path object itself, accepts null and always notifies. The
		/// children's paths are not rebuilt here; SetLocationNodes does that.
		/// </summary>
		public CLocationID LocationID
		{
			get { return _LocationID; }
			set { _LocationID = value; OnPropertyChanged("LocationID"); }
		}
		/// <summary>
		/// Returns the live array, so writes to an element change this object without any
		/// notification. Setting ignores null, copies the given pin references into a new 24-slot
		/// array and then notifies. The pin objects are shared with the caller, not copied.
		/// </summary>
		public CGPIOPin[] GPIOPin
		{
			get { return _GPIOPin; }
			set 
			{
				if (value == null ) { return; }
				_GPIOPin = new CGPIOPin[_GPIOPin.Length];
				value.CopyTo(_GPIOPin, 0); 
				OnPropertyChanged("GPIOPin"); 
			}
		}
		/// <summary>
		/// Replaces the port object by reference and always notifies; its path is not recomputed
		/// here.
		/// </summary>
		public CSerialPort SerialPort
		{
			get { return _SerialPort; }
			set { _SerialPort = value; OnPropertyChanged("SerialPort"); }
		}
		

	
		/// <summary>
		/// The static members below describe each field for callers and for the setters and IsValid
		/// methods. Max and Min bound a string's length or a number's value, Default is the reset
		/// value and Increment is the step. A Name may be 0 to 64 characters long.
		/// </summary>
		public static UInt32 NameMax { get { return 64; } }
	
		public static UInt32 NameMin { get { return 0; } }
	
		public static string NameDefault { get { return "";} }
	
		public static UInt32 NameIncrement { get { return 1; } }
	
		public static Byte NamePrecision { get { return 1; } }
	
		public static bool NameReadOnly { get { return false; } }
	
		public static UInt32 NameArrayCount { get { return 0; } }
	
		public static string NameDescription { get { return "Name is the user defined name that will be given to an object." ;} }
	
		public static UInt32 NamePropertyID { get { return 0; } }
	
		public static UInt32 SerialNumberMax { get { return 20; } }
	
		public static UInt32 SerialNumberMin { get { return 0; } }
	
		public static string SerialNumberDefault { get { return "";} }
	
		public static UInt32 SerialNumberIncrement { get { return 1; } }
	
		public static Byte SerialNumberPrecision { get { return 1; } }
	
		public static bool SerialNumberReadOnly { get { return true; } }
	
		public static UInt32 SerialNumberArrayCount { get { return 0; } }
	
		public static string SerialNumberDescription { get { return "SerialNumber returns the serial number of the object." ;} }
	
		public static UInt32 SerialNumberPropertyID { get { return 108; } }
	
		/// <summary>
		/// PLinkOrder runs from 0 to 32 with step 1; both the setter and IsValidPLinkOrder use
		/// these limits.
		/// </summary>
		public static byte PLinkOrderMax { get { return 32; } }
	
		public static byte PLinkOrderMin { get { return 0; } }
	
		public static byte PLinkOrderDefault { get { return 0;} }
	
		public static byte PLinkOrderIncrement { get { return 1; } }
	
		public static Byte PLinkOrderPrecision { get { return 1; } }
	
		public static bool PLinkOrderReadOnly { get { return false; } }
	
		public static UInt32 PLinkOrderArrayCount { get { return 0; } }
	
		public static string PLinkOrderDescription { get { return "Physical index of the plink device (connection index)" ;} }
	
		public static UInt32 PLinkOrderPropertyID { get { return 238; } }
	
		/// <summary>
		/// LocateTimeout runs from 1 to 60 with step 1; IsValidLocateTimeout measures the step from
		/// this minimum.
		/// </summary>
		public static UInt32 LocateTimeoutMax { get { return 60; } }
	
		public static UInt32 LocateTimeoutMin { get { return 1; } }
	
		public static UInt32 LocateTimeoutDefault { get { return 30;} }
	
		public static UInt32 LocateTimeoutIncrement { get { return 1; } }
	
		public static Byte LocateTimeoutPrecision { get { return 1; } }
	
		public static bool LocateTimeoutReadOnly { get { return false; } }
	
		public static UInt32 LocateTimeoutArrayCount { get { return 0; } }
	
		public static string LocateTimeoutDescription { get { return "Property for the Locate command time out" ;} }
	
		public static UInt32 LocateTimeoutPropertyID { get { return 258; } }
	
		public static byte OnlinePLinkOrderMax { get { return 32; } }
	
		public static byte OnlinePLinkOrderMin { get { return 0; } }
	
		public static byte OnlinePLinkOrderDefault { get { return 0;} }
	
		public static byte OnlinePLinkOrderIncrement { get { return 1; } }
	
		public static Byte OnlinePLinkOrderPrecision { get { return 1; } }
	
		public static bool OnlinePLinkOrderReadOnly { get { return false; } }
	
		public static UInt32 OnlinePLinkOrderArrayCount { get { return 0; } }
	
		public static string OnlinePLinkOrderDescription { get { return "The index of the Plink device in the chain" ;} }
	
		public static UInt32 OnlinePLinkOrderPropertyID { get { return 460; } }
	
		public static UInt32 VersionMax { get { return 20; } }
	
		public static UInt32 VersionMin { get { return 0; } }
	
		public static string VersionDefault { get { return "";} }
	
		public static UInt32 VersionIncrement { get { return 1; } }
	
		public static Byte VersionPrecision { get { return 1; } }
	
		public static bool VersionReadOnly { get { return false; } }
	
		public static UInt32 VersionArrayCount { get { return 0; } }
	
		public static string VersionDescription { get { return "Version will hold a version number in the form of 0xAABBCCDD which will be the string version of 'AA.BB.CC.DD'" ;} }
	
		public static UInt32 VersionPropertyID { get { return 166; } }
	



		/// <summary>
		/// Resets in a fixed order: base fields first, then the six scalars through their setters
		/// so that clamping and notifications apply, then each child in place. A string setter
		/// assigned the value it already holds returns early, so resetting an already empty Name
		/// raises no notification.
		/// </summary>
		public override void SetDefaultValues()
		{
			base.SetDefaultValues();

			Name = "";

			SerialNumber = "";

			PLinkOrder = 0;

			LocateTimeout = (uint)30;

			OnlinePLinkOrder = 0;

			Version = "";

		
			LocationID.SetDefaultValues();

			// Any null slot gets a new pin before the reset. ObjectIndex then records the slot
			// number, so slot 7 holds a pin with ObjectIndex 7.
			if (_GPIOPin[0] == null) { _GPIOPin[0] = new CGPIOPin(); }
			_GPIOPin[0].SetDefaultValues();
			_GPIOPin[0].ObjectIndex = 0;
			if (_GPIOPin[1] == null) { _GPIOPin[1] = new CGPIOPin(); }
			_GPIOPin[1].SetDefaultValues();
			_GPIOPin[1].ObjectIndex = 1;
			if (_GPIOPin[2] == null) { _GPIOPin[2] = new CGPIOPin(); }
			_GPIOPin[2].SetDefaultValues();
			_GPIOPin[2].ObjectIndex = 2;
			if (_GPIOPin[3] == null) { _GPIOPin[3] = new CGPIOPin(); }
			_GPIOPin[3].SetDefaultValues();
			_GPIOPin[3].ObjectIndex = 3;
			if (_GPIOPin[4] == null) { _GPIOPin[4] = new CGPIOPin(); }
			_GPIOPin[4].SetDefaultValues();
			_GPIOPin[4].ObjectIndex = 4;
			if (_GPIOPin[5] == null) { _GPIOPin[5] = new CGPIOPin(); }
			_GPIOPin[5].SetDefaultValues();
			_GPIOPin[5].ObjectIndex = 5;
			if (_GPIOPin[6] == null) { _GPIOPin[6] = new CGPIOPin(); }
			_GPIOPin[6].SetDefaultValues();
			_GPIOPin[6].ObjectIndex = 6;
			if (_GPIOPin[7] == null) { _GPIOPin[7] = new CGPIOPin(); }
			_GPIOPin[7].SetDefaultValues();
			_GPIOPin[7].ObjectIndex = 7;
			if (_GPIOPin[8] == null) { _GPIOPin[8] = new CGPIOPin(); }
			_GPIOPin[8].SetDefaultValues();
			_GPIOPin[8].ObjectIndex = 8;
			if (_GPIOPin[9] == null) { _GPIOPin[9] = new CGPIOPin(); }
			_GPIOPin[9].SetDefaultValues();
			_GPIOPin[9].ObjectIndex = 9;
			if (_GPIOPin[10] == null) { _GPIOPin[10] = new CGPIOPin(); }
			_GPIOPin[10].SetDefaultValues();
			_GPIOPin[10].ObjectIndex = 10;
			if (_GPIOPin[11] == null) { _GPIOPin[11] = new CGPIOPin(); }
			_GPIOPin[11].SetDefaultValues();
			_GPIOPin[11].ObjectIndex = 11;
			if (_GPIOPin[12] == null) { _GPIOPin[12] = new CGPIOPin(); }
			_GPIOPin[12].SetDefaultValues();
			_GPIOPin[12].ObjectIndex = 12;
			if (_GPIOPin[13] == null) { _GPIOPin[13] = new CGPIOPin(); }
			_GPIOPin[13].SetDefaultValues();
			_GPIOPin[13].ObjectIndex = 13;
			if (_GPIOPin[14] == null) { _GPIOPin[14] = new CGPIOPin(); }
			_GPIOPin[14].SetDefaultValues();
			_GPIOPin[14].ObjectIndex = 14;
			if (_GPIOPin[15] == null) { _GPIOPin[15] = new CGPIOPin(); }
			_GPIOPin[15].SetDefaultValues();
			_GPIOPin[15].ObjectIndex = 15;
			if (_GPIOPin[16] == null) { _GPIOPin[16] = new CGPIOPin(); }
			_GPIOPin[16].SetDefaultValues();
			_GPIOPin[16].ObjectIndex = 16;
			if (_GPIOPin[17] == null) { _GPIOPin[17] = new CGPIOPin(); }
			_GPIOPin[17].SetDefaultValues();
			_GPIOPin[17].ObjectIndex = 17;
			if (_GPIOPin[18] == null) { _GPIOPin[18] = new CGPIOPin(); }
			_GPIOPin[18].SetDefaultValues();
			_GPIOPin[18].ObjectIndex = 18;
			if (_GPIOPin[19] == null) { _GPIOPin[19] = new CGPIOPin(); }
			_GPIOPin[19].SetDefaultValues();
			_GPIOPin[19].ObjectIndex = 19;
			if (_GPIOPin[20] == null) { _GPIOPin[20] = new CGPIOPin(); }
			_GPIOPin[20].SetDefaultValues();
			_GPIOPin[20].ObjectIndex = 20;
			if (_GPIOPin[21] == null) { _GPIOPin[21] = new CGPIOPin(); }
			_GPIOPin[21].SetDefaultValues();
			_GPIOPin[21].ObjectIndex = 21;
			if (_GPIOPin[22] == null) { _GPIOPin[22] = new CGPIOPin(); }
			_GPIOPin[22].SetDefaultValues();
			_GPIOPin[22].ObjectIndex = 22;
			if (_GPIOPin[23] == null) { _GPIOPin[23] = new CGPIOPin(); }
			_GPIOPin[23].SetDefaultValues();
			_GPIOPin[23].ObjectIndex = 23;

			// The port is reset in place rather than replaced, so references to it held elsewhere
			// keep pointing at this object's port.
			SerialPort.SetDefaultValues();
							return;
			}

		/// <param name="obj"></param>
		public override void SetValues(CBaseObject obj)
		{
			// Copies another object of this type into this one. A null argument, or one of another
			// type, returns without any change: the failed cast throws InvalidCastException, which
			// is caught below.
			CGPIOExpanderDeviceProps newObj;
			if (obj == null) { return; }
			try { newObj = (CGPIOExpanderDeviceProps)obj; }
			catch { return; }

			// Base fields are copied first, then the scalars through their setters, so clamping,
			// validation and notifications apply just as for any assignment.
			base.SetValues(newObj);

			Name = newObj.Name;

			SerialNumber = newObj.SerialNumber;

			PLinkOrder = newObj.PLinkOrder;

			LocateTimeout = newObj.LocateTimeout;

			OnlinePLinkOrder = newObj.OnlinePLinkOrder;

			Version = newObj.Version;

		
			// Children are copied into this object's existing location, pins and port through
			// their own SetValues, so the pin array and child objects keep their identity. The
			// source's location is copied along with the rest.
			LocationID.SetValues(newObj.LocationID);
			GPIOPin[0].SetValues(newObj.GPIOPin[0]);
			GPIOPin[1].SetValues(newObj.GPIOPin[1]);
			GPIOPin[2].SetValues(newObj.GPIOPin[2]);
			GPIOPin[3].SetValues(newObj.GPIOPin[3]);
			GPIOPin[4].SetValues(newObj.GPIOPin[4]);
			GPIOPin[5].SetValues(newObj.GPIOPin[5]);
			GPIOPin[6].SetValues(newObj.GPIOPin[6]);
			GPIOPin[7].SetValues(newObj.GPIOPin[7]);
			GPIOPin[8].SetValues(newObj.GPIOPin[8]);
			GPIOPin[9].SetValues(newObj.GPIOPin[9]);
			GPIOPin[10].SetValues(newObj.GPIOPin[10]);
			GPIOPin[11].SetValues(newObj.GPIOPin[11]);
			GPIOPin[12].SetValues(newObj.GPIOPin[12]);
			GPIOPin[13].SetValues(newObj.GPIOPin[13]);
			GPIOPin[14].SetValues(newObj.GPIOPin[14]);
			GPIOPin[15].SetValues(newObj.GPIOPin[15]);
			GPIOPin[16].SetValues(newObj.GPIOPin[16]);
			GPIOPin[17].SetValues(newObj.GPIOPin[17]);
			GPIOPin[18].SetValues(newObj.GPIOPin[18]);
			GPIOPin[19].SetValues(newObj.GPIOPin[19]);
			GPIOPin[20].SetValues(newObj.GPIOPin[20]);
			GPIOPin[21].SetValues(newObj.GPIOPin[21]);
			GPIOPin[22].SetValues(newObj.GPIOPin[22]);
			GPIOPin[23].SetValues(newObj.GPIOPin[23]);
			SerialPort.SetValues(newObj.SerialPort);
						
			return;
		}	

		/// <param name="other"></param>
		/// <returns></returns>
		public override Boolean Equals(object other)
		{
			// Equal only to another object of this type whose base part, six scalars, location
			// path, all 24 pins in slot order and serial port are all equal.
			CGPIOExpanderDeviceProps objToCompare = other as CGPIOExpanderDeviceProps;

			if (objToCompare != null &&
				base.Equals(other) &&
				Name == objToCompare.Name &&
				SerialNumber == objToCompare.SerialNumber &&
				PLinkOrder == objToCompare.PLinkOrder &&
				LocateTimeout == objToCompare.LocateTimeout &&
				OnlinePLinkOrder == objToCompare.OnlinePLinkOrder &&
				Version == objToCompare.Version &&

				
				LocationID.Equals(objToCompare.LocationID) &&
				GPIOPin[0].Equals(objToCompare.GPIOPin[0]) &&
				GPIOPin[1].Equals(objToCompare.GPIOPin[1]) &&
				GPIOPin[2].Equals(objToCompare.GPIOPin[2]) &&
				GPIOPin[3].Equals(objToCompare.GPIOPin[3]) &&
				GPIOPin[4].Equals(objToCompare.GPIOPin[4]) &&
				GPIOPin[5].Equals(objToCompare.GPIOPin[5]) &&
				GPIOPin[6].Equals(objToCompare.GPIOPin[6]) &&
				GPIOPin[7].Equals(objToCompare.GPIOPin[7]) &&
				GPIOPin[8].Equals(objToCompare.GPIOPin[8]) &&
				GPIOPin[9].Equals(objToCompare.GPIOPin[9]) &&
				GPIOPin[10].Equals(objToCompare.GPIOPin[10]) &&
				GPIOPin[11].Equals(objToCompare.GPIOPin[11]) &&
				GPIOPin[12].Equals(objToCompare.GPIOPin[12]) &&
				GPIOPin[13].Equals(objToCompare.GPIOPin[13]) &&
				GPIOPin[14].Equals(objToCompare.GPIOPin[14]) &&
				GPIOPin[15].Equals(objToCompare.GPIOPin[15]) &&
				GPIOPin[16].Equals(objToCompare.GPIOPin[16]) &&
				GPIOPin[17].Equals(objToCompare.GPIOPin[17]) &&
				GPIOPin[18].Equals(objToCompare.GPIOPin[18]) &&
				GPIOPin[19].Equals(objToCompare.GPIOPin[19]) &&
				GPIOPin[20].Equals(objToCompare.GPIOPin[20]) &&
				GPIOPin[21].Equals(objToCompare.GPIOPin[21]) &&
				GPIOPin[22].Equals(objToCompare.GPIOPin[22]) &&
				GPIOPin[23].Equals(objToCompare.GPIOPin[23]) &&
				SerialPort.Equals(objToCompare.SerialPort)
				)
			{
				return true;
			}
			else
			{
				return false;
			}
		}

		/// <returns></returns>
		public override Int32 GetHashCode()
		{
			// Only the base part feeds the hash. Because Equals also requires base.Equals, any two
			// objects equal here also agree at the base level.
			return base.GetHashCode();
		}

		/// <returns></returns>
		public override Boolean IsValid()
		{
			// The checks are joined with OR: the result is true when the base check or any single
			// field check passes, and false only when every one fails. Children are not checked.
			if (base.IsValid() ||
				IsValidName(Name) ||
				IsValidSerialNumber(SerialNumber) ||
				IsValidPLinkOrder(PLinkOrder) ||
				IsValidLocateTimeout(LocateTimeout) ||
				IsValidOnlinePLinkOrder(OnlinePLinkOrder) ||
				IsValidVersion(Version) 
				)
			{
				return true;
			}
			else
			{
				return false;
			}
		}

		/// <summary>
		/// Builds this object's path from the parent's and passes it down. A null array returns
		/// without touching this path or the children.
		/// </summary>
		public virtual void SetLocationNodes(CIDNode[] nodes, bool addNode = true)
		{
			if (nodes == null) { return; }

			if (addNode)
			{
				// Example: parent nodes [A, B] give [A, B, N], where N carries this object's
				// ObjectIndex and the GPIOExpanderDeviceProps type code. A new array is built, so
				// the caller's array is left untouched.
				var tempNode = new CIDNode { ObjectID = ObjectIndex, Type = (ushort)Constants.EDataType.GPIOExpanderDeviceProps };
				var newIDArray = new CIDNode[nodes.Length + 1];
				for (int i = 0; i < nodes.Length; i++)
				{
					newIDArray[i] = nodes[i];
				}
				newIDArray[newIDArray.Length - 1] = tempNode;
				LocationID.IDNode = newIDArray;
			}

		
			// Each pin, then the port, receives the finished path with addNode true, so each
			// appends its own node. With addNode false this object's path stays as it is and the
			// children are rebuilt from it.
			foreach (var item in _GPIOPin)
			{
				item.SetLocationNodes(LocationID.IDNode, true);
			}
			SerialPort.SetLocationNodes(LocationID.IDNode, true);
		
		}

		public override CBaseObject GetObject(CLocationID locationid)
		{
			// Resolves a path to this object or one of its descendants; a null request gives null.
			CBaseObject obj = null;

			if (locationid == null)
			{
				return obj;
			}

			var currentLocation = LocationID;

			// This path must be a prefix of the request. Example with this path [A, B, E]: a
			// request [A, B, E] returns this object, [A, B, E, P] is passed to the children, and
			// [A, B] or [A, X, E] gives null.
			if (currentLocation.IDNode.Length <= locationid.IDNode.Length)
			{
				bool match = true;
				for (ushort i = 0; i < currentLocation.IDNode.Length; i++)
				{
					if (!currentLocation.IDNode[i].Equals(locationid.IDNode[i]))
					{
						match = false;
						break;
					}
				}

				if (match)
				{
					if (locationid.IDNode.Length > currentLocation.IDNode.Length)
					{
						obj = GetObjectFromChild(locationid);

					}
					else
					{
						obj = this;
					}
				}
			}

			return obj;
		}

		public override bool SetObject(CLocationID locationid, CBaseObject obj)
		{
			// Copies obj into whatever the path names. On an exact match obj is copied into this
			// object; otherwise the path is resolved and the found object copies obj. The result
			// is true whenever a target is found, even when that target's SetValues ignores obj
			// because of its type.
			bool retVal = false;
			if (locationid == null)
			{
				return retVal;
			}

			if (LocationID.Equals(locationid))
			{
				SetValues(obj);
				retVal = true;
			}
			else
			{
				var itemToSet = GetObject(locationid);

				if (itemToSet != null)
				{
					itemToSet.SetValues(obj);
					retVal = true;
				}
			}

			return retVal;
		}

		public override bool SetRoomObject(CLocationID roomlocationid, CBaseObject obj)
		{
			bool retVal = false;

			if (roomlocationid == null)
			{
				return retVal;
			}
			
			return retVal;
		}

		public override object GetValue(CLocationID locationid, uint propertyid)
		{
			// Reads one property at a path. GetObject resolves the target. When the target is of
			// this type, the switch reads this instance's own properties by ID; any other target
			// answers through its own GetValue, chosen at run time through dynamic.
			object value = null;

			dynamic obj = GetObject(locationid);


			if (obj != null)
			{
				if (obj is CGPIOExpanderDeviceProps)
				{
					switch (propertyid)
					{

						case (uint) Constants.EBaseObjectProps.CGPIOExpanderDeviceProps_Name:
							value = Name;
							break;
							
						case (uint) Constants.EBaseObjectProps.CGPIOExpanderDeviceProps_SerialNumber:
							value = SerialNumber;
							break;
							
						case (uint) Constants.EBaseObjectProps.CGPIOExpanderDeviceProps_PLinkOrder:
							value = PLinkOrder;
							break;
							
						case (uint) Constants.EBaseObjectProps.CGPIOExpanderDeviceProps_LocateTimeout:
							value = LocateTimeout;
							break;
							
						case (uint) Constants.EBaseObjectProps.CGPIOExpanderDeviceProps_OnlinePLinkOrder:
							value = OnlinePLinkOrder;
							break;
							
						case (uint) Constants.EBaseObjectProps.CGPIOExpanderDeviceProps_Version:
							value = Version;
							break;
							
					
						// An ID not listed here yields null; unlike SetValue, no base call is
						// made.
						default:
							break;
					}
				}
				else
				{
					value = obj.GetValue(locationid, propertyid);
				}
			}

			return value;
		}

		public override object GetRoomValue(CLocationID roomlocationid, uint propertyid)
		{
			// Same switch as GetValue, but the target comes from GetRoomObject, which consults the
			// pins and then the serial port without comparing this object's own path. The room
			// path is passed unchanged to the target's GetRoomValue.
			object value = null;

			dynamic obj = GetRoomObject(roomlocationid);


			if (obj != null)
			{
				if (obj is CGPIOExpanderDeviceProps)
				{
					switch (propertyid)
					{

						case (uint) Constants.EBaseObjectProps.CGPIOExpanderDeviceProps_Name:
							value = Name;
							break;
							
						case (uint) Constants.EBaseObjectProps.CGPIOExpanderDeviceProps_SerialNumber:
							value = SerialNumber;
							break;
							
						case (uint) Constants.EBaseObjectProps.CGPIOExpanderDeviceProps_PLinkOrder:
							value = PLinkOrder;
							break;
							
						case (uint) Constants.EBaseObjectProps.CGPIOExpanderDeviceProps_LocateTimeout:
							value = LocateTimeout;
							break;
							
						case (uint) Constants.EBaseObjectProps.CGPIOExpanderDeviceProps_OnlinePLinkOrder:
							value = OnlinePLinkOrder;
							break;
							
						case (uint) Constants.EBaseObjectProps.CGPIOExpanderDeviceProps_Version:
							value = Version;
							break;
							
					
						default:
							break;
					}
				}
				else
				{
					value = obj.GetRoomValue(roomlocationid, propertyid);
				}
			}

			return value;
		}

		public override object GetStackValue(CLocationID stacklocationid, uint propertyid)
		{
			// Same as GetRoomValue, but resolves through GetStackObject, which searches the pins
			// and then the port.
			object value = null;

			dynamic obj = GetStackObject(stacklocationid);


			if (obj != null)
			{
				if (obj is CGPIOExpanderDeviceProps)
				{
					switch (propertyid)
					{

						case (uint) Constants.EBaseObjectProps.CGPIOExpanderDeviceProps_Name:
							value = Name;
							break;
							
						case (uint) Constants.EBaseObjectProps.CGPIOExpanderDeviceProps_SerialNumber:
							value = SerialNumber;
							break;
							
						case (uint) Constants.EBaseObjectProps.CGPIOExpanderDeviceProps_PLinkOrder:
							value = PLinkOrder;
							break;
							
						case (uint) Constants.EBaseObjectProps.CGPIOExpanderDeviceProps_LocateTimeout:
							value = LocateTimeout;
							break;
							
						case (uint) Constants.EBaseObjectProps.CGPIOExpanderDeviceProps_OnlinePLinkOrder:
							value = OnlinePLinkOrder;
							break;
							
						case (uint) Constants.EBaseObjectProps.CGPIOExpanderDeviceProps_Version:
							value = Version;
							break;
							
					
						default:
							break;
					}
				}
				else
				{
					value = obj.GetStackValue(stacklocationid, propertyid);
				}
			}

			return value;
		}

		/// <exception cref="System.ArgumentException">System.ArgumentException: Passed property has invalid value.</exception>
		/// <exception cref="System.Exception">Ignore</exception>
		public override bool SetValue(CLocationID locationid, uint propertyid, object value)
		{
			// Writes one property at a path. The value is converted with Convert and the en-US
			// culture before the setter runs. For PLinkOrder, "40" becomes 40 and the setter
			// clamps it to 32, while "300" throws OverflowException and "abc" throws
			// FormatException; both exceptions are left to the caller. The result is true once the
			// setter has run, even if it kept the old value, as with a Name over 64 characters.
			bool retVal = false;
			dynamic itemToSet = GetObject(locationid);

			if (itemToSet != null)
			{
				if (itemToSet is CGPIOExpanderDeviceProps)
				{
					switch (propertyid)
					{

							
						case (uint) Constants.EBaseObjectProps.CGPIOExpanderDeviceProps_Name:
							Name = Convert.ToString(value, new CultureInfo("en-US"));
							retVal = true;
							break;
							
						case (uint) Constants.EBaseObjectProps.CGPIOExpanderDeviceProps_SerialNumber:
							SerialNumber = Convert.ToString(value, new CultureInfo("en-US"));
							retVal = true;
							break;
							
						case (uint) Constants.EBaseObjectProps.CGPIOExpanderDeviceProps_PLinkOrder:
							PLinkOrder = Convert.ToByte(value, new CultureInfo("en-US"));
							retVal = true;
							break;
							
						case (uint) Constants.EBaseObjectProps.CGPIOExpanderDeviceProps_LocateTimeout:
							LocateTimeout = Convert.ToUInt32(value, new CultureInfo("en-US"));
							retVal = true;
							break;
							
						case (uint) Constants.EBaseObjectProps.CGPIOExpanderDeviceProps_OnlinePLinkOrder:
							OnlinePLinkOrder = Convert.ToByte(value, new CultureInfo("en-US"));
							retVal = true;
							break;
							
						case (uint) Constants.EBaseObjectProps.CGPIOExpanderDeviceProps_Version:
							Version = Convert.ToString(value, new CultureInfo("en-US"));
							retVal = true;
							break;
							
					
						// IDs not handled here go to the base class with the same path.
						default:
							retVal = base.SetValue(locationid, propertyid, value);
							break;
					}
				}
				else
				{
					// A resolved child of another type handles the write itself, with the path and
					// ID unchanged.
					retVal = itemToSet.SetValue(locationid, propertyid, value);
				}
			}

			return retVal;
		}

		/// <exception cref="System.ArgumentException">System.ArgumentException: Passed property has invalid value.</exception>
		public override bool SetRoomValue(CLocationID roomlocationid, uint propertyid, object value)
		{
			// Same conversions and result rules as SetValue, with the target found by
			// GetRoomObject and unknown IDs passed to base.SetRoomValue.
			bool retVal = false;
			dynamic itemToSet = GetRoomObject(roomlocationid);

			if (itemToSet != null)
			{
				if (itemToSet is CGPIOExpanderDeviceProps)
				{
					switch (propertyid)
					{

							
						case (uint) Constants.EBaseObjectProps.CGPIOExpanderDeviceProps_Name:
							Name = Convert.ToString(value, new CultureInfo("en-US"));
							retVal = true;
							break;
							
						case (uint) Constants.EBaseObjectProps.CGPIOExpanderDeviceProps_SerialNumber:
							SerialNumber = Convert.ToString(value, new CultureInfo("en-US"));
							retVal = true;
							break;
							
						case (uint) Constants.EBaseObjectProps.CGPIOExpanderDeviceProps_PLinkOrder:
							PLinkOrder = Convert.ToByte(value, new CultureInfo("en-US"));
							retVal = true;
							break;
							
						case (uint) Constants.EBaseObjectProps.CGPIOExpanderDeviceProps_LocateTimeout:
							LocateTimeout = Convert.ToUInt32(value, new CultureInfo("en-US"));
							retVal = true;
							break;
							
						case (uint) Constants.EBaseObjectProps.CGPIOExpanderDeviceProps_OnlinePLinkOrder:
							OnlinePLinkOrder = Convert.ToByte(value, new CultureInfo("en-US"));
							retVal = true;
							break;
							
						case (uint) Constants.EBaseObjectProps.CGPIOExpanderDeviceProps_Version:
							Version = Convert.ToString(value, new CultureInfo("en-US"));
							retVal = true;
							break;
							
					
						default:
							retVal = base.SetRoomValue(roomlocationid, propertyid, value);
							break;
					}
				}
				else
				{
					retVal = itemToSet.SetRoomValue(roomlocationid, propertyid, value);
				}
			}

			return retVal;
		}
           

		/// <exception cref="System.ArgumentException">System.ArgumentException: Passed property has invalid value.</exception>
		public override bool SetStackValue(CLocationID stacklocationid, uint propertyid, object value)
		{
			// Same as SetValue, with the target found by GetStackObject and unknown IDs passed to
			// base.SetStackValue.
			bool retVal = false;
			dynamic itemToSet = GetStackObject(stacklocationid);

			if (itemToSet != null)
			{
				if (itemToSet is CGPIOExpanderDeviceProps)
				{
					switch (propertyid)
					{

							
						case (uint) Constants.EBaseObjectProps.CGPIOExpanderDeviceProps_Name:
							Name = Convert.ToString(value, new CultureInfo("en-US"));
							retVal = true;
							break;
							
						case (uint) Constants.EBaseObjectProps.CGPIOExpanderDeviceProps_SerialNumber:
							SerialNumber = Convert.ToString(value, new CultureInfo("en-US"));
							retVal = true;
							break;
							
						case (uint) Constants.EBaseObjectProps.CGPIOExpanderDeviceProps_PLinkOrder:
							PLinkOrder = Convert.ToByte(value, new CultureInfo("en-US"));
							retVal = true;
							break;
							
						case (uint) Constants.EBaseObjectProps.CGPIOExpanderDeviceProps_LocateTimeout:
							LocateTimeout = Convert.ToUInt32(value, new CultureInfo("en-US"));
							retVal = true;
							break;
							
						case (uint) Constants.EBaseObjectProps.CGPIOExpanderDeviceProps_OnlinePLinkOrder:
							OnlinePLinkOrder = Convert.ToByte(value, new CultureInfo("en-US"));
							retVal = true;
							break;
							
						case (uint) Constants.EBaseObjectProps.CGPIOExpanderDeviceProps_Version:
							Version = Convert.ToString(value, new CultureInfo("en-US"));
							retVal = true;
							break;
							
					
						default:
							retVal = base.SetStackValue(stacklocationid, propertyid, value);
							break;
					}
				}
				else
				{
					retVal = itemToSet.SetStackValue(stacklocationid, propertyid, value);
				}
			}

			return retVal;
		}
           

		public override CBaseObject Clone()
		{
			// The copy constructor gives the clone its own location, pin and port objects, filled
			// through their SetValues. Later changes to the clone's child objects therefore do not
			// reach this object's.
			return new CGPIOExpanderDeviceProps(this);
		}

		public override CBaseObject GetRoomObject(CLocationID locationid)
		{
			// Searches the pins in slot order, then the serial port, and returns the first
			// non-null answer. This object's own path is not compared, and when nothing is found
			// the result is null.
			CBaseObject obj = null;

			if (obj == null)
			{
			    foreach (var item in _GPIOPin)
			    {
			        obj = item.GetRoomObject(locationid);
			        if (obj != null)
			        {
			            break;
			        }
			    }
			}
									
			if (obj == null) { obj = SerialPort.GetRoomObject(locationid); }


			return obj;
		}


		public override bool SetRoomObjectByParent(CLocationID parentlocationid, CBaseObject obj)
		{
			// Offers obj to each pin in slot order until one accepts, then to the serial port. A
			// null obj is refused up front with false.
			var retVal = false;

			if (obj == null)
			{
				return false;
			}


			if (!retVal)
			{
			    foreach (var item in _GPIOPin)
			    {
			        retVal = item.SetRoomObjectByParent(parentlocationid, obj);
			        if (retVal)
			        {
			            break;
			        }
			    }
			}
			
			if (!retVal) { retVal = SerialPort.SetRoomObjectByParent(parentlocationid, obj); }

			return retVal;
		}

		/// <exception cref="System.Exception">Ignore</exception>
		/// <param name="parentlocationid"></param>
		/// <param name="rmlocationid"></param>
		/// <returns></returns>
		public override bool RemoveRoomObject(CLocationID parentlocationid, CLocationID rmlocationid)
		{
			//Remove the object from the LocationID
			LocationID.RemoveRoomObject(parentlocationid, rmlocationid);
		    // After the path itself has dropped the entry, the pins are tried in slot order, and
		    // the loop stops at the first that reports success.
		    foreach (var item in _GPIOPin)
		    {
		        var retVal = item.RemoveRoomObject(parentlocationid, rmlocationid);
		        if (retVal)
		        {
		            break;
		        }
		    }
			// The serial port is always asked, and its answer alone becomes the result; a pin's
			// success only ends the pin loop.
			return SerialPort.RemoveRoomObject (parentlocationid, rmlocationid);
		}

		public override void SetRoomLocationNodes(CIDNode[] nodes, bool addNode = true, bool addParentNode = false)
		{
			// Gives the children room paths made from the given nodes plus this object's own last
			// node.
			if (nodes == null) { return; }

			CIDNode[] setNodes = nodes;

			if (addNode)
			{
				// The ^1 index takes the final node of this object's path, so that path must be
				// non-empty. Example: nodes [R] with an own path of [A, B, E] give [R, E]; with
				// addNode false the children get [R].
				setNodes = nodes.Append(LocationID.IDNode[^1]).ToArray();
			}

			foreach (var item in _GPIOPin)
			{
				// Null pin slots are skipped. Pins are told to add both their own node and the
				// parent node; the port adds only its own node.
				item?.SetRoomLocationNodes(setNodes, true, true);
			}
			
			SerialPort.SetRoomLocationNodes(setNodes, true, false);
		}

		public override void SetStackLocationNodes(CIDNode[] nodes, bool addNode = true)
		{
			// Unlike the room variant, the given nodes and the addNode flag go to each child
			// unchanged, without this object's node.
			if (nodes == null) { return; }

			foreach (var item in _GPIOPin)
			{
				item?.SetStackLocationNodes(nodes, addNode);
			}
			
			SerialPort.SetStackLocationNodes(nodes, addNode);
		}

		public override CBaseObject GetStackObject(CLocationID locationid)
		{
			// Same search order as GetRoomObject: pins by slot, then the port, and the first
			// non-null answer wins.
			CBaseObject obj = null;


			if (obj == null)
			{
			    foreach (var item in _GPIOPin)
			    {
			        obj = item.GetStackObject(locationid);
			        if (obj != null)
			        {
			            break;
			        }
			    }
			}
									
			if (obj == null) { obj = SerialPort.GetStackObject(locationid); }


			return obj;
		}

		public override bool SetStackObject(CLocationID stacklocationid, CBaseObject obj)
		{
			bool retVal = false;

			if (stacklocationid == null)
			{
				return retVal;
			}
			
			return retVal;
		}


		public override void RemoveObjectAndChildren(CLocationID locationid, bool exactMatch = false)
		{
			// Removes whatever the path names within this object, together with everything below
			// it. A null path does nothing.
			if (locationid == null)
			{
				return;
			}

			// The base part is handled first.
			base.RemoveObjectAndChildren(locationid, exactMatch);

			// When the request names this object, its path is reset to an empty one here. The pin
			// loop below still compares each pin against the request.
			if (LocationID.Equals(locationid))
			{
				LocationID = new CLocationID();
			}

	
			bool matchFound = false;
			for (int i = 0; i < GPIOPin.Length; i++)
			{
				// A pin whose path equals the request is dropped from its slot, whatever
				// exactMatch says.
				if (GPIOPin[i].LocationID.Equals(locationid))
				{
					GPIOPin[i] = null;
					matchFound = true;
				}
				else
				{
					var isMatch = true;
					// Every node of the shorter path is compared. Example: a pin at [A, B, P3] and
					// a request for [A, B, X] differ at the last node, so the pin is not removed; a
					// request for [A, B] matches every pin.
					for (int j = 0, end = Math.Min(GPIOPin[i].LocationID.IDNode.Length, locationid.IDNode.Length); j < end; j++)
					{
						if (GPIOPin[i].LocationID.IDNode[j].Equals(locationid.IDNode[j]))
						{
							continue;
						}
						else
						{
							isMatch = false;
							break;
						}
					}
					// With exactMatch false, a prefix match in either direction drops the pin. A
					// request [A, B, P3, C] below a pin at [A, B, P3] drops that whole pin, and an
					// empty request drops all 24. With exactMatch true, or when the paths differ,
					// the pin is asked to search its own children instead.
					if (isMatch && !exactMatch)
					{
						GPIOPin[i] = null;
						matchFound = true;
					}
					else
					{
						GPIOPin[i].RemoveObjectAndChildren(locationid, exactMatch);
					}

				}
			}
			if (matchFound)
			{
				// A removed slot gets a fresh default pin with the slot's index, so the array keeps
				// its 24 slots, the other pins stay where they are and none is null.
				for (int k = 0; k < _GPIOPin.Length; k++)
				{
					if (_GPIOPin[k] == null) { _GPIOPin[k] = new CGPIOPin { ObjectIndex = (uint)k }; }
				}
				// One notification covers all the refilled slots.
				OnPropertyChanged("GPIOPin");
			}

			// The port is replaced by a new default one only on an exact path match; any other
			// request is passed into it, so prefix matching does not apply to the port at this
			// level.
			if (SerialPort.LocationID.Equals(locationid))
			{
				SerialPort = new CSerialPort();
			}
			else
			{
				SerialPort.RemoveObjectAndChildren(locationid, exactMatch);
			}


		}

		public override Boolean SetObjectProperty(string name, object obj)
		{
			// Sets a field by its property name. Values are cast, not converted: a boxed int 5 for
			// "PLinkOrder" throws InvalidCastException, since unboxing needs the exact type byte.
			// Listed names always return true; other names go to the base class.
			bool retVal = true;
				
			switch (name)
			{
				
				case "Name":
	      			Name = (string)obj;
				break;
			
				case "SerialNumber":
	      			SerialNumber = (string)obj;
				break;
			
				case "PLinkOrder":
	      			PLinkOrder = (byte)obj;
				break;
			
				case "LocateTimeout":
	      			LocateTimeout = (uint)obj;
				break;
			
				case "OnlinePLinkOrder":
	      			OnlinePLinkOrder = (byte)obj;
				break;
			
				case "Version":
	      			Version = (string)obj;
				break;
			

				case "LocationID":
					LocationID = (CLocationID)obj;
				break;
			case "GPIOPin":
					// Goes through the GPIOPin setter, so null is ignored and the pins are copied
					// by reference into a new 24-slot array.
					GPIOPin = (CGPIOPin[])obj;
				break;
			case "SerialPort":
					SerialPort = (CSerialPort)obj;
				break;
			
				default:
						retVal = base.SetObjectProperty(name, obj);
					break;
			}
			return retVal;
		}

		public override object GetObjectProperty(string name)
		{
			// Returns values by name. For "GPIOPin" and the child objects the live instances are
			// returned, so changes made to them reach this object.
			switch (name)
			{
					
				case "Name":
					return Name;
							
				case "SerialNumber":
					return SerialNumber;
							
				case "PLinkOrder":
					return PLinkOrder;
							
				case "LocateTimeout":
					return LocateTimeout;
							
				case "OnlinePLinkOrder":
					return OnlinePLinkOrder;
							
				case "Version":
					return Version;
							
			

				case "LocationID":
					return LocationID;
			case "GPIOPin":
					return GPIOPin;
			case "SerialPort":
					return SerialPort;
			
				default:
						return base.GetObjectProperty(name);
			}
		}
		

		public override bool ToXml(ref XElement rootNode, string name = "", uint index = 0)
		{
			// Appends this object and its children to rootNode as one new element; a null rootNode
			// returns false.
			if (rootNode == null)
			{
				return false;
			}

			try
			{

			//newNode is the node that will get all the local attributes and child nodes
			XElement newNode = new XElement(string.IsNullOrEmpty(name) ? "GPIOExpanderDeviceProps" : name + "_GPIOExpanderDeviceProps");
			// The element is named "GPIOExpanderDeviceProps", or carries a name prefix, so "Dev"
			// gives "Dev_GPIOExpanderDeviceProps". XmlArrayIndex records the index given by the
			// caller; this class's FromXml reads the same attribute on pin elements to pick a
			// slot.
			newNode.SetAttributeValue("XmlArrayIndex", index);

			// Base attributes go into the new element first; if that fails, false is returned
			// before anything is added to rootNode.
			bool retVal = base.ToXml (ref newNode);
			if (!retVal)
			{
				return retVal;
			}

			newNode.SetAttributeValue("Name", Name);
			newNode.SetAttributeValue("SerialNumber", SerialNumber);
			newNode.SetAttributeValue("PLinkOrder", PLinkOrder);
			newNode.SetAttributeValue("LocateTimeout", LocateTimeout);
			newNode.SetAttributeValue("OnlinePLinkOrder", OnlinePLinkOrder);
			newNode.SetAttributeValue("Version", Version);
								
			//Output Child Attributes
			foreach (XAttribute item in _UnknownAttributes)
			{
				// Attributes kept from the last FromXml are written back, so unknown ones survive
				// a round trip.
				newNode.SetAttributeValue(item.Name, item.Value);
			}

			
			if (LocationID != null)
			{
				retVal = LocationID.ToXml(ref newNode, "LocationID");
				if (!retVal)
				{
					return retVal;
				}
			}

			if (GPIOPin[0] != null)
			{
			// Each pin is written as a child named from "GPIOPin", with its slot number as index.
			// A null slot is skipped, and any failure returns false with rootNode unchanged.
			retVal = GPIOPin[0].ToXml(ref newNode, "GPIOPin", 0);
				if (!retVal)
				{
					return retVal;
				}
			}
			if (GPIOPin[1] != null)
			{
			retVal = GPIOPin[1].ToXml(ref newNode, "GPIOPin", 1);
				if (!retVal)
				{
					return retVal;
				}
			}
			if (GPIOPin[2] != null)
			{
			retVal = GPIOPin[2].ToXml(ref newNode, "GPIOPin", 2);
				if (!retVal)
				{
					return retVal;
				}
			}
			if (GPIOPin[3] != null)
			{
			retVal = GPIOPin[3].ToXml(ref newNode, "GPIOPin", 3);
				if (!retVal)
				{
					return retVal;
				}
			}
			if (GPIOPin[4] != null)
			{
			retVal = GPIOPin[4].ToXml(ref newNode, "GPIOPin", 4);
				if (!retVal)
				{
					return retVal;
				}
			}
			if (GPIOPin[5] != null)
			{
			retVal = GPIOPin[5].ToXml(ref newNode, "GPIOPin", 5);
				if (!retVal)
				{
					return retVal;
				}
			}
			if (GPIOPin[6] != null)
			{
			retVal = GPIOPin[6].ToXml(ref newNode, "GPIOPin", 6);
				if (!retVal)
				{
					return retVal;
				}
			}
			if (GPIOPin[7] != null)
			{
			retVal = GPIOPin[7].ToXml(ref newNode, "GPIOPin", 7);
				if (!retVal)
				{
					return retVal;
				}
			}
			if (GPIOPin[8] != null)
			{
			retVal = GPIOPin[8].ToXml(ref newNode, "GPIOPin", 8);
				if (!retVal)
				{
					return retVal;
				}
			}
			if (GPIOPin[9] != null)
			{
			retVal = GPIOPin[9].ToXml(ref newNode, "GPIOPin", 9);
				if (!retVal)
				{
					return retVal;
				}
			}
			if (GPIOPin[10] != null)
			{
			retVal = GPIOPin[10].ToXml(ref newNode, "GPIOPin", 10);
				if (!retVal)
				{
					return retVal;
				}
			}
			if (GPIOPin[11] != null)
			{
			retVal = GPIOPin[11].ToXml(ref newNode, "GPIOPin", 11);
				if (!retVal)
				{
					return retVal;
				}
			}
			if (GPIOPin[12] != null)
			{
			retVal = GPIOPin[12].ToXml(ref newNode, "GPIOPin", 12);
				if (!retVal)
				{
					return retVal;
				}
			}
			if (GPIOPin[13] != null)
			{
			retVal = GPIOPin[13].ToXml(ref newNode, "GPIOPin", 13);
				if (!retVal)
				{
					return retVal;
				}
			}
			if (GPIOPin[14] != null)
			{
			retVal = GPIOPin[14].ToXml(ref newNode, "GPIOPin", 14);
				if (!retVal)
				{
					return retVal;
				}
			}
			if (GPIOPin[15] != null)
			{
			retVal = GPIOPin[15].ToXml(ref newNode, "GPIOPin", 15);
				if (!retVal)
				{
					return retVal;
				}
			}
			if (GPIOPin[16] != null)
			{
			retVal = GPIOPin[16].ToXml(ref newNode, "GPIOPin", 16);
				if (!retVal)
				{
					return retVal;
				}
			}
			if (GPIOPin[17] != null)
			{
			retVal = GPIOPin[17].ToXml(ref newNode, "GPIOPin", 17);
				if (!retVal)
				{
					return retVal;
				}
			}
			if (GPIOPin[18] != null)
			{
			retVal = GPIOPin[18].ToXml(ref newNode, "GPIOPin", 18);
				if (!retVal)
				{
					return retVal;
				}
			}
			if (GPIOPin[19] != null)
			{
			retVal = GPIOPin[19].ToXml(ref newNode, "GPIOPin", 19);
				if (!retVal)
				{
					return retVal;
				}
			}
			if (GPIOPin[20] != null)
			{
			retVal = GPIOPin[20].ToXml(ref newNode, "GPIOPin", 20);
				if (!retVal)
				{
					return retVal;
				}
			}
			if (GPIOPin[21] != null)
			{
			retVal = GPIOPin[21].ToXml(ref newNode, "GPIOPin", 21);
				if (!retVal)
				{
					return retVal;
				}
			}
			if (GPIOPin[22] != null)
			{
			retVal = GPIOPin[22].ToXml(ref newNode, "GPIOPin", 22);
				if (!retVal)
				{
					return retVal;
				}
			}
			if (GPIOPin[23] != null)
			{
			retVal = GPIOPin[23].ToXml(ref newNode, "GPIOPin", 23);
				if (!retVal)
				{
					return retVal;
				}
			}
			if (SerialPort != null)
			{
				retVal = SerialPort.ToXml(ref newNode, "SerialPort");
				if (!retVal)
				{
					return retVal;
				}
			}
			
			//Output unknown Child Nodes
			foreach (var item in _UnknownNodes)
			{
				// Unknown child elements from the last FromXml are added after the known ones.
				newNode.Add(item);
			}

			//Now Add local and child nodes to rootNode
			rootNode.Add(newNode);
			}
			catch (System.ArgumentException)
			{
			    // An ArgumentException thrown while building the element gives false. rootNode is
			    // unchanged, since the element is added to it only at the end.
			    return false;
			}
				return true;
		}

		/// <exception cref="System.ArgumentException">System.ArgumentException: Passed value is of an invalid type.</exception>
		/// <exception cref="System.ArgumentNullException">System.ArgumentNullException: Passed value is null.</exception>
		/// <exception cref="System.OverflowException">System.OverflowException: Passed value is outside system bounds.</exception>
		/// <exception cref="System.Exception">rootNode is not a valid Export xml node.</exception>
		public override Boolean FromXml(XElement rootNode, String name = "", Boolean isCopy = false, Boolean sendNotifications = true)
		{
			Constants.InitPropertyTypeMapping();

			if (rootNode == null)
			{
				return false;
			}

			var retVal = true;
			uint tempArrayIndex = 0;

			// Output atributes
			_UnknownAttributes.Clear();
			// Both unknown lists are emptied first, so repeated loads do not pile up stale entries
			// and ToXml writes only what the latest element carried.
			_UnknownNodes.Clear();

			//SendNotifications is set to false off of ObjectUpdate
			if (!sendNotifications)
			{
				// The _SendNotification flag is cleared for the load and set again at the end,
				// where one change named "CGPIOExpanderDeviceProps" is raised instead.
				_SendNotification = false;
			}

			foreach (var attrib in rootNode.Attributes())
			{
				switch (attrib.Name.LocalName)
				{
					
			

					
					case "Name":
			// With isCopy set, an incoming Name is ignored and this object keeps its own.
			if (isCopy)
			{
				break;
			}

			// Empty or whitespace-only attributes are skipped, leaving the current value in place;
			// the same rule applies to each field below.
			if (string.IsNullOrEmpty(attrib.Value) || string.IsNullOrWhiteSpace(attrib.Value))
			{
				break;
			}

							Name = Convert.ToString(attrib.Value, new CultureInfo("en-US"));
						break;
					case "SerialNumber":
			

			if (string.IsNullOrEmpty(attrib.Value) || string.IsNullOrWhiteSpace(attrib.Value))
			{
				break;
			}

							SerialNumber = Convert.ToString(attrib.Value, new CultureInfo("en-US"));
						break;
					case "PLinkOrder":
			

			if (string.IsNullOrEmpty(attrib.Value) || string.IsNullOrWhiteSpace(attrib.Value))
			{
				break;
			}

							// Parsed with the en-US culture: "40" is stored as 32 through the
							// setter's clamping, while "300" or "x" throws and the exception
							// leaves this method.
							PLinkOrder = Convert.ToByte(attrib.Value, new CultureInfo("en-US"));
						break;
					case "LocateTimeout":
			

			if (string.IsNullOrEmpty(attrib.Value) || string.IsNullOrWhiteSpace(attrib.Value))
			{
				break;
			}

							LocateTimeout = Convert.ToUInt32(attrib.Value, new CultureInfo("en-US"));
						break;
					case "OnlinePLinkOrder":
			

			if (string.IsNullOrEmpty(attrib.Value) || string.IsNullOrWhiteSpace(attrib.Value))
			{
				break;
			}

							OnlinePLinkOrder = Convert.ToByte(attrib.Value, new CultureInfo("en-US"));
						break;
					case "Version":
			

			if (string.IsNullOrEmpty(attrib.Value) || string.IsNullOrWhiteSpace(attrib.Value))
			{
				break;
			}

							Version = Convert.ToString(attrib.Value, new CultureInfo("en-US"));
						break;
			case "XmlArrayIndex":
				// The XmlArrayIndex is only used here and any object that may be contained within
				// an array.  ExportXml utilizes it and any application using the DMS should not
				// use the attribute.  It is utilized by an array to store the current object
				// position in the array.  Calling FromXml would indicate that a single object
				// is being passed and not array, so therefore all array methods will not set
				// the attribute until the object is outputted to the xml node.

				if (string.IsNullOrEmpty(attrib.Value) || string.IsNullOrWhiteSpace(attrib.Value))
				{
					break;
				}

				tempArrayIndex = Convert.ToUInt32(attrib.Value, new CultureInfo("en-US"));

				break;
										default:
			// Any other attribute is kept as it is, so ToXml can write it back.
			_UnknownAttributes.Add(attrib);
						break;
						
				}
			}

			// Only child elements are read; text and comment nodes are skipped.
			foreach (XElement childNode in rootNode.Elements())
			{
				switch (childNode.Name.LocalName)
				{
				
					
						case "BaseObject":
						case "BaseObject_BaseObject":
				// Base elements are read by the base class. A false result stops the load at once,
				// and any child elements after it are left unread.
				retVal = base.FromXml(childNode, "", isCopy, sendNotifications);
				if (!retVal)
				{
					return retVal;
				}
																			break;
					
						case "LocationID":
						case "LocationID_LocationID":
			// With isCopy set, the path element is skipped so this object keeps its own location.
			if (isCopy)
			{
				break;
			}
				retVal = LocationID.FromXml(childNode, "", isCopy, sendNotifications);
				if (!retVal)
				{
					return retVal;
				}
				break;

			case "GPIOPin":
			case "GPIOPin_GPIOPin":
			// The slot comes from the pin element's XmlArrayIndex attribute: a GPIOPin element
			// with XmlArrayIndex 5 updates slot 5 in place. An element without that attribute
			// makes FirstOrDefault return null, so reading Value throws NullReferenceException; an
			// index of 24 or more throws IndexOutOfRangeException.
			tempArrayIndex = Convert.ToUInt32(childNode.Attributes("XmlArrayIndex").FirstOrDefault().Value, new CultureInfo("en-US"));
				retVal = GPIOPin[tempArrayIndex].FromXml(childNode, "", isCopy, sendNotifications);
				if (!retVal)
				{
					return retVal;
				}
				break;
			

						
			case "SerialPort":
			case "SerialPort_SerialPort":
				retVal = SerialPort.FromXml(childNode, "", isCopy, sendNotifications);
				if (!retVal)
				{
					return retVal;
				}
				break;
						
					default:
			// Unrecognised child elements are kept for ToXml.
			_UnknownNodes.Add(childNode);
						break;
				}
			}

			//SendNotifications is set back to be true if it was previously set to false earlier
			if (!sendNotifications)
			{
				_SendNotification = true;
				//onProp changed for GPIOExpander object name
				OnPropertyChanged("CGPIOExpanderDeviceProps");
			}

			return retVal;
		}

		/// <exception cref="System.NullReferenceException"></exception>
		/// <exception cref="System.IndexOutOfRangeException"></exception>
		public override void ClearExtraNodes()
		{
			// Drops the stored unknown attributes and elements here and in every child, so the
			// next ToXml writes only known data.
			_UnknownNodes.Clear();
			_UnknownAttributes.Clear();

			LocationID.ClearExtraNodes();
			GPIOPin[0].ClearExtraNodes();
			GPIOPin[1].ClearExtraNodes();
			GPIOPin[2].ClearExtraNodes();
			GPIOPin[3].ClearExtraNodes();
			GPIOPin[4].ClearExtraNodes();
			GPIOPin[5].ClearExtraNodes();
			GPIOPin[6].ClearExtraNodes();
			GPIOPin[7].ClearExtraNodes();
			GPIOPin[8].ClearExtraNodes();
			GPIOPin[9].ClearExtraNodes();
			GPIOPin[10].ClearExtraNodes();
			GPIOPin[11].ClearExtraNodes();
			GPIOPin[12].ClearExtraNodes();
			GPIOPin[13].ClearExtraNodes();
			GPIOPin[14].ClearExtraNodes();
			GPIOPin[15].ClearExtraNodes();
			GPIOPin[16].ClearExtraNodes();
			GPIOPin[17].ClearExtraNodes();
			GPIOPin[18].ClearExtraNodes();
			GPIOPin[19].ClearExtraNodes();
			GPIOPin[20].ClearExtraNodes();
			GPIOPin[21].ClearExtraNodes();
			GPIOPin[22].ClearExtraNodes();
			GPIOPin[23].ClearExtraNodes();
			SerialPort.ClearExtraNodes();
			
			
		}

		/// <param name="name"></param>
		/// <returns></returns>
		protected static Boolean IsValidName(string name)
		{
			// A null value or one longer than NameMax (64) is invalid. The empty string is valid,
			// so 0 to 64 characters pass.
			bool retVal = true;
		
			if (name == null || name.Length < 0 || name.Length > NameMax)
			{
				retVal = false;
			}

			return retVal;
		}
	
		/// <param name="serialnumber"></param>
		/// <returns></returns>
		protected static Boolean IsValidSerialNumber(string serialnumber)
		{
			bool retVal = true;
		
			if (serialnumber == null || serialnumber.Length < 0 || serialnumber.Length > SerialNumberMax)
			{
				retVal = false;
			}

			return retVal;
		}
	
		/// <param name="plinkorder"></param>
		/// <returns></returns>
		protected static Boolean IsValidPLinkOrder(byte plinkorder)
		{
			// Checks the range first, then the step. With step 1 every value in 0..32 passes, and
			// the maximum is accepted even when it is off the step.
			bool retVal = true;
		
			if (plinkorder < 0 || plinkorder > PLinkOrderMax)
			{
				retVal = false;
			}
			// check on increment.
			else if (plinkorder % PLinkOrderIncrement != 0 && plinkorder != PLinkOrderMax)
			{
				retVal = false;
			}

			return retVal;
		}
	
		/// <param name="locatetimeout"></param>
		/// <returns></returns>
		protected static Boolean IsValidLocateTimeout(uint locatetimeout)
		{
			// The step is counted from LocateTimeoutMin. With min 1 and step 1, (t - 1) % 1 is 0
			// for every t, so 1..60 all pass, while 0 and 61 fail the range check.
			bool retVal = true;
		
			if (locatetimeout < LocateTimeoutMin || locatetimeout > LocateTimeoutMax)
			{
				retVal = false;
			}
			// check on increment.
			else if ((locatetimeout-LocateTimeoutMin) % LocateTimeoutIncrement != 0 && locatetimeout != LocateTimeoutMax)
			{
				retVal = false;
			}

			return retVal;
		}
	
		/// <param name="onlineplinkorder"></param>
		/// <returns></returns>
		protected static Boolean IsValidOnlinePLinkOrder(byte onlineplinkorder)
		{
			// Same range and step rule as IsValidPLinkOrder, using the OnlinePLinkOrder limits.
			bool retVal = true;
		
			if (onlineplinkorder < 0 || onlineplinkorder > OnlinePLinkOrderMax)
			{
				retVal = false;
			}
			// check on increment.
			else if (onlineplinkorder % OnlinePLinkOrderIncrement != 0 && onlineplinkorder != OnlinePLinkOrderMax)
			{
				retVal = false;
			}

			return retVal;
		}
	
		/// <param name="version"></param>
		/// <returns></returns>
		protected static Boolean IsValidVersion(string version)
		{
			bool retVal = true;
		
			// A null value or one longer than 20 characters is invalid; empty is valid.
			if (version == null || version.Length < 0 || version.Length > VersionMax)
			{
				retVal = false;
			}

			return retVal;
		}
	


		/// <exception cref="System.Exception">Ignore</exception>
		/// <param name="other"></param>
		/// <returns></returns>
		public bool LocationIDEquals(CLocationID other)
		{
			return LocationID.Equals(other);
		}

		/// <exception cref="System.Exception">Ignore</exception>
		/// <param name="other"></param>
		/// <returns></returns>
		public bool GPIOPinEquals(CGPIOPin[] other)
		{
			// Returns false for null or a different length. Otherwise the pins are compared slot
			// by slot, and the first unequal pair ends the loop with false.
			bool retVal = true;
			if (other == null || GPIOPin.Length != other.Length)
			{
				return false;
			}

			for (int i = 0; i < other.Length; i++)
			{
				retVal = GPIOPin[i].Equals(other[i]);
				if (!retVal)
				{
					break;
				}
			}

			return retVal;
		}

		/// <exception cref="System.Exception">Ignore</exception>
		/// <param name="other"></param>
		/// <returns></returns>
		public bool SerialPortEquals(CSerialPort other)
		{
			return SerialPort.Equals(other);
		}

		
		/// <exception cref="System.Exception">Ignore</exception>
		/// <param name="locationid"></param>
		/// <returns></returns>
		protected override CBaseObject GetObjectFromChild(CLocationID locationid)
		{
			// Asks each pin in slot order, then the port, to resolve the path. The first non-null
			// answer wins, and null means no child holds the path. GetObject calls this only for
			// requests longer than this object's path.
			CBaseObject obj = null;

	
			if (obj == null)
			{
				for (int i = 0; i < _GPIOPin.Length; i++)
				{
					obj = GPIOPin[i].GetObject(locationid);
					if (obj != null)
					{
						break;
					}
				}
			}
									
			if (obj == null) { obj = SerialPort.GetObject(locationid); }
			


			return obj;
		}

		/// <exception cref="System.Exception">Ignore</exception>
		/// <param name="roomlocationid"></param>
		/// <returns></returns>
		protected override object GetRoomObjectFromChild(CLocationID roomlocationid)
		{
			// Unlike GetObjectFromChild, the path object is asked first, then the pins in slot
			// order, then the port.
			object obj = null;


			if (obj == null)
			{
				obj = LocationID.GetRoomObject(roomlocationid);
			}

			if (obj == null) 
			{
				for (int i = 0; i < _GPIOPin.Length; i++)
				{
					obj = GPIOPin[i].GetRoomObject(roomlocationid);
					if (obj != null)
					{
						break;
					}
				}
			}
									
			if (obj == null) { obj = SerialPort.GetRoomObject(roomlocationid); }
			


			return obj;
		}

        /// <summary>
        /// Called at the end of the default and copy constructors, so it runs twice for a copy; it
        /// returns at once.
        /// </summary>
        public void ExtInitializer()
        {
            return;
        }
	}

}
