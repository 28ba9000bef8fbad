using Microsoft.CSharp.RuntimeBinder;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;

namespace WeldeNor
{
    public partial class CCameraProps: CBaseObject, INotifyPropertyChanged
    {
        #region Member Variables
	    private bool _IsEnabled;
	    private string _IPAddress;
	    private string _Name;
	    private byte _ViscaMode;
	    private ushort _Delay;
	    private bool _IsLornedexCamera;
	    private uint _ViscaID;
	    private ushort _Port;
	    private CCamera _Camera = new CCamera();
	    private CLocationID _GatingGroupStackLocationID = new CLocationID();
	    private CLocationID _LocationID = new CLocationID();

        #endregion Member Variables

        #region Properties

        public override Constants.EDataType DataType { get { return Constants.EDataType.CameraProps; } }

		/// <summary>
		/// An invalid value leaves the stored flag unchanged, but the change notice is still
		/// raised; every setter in this class works this way.
		/// </summary>
		public virtual bool IsEnabled
		{
			get
			{
				return _IsEnabled;
			}

			set
			{
				// Returning early on an equal value keeps repeated assignments, such as reloading
				// the same XML, from raising notices.
				if(_IsEnabled == value)
				{
					return;
				}
				
				bool tmpVal = value;
				if(IsValidIsEnabled(tmpVal))
				{
					_IsEnabled = tmpVal;
				}
				OnPropertyChanged("IsEnabled");
			}

		}

		/// <summary>
		/// Accepted lengths run from 0 to IPAddressMax (20) characters, and null is rejected. The
		/// text format itself is not checked here.
		/// </summary>
		public virtual string IPAddress
		{
			get
			{
				return _IPAddress;
			}

			set
			{
				if(_IPAddress == value)
				{
					return;
				}
				
				string tmpVal = value;
				if(IsValidIPAddress(tmpVal))
				{
					_IPAddress = tmpVal;
				}
				OnPropertyChanged("IPAddress");
			}

		}

		/// <summary>
		/// Names longer than NameMax (64) characters, and null, are ignored. The stored name stays
		/// as it was.
		/// </summary>
		public virtual string Name
		{
			get
			{
				return _Name;
			}

			set
			{
				if(_Name == value)
				{
					return;
				}
				
				string tmpVal = value;
				if(IsValidName(tmpVal))
				{
					_Name = tmpVal;
				}
				OnPropertyChanged("Name");
			}

		}
		
		/// <summary>
		/// Only 0 and 1 pass IsValidViscaMode. Assigning 1 while the stored mode is 0 moves it to 1
		/// through the increment branch, and assigning 0 stores 0 directly.
		/// </summary>
		public virtual byte ViscaMode
		{
			get
			{
				return _ViscaMode;
			}

			set
			{
				if(_ViscaMode == value)
				{
					return;
				}
				if (IsValidViscaMode(value))
				{
					if (value == 1)
					{
						if (_ViscaMode == 0)
						{
							_ViscaMode++;
						}
						else
						{
							_ViscaMode--;
						}
					}
					else
					{
						_ViscaMode = value;
					}
				}
				OnPropertyChanged("ViscaMode");
			}

		}
		
		public virtual ushort Delay
		{
			get
			{
				return _Delay;
			}

			set
			{
				if(_Delay == value)
				{
					return;
				}
				
				ushort tmpVal = value;
				// Values above DelayMax are capped rather than rejected. For example, 25 is stored
				// as 10.
				if(tmpVal > 10){tmpVal = 10;}	// max delay 10 secs.
				if(tmpVal < 0){tmpVal = 0;}		// min delay 0 secs.
				if(IsValidDelay(tmpVal))
				{
					_Delay = tmpVal;
				}
				OnPropertyChanged("Delay");
			}

		}
		
		public virtual bool IsLornedexCamera
		{
			get
			{
				return _IsLornedexCamera;
			}

			set
			{
				if(_IsLornedexCamera == value)
				{
					return;
				}
				
				bool tmpVal = value;
				if(IsValidIsLornedexCamera(tmpVal))
				{
					_IsLornedexCamera = tmpVal;
				}
				OnPropertyChanged("IsLornedexCamera");
			}

		}
		
		public virtual uint ViscaID
		{
			get
			{
				return _ViscaID;
			}

			set
			{
				if(_ViscaID == value)
				{
					return;
				}
				
				uint tmpVal = value;
				// Any ID above 1 is capped to 1. For example, 7 is stored as 1.
				if(tmpVal > 1){tmpVal = 1;}	// max viscaid 1.
				if(tmpVal < 0){tmpVal = 0;} // min viscaid 0.
				if(IsValidViscaID(tmpVal))
				{
					_ViscaID = tmpVal;
				}
				OnPropertyChanged("ViscaID");
			}

		}
		
		public virtual ushort Port
		{
			get
			{
				return _Port;
			}

			set
			{
				if(_Port == value)
				{
					return;
				}
				
				ushort tmpVal = value;
				if(tmpVal > 65535){tmpVal = 65535;}	// max port value 65535.
				if(tmpVal < 0){tmpVal = 0;}			// min port value 0.
				if(IsValidPort(tmpVal))
				{
					_Port = tmpVal;
				}
				OnPropertyChanged("Port");
			}

		}
		/// <summary>
		/// The child objects are replaced by reference, not copied. Whoever assigns one shares it
		/// with the caller.
		/// </summary>
		public CCamera Camera
		{
			get
			{
				return _Camera;
			}

			set
			{
				_Camera = value;
				OnPropertyChanged("Camera");
			}
		}

		public CLocationID GatingGroupStackLocationID
		{
			get
			{
				return _GatingGroupStackLocationID;
			}

			set
			{
				 _GatingGroupStackLocationID = value;
				OnPropertyChanged("GatingGroupStackLocationID");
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
				 _LocationID = value;
				OnPropertyChanged("LocationID");
			}
		}

		/// <summary>
		/// The static Max/Min/Default/PropertyID members describe each property's limits and
		/// numeric ID. The validators, SetDefaultValues and the GetValue/SetValue switches repeat
		/// these numbers, so a change here has to be made in all of those places.
		/// </summary>
		public static bool IsEnabledMax { get{return true;}}
		public static bool IsEnabledMin { get{return false;}}
		public static bool IsEnabledDefault { get{return true;}}
		public static bool IsEnabledIncrement { get{return true;}}
		public static byte IsEnabledPrecision { get{return 1;}}
		public static bool IsEnabledReadOnly { get{return false;}}
		public static uint IsEnabledArrayCount { get{return 0;}}
		public static string IsEnabledDescription { get{return "IsEnabled will state whether the object is enabled or disabled.";}}
		public static UInt32 IsEnabledPropertyID { get{return (UInt32)184;}}

		public static uint IPAddressMax { get{return (uint)20;}}
		public static uint IPAddressMin { get{return (uint)0;}}
		public static string IPAddressDefault { get{return "";}}
		public static uint IPAddressIncrement { get{return (uint)1;}}
		public static byte IPAddressPrecision { get{return 1;}}
		public static bool IPAddressReadOnly { get{return false;}}
		public static uint IPAddressArrayCount { get{return 0;}}
		public static string IPAddressDescription { get{return "The format will be 203.0.113.101.";}}
		public static UInt32 IPAddressPropertyID { get{return (UInt32)36;}}

		public static uint NameMax { get{return (uint)64;}}
		public static uint NameMin { get{return (uint)0;}}
		public static string NameDefault { get{return "";}}
		public static uint NameIncrement { get{return (uint)1;}}
		public static byte NamePrecision { get{return 1;}}
		public static bool NameReadOnly { get{return false;}}
		public static uint NameArrayCount { get{return 0;}}
		public static string NameDescription { get{return "Name is the user defined name that will be given to an object.";}}
		public static UInt32 NamePropertyID { get{return (UInt32)0;}}

		public static byte ViscaModeMax { get{return (byte)1;}}
		public static byte ViscaModeMin { get{return (byte)0;}}
		public static byte ViscaModeDefault { get{return (byte)1;}}
		public static byte ViscaModeIncrement { get{return (byte)1;}}
		public static byte ViscaModePrecision { get{return 1;}}
		public static bool ViscaModeReadOnly { get{return false;}}
		public static uint ViscaModeArrayCount { get{return 0;}}
		public static string ViscaModeDescription { get{return "Visca Mode, 0 = Visca Over Serial, 1 = Visca Over IP";}}
		/// <summary>
		/// 66377 is the key used by the numeric property switches below.
		/// </summary>
		public static UInt32 ViscaModePropertyID { get{return (UInt32)66377;}}

		public static ushort DelayMax { get{return (ushort)10;}}
		public static ushort DelayMin { get{return (ushort)0;}}
		public static ushort DelayDefault { get{return (ushort)3;}}
		public static ushort DelayIncrement { get{return (ushort)1;}}
		public static byte DelayPrecision { get{return 1;}}
		public static bool DelayReadOnly { get{return false;}}
		public static uint DelayArrayCount { get{return 0;}}
		public static string DelayDescription { get{return "The number of seconds to delay";}}
		public static UInt32 DelayPropertyID { get{return (UInt32)66357;}}

		public static bool IsLornedexCameraMax { get{return true;}}
		public static bool IsLornedexCameraMin { get{return false;}}
		public static bool IsLornedexCameraDefault { get{return false;}}
		public static bool IsLornedexCameraIncrement { get{return true;}}
		public static byte IsLornedexCameraPrecision { get{return 1;}}
		public static bool IsLornedexCameraReadOnly { get{return false;}}
		public static uint IsLornedexCameraArrayCount { get{return 0;}}
		public static string IsLornedexCameraDescription { get{return "Flag to state whether this is a lornedex camera";}}
		public static UInt32 IsLornedexCameraPropertyID { get{return (UInt32)66363;}}

		public static uint ViscaIDMax { get{return (uint)1;}}
		public static uint ViscaIDMin { get{return (uint)0;}}
		public static uint ViscaIDDefault { get{return (uint)1;}}
		public static uint ViscaIDIncrement { get{return (uint)1;}}
		public static byte ViscaIDPrecision { get{return 1;}}
		public static bool ViscaIDReadOnly { get{return false;}}
		public static uint ViscaIDArrayCount { get{return 0;}}
		public static string ViscaIDDescription { get{return "ViscaID specifies the ID used for RS-232 port";}}
		public static UInt32 ViscaIDPropertyID { get{return (UInt32)66376;}}

		public static ushort PortMax { get{return (ushort)65535;}}
		public static ushort PortMin { get{return (ushort)0;}}
		public static ushort PortDefault { get{return (ushort)5678;}}
		public static ushort PortIncrement { get{return (ushort)1;}}
		public static byte PortPrecision { get{return 1;}}
		public static bool PortReadOnly { get{return false;}}
		public static uint PortArrayCount { get{return 0;}}
		public static string PortDescription { get{return "Port will set the ethernet port for ethernet communication.";}}
		public static UInt32 PortPropertyID { get{return (UInt32)66382;}}

        #endregion Properties

        #region Constructors

		/// <summary>
        /// CCameraProps Constructor taking no arguments
        /// </summary>
		public CCameraProps()
        {
			// The backing strings start as null. Assigning "" first makes the equality check in
			// the setter fail, so "" is actually stored before the defaults are applied.
			IPAddress = "";
			Name = "";
			SetDefaultValues();
			ExtInitializer();
        }

		/// <summary>
        /// CCameraProps Copy Constructor
        /// </summary>
		public CCameraProps(CCameraProps cameraprops) : this()
        {
			// The chained this() constructor applies the defaults first. SetValues then overwrites
			// them with the source's values.
			SetValues(cameraprops);
			ExtInitializer();
        }
		/// <summary>
        /// CCameraProps Constructor taking a reference to an XML XElement object
        /// </summary>
		/// <param name="rootNode">Reference to XElement XML object</param>
		/// <param name="name">Name to give to the new XML XElement object</param>
		public CCameraProps(ref XElement rootNode, string name = "") : this()
        {
			// This writes the fresh default object as a new child element of rootNode. It does not
			// read values from rootNode.
			ToXml(ref rootNode, name);
        }
        #endregion Constructors

        #region Methods

        #region Initialization

		/// <summary>
		/// Sets the default values of all non complex property members of the object
		/// </summary>
		public override void SetDefaultValues()
		{
			base.SetDefaultValues();
			IsEnabled = true;
			IPAddress = "";
			Name = "";
			ViscaMode = (byte)1;
			Delay = (ushort)3;
			IsLornedexCamera = false;
			ViscaID = (uint)1;
			Port = (ushort)5678;
			
			// The child objects are reset in place, not replaced, so any outside references to
			// them stay attached.
			Camera.SetDefaultValues();
			GatingGroupStackLocationID.SetDefaultValues();
			LocationID.SetDefaultValues();
		}
		
		/// <summary>
		/// Sets the object values using another object's values
		/// </summary>
		/// <param name="obj">CCameraProps object to set values from</param>
		public override void SetValues(CBaseObject obj)
		{
			// A null source or one of another type is ignored silently, and nothing is changed.
			CCameraProps baseObj = null;
			if (obj != null)
			{
				baseObj = obj as CCameraProps;
			}

			if(baseObj == null)
			{
				return;
			}
			// Scalars go through the property setters, so the values are validated and notices are
			// raised. Children are copied into the existing instances.
			base.SetValues(baseObj);
			IsEnabled = baseObj.IsEnabled;
			IPAddress = baseObj.IPAddress;
			Name = baseObj.Name;
			ViscaMode = baseObj.ViscaMode;
			Delay = baseObj.Delay;
			IsLornedexCamera = baseObj.IsLornedexCamera;
			ViscaID = baseObj.ViscaID;
			Port = baseObj.Port;
			
			Camera.SetValues(baseObj.Camera);
			GatingGroupStackLocationID.SetValues(baseObj.GatingGroupStackLocationID);
			LocationID.SetValues(baseObj.LocationID);
		}

		#endregion Initialization
		
		#region Compare Operators
		/// <summary>
		/// Overloaded equals comparison operator for the object
		/// </summary>
		/// <param name="other">CCameraProps to compare against</param>
		/// <returns>TRUE if equal, FALSE otherwise</returns>
		public  override bool Equals(System.Object other)
		{
			// Every scalar and child must match, on top of base equality.
			CCameraProps casted = other as CCameraProps;
           	// If parameter cannot be cast then return.
           	if(casted == null)
           	{
               return false;
           	}

			return 	base.Equals(other) &&
					IsEnabled == casted.IsEnabled &&
					IPAddress == casted.IPAddress &&
					Name == casted.Name &&
					ViscaMode == casted.ViscaMode &&
					Delay == casted.Delay &&
					IsLornedexCamera == casted.IsLornedexCamera &&
					ViscaID == casted.ViscaID &&
					Port == casted.Port &&
					Camera.Equals(casted.Camera) &&
					GatingGroupStackLocationID.Equals(casted.GatingGroupStackLocationID) &&
					LocationID.Equals(casted.LocationID);
		}

		/// <summary>
        /// Gets a hash code for the object
        /// </summary>
		/// <returns>Hash code for the object</returns>
        public override int GetHashCode()
        {
            // Only the base hash is used. Objects that are equal here are also base-equal, so
            // their hashes agree.
            return base.GetHashCode();
        }
		#endregion Compare Operators
		
		#region Validation Functions
		/// <summary>
		/// Validates the property members for the object
		/// </summary>
		/// <returns>TRUE if the base object or any property member is valid, FALSE otherwise</returns>
		public override bool IsValid()
		{
			return 	base.IsValid() ||
					IsValidIsEnabled(IsEnabled) ||
					IsValidIPAddress(IPAddress) ||
					IsValidName(Name) ||
					IsValidViscaMode(ViscaMode) ||
					IsValidDelay(Delay) ||
					IsValidIsLornedexCamera(IsLornedexCamera) ||
					IsValidViscaID(ViscaID) ||
					IsValidPort(Port);
		}
		
		#endregion Validation Functions

		#region Object Management
		/// <summary>
		/// Sets the Locatiuon nodes for this object
		/// </summary>
		/// <param name="nodes">The array of Locatiuon nodes</param>
		/// <param name="addNode">Flag to add the stored ID to the nodes</param>
		public virtual void SetLocationNodes(CIDNode[] nodes, bool addNode = true)
		{
			if (nodes == null)
			{
				return;
			}
			if (addNode == true)
			{
				CIDNode locNode = new CIDNode
				{
					ObjectID = ObjectIndex,
					Type = (uint)Constants.EDataType.CameraProps
				};

				// A new array is built so the caller's array is never changed.
				CIDNode[] combinedIDs = new CIDNode[nodes.Length + 1];
				for (int index = 0; index < nodes.Length; index++)
				{
					combinedIDs[index] = nodes[index];
				}

				combinedIDs[combinedIDs.Length - 1] = locNode;
				LocationID.IDNode = combinedIDs;
			}

			Camera.SetLocationNodes(LocationID.IDNode);
		}

		/// <summary>
		/// Gets the object based on the locationid given
		/// </summary>
		/// <param name="locationid">Location ID of the object to return</param>
		/// <returns>CBaseObject if found, null otherwise</returns>
		public override CBaseObject GetObject(CLocationID locationid)
		{
			CBaseObject foundObj = null;

			if (locationid == null)
			{
				return foundObj;
			}

			// Get the LocationID of this object
            CLocationID thisLocationID = LocationID;

			// Make sure the overall length is greater than or equal to this object's ID and
			// the first parts of the ID match
			if (thisLocationID.IDNode.Length <= locationid.IDNode.Length)
			{
				bool isFound = true;
				for (ushort index = 0; index < thisLocationID.IDNode.Length; index++)
				{
					if (thisLocationID.IDNode[index].Equals(locationid.IDNode[index]) == false)
					{
						isFound = false;
						break;
					}
				}

				// Found the object
				if (isFound)
				{
					// Check to see if this is a child of one of the objects
					if (locationid.IDNode.Length > thisLocationID.IDNode.Length)
					{
						foundObj = GetObjectFromChild(locationid);
					}
					else
					{
						foundObj = this;
					}
				}
			}
			return foundObj;
		}

		/// <summary>
		/// Sets the object based on the locationid and object given
		/// </summary>
		/// <param name="locationid">Location ID of the object to return</param>
		/// <param name="obj">CBaseObject to set the values to</param>
        /// <returns>TRUE if the object is found and the data is set, FALSE otherwise</returns>
        public override bool SetObject(CLocationID locationid, CBaseObject obj)
        {
			bool isSet = false;
			if (locationid == null)
			{
				return false;
			}

			if (LocationID.Equals(locationid))
			{
				SetValues(obj);
				isSet = true;
			}
			else
			{
				// find the object and set the values
				var foundObj = GetObject(locationid);
				if (foundObj != null)
				{
					foundObj.SetValues(obj);
					isSet = true;
				}
			}

			// unable to find the object
			return isSet;
        }
		/// <summary>
		/// This returns false in all cases, including when roomlocationid is not null.
		/// </summary>
		public override bool SetRoomObject(CLocationID roomlocationid, CBaseObject obj)
		{
			bool isSet = false;
			if (roomlocationid == null)
			{
				return false;
			}
			return isSet;
		}

		/// <summary>
		/// Gets the value given the property id and location id
		/// </summary>
		/// <param name="locationid">CLocationID for the object</param>
		/// <param name="propertyid">Unsigned 32-bit number representing the provided property</param>
		/// <returns>Property value if found, null otherwise</returns>
		public override object GetValue(CLocationID locationid, UInt32 propertyid)
        {
            object returnVal = null;
            var obj = GetObject(locationid);
            if (obj != null)
            {
                if (obj is CCameraProps)
                {
                    // The case labels repeat the ...PropertyID constants declared above.
                    switch(propertyid)
                    {
						case (uint)184:
                        {
                            returnVal = IsEnabled;
                            break;
                        }
						case (uint)36:
                        {
                            returnVal = IPAddress;
                            break;
                        }
						case (uint)0:
                        {
                            returnVal = Name;
                            break;
                        }
						case (uint)66377:
                        {
                            returnVal = ViscaMode;
                            break;
                        }
						case (uint)66357:
                        {
                            returnVal = Delay;
                            break;
                        }
						case (uint)66363:
                        {
                            returnVal = IsLornedexCamera;
                            break;
                        }
						case (uint)66376:
                        {
                            returnVal = ViscaID;
                            break;
                        }
						case (uint)66382:
                        {
                            returnVal = Port;
                            break;
                        }
	                }
			    }
                else
                {
                    returnVal = obj.GetValue(locationid, propertyid);
                }
            }
            return returnVal;
        }

		/// <summary>
		/// Gets the room value given the property id and room location id
		/// </summary>
		/// <param name="roomlocationid">CLocationID for the object</param>
		/// <param name="propertyid">Unsigned 32-bit number representing the provided property</param>
		/// <returns>Property Room value if found, null otherwise</returns>
		public override object GetRoomValue(CLocationID roomlocationid, UInt32 propertyid)
		{
			object returnVal = null;
			var obj = GetRoomObject(roomlocationid);
			if (obj != null)
			{
				if (obj is CCameraProps)
				{
					switch (propertyid)
					{
						case (uint)184:
							{
								returnVal = IsEnabled;
								break;
							}
						case (uint)36:
							{
								returnVal = IPAddress;
								break;
							}
						case (uint)0:
							{
								returnVal = Name;
								break;
							}
						case (uint)66377:
							{
								returnVal = ViscaMode;
								break;
							}
						case (uint)66357:
							{
								returnVal = Delay;
								break;
							}
						case (uint)66363:
							{
								returnVal = IsLornedexCamera;
								break;
							}
						case (uint)66376:
							{
								returnVal = ViscaID;
								break;
							}
						case (uint)66382:
							{
								returnVal = Port;
								break;
							}
					}
				}
				else
				{
					returnVal = obj.GetRoomValue(roomlocationid, propertyid);
				}
			}
			return returnVal;
		}

		/// <summary>
		/// Gets the stack value given the property id and stack location id
		/// </summary>
		/// <param name="stacklocationid">CLocationID for the object</param>
		/// <param name="propertyid">Unsigned 32-bit number representing the provided property</param>
		/// <returns>Property stack value if found, null otherwise</returns>
		public override object GetStackValue(CLocationID stacklocationid, UInt32 propertyid)
		{
			object returnVal = null;
			var obj = GetStackObject(stacklocationid);
			if (obj != null)
			{
				if (obj is CCameraProps)
				{
					switch (propertyid)
					{
						case (uint)184:
							{
								returnVal = IsEnabled;
								break;
							}
						case (uint)36:
							{
								returnVal = IPAddress;
								break;
							}
						case (uint)0:
							{
								returnVal = Name;
								break;
							}
						case (uint)66377:
							{
								returnVal = ViscaMode;
								break;
							}
						case (uint)66357:
							{
								returnVal = Delay;
								break;
							}
						case (uint)66363:
							{
								returnVal = IsLornedexCamera;
								break;
							}
						case (uint)66376:
							{
								returnVal = ViscaID;
								break;
							}
						case (uint)66382:
							{
								returnVal = Port;
								break;
							}
					}
				}
				else
				{
					returnVal = obj.GetStackValue(stacklocationid, propertyid);
				}
			}
			return returnVal;
		}

		/// <summary>
		/// Sets the value given the property id and location id
		/// </summary>
		/// <param name="locationid">CLocationID for the object</param>
		/// <param name="propertyid">Unsigned 32-bit number representing the provided property</param>
		/// <param name="value">Value to set</param>
		/// <returns>TRUE if found and set, FALSE otherwise</returns>
		public override bool SetValue(CLocationID locationid, UInt32 propertyid, Object value)
        {
            bool isFound = false;
            var obj = GetObject(locationid);
            if (obj != null)
            {
                if (obj is CCameraProps)
                {
                    switch(propertyid)
                    {                       
						case (uint)184:
                        {
						    
                            // The value then passes through the setter, so an out-of-range value
                            // can still report true while the stored value stays unchanged.
                            IsEnabled = Convert.ToBoolean(value, new CultureInfo("en-US"));
					        
                            isFound = true;
                            break;
                        }						
						case (uint)36:
                        {
						    
                            IPAddress = Convert.ToString(value, new CultureInfo("en-US"));
					        
                            isFound = true;
                            break;
                        }						
						case (uint)0:
                        {
						    
                            Name = Convert.ToString(value, new CultureInfo("en-US"));
					        
                            isFound = true;
                            break;
                        }						
						case (uint)66377:
                        {
						    
                            ViscaMode = Convert.ToByte(value, new CultureInfo("en-US"));
					        
                            isFound = true;
                            break;
                        }						
						case (uint)66357:
                        {
						    
                            Delay = Convert.ToUInt16(value, new CultureInfo("en-US"));
					        
                            isFound = true;
                            break;
                        }						
						case (uint)66363:
                        {
						    
                            IsLornedexCamera = Convert.ToBoolean(value, new CultureInfo("en-US"));
					        
                            isFound = true;
                            break;
                        }						
						case (uint)66376:
                        {
						    
                            ViscaID = Convert.ToUInt32(value, new CultureInfo("en-US"));
					        
                            isFound = true;
                            break;
                        }						
						case (uint)66382:
                        {
						    
                            Port = Convert.ToUInt16(value, new CultureInfo("en-US"));
					        
                            isFound = true;
                            break;
                        }						
						// Property IDs not declared here are handed to the base class.
						default:
						{
							isFound = base.SetValue(locationid, propertyid, value);
							break;				
						}
	                }
                }
                else
                {
                    isFound = obj.SetValue(locationid, propertyid, value);
                }
            }
            return isFound;
        }
		
		/// <summary>
		/// Sets the room value given the property id and location id
		/// </summary>
		/// <param name="roomlocationid">CLocationID for the object</param>
		/// <param name="propertyid">Unsigned 32-bit number representing the provided property</param>
		/// <param name="value">Value to set</param>
		/// <returns>TRUE if found and set, FALSE otherwise</returns>
		public override bool SetRoomValue(CLocationID roomlocationid, UInt32 propertyid, Object value)
		{
			bool isFound = false;
			var obj = GetRoomObject(roomlocationid);
			if (obj != null)
			{
				if (obj is CCameraProps)
				{
					switch (propertyid)
					{
						case (uint)184:
							{

								IsEnabled = Convert.ToBoolean(value, new CultureInfo("en-US"));

								isFound = true;
								break;
							}
						case (uint)36:
							{

								IPAddress = Convert.ToString(value, new CultureInfo("en-US"));

								isFound = true;
								break;
							}
						case (uint)0:
							{

								Name = Convert.ToString(value, new CultureInfo("en-US"));

								isFound = true;
								break;
							}
						case (uint)66377:
							{

								ViscaMode = Convert.ToByte(value, new CultureInfo("en-US"));

								isFound = true;
								break;
							}
						case (uint)66357:
							{

								Delay = Convert.ToUInt16(value, new CultureInfo("en-US"));

								isFound = true;
								break;
							}
						case (uint)66363:
							{

								IsLornedexCamera = Convert.ToBoolean(value, new CultureInfo("en-US"));

								isFound = true;
								break;
							}
						case (uint)66376:
							{

								ViscaID = Convert.ToUInt32(value, new CultureInfo("en-US"));

								isFound = true;
								break;
							}
						case (uint)66382:
							{

								Port = Convert.ToUInt16(value, new CultureInfo("en-US"));

								isFound = true;
								break;
							}
						default:
							{
								isFound = base.SetRoomValue(roomlocationid, propertyid, value);
								break;
							}
					}
				}
				else
				{
					isFound = obj.SetRoomValue(roomlocationid, propertyid, value);
				}
			}
			return isFound;
		}

		/// <summary>
		/// Sets the stack value given the property id and location id
		/// </summary>
		/// <param name="stacklocationid">CLocationID for the object</param>
		/// <param name="propertyid">Unsigned 32-bit number representing the provided property</param>
		/// <param name="value">Value to set</param>
		/// <returns>TRUE if found and set, FALSE otherwise</returns>
		public override bool SetStackValue(CLocationID stacklocationid, UInt32 propertyid, Object value)
		{
			bool isFound = false;
			var obj = GetStackObject(stacklocationid);
			if (obj != null)
			{
				if (obj is CCameraProps)
				{
					switch (propertyid)
					{
						case (uint)184:
							{

								IsEnabled = Convert.ToBoolean(value, new CultureInfo("en-US"));

								isFound = true;
								break;
							}
						case (uint)36:
							{

								IPAddress = Convert.ToString(value, new CultureInfo("en-US"));

								isFound = true;
								break;
							}
						case (uint)0:
							{

								Name = Convert.ToString(value, new CultureInfo("en-US"));

								isFound = true;
								break;
							}
						case (uint)66377:
							{

								ViscaMode = Convert.ToByte(value, new CultureInfo("en-US"));

								isFound = true;
								break;
							}
						case (uint)66357:
							{

								Delay = Convert.ToUInt16(value, new CultureInfo("en-US"));

								isFound = true;
								break;
							}
						case (uint)66363:
							{

								IsLornedexCamera = Convert.ToBoolean(value, new CultureInfo("en-US"));

								isFound = true;
								break;
							}
						case (uint)66376:
							{

								ViscaID = Convert.ToUInt32(value, new CultureInfo("en-US"));

								isFound = true;
								break;
							}
						case (uint)66382:
							{

								Port = Convert.ToUInt16(value, new CultureInfo("en-US"));

								isFound = true;
								break;
							}
						default:
							{
								isFound = base.SetStackValue(stacklocationid, propertyid, value);
								break;
							}
					}
				}
				else
				{
					isFound = obj.SetStackValue(stacklocationid, propertyid, value);
				}
			}
			return isFound;
		}

		/// <summary>
        /// Clone the object
        /// </summary>
		/// <returns>Copy of the CCameraProps object</returns>
        public override CBaseObject Clone()
        {
            return new CCameraProps(this);
        }
        /// <summary>
        /// Get the specific object based on the room number
        /// </summary>
        /// <param name="locationid">ID of the room node</param>
        /// <returns>Base object associated with the ID</returns>
		public override CBaseObject GetRoomObject(CLocationID locationid)
		{
			CBaseObject foundObj = null;

			if(foundObj == null)
			{
				foundObj = this.Camera.GetRoomObject(locationid);
			}
			return foundObj;
		}

		/// <summary>
        /// Set the specific object based on the parent room number
        /// </summary>
        /// <param name="parentlocationid">ID of the parent room node</param>
        /// <param name="obj">Base Object associated with the ID</param>
        /// <returns>TRUE if object was successfully set, FALSE otherwise</returns>
		public override bool SetRoomObjectByParent(CLocationID parentlocationid, CBaseObject obj)
		{
			bool isSet = false;
			if(obj == null)
			{
				return false;
			}

			if(isSet == false)
			{
				isSet = this.Camera.SetRoomObjectByParent(parentlocationid, obj);
			}
			return isSet;
		}

		/// <summary>
        /// Remove the object with the given room number
        /// </summary>
        /// <param name="parentlocationid">parent ID of the room node</param>
        /// <param name="rmlocationid">ID of the room node</param>
        /// <returns>TRUE if object was successfully removed, FALSE otherwise</returns>
		public override bool RemoveRoomObject(CLocationID parentlocationid, CLocationID rmlocationid)
		{
			this.Camera.RemoveRoomObject(parentlocationid, rmlocationid);
			this.GatingGroupStackLocationID.RemoveRoomObject(parentlocationid, rmlocationid);
			return this.LocationID.RemoveRoomObject(parentlocationid, rmlocationid);
		}

		/// <summary>
		/// Sets the Room Locatiuon nodes for this object
		/// </summary>
		/// <param name="nodes">The array of Locatiuon nodes</param>
		/// <param name="addNode">Flag to add the stored ID to the nodes</param>
		public override void SetRoomLocationNodes(CIDNode[] nodes, bool addNode = true, bool addParentNode = false)
		{
			if (nodes == null)
			{
				return;
			}

            // copy passed in nodes
            CIDNode[] addedNodes = nodes;

            // check for the bool
            if (addNode == true)
            {
                // create copy of nodes
                // append object ID
                addedNodes = nodes.Append(LocationID.IDNode[LocationID.IDNode.Length - 1]).ToArray();
            }

            Camera.SetRoomLocationNodes(addedNodes, addNode: true, addParentNode: false);
		}

		/// <summary>
		/// Sets the Stack Locatiuon nodes for this object
		/// </summary>
		/// <param name="nodes">The array of Locatiuon nodes</param>
		/// <param name="addNode">Flag to add the stored ID to the nodes</param>
		public override void SetStackLocationNodes(CIDNode[] nodes, bool addNode = true)
		{
			if (nodes == null)
			{
				return;
			}

			// Stack paths are passed straight to Camera. This object adds no node of its own.
			this.Camera.SetStackLocationNodes(nodes, addNode);
		}

		/// <summary>
        /// Get the specific object based on the order/stack value
        /// </summary>
        /// <param name="locationid">ID of the object</param>
        /// <returns>Base object associated with the ID</returns>
		public override CBaseObject GetStackObject(CLocationID locationid)
		{
			CBaseObject foundObj = null;

			if(foundObj == null)
			{
				foundObj = this.Camera.GetStackObject(locationid);
			}
			return foundObj;
		}

		/// <summary>
        /// Set the specific object based on the order and object
        /// </summary>
        /// <param name="stacklocationid">ID of the order/stack node</param>
        /// <param name="obj">Base Object associated with the ID</param>
        /// <returns>TRUE if object was successfully set, FALSE otherwise</returns>
        public override bool SetStackObject(CLocationID stacklocationid, CBaseObject obj)
        {
			bool isSet = false;
			if (stacklocationid == null)
			{
				return false;
			}

			// Values are copied into the found object, and it is not replaced. A null obj is
			// passed on to SetValues.
			var foundObj = GetStackObject(stacklocationid);
			if (foundObj != null)
			{
				foundObj.SetValues(obj);
				isSet = true;
			}

			return isSet;
        }

		/// <summary>
        /// Method used to remove the CBaseObject and all of it's children from the collection
        /// </summary>
        /// <param name="locationid">Location ID of the object to remove</param>
		/// <param name="exactMatch">Bool flag specifying whether the object to be deleted should be exact match only</param>
        public override void RemoveObjectAndChildren(CLocationID locationid, bool exactMatch = false)
        {
			if (locationid == null)
			{
				return;
			}

			// The base class handles its own part first. Children are then cleared by replacing
			// them with fresh empty instances, never with null, so later member calls on them
			// cannot hit null.
			base.RemoveObjectAndChildren(locationid, exactMatch);

			// Failed to remove so try the children
			if (Camera.LocationID.Equals(locationid))
			{
				Camera = new CCamera();
			}
			else
			{
				Camera.RemoveObjectAndChildren(locationid, exactMatch);
			}

			if(GatingGroupStackLocationID.Equals(locationid))
			{
				GatingGroupStackLocationID = new CLocationID();
			}

			if(LocationID.Equals(locationid))
			{
				LocationID = new CLocationID();
			}
        }

		/// <summary>
		/// Sets the property given the name of the property
		/// </summary>
		/// <param name="name">Name of the property to set</param>
		/// <param name="obj">Obj of the property</param>
		/// <returns>TRUE if the object was set, FALSE otherwise</returns>
		public override bool SetObjectProperty(string name, object obj)
        {
            // Names not handled here are handed to the base class, and its result is returned.
            bool isFound = true;
            switch (name)
            {
				
                case "IsEnabled":
                {                    
					IsEnabled = (bool)obj;
                    break;
                }

                case "IPAddress":
                {                    
					IPAddress = (string)obj;
                    break;
                }

                case "Name":
                {                    
					Name = (string)obj;
                    break;
                }

                case "ViscaMode":
                {                    
					ViscaMode = (byte)obj;
                    break;
                }

                case "Delay":
                {                    
					Delay = (ushort)obj;
                    break;
                }

                case "IsLornedexCamera":
                {                    
					IsLornedexCamera = (bool)obj;
                    break;
                }

                case "ViscaID":
                {                    
					ViscaID = (uint)obj;
                    break;
                }

                case "Port":
                {                    
					Port = (ushort)obj;
                    break;
                }

				case "Camera":
				{
					Camera = (CCamera)obj;
					break;
				}

				case "GatingGroupStackLocationID":
				{
					GatingGroupStackLocationID = (CLocationID)obj;
					break;
				}

				case "LocationID":
				{
					LocationID = (CLocationID)obj;
					break;
				}

				default:
				{
					isFound = base.SetObjectProperty(name, obj);
					break;
				}
            }
            return isFound;
        }

		/// <summary>
		/// Gets the property given the name of the property
		/// </summary>
		/// <param name="name">Name of the property to retrieve</param>
		/// <returns>The property object, null if not found</returns>
		public override object GetObjectProperty(string name)
        {
            switch (name)
            {
				
                case "IsEnabled":
                {                    
					return IsEnabled;
                }

                case "IPAddress":
                {                    
					return IPAddress;
                }

                case "Name":
                {                    
					return Name;
                }

                case "ViscaMode":
                {                    
					return ViscaMode;
                }

                case "Delay":
                {                    
					return Delay;
                }

                case "IsLornedexCamera":
                {                    
					return IsLornedexCamera;
                }

                case "ViscaID":
                {                    
					return ViscaID;
                }

                case "Port":
                {                    
					return Port;
                }

				case "Camera":
				{
					 return Camera;
				}

				case "GatingGroupStackLocationID":
				{
					 return GatingGroupStackLocationID;
				}

				case "LocationID":
				{
					 return LocationID;
				}

				default:
				{
					return base.GetObjectProperty(name);
				}
            }
        }
		#endregion Object Management
		#region XML Methods

		/// <summary>
		/// Sets the XML XElement node tree with the object's data contained within the object hierarchy
		/// </summary>
		/// <param name="rootNode">Reference to the XML XElement object to add the data to</param>
		/// <param name="name">Tag name to give the XML XElement object</param>
		/// <returns>TRUE if there were no exceptions thrown, FALSE otherwise</returns>
		public override bool ToXml(ref XElement rootNode, string name = "", uint index = 0)
        {
            bool isOK = true;

            // check the parent
            if(rootNode == null)
            {
                return false;
            }

            try
            {
				string nodeName = "CameraProps";
				if (string.IsNullOrEmpty(name) == false)
				{
					nodeName = name + "_" + "CameraProps";
				}
				// Create the new node
				XElement newNode = new XElement(nodeName);
				// The index is written even though FromXml only checks that it parses.
				newNode.SetAttributeValue("XmlArrayIndex", index);

            	// If the base part fails, nothing is added to rootNode.
            	isOK = base.ToXml(ref newNode);
				// Don't need to check if the sub-node functions succeeded, already checked in the base object
				
				if(isOK)
				{
					newNode.SetAttributeValue("IsEnabled", IsEnabled);
					newNode.SetAttributeValue("IPAddress", IPAddress);
					newNode.SetAttributeValue("Name", Name);
					newNode.SetAttributeValue("ViscaMode", ViscaMode);
					newNode.SetAttributeValue("Delay", Delay);
					newNode.SetAttributeValue("IsLornedexCamera", IsLornedexCamera);
					newNode.SetAttributeValue("ViscaID", ViscaID);
					newNode.SetAttributeValue("Port", Port);
					
					// Add the unknown attributes
					foreach (XAttribute xa in this._UnknownAttributes)
					{
					    newNode.SetAttributeValue(xa.Name, xa.Value);
					}
					
					if(Camera != null)
					{
						isOK = Camera.ToXml(ref newNode, "Camera");
						// A failed child write returns before rootNode.Add, so a partial node is
						// never attached.
						if(isOK == false)
						{
							return isOK;
						}
					}
				
					if(GatingGroupStackLocationID != null)
					{
						isOK = GatingGroupStackLocationID.ToXml(ref newNode, "GatingGroupStackLocationID");
						if(isOK == false)
						{
							return isOK;
						}
					}
				
					if(LocationID != null)
					{
						isOK = LocationID.ToXml(ref newNode, "LocationID");
						if(isOK == false)
						{
							return isOK;
						}
					}
				
					// Add unknown nodes
					foreach (var node in _UnknownNodes)
					{
						newNode.Add(node);
					}
					
					// Add it to the parentNode
					rootNode.Add(newNode);
				}
            }
            catch (ArgumentException)
            {
                isOK = false;
            }
            return isOK;
        }

		/// <summary>
		/// Sets the object's values using the data contained within the provided XML node tree
		/// </summary>
		/// <param name="rootNode">Reference to the XML XElement object to add the data to</param>
		/// <param name="name">Name of the XML XElement object to search for (not used)</param>
		/// <returns>TRUE if there were no exceptions thrown and search node was found, FALSE otherwise</returns>
		public override bool FromXml(XElement rootNode, string name = "", bool isCopy = false, bool sendNotifications = true)
        {
            Constants.InitPropertyTypeMapping();
        	// check the parent
            if (rootNode == null)
            {
                return false;
            }

            bool isOK = true;

			// Clear out the unknown attributes and nodes since we will be re-assigning them
			this._UnknownAttributes.Clear();
			this._UnknownNodes.Clear();

			// With notifications off, property notices are held back until the end, and then a
			// single "CCameraProps" notice is raised. A child failure returns early, after
			// notifications are switched back on but without that notice.
			if(sendNotifications == false)
			{
				_SendNotification = false;
			}

			// retrieve each attribute
            foreach (XAttribute attrib in rootNode.Attributes())
            {
                switch(attrib.Name.LocalName)
                {
					
					case "IsEnabled":
					{
                        if (string.IsNullOrEmpty(attrib.Value) || string.IsNullOrWhiteSpace(attrib.Value))
                            break;
                        else
                            IsEnabled = Convert.ToBoolean(attrib.Value, new CultureInfo("en-US"));
				
						break;
					}
					
					case "IPAddress":
					{
                        if (string.IsNullOrEmpty(attrib.Value) || string.IsNullOrWhiteSpace(attrib.Value))
                            break;
                        else
                            IPAddress = Convert.ToString(attrib.Value, new CultureInfo("en-US"));
				
						break;
					}
					
					case "Name":
					{
                        // In copy mode the existing Name is kept, so a copied object keeps its own
                        // name.
                        if (isCopy)
                            break;
                        if (string.IsNullOrEmpty(attrib.Value) || string.IsNullOrWhiteSpace(attrib.Value))
                            break;
                        else
                            Name = Convert.ToString(attrib.Value, new CultureInfo("en-US"));

						break;
					}
					
					case "ViscaMode":
					{
                        if (string.IsNullOrEmpty(attrib.Value) || string.IsNullOrWhiteSpace(attrib.Value))
                            break;
                        else
                            ViscaMode = Convert.ToByte(attrib.Value, new CultureInfo("en-US"));
				
						break;
					}
					
					case "Delay":
					{
                        if (string.IsNullOrEmpty(attrib.Value) || string.IsNullOrWhiteSpace(attrib.Value))
                            break;
                        else
                            Delay = Convert.ToUInt16(attrib.Value, new CultureInfo("en-US"));
				
						break;
					}
					
					case "IsLornedexCamera":
					{
                        if (string.IsNullOrEmpty(attrib.Value) || string.IsNullOrWhiteSpace(attrib.Value))
                            break;
                        else
                            IsLornedexCamera = Convert.ToBoolean(attrib.Value, new CultureInfo("en-US"));
				
						break;
					}
					
					case "ViscaID":
					{
                        if (string.IsNullOrEmpty(attrib.Value) || string.IsNullOrWhiteSpace(attrib.Value))
                            break;
                        else
                            ViscaID = Convert.ToUInt32(attrib.Value, new CultureInfo("en-US"));
				
						break;
					}
					
					case "Port":
					{
                        if (string.IsNullOrEmpty(attrib.Value) || string.IsNullOrWhiteSpace(attrib.Value))
                            break;
                        else
                            Port = Convert.ToUInt16(attrib.Value, new CultureInfo("en-US"));
				
						break;
					}
				    case "XmlArrayIndex":
                        {
				    	    if (string.IsNullOrEmpty(attrib.Value) || string.IsNullOrWhiteSpace(attrib.Value))
				    		    break;
                            else
                            {
                                // The parsed value is discarded. This only makes a malformed index
                                // throw.
                                Convert.ToUInt32(attrib.Value, new CultureInfo("en-US"));
                            }
				    	
				    	    break;
				        }
                    default:
					{
						// Store unknown attributes so they can be written back out
						this._UnknownAttributes.Add(attrib);
						break;
					}
                }
            }

			// retrieve the sub-nodes
            foreach (XElement node in rootNode.Elements())
            {
                switch (node.Name.LocalName)
                {
                    
					case "BaseObject":
                    case "BaseObject_BaseObject":
                    {
                        isOK = base.FromXml(node, "", isCopy, sendNotifications);
                        if (isOK == false && sendNotifications == false) { _SendNotification = true; }
                        if (isOK == false)
                        {
                            return isOK;
                        }
                        break;
                    }
					
                    case "Camera":
                    case "Camera_Camera":
					{	
							
							isOK = Camera.FromXml(node, "", isCopy, sendNotifications);
							if(isOK == false && sendNotifications == false) { _SendNotification = true; }
							
					
							if(isOK == false)
							{
								return isOK;
							}
							break;
					}
	                case "GatingGroupStackLocationID":
                    case "GatingGroupStackLocationID_LocationID":
					{	
							
							isOK = GatingGroupStackLocationID.FromXml(node, "", isCopy, sendNotifications);
							if(isOK == false && sendNotifications == false) { _SendNotification = true; }
							
					
							if(isOK == false)
							{
								return isOK;
							}
							break;
					}
	                case "LocationID":
                    case "LocationID_LocationID":
					{	
							// In copy mode the existing LocationID is kept, so a copy does not
							// take the source's tree position.
							if (isCopy)
				    		    break;
							
							isOK = LocationID.FromXml(node, "", isCopy, sendNotifications);
							if(isOK == false && sendNotifications == false) { _SendNotification = true; }
							
					
							if(isOK == false)
							{
								return isOK;
							}
							break;
					}
					
					default:
					{
						// Store unknown element so they can be written back out
						this._UnknownNodes.Add(node);
						break;
					}
                }
            }
			
			if(sendNotifications == false)
			{
				_SendNotification = true;
				OnPropertyChanged("CCameraProps");
			}
        
			return isOK;
        }

		/// <summary>
		/// Clears out the unknown XML nodes and attributes
		/// </summary>
		public override void ClearExtraNodes()
		{
			this._UnknownNodes.Clear();
			this._UnknownAttributes.Clear();

			// The children are cleared as well, so the whole subtree loses its preserved XML.
			Camera.ClearExtraNodes();
			GatingGroupStackLocationID.ClearExtraNodes();
			LocationID.ClearExtraNodes();
		}

		#endregion XML Methods

        #region Property Values
		
		/// <summary>
		/// Checks to see if the value passed is valid for IsEnabled
		/// </summary>
		/// <param name="isenabled">The value to validate</param>
		/// <returns>TRUE if the value given is valid, FALSE otherwise</returns>
		protected static bool IsValidIsEnabled(bool isenabled)
		{
			bool isValid = true;
			
		    if(isenabled != false)
		    {
		        if(isenabled == true)
		        {
		        }
		        else
		        {
		            isValid = false;
		        }
		    }
		    return isValid;		
		}
		
		/// <summary>
		/// Checks to see if the value passed is valid for IPAddress
		/// </summary>
		/// <param name="ipaddress">The value to validate</param>
		/// <returns>TRUE if the value given is valid, FALSE otherwise</returns>
		protected static bool IsValidIPAddress(string ipaddress)
		{
			bool isValid = true;
			
			if(ipaddress == null || ipaddress.Length < IPAddressMin || ipaddress.Length > IPAddressMax)
			{
			    isValid = false;
			}
			return isValid;		
		}
		
		/// <summary>
		/// Checks to see if the value passed is valid for Name
		/// </summary>
		/// <param name="name">The value to validate</param>
		/// <returns>TRUE if the value given is valid, FALSE otherwise</returns>
		protected static bool IsValidName(string name)
		{
			bool isValid = true;
			
			if(name == null || name.Length < NameMin || name.Length > NameMax)
			{
			    isValid = false;
			}
			return isValid;		
		}
		
		/// <summary>
		/// Checks to see if the value passed is valid for ViscaMode
		/// </summary>
		/// <param name="viscamode">The value to validate</param>
		/// <returns>TRUE if the value given is valid, FALSE otherwise</returns>
		protected static bool IsValidViscaMode(byte viscamode)
		{
			bool isValid = true;
			
			if((viscamode < ViscaModeMin) || (viscamode > ViscaModeMax))
			{
			    isValid = false;
			}
			else if(viscamode % ViscaModeIncrement != (double)ViscaModeMin)
			{
				if(viscamode != ViscaModeMax)
				{
					isValid = false;
				}
			}
			return isValid;		
		}
		
		/// <summary>
		/// Checks to see if the value passed is valid for Delay
		/// </summary>
		/// <param name="delay">The value to validate</param>
		/// <returns>TRUE if the value given is valid, FALSE otherwise</returns>
		protected static bool IsValidDelay(ushort delay)
		{
			bool isValid = true;
			
			if((delay < DelayMin) || (delay > DelayMax))
			{
			    isValid = false;
			}
			else if(delay % DelayIncrement != (double)DelayMin)
			{
				if(delay != DelayMax)
				{
					isValid = false;
				}
			}
			return isValid;		
		}
		
		/// <summary>
		/// Checks to see if the value passed is valid for IsLornedexCamera
		/// </summary>
		/// <param name="islornedexcamera">The value to validate</param>
		/// <returns>TRUE if the value given is valid, FALSE otherwise</returns>
		protected static bool IsValidIsLornedexCamera(bool islornedexcamera)
		{
			// Both true and false pass, since Min and Max cover the whole bool range.
			bool isValid = true;
			
		    if(islornedexcamera != IsLornedexCameraMax)
		    {
		        if(islornedexcamera == IsLornedexCameraMin)
		        {
		        }
		        else
		        {
		            isValid = false;
		        }
		    }
		    return isValid;		
		}
		
		/// <summary>
		/// Checks to see if the value passed is valid for ViscaID
		/// </summary>
		/// <param name="viscaid">The value to validate</param>
		/// <returns>TRUE if the value given is valid, FALSE otherwise</returns>
		protected static bool IsValidViscaID(uint viscaid)
		{
			bool isValid = true;
			
			if((viscaid < ViscaIDMin) || (viscaid > ViscaIDMax))
			{
			    isValid = false;
			}
			else if(viscaid % ViscaIDIncrement != (double)ViscaIDMin)
			{
				if(viscaid != ViscaIDMax)
				{
					isValid = false;
				}
			}
			return isValid;		
		}
		
		/// <summary>
		/// Checks to see if the value passed is valid for Port
		/// </summary>
		/// <param name="port">The value to validate</param>
		/// <returns>TRUE if the value given is valid, FALSE otherwise</returns>
		protected static bool IsValidPort(ushort port)
		{
			bool isValid = true;
			
			if((port < PortMin) || (port > PortMax))
			{
			    isValid = false;
			}
			else if(port % PortIncrement != (double)PortMin)
			{
				if(port != PortMax)
				{
					isValid = false;
				}
			}
			return isValid;		
		}
		
	    /// <summary>
	    /// Compares the Camera object's values
	    /// </summary>
	    /// <param name="other">CCamera object to compare with</param>
	    /// <returns>TRUE if the objects are equal, FALSE otherwise</returns>
		public bool CameraEquals(CCamera other)
		{
			return Camera.Equals(other);
		}
	    /// <summary>
	    /// Compares the GatingGroupStackLocationID object's values
	    /// </summary>
	    /// <param name="other">CLocationID object to compare with</param>
	    /// <returns>TRUE if the objects are equal, FALSE otherwise</returns>
		public bool GatingGroupStackLocationIDEquals(CLocationID other)
		{
			return GatingGroupStackLocationID.Equals(other);
		}
	    /// <summary>
	    /// Compares the LocationID object's values
	    /// </summary>
	    /// <param name="other">CLocationID object to compare with</param>
	    /// <returns>TRUE if the objects are equal, FALSE otherwise</returns>
		public bool LocationIDEquals(CLocationID other)
		{
			return LocationID.Equals(other);
		}

		#endregion Property Values
        #region Internal

		/// <summary>
		/// Gets the object based on the Location id from the child object
		/// </summary>
		/// <param name="locationid">Location ID in relation to the object</param>
		/// <returns>CBaseObject if found, null otherwise</returns>
		protected override CBaseObject GetObjectFromChild(CLocationID locationid)
		{
			CBaseObject foundObj = null;

			if(foundObj == null)
			{
				foundObj = Camera.GetObject(locationid);
			}

			if(foundObj == null)
			{
				foundObj = GatingGroupStackLocationID.GetObject(locationid);
			}

			return foundObj;
		}

		/// <summary>
		/// Camera, GatingGroupStackLocationID and LocationID are tried in that order, and the first
		/// non-null result wins.
		/// </summary>
		protected override object GetRoomObjectFromChild(CLocationID roomlocationid)
		{
			object foundObj = null;

			if (foundObj == null)
			{
				foundObj = Camera.GetRoomObject(roomlocationid);
			}

			if(foundObj == null)
			{
				foundObj = GatingGroupStackLocationID.GetRoomObject(roomlocationid);
			}

			if(foundObj == null)
			{
				foundObj = LocationID.GetRoomObject(roomlocationid);
			}

			return foundObj;
		}

        #endregion Internal
        #endregion Methods
    }
}
