using System;
using System.ComponentModel;
using System.Linq;
using System.Xml.Linq;

namespace WeldeNor
{

	/// <summary>
	/// Implements the Element object
	/// <para>CAnalogIO will make up the input/output channels of any \"Object\". These can be mic.</para><para>or line (or other) analog inputs, and line (or other) analog outputs.</para>
	/// </summary>
	public class CAnalogIO : CChannel, IChannel
	{
		#region Members
		private byte _CoarseGain;
		private bool _PhantomPowerEnable;
		private byte _MicLineSwitch;
		private bool _IsInput;
		private bool _ReferenceUsed;
		private CLevelInMeter _LevelInMeter = new CLevelInMeter();
		private CLevelOutMeter _LevelOutMeter = new CLevelOutMeter();
		#endregion
		#region Constructors
		/// <summary>
		/// Constructor
		/// </summary>
		public CAnalogIO() : base()
		{
			// Defaults are set before ExtInitializer, because SetDefaultValues resets the meters
			// and would otherwise wipe the meter types set there.
			SetDefaultValues();
			ExtInitializer();
		}
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="analogio">Existing CAnalogIO to copy</param>
		public CAnalogIO(CAnalogIO analogio) : this()
		{
			// ExtInitializer runs again after the copy, so the meter types copied from the source
			// are replaced by this class's fixed ones.
			SetValues(analogio);
			ExtInitializer();
		}
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="rootNode">The root xml node for CAnalogIO data</param>
		/// <param name="name">The name of the node or tag (default = "" results in using the objects data) (optional)</param>
		public CAnalogIO(ref XElement rootNode, string name = "") : this()
		{
			// This constructor calls ToXml, which writes this new default object into rootNode. It
			// does not read anything from rootNode.
			ToXml(ref rootNode, name);
		}
		#endregion
		#region Properties
		/// <summary>
		/// Get the data type
		/// </summary>
		public override Constants.EDataType DataType
		{
			get
			{
				return Constants.EDataType.AnalogIO;
			}
		}
		/// <summary>
		/// Property for V__Levels__SetLevel value.<para>CoarseGain will set the gain to increments of 7</para>
		/// </summary>
		[MacroEnabled(EMacroControlType.Combo), DisplayType(typeof(EGRCoarseGainValues)), DisplayName("CoarseGain")]
		public virtual byte CoarseGain
		{
			get
			{
				return _CoarseGain;
			}
			set
			{
				// An equal value returns before any notification, so setting the same value twice
				// raises PropertyChanged only once.
				if(value == _CoarseGain)
				{
					return;
				}
				byte tmpvalue = value;
				// Check range
				if(tmpvalue > 56)
				{
					tmpvalue = 56;
				}
				if(tmpvalue < 0)
				{
					tmpvalue = 0;
				}
				if(IsValidCoarseGain(tmpvalue))
				{
					_CoarseGain = tmpvalue;
				}
				// PropertyChanged is raised even if validation rejected the value and the field
				// did not change.
				OnPropertyChanged("CoarseGain");
			}
		}
		/// <summary>
		/// Property for V__Levels__PhantomPowerEnable value.<para>PhantomPowerEnable will turn on or off power for the microphone</para>
		/// </summary>
		[MacroEnabled(EMacroControlType.Combo), DisplayName("PhantomPowerEnable"), DisplayType(typeof(EBoolean))]
		public virtual bool PhantomPowerEnable
		{
			get
			{
				return _PhantomPowerEnable;
			}
			set
			{
				if(value == _PhantomPowerEnable)
				{
					return;
				}
				bool tmpvalue = value;
				if(IsValidPhantomPowerEnable(tmpvalue))
				{
					_PhantomPowerEnable = tmpvalue;
				}
				OnPropertyChanged("PhantomPowerEnable");
			}
		}
		/// <summary>
		/// Property for V__Levels__MicLineSwitch value.<para>Same as outputGR  0 = line  1 = mic  2 = toggle</para>
		/// </summary>
		public virtual byte MicLineSwitch
		{
			get
			{
				return _MicLineSwitch;
			}
			set
			{
				if(value == _MicLineSwitch)
				{
					return;
				}
				byte tmpvalue = value;
				// Check range
				if(tmpvalue > 2)
				{
					tmpvalue = 2;
				}
				if(tmpvalue < 0)
				{
					tmpvalue = 0;
				}
				if(IsValidMicLineSwitch(tmpvalue))
				{
					_MicLineSwitch = tmpvalue;
				}
				OnPropertyChanged("MicLineSwitch");
			}
		}
		/// <summary>
		/// Property for V__Levels__IsInput value.<para>IsInput will state if a channel is an input (true) or an output (false);</para>
		/// </summary>
		public virtual bool IsInput
		{
			get
			{
				return _IsInput;
			}
			set
			{
				if(value == _IsInput)
				{
					return;
				}
				bool tmpvalue = value;
				if(IsValidIsInput(tmpvalue))
				{
					_IsInput = tmpvalue;
				}
				OnPropertyChanged("IsInput");
			}
		}
		/// <summary>
		/// Property for V__Levels__ReferenceUsed value.<para>ReferenceUsed will state whether or not the standard reference for an output is being used.</para>
		/// </summary>
		public virtual bool ReferenceUsed
		{
			get
			{
				return _ReferenceUsed;
			}
			set
			{
				if(value == _ReferenceUsed)
				{
					return;
				}
				bool tmpvalue = value;
				if(IsValidReferenceUsed(tmpvalue))
				{
					_ReferenceUsed = tmpvalue;
				}
				OnPropertyChanged("ReferenceUsed");
			}
		}
		/// <summary>
		/// Sub-Object: LevelInMeter<para>LevelInMeter will contain the information relevant to the microphone input meter</para>
		/// </summary>
		public CLevelInMeter LevelInMeter
		{
			get
			{
				return _LevelInMeter;
			}
			set
			{
				_LevelInMeter = value;
				OnPropertyChanged("LevelInMeter");
			}
		}
		/// <summary>
		/// Sub-Object: LevelOutMeter<para>LevelOutMeter will contain the information relevant to the output power meter</para>
		/// </summary>
		public CLevelOutMeter LevelOutMeter
		{
			get
			{
				return _LevelOutMeter;
			}
			set
			{
				_LevelOutMeter = value;
				OnPropertyChanged("LevelOutMeter");
			}
		}
		#endregion
		#region PropertyDefaults
		/// <summary>
		/// Get the max value for the CoarseGain Property ID: 231<para>CoarseGain will set the gain to increments of 7</para>
		/// </summary>
		public static byte CoarseGainMax
		{
			get
			{
				return 56;
			}
		}
		/// <summary>
		/// Get the min value for the CoarseGain Property ID: 231<para>CoarseGain will set the gain to increments of 7</para>
		/// </summary>
		public static byte CoarseGainMin
		{
			get
			{
				return 0;
			}
		}
		/// <summary>
		/// Get the default value for the CoarseGain Property ID: 231<para>CoarseGain will set the gain to increments of 7</para>
		/// </summary>
		public static byte CoarseGainDefault
		{
			get
			{
				return 0;
			}
		}
		/// <summary>
		/// Get the increment value for the CoarseGain Property ID: 231<para>CoarseGain will set the gain to increments of 7</para>
		/// </summary>
		public static byte CoarseGainIncrement
		{
			get
			{
				return 1;
			}
		}
		/// <summary>
		/// Get the precision value for the CoarseGain Property ID: 231<para>CoarseGain will set the gain to increments of 7</para>
		/// </summary>
		public static byte CoarseGainPrecision
		{
			get
			{
				return 1;
			}
		}
		/// <summary>
		/// Get the read only value for the CoarseGain Property ID: 231<para>CoarseGain will set the gain to increments of 7</para>
		/// </summary>
		public static bool CoarseGainReadOnly
		{
			get
			{
				return false;
			}
		}
		/// <summary>
		/// Get the array count value for the CoarseGain Property ID: 231<para>CoarseGain will set the gain to increments of 7</para>
		/// </summary>
		public static uint CoarseGainArrayCount
		{
			get
			{
				return 0;
			}
		}
		/// <summary>
		/// Get the description value for the CoarseGain Property ID: 231<para>CoarseGain will set the gain to increments of 7</para>
		/// </summary>
		public static string CoarseGainDescription
		{
			get
			{
				return "CoarseGain will set the gain to increments of 7";
			}
		}
		/// <summary>
		/// Get the Property ID for the CoarseGain Property ID: 231<para>Path = HA:CONFIG/PERIPHERY/RDAC_INPUT/GAIN/CoarseGain</para>
		/// </summary>
		public static uint CoarseGainPropertyID
		{
			get
			{
				return 231;
			}
		}
		/// <summary>
		/// Get the max value for the PhantomPowerEnable Property ID: 332<para>PhantomPowerEnable will turn on or off power for the microphone</para>
		/// </summary>
		public static bool PhantomPowerEnableMax
		{
			get
			{
				return true;
			}
		}
		/// <summary>
		/// Get the min value for the PhantomPowerEnable Property ID: 332<para>PhantomPowerEnable will turn on or off power for the microphone</para>
		/// </summary>
		public static bool PhantomPowerEnableMin
		{
			get
			{
				return false;
			}
		}
		/// <summary>
		/// Get the default value for the PhantomPowerEnable Property ID: 332<para>PhantomPowerEnable will turn on or off power for the microphone</para>
		/// </summary>
		public static bool PhantomPowerEnableDefault
		{
			get
			{
				return false;
			}
		}
		/// <summary>
		/// Get the increment value for the PhantomPowerEnable Property ID: 332<para>PhantomPowerEnable will turn on or off power for the microphone</para>
		/// </summary>
		public static bool PhantomPowerEnableIncrement
		{
			get
			{
				return true;
			}
		}
		/// <summary>
		/// Get the precision value for the PhantomPowerEnable Property ID: 332<para>PhantomPowerEnable will turn on or off power for the microphone</para>
		/// </summary>
		public static byte PhantomPowerEnablePrecision
		{
			get
			{
				return 1;
			}
		}
		/// <summary>
		/// Get the read only value for the PhantomPowerEnable Property ID: 332<para>PhantomPowerEnable will turn on or off power for the microphone</para>
		/// </summary>
		public static bool PhantomPowerEnableReadOnly
		{
			get
			{
				return false;
			}
		}
		/// <summary>
		/// Get the array count value for the PhantomPowerEnable Property ID: 332<para>PhantomPowerEnable will turn on or off power for the microphone</para>
		/// </summary>
		public static uint PhantomPowerEnableArrayCount
		{
			get
			{
				return 0;
			}
		}
		/// <summary>
		/// Get the description value for the PhantomPowerEnable Property ID: 332<para>PhantomPowerEnable will turn on or off power for the microphone</para>
		/// </summary>
		public static string PhantomPowerEnableDescription
		{
			get
			{
				return "PhantomPowerEnable will turn on or off power for the microphone";
			}
		}
		/// <summary>
		/// Get the Property ID for the PhantomPowerEnable Property ID: 332<para>Path = HA:CONFIG/PERIPHERY/RDAC_INPUT/MIC/PhantomPowerEnable</para>
		/// </summary>
		public static uint PhantomPowerEnablePropertyID
		{
			get
			{
				return 332;
			}
		}
		/// <summary>
		/// Get the max value for the MicLineSwitch Property ID: 442<para>Same as outputGR  0 = line  1 = mic  2 = toggle</para>
		/// </summary>
		public static byte MicLineSwitchMax
		{
			get
			{
				return 2;
			}
		}
		/// <summary>
		/// Get the min value for the MicLineSwitch Property ID: 442<para>Same as outputGR  0 = line  1 = mic  2 = toggle</para>
		/// </summary>
		public static byte MicLineSwitchMin
		{
			get
			{
				return 0;
			}
		}
		/// <summary>
		/// Get the default value for the MicLineSwitch Property ID: 442<para>Same as outputGR  0 = line  1 = mic  2 = toggle</para>
		/// </summary>
		public static byte MicLineSwitchDefault
		{
			get
			{
				return 0;
			}
		}
		/// <summary>
		/// Get the increment value for the MicLineSwitch Property ID: 442<para>Same as outputGR  0 = line  1 = mic  2 = toggle</para>
		/// </summary>
		public static byte MicLineSwitchIncrement
		{
			get
			{
				return 1;
			}
		}
		/// <summary>
		/// Get the precision value for the MicLineSwitch Property ID: 442<para>Same as outputGR  0 = line  1 = mic  2 = toggle</para>
		/// </summary>
		public static byte MicLineSwitchPrecision
		{
			get
			{
				return 1;
			}
		}
		/// <summary>
		/// Get the read only value for the MicLineSwitch Property ID: 442<para>Same as outputGR  0 = line  1 = mic  2 = toggle</para>
		/// </summary>
		public static bool MicLineSwitchReadOnly
		{
			get
			{
				return false;
			}
		}
		/// <summary>
		/// Get the array count value for the MicLineSwitch Property ID: 442<para>Same as outputGR  0 = line  1 = mic  2 = toggle</para>
		/// </summary>
		public static uint MicLineSwitchArrayCount
		{
			get
			{
				return 0;
			}
		}
		/// <summary>
		/// Get the description value for the MicLineSwitch Property ID: 442<para>Same as outputGR  0 = line  1 = mic  2 = toggle</para>
		/// </summary>
		public static string MicLineSwitchDescription
		{
			get
			{
				return "Same as outputGR  0 = line  1 = mic  2 = toggle";
			}
		}
		/// <summary>
		/// Get the Property ID for the MicLineSwitch Property ID: 442<para>Path = HA:CONFIG/LEVELS/MicLineSwitch</para>
		/// </summary>
		public static uint MicLineSwitchPropertyID
		{
			get
			{
				return 442;
			}
		}
		/// <summary>
		/// Get the max value for the IsInput Property ID: 527<para>IsInput will state if a channel is an input (true) or an output (false);</para>
		/// </summary>
		public static bool IsInputMax
		{
			get
			{
				return true;
			}
		}
		/// <summary>
		/// Get the min value for the IsInput Property ID: 527<para>IsInput will state if a channel is an input (true) or an output (false);</para>
		/// </summary>
		public static bool IsInputMin
		{
			get
			{
				return false;
			}
		}
		/// <summary>
		/// Get the default value for the IsInput Property ID: 527<para>IsInput will state if a channel is an input (true) or an output (false);</para>
		/// </summary>
		public static bool IsInputDefault
		{
			get
			{
				return false;
			}
		}
		/// <summary>
		/// Get the increment value for the IsInput Property ID: 527<para>IsInput will state if a channel is an input (true) or an output (false);</para>
		/// </summary>
		public static bool IsInputIncrement
		{
			get
			{
				return true;
			}
		}
		/// <summary>
		/// Get the precision value for the IsInput Property ID: 527<para>IsInput will state if a channel is an input (true) or an output (false);</para>
		/// </summary>
		public static byte IsInputPrecision
		{
			get
			{
				return 1;
			}
		}
		/// <summary>
		/// Get the read only value for the IsInput Property ID: 527<para>IsInput will state if a channel is an input (true) or an output (false);</para>
		/// </summary>
		public static bool IsInputReadOnly
		{
			get
			{
				return false;
			}
		}
		/// <summary>
		/// Get the array count value for the IsInput Property ID: 527<para>IsInput will state if a channel is an input (true) or an output (false);</para>
		/// </summary>
		public static uint IsInputArrayCount
		{
			get
			{
				return 0;
			}
		}
		/// <summary>
		/// Get the description value for the IsInput Property ID: 527<para>IsInput will state if a channel is an input (true) or an output (false);</para>
		/// </summary>
		public static string IsInputDescription
		{
			get
			{
				return "IsInput will state if a channel is an input (true) or an output (false);";
			}
		}
		/// <summary>
		/// Get the Property ID for the IsInput Property ID: 527<para>Path = HA:CONFIG/PERIPHERY/RDAC_INPUT/RDAC/IsInput</para>
		/// </summary>
		public static uint IsInputPropertyID
		{
			get
			{
				return 527;
			}
		}
		/// <summary>
		/// Get the max value for the ReferenceUsed Property ID: 542<para>ReferenceUsed will state whether or not the standard reference for an output is being used.</para>
		/// </summary>
		public static bool ReferenceUsedMax
		{
			get
			{
				return true;
			}
		}
		/// <summary>
		/// Get the min value for the ReferenceUsed Property ID: 542<para>ReferenceUsed will state whether or not the standard reference for an output is being used.</para>
		/// </summary>
		public static bool ReferenceUsedMin
		{
			get
			{
				return false;
			}
		}
		/// <summary>
		/// Get the default value for the ReferenceUsed Property ID: 542<para>ReferenceUsed will state whether or not the standard reference for an output is being used.</para>
		/// </summary>
		public static bool ReferenceUsedDefault
		{
			get
			{
				return false;
			}
		}
		/// <summary>
		/// Get the increment value for the ReferenceUsed Property ID: 542<para>ReferenceUsed will state whether or not the standard reference for an output is being used.</para>
		/// </summary>
		public static bool ReferenceUsedIncrement
		{
			get
			{
				return true;
			}
		}
		/// <summary>
		/// Get the precision value for the ReferenceUsed Property ID: 542<para>ReferenceUsed will state whether or not the standard reference for an output is being used.</para>
		/// </summary>
		public static byte ReferenceUsedPrecision
		{
			get
			{
				return 1;
			}
		}
		/// <summary>
		/// Get the read only value for the ReferenceUsed Property ID: 542<para>ReferenceUsed will state whether or not the standard reference for an output is being used.</para>
		/// </summary>
		public static bool ReferenceUsedReadOnly
		{
			get
			{
				return false;
			}
		}
		/// <summary>
		/// Get the array count value for the ReferenceUsed Property ID: 542<para>ReferenceUsed will state whether or not the standard reference for an output is being used.</para>
		/// </summary>
		public static uint ReferenceUsedArrayCount
		{
			get
			{
				return 0;
			}
		}
		/// <summary>
		/// Get the description value for the ReferenceUsed Property ID: 542<para>ReferenceUsed will state whether or not the standard reference for an output is being used.</para>
		/// </summary>
		public static string ReferenceUsedDescription
		{
			get
			{
				return "ReferenceUsed will state whether or not the standard reference for an output is being used.";
			}
		}
		/// <summary>
		/// Get the Property ID for the ReferenceUsed Property ID: 542<para>Path = HA:CONFIG/PERIPHERY/RDAC_INPUT/RDAC/ReferenceUsed</para>
		/// </summary>
		public static uint ReferenceUsedPropertyID
		{
			get
			{
				return 542;
			}
		}
		#endregion
		#region Methods
		/// <summary>
		/// Method SetDefaultValues is for setting default values for the object.
		/// </summary>
		public override void SetDefaultValues()
		{
			base.SetDefaultValues();
			// These go through the setters, so each one raises PropertyChanged only when it
			// changes the current value.
			CoarseGain = 0;
			PhantomPowerEnable = false;
			MicLineSwitch = 0;
			IsInput = false;
			ReferenceUsed = false;
			LevelInMeter.SetDefaultValues();
			LevelOutMeter.SetDefaultValues();
		}
		/// <summary>
		/// Method SetValues is for setting the object using an existing CAnalogIO
		/// </summary>
		/// <param name="obj">The other CAnalogIO</param>
		public override void SetValues(CBaseObject obj)
		{
			// An object of any other type is ignored without notice, and nothing is copied.
			if(obj is not CAnalogIO) 
			{
				return;
			}
			var analogio = (CAnalogIO)obj;
			// The base channel data is copied first, and then the values in this class.
			base.SetValues(analogio);
			CoarseGain = analogio.CoarseGain;
			PhantomPowerEnable = analogio.PhantomPowerEnable;
			MicLineSwitch = analogio.MicLineSwitch;
			IsInput = analogio.IsInput;
			ReferenceUsed = analogio.ReferenceUsed;
			// The meters are filled in place with SetValues. This keeps this object's own meter
			// instances, and it does not take the source's meter objects.
			LevelInMeter.SetValues(analogio.LevelInMeter);
			LevelOutMeter.SetValues(analogio.LevelOutMeter);
		}
		/// <summary>
		/// Method Equals determines if an object is equal
		/// </summary>
		/// <param name="other">The other CAnalogIO</param>
		public override bool Equals(object other)
		{
			var analogio = other as CAnalogIO;
			if(analogio == null)
			{
				return false;
			}
			// Equality needs the base to match, all five values to match, and both meters to be
			// equal.
			return ( base.Equals(other) && (CoarseGain == analogio.CoarseGain) &&
			 (PhantomPowerEnable == analogio.PhantomPowerEnable) &&
			 (MicLineSwitch == analogio.MicLineSwitch) &&
			 (IsInput == analogio.IsInput) &&
			 (ReferenceUsed == analogio.ReferenceUsed) &&
			 LevelInMeter.Equals(analogio.LevelInMeter) &&
			 LevelOutMeter.Equals(analogio.LevelOutMeter) );
		}
		/// <summary>
		/// Method override of the GetHashCode()
		/// </summary>
		public override int GetHashCode()
		{
			// The hash comes only from the base, so two objects that are Equal but differ only in
			// the fields here still get the same hash.
			return base.GetHashCode();
		}
		/// <summary>
		/// Method IsValid is for checking if the data is valid
		/// <para>Member: CoarseGain - Validation function IsValidCoarseGain</para>
		/// <para>Member: PhantomPowerEnable - Validation function IsValidPhantomPowerEnable</para>
		/// <para>Member: MicLineSwitch - Validation function IsValidMicLineSwitch</para>
		/// <para>Member: IsInput - Validation function IsValidIsInput</para>
		/// <para>Member: ReferenceUsed - Validation function IsValidReferenceUsed</para>
		/// </summary>
		public override bool IsValid()
		{
			// The checks are joined with AND, so the object counts as valid only if the base and
			// every member pass.
			return(base.IsValid()
			 &&IsValidCoarseGain(CoarseGain)
			 &&IsValidPhantomPowerEnable(PhantomPowerEnable)
			 &&IsValidMicLineSwitch(MicLineSwitch)
			 &&IsValidIsInput(IsInput)
			 &&IsValidReferenceUsed(ReferenceUsed));
		}
		/// <summary>
		/// Method to set all Location information for this, LevelInMeter, LevelOutMeter.
		/// </summary>
		/// <param name="nodes">The Location information, CIDNode[]</param>
		/// <param name="addNode">Add a node, bool</param>
		public override void SetLocationNodes(CIDNode[] nodes, bool addNode = true)
		{
			if(nodes == null)
			{
				return;
			}
			if(addNode)
			{
				var newNode = new CIDNode
				{
					ObjectID = ObjectIndex,
					Type = 0x0000042f
				};
				// The array grows by one each time, so the node for this object comes after all of
				// its parent nodes in the path.
				var tmpIDs = new CIDNode[nodes.Length + 1];
				for(int i = 0; i < nodes.Length; i++)
				{
					tmpIDs[i] = nodes[i];
				}
				tmpIDs[tmpIDs.Length - 1] = newNode;
				// When addNode is false, the LocationID already held is used as it is, and nodes
				// is only checked for null.
				LocationID.IDNode = tmpIDs;
			}
			// The base is passed false so that it does not add a second node for this same object.
			// The meters are passed true so that each adds its own node below this one.
			base.SetLocationNodes(LocationID.IDNode, false);
			LevelInMeter.SetLocationNodes(LocationID.IDNode, true);
			LevelOutMeter.SetLocationNodes(LocationID.IDNode, true);
		}
		/// <summary>
		/// Method to get an object by its CLocationID
		/// </summary>
		/// <param name="locationid">The nodes to look for</param>
		public override CBaseObject GetObject(CLocationID locationid)
		{
			CBaseObject retObj = null;
			// Check for valid input
			if(locationid == null)
			{
				return retObj;
			}
			var locNodes = LocationID;
			// Check if the CLocationID matches
			if(	locNodes.IDNode.Length <= locationid.IDNode.Length)
			{
				var match = true;
				for(ushort i = 0; i < locNodes.IDNode.Length; i++)
				{
					if(!locNodes.IDNode[i].Equals(locationid.IDNode[i]))
					{
						match = false;
						break;
					}
				}
				// The id should be found in this objects data
				if(match)
				{
					// If the location id are the same, it is this class
					if(locationid.IDNode.Length > locNodes.IDNode.Length)
          			{
          				retObj = GetObjectFromChild(locationid);
					}
					else
					{
						retObj = this;
					}
				}
			}
			return retObj;
		}
		/// <summary>
		/// Method SetObject override for searching the member variables for the object needed using the CLocationID
		/// </summary>
		/// <param name="locationid">Node list for matching the object</param>
		/// <param name="obj">The object to be copied if found, system will take a copy after finding the correct match</param>
		public override bool SetObject(CLocationID locationid,CBaseObject obj)
		{
			bool retVal = false;
			if(locationid == null)
			{
				return false;
			}
			return retVal;
		}
		/// <summary>
		/// Method SetRoomObject override for searching for the object inside of the room hierarchy
		/// </summary>
		/// <param name="roomlocationid">The list of nodes to search for the matching room object</param>
		/// <param name="obj">The object to be copied, system will take a copy</param>
		public override bool SetRoomObject(CLocationID roomlocationid,CBaseObject obj)
		{
			bool retVal = false;
			if(roomlocationid == null)
			{
				return false;
			}
			return retVal;
		}
		/// <summary>
		/// Method GetValue for getting a value using a CLocationID
		/// </summary>
		/// <param name="locationid">Node list for matching the object</param>
		/// <param name="propertyid">The property ID (Def_File_LID) for the value to look for</param>
		public override dynamic GetValue(CLocationID locationid, uint propertyid)
		{
			dynamic retVal = null;
			var obj = GetObject(locationid);
			if(((obj) != (null)))
			{
				// Only a CAnalogIO handles these IDs. When the match is a child, the request is
				// passed on to that child.
				if((obj) is CAnalogIO)
        		{
        			// The values come from this instance, even when GetObject returned some other
        			// CAnalogIO.
        			switch (propertyid)
        			{
        				case 231:
        				{
        					retVal = CoarseGain;
        					break;
        				}
        				case 332:
        				{
        					retVal = PhantomPowerEnable;
        					break;
        				}
        				case 442:
        				{
        					retVal = MicLineSwitch;
        					break;
        				}
        				case 527:
        				{
        					retVal = IsInput;
        					break;
        				}
        				case 542:
        				{
        					retVal = ReferenceUsed;
        					break;
        				}
        				default:
        				{
							retVal = base.GetValue(locationid, propertyid);
							break;
						}
					}
				}
				else 
				{
					retVal = obj.GetValue(locationid, propertyid);
				}
			}
			return retVal;
		}
		/// <summary>
		/// Method GetValue for getting a value using a CLocationID
		/// </summary>
		/// <param name="roomlocationid">Node list for matching the object</param>
		/// <param name="propertyid">The property ID (Def_File_LID) for the value to look for</param>
		public override dynamic GetRoomValue(CLocationID roomlocationid, uint propertyid)
		{
			dynamic retVal = null;
			var obj = GetRoomObject(roomlocationid);
			if(((obj) != (null)))
			{
				if((obj) is CAnalogIO)
        		{
        			switch (propertyid)
        			{
        				case 231:
        				{
        					retVal = CoarseGain;
        					break;
        				}
        				case 332:
        				{
        					retVal = PhantomPowerEnable;
        					break;
        				}
        				case 442:
        				{
        					retVal = MicLineSwitch;
        					break;
        				}
        				case 527:
        				{
        					retVal = IsInput;
        					break;
        				}
        				case 542:
        				{
        					retVal = ReferenceUsed;
        					break;
        				}
        				default:
        				{
							retVal = base.GetRoomValue(roomlocationid, propertyid);
							break;
						}
					}
				}
				else 
				{
					retVal = obj.GetRoomValue(roomlocationid, propertyid);
				}
			}
			return retVal;
		}
		/// <summary>
		/// Method GetValue for getting a value using a CLocationID
		/// </summary>
		/// <param name="stacklocationid">Node list for matching the object</param>
		/// <param name="propertyid">The property ID (Def_File_LID) for the value to look for</param>
		public override dynamic GetStackValue(CLocationID stacklocationid, uint propertyid)
		{
			dynamic retVal = null;
			var obj = GetStackObject(stacklocationid);
			if(((obj) != (null)))
			{
				if((obj) is CAnalogIO)
        		{
        			switch (propertyid)
        			{
        				case 231:
        				{
        					retVal = CoarseGain;
        					break;
        				}
        				case 332:
        				{
        					retVal = PhantomPowerEnable;
        					break;
        				}
        				case 442:
        				{
        					retVal = MicLineSwitch;
        					break;
        				}
        				case 527:
        				{
        					retVal = IsInput;
        					break;
        				}
        				case 542:
        				{
        					retVal = ReferenceUsed;
        					break;
        				}
        				default:
        				{
							retVal = base.GetStackValue(stacklocationid, propertyid);
							break;
						}
					}
				}
				else 
				{
					retVal = obj.GetStackValue(stacklocationid, propertyid);
				}
			}
			return retVal;
		}
		/// <summary>
		/// Method SetValue for setting a value to an object using a CLocationID
		/// </summary>
		/// <param name="locationid">Node list for matching the object</param>
		/// <param name="propertyid">The property ID (Def_File_LID) for the value to look for</param>
		/// <param name="value">The new value</param>
		public override bool SetValue(CLocationID locationid, uint propertyid, dynamic value)
		{
			bool retVal = false;
			var obj = GetObject(locationid);
			// Make sure the object is not null
			if(((obj) != (null)))
			{
				// Check if the object found is this type of object
				if((obj) is CAnalogIO)
        		{
        			// Set the value according to the propertyid
        			switch (propertyid)
        			{
        				case 231:
        				{
        					// The dynamic value is converted with en-US culture, so the result
        					// does not depend on the machine's locale. A string above 255 throws
        					// OverflowException and is not clamped.
        					CoarseGain = (System.Convert.ToByte(value,new System.Globalization.CultureInfo("en-US")));
        					retVal = true;
        					break;
        				}
        				case 332:
        				{
        					PhantomPowerEnable = (System.Convert.ToBoolean(value,new System.Globalization.CultureInfo("en-US")));
        					retVal = true;
        					break;
        				}
        				case 442:
        				{
        					MicLineSwitch = (System.Convert.ToByte(value,new System.Globalization.CultureInfo("en-US")));
        					retVal = true;
        					break;
        				}
        				case 527:
        				{
        					IsInput = (System.Convert.ToBoolean(value,new System.Globalization.CultureInfo("en-US")));
        					retVal = true;
        					break;
        				}
        				case 542:
        				{
        					ReferenceUsed = (System.Convert.ToBoolean(value,new System.Globalization.CultureInfo("en-US")));
        					retVal = true;
        					break;
        				}
        				default:
        				{
							retVal = base.SetValue(locationid, propertyid, (object)value);
							break;
						}
					}
				}
				else 
				{
					retVal = obj.SetValue(locationid, propertyid, value);
				}
			}
			return retVal;
		}
		/// <summary>
		/// Method SetRoomValue for setting a value to an object using a CLocationID in a room
		/// </summary>
		/// <param name="roomlocationid">Node list for matching the object</param>
		/// <param name="propertyid">The property ID (Def_File_LID) for the value to look for</param>
		/// <param name="value">The new value</param>
		public override bool SetRoomValue(CLocationID roomlocationid, uint propertyid, dynamic value)
		{
			bool retVal = false;
			var obj = GetRoomObject(roomlocationid);
			// Make sure the object is not null
			if(((obj) != (null)))
			{
				// Check if the object found is this type of object
				if((obj) is CAnalogIO)
        		{
        			// Set the value according to the propertyid
        			switch (propertyid)
        			{
        				case 231:
        				{
        					CoarseGain = (System.Convert.ToByte(value,new System.Globalization.CultureInfo("en-US")));
        					retVal = true;
        					break;
        				}
        				case 332:
        				{
        					PhantomPowerEnable = (System.Convert.ToBoolean(value,new System.Globalization.CultureInfo("en-US")));
        					retVal = true;
        					break;
        				}
        				case 442:
        				{
        					MicLineSwitch = (System.Convert.ToByte(value,new System.Globalization.CultureInfo("en-US")));
        					retVal = true;
        					break;
        				}
        				case 527:
        				{
        					IsInput = (System.Convert.ToBoolean(value,new System.Globalization.CultureInfo("en-US")));
        					retVal = true;
        					break;
        				}
        				case 542:
        				{
        					ReferenceUsed = (System.Convert.ToBoolean(value,new System.Globalization.CultureInfo("en-US")));
        					retVal = true;
        					break;
        				}
        				default:
        				{
							retVal = base.SetRoomValue(roomlocationid, propertyid, (object)value);
							break;
						}
					}
				}
				else 
				{
					retVal = obj.SetRoomValue(roomlocationid, propertyid, value);
				}
			}
			return retVal;
		}
		/// <summary>
		/// Method SetStackValue for setting a value to an object using a CLocationID in the stack
		/// </summary>
		/// <param name="stacklocationid">Node list for matching the object</param>
		/// <param name="propertyid">The property ID (Def_File_LID) for the value to look for</param>
		/// <param name="value">The new value</param>
		public override bool SetStackValue(CLocationID stacklocationid, uint propertyid, dynamic value)
		{
			bool retVal = false;
			var obj = GetStackObject(stacklocationid);
			// Make sure the object is not null
			if(((obj) != (null)))
			{
				// Check if the object found is this type of object
				if((obj) is CAnalogIO)
        		{
        			// Set the value according to the propertyid
        			switch (propertyid)
        			{
        				case 231:
        				{
        					CoarseGain = (System.Convert.ToByte(value,new System.Globalization.CultureInfo("en-US")));
        					retVal = true;
        					break;
        				}
        				case 332:
        				{
        					PhantomPowerEnable = (System.Convert.ToBoolean(value,new System.Globalization.CultureInfo("en-US")));
        					retVal = true;
        					break;
        				}
        				case 442:
        				{
        					MicLineSwitch = (System.Convert.ToByte(value,new System.Globalization.CultureInfo("en-US")));
        					retVal = true;
        					break;
        				}
        				case 527:
        				{
        					IsInput = (System.Convert.ToBoolean(value,new System.Globalization.CultureInfo("en-US")));
        					retVal = true;
        					break;
        				}
        				case 542:
        				{
        					ReferenceUsed = (System.Convert.ToBoolean(value,new System.Globalization.CultureInfo("en-US")));
        					retVal = true;
        					break;
        				}
        				default:
        				{
							retVal = base.SetStackValue(stacklocationid, propertyid, (object)value);
							break;
						}
					}
				}
				else 
				{
					retVal = obj.SetStackValue(stacklocationid, propertyid, value);
				}
			}
			return retVal;
		}
		/// <summary>
		/// Clone is used to make a copy of the class
		/// </summary>
		public override CBaseObject Clone()
		{
			// The copy constructor runs SetDefaultValues, then SetValues, then ExtInitializer, so
			// the copy ends up with the meter types set here.
			return new CAnalogIO(this);
		}
		/// <summary>
		/// GetRoomObject is used to get an object inside the room
		/// </summary>
		/// <param name="locationid">The object's CLocationID</param>
		public override CBaseObject GetRoomObject(CLocationID locationid)
		{
			CBaseObject retObj = null;
			// When the room ID matches this object, this object is returned. Otherwise the input
			// meter is searched before the output meter.
			if(RoomLocationID.Equals(locationid))
			{
				retObj = this;
			}
			else
			{
				if(retObj == null)
				{
					retObj = LevelInMeter.GetRoomObject(locationid);
				}
				if(retObj == null)
				{
					retObj = LevelOutMeter.GetRoomObject(locationid);
				}
			}
			return retObj;
		}
		/// <summary>
		/// Set a room object, first the whole room hierarchy is searched, then the parent is created
		/// </summary>
		/// <param name="parentlocationid">The parent CLocationID</param>
		/// <param name="obj">The object to be set</param>
		public override bool SetRoomObjectByParent(CLocationID parentlocationid,CBaseObject obj)
		{
			var retval = false;
			if(obj == null)
			{
				return false;
			}
			if(!retval)
			{
				retval = LevelInMeter.SetRoomObjectByParent(parentlocationid, obj);
			}
			if(!retval)
			{
				retval = LevelOutMeter.SetRoomObjectByParent(parentlocationid, obj);
			}
			return retval;
		}
		/// <summary>
		/// Remove the room object with the parentid and the objects locationid
		/// </summary>
		/// <param name="parentlocationid">The parentid of the object to be removed</param>
		/// <param name="rmlocationid">The CLocationID of the object to be removed</param>
		public override bool RemoveRoomObject(CLocationID parentlocationid, CLocationID rmlocationid)
		{
			// Both meters are always asked to remove the object. Only the output meter's result is
			// returned.
			LevelInMeter.RemoveRoomObject(parentlocationid, rmlocationid);
			return LevelOutMeter.RemoveRoomObject(parentlocationid, rmlocationid);
		}
		/// <summary>
		/// Method to set all Location information for this, LevelInMeter, LevelOutMeter.
		/// </summary>
		/// <param name="nodes">The Location information, CIDNode[]</param>
		/// <param name="addNode">Add a node, bool</param>
		/// <param name="addParentNode">Add a node to make this the parent node</param>
		public override void SetRoomLocationNodes(CIDNode[] nodes, bool addNode = true, bool addParentNode = false)
		{
			if(nodes == null)
			{
				return;
			}
			var newIDNodes = nodes;
			// With addParentNode, this object's whole location path is added after the given
			// nodes. Otherwise only its own last node is added, and that needs LocationID to hold
			// at least one node.
			if(addParentNode)
			{
				newIDNodes = nodes.Concat(LocationID.IDNode).ToArray();
			}
			else if(addNode)
			{
				newIDNodes = nodes.Append(LocationID.IDNode[LocationID.IDNode.Length - 1]).ToArray();
			}
			// The base gets false so it does not add this object's node a second time. The meters
			// get true so each adds its own node below.
			base.SetRoomLocationNodes(newIDNodes, false, false);
			LevelInMeter.SetRoomLocationNodes(newIDNodes, true, false);
			LevelOutMeter.SetRoomLocationNodes(newIDNodes, true, false);
		}
		/// <summary>
		/// Method to set all Location information for this, LevelInMeter, LevelOutMeter.
		/// </summary>
		/// <param name="nodes">The Location information, CIDNode[]</param>
		/// <param name="addNode">Add a node, bool</param>
		public override void SetStackLocationNodes(CIDNode[] nodes, bool addNode = true)
		{
			if(nodes == null)
			{
				return;
			}
			LevelInMeter.SetStackLocationNodes(nodes, addNode);
			LevelOutMeter.SetStackLocationNodes(nodes, addNode);
		}
		/// <summary>
		/// Method GetStackObject is for getting an object from any stack contained in the object
		/// </summary>
		/// <param name="locationid">The object's CLocationID</param>
		public override CBaseObject GetStackObject(CLocationID locationid)
		{
			CBaseObject retObj = null;
			if(retObj == null)
			{
				retObj = LevelInMeter.GetStackObject(locationid);
			}
			if(retObj == null)
			{
				retObj = LevelOutMeter.GetStackObject(locationid);
			}
			return retObj;
		}
		/// <summary>
		/// Method SetStackObject is for getting an object from any stack contained in the object
		/// </summary>
		/// <param name="stacklocationid">The object's CLocationID</param>
		/// <param name="obj">The object to be set</param>
		public override bool SetStackObject(CLocationID stacklocationid,CBaseObject obj)
		{
			bool retVal = false;
			if(stacklocationid == null)
			{
				return false;
			}
			return retVal;
		}
		/// <summary>
		/// Method RemoveObjectAndChildren is for removing the object along with any child objects
		/// </summary>
		/// <param name="locationid">The objects CLocationID</param>
		/// <param name="exactMatch">Find the exact match of the locationid provided.</param>
		public override void RemoveObjectAndChildren(CLocationID locationid, bool exactMatch = false)
		{
			if(locationid == null)
			{
				return;
			}
			base.RemoveObjectAndChildren(locationid, exactMatch);
			// When the ID is a meter's own ID, that meter is replaced by a new one. The new
			// meter's MeterType is not set again here.
			if(LevelInMeter.LocationID.Equals(locationid))
			{
				LevelInMeter = new CLevelInMeter();
			}
			else
			{
				LevelInMeter.RemoveObjectAndChildren(locationid, exactMatch);
			}
			if(LevelOutMeter.LocationID.Equals(locationid))
			{
				LevelOutMeter = new CLevelOutMeter();
			}
			else
			{
				LevelOutMeter.RemoveObjectAndChildren(locationid, exactMatch);
			}
		}
		/// <summary>
		/// Method SetObjectProperty is for setting a property by name
		/// </summary>
		/// <param name="name">The name of the property</param>
		/// <param name="obj">The new value</param>
		public override bool SetObjectProperty(string name, dynamic obj)
		{
			bool retval = true;
			switch(name)
			{
				case "CoarseGain":
				{
					// The cast to byte needs a value that is really a byte, so an int taken from a
					// dynamic value throws. The setter then clamps the value as usual.
					CoarseGain = (byte)obj;
					break;
				}
				case "PhantomPowerEnable":
				{
					PhantomPowerEnable = (bool)obj;
					break;
				}
				case "MicLineSwitch":
				{
					MicLineSwitch = (byte)obj;
					break;
				}
				case "IsInput":
				{
					IsInput = (bool)obj;
					break;
				}
				case "ReferenceUsed":
				{
					ReferenceUsed = (bool)obj;
					break;
				}
				case "LevelInMeter":
				{
					// The meter is set as given, with no copy and no null check. A null then makes
					// later calls that use the meter throw.
					LevelInMeter = (CLevelInMeter)obj;
					break;
				}
				case "LevelOutMeter":
				{
					LevelOutMeter = (CLevelOutMeter)obj;
					break;
				}
				default:
				{
					retval = base.SetObjectProperty(name, (object)obj);
					break;
				}
			}
			return retval;
		}
		/// <summary>
		/// Method GetObjectProperty is for getting a property by name
		/// </summary>
		/// <param name="name">The name of the property</param>
		public override dynamic GetObjectProperty(string name)
		{
			switch(name)
			{
				case "CoarseGain":
				{
					return CoarseGain;
				}
				case "PhantomPowerEnable":
				{
					return PhantomPowerEnable;
				}
				case "MicLineSwitch":
				{
					return MicLineSwitch;
				}
				case "IsInput":
				{
					return IsInput;
				}
				case "ReferenceUsed":
				{
					return ReferenceUsed;
				}
				case "LevelInMeter":
				{
					return LevelInMeter;
				}
				case "LevelOutMeter":
				{
					return LevelOutMeter;
				}
				default:
				{
					return base.GetObjectProperty(name);
				}
			}
		}
		/// <summary>
		/// Method ToXml is for writing the object into an XML format
		/// </summary>
		/// <param name="rootNode">The node which will be added to</param>
		/// <param name="name">The node name or tag (default = "" results in using the objects data) (optional)</param>
		/// <param name="index">The Array index for this XML node (optional)</param>
		public override bool ToXml(ref XElement rootNode, string name = "", uint index = 0)
		{
			if(rootNode == null)
			{
				return false;
			}
			try
			{
				// With an empty name the element is "AnalogIO", otherwise the name gets the suffix
				// "_AnalogIO", so a name of "Left" gives "Left_AnalogIO". FromXml accepts only the
				// "Channel", "LevelInMeter" and "LevelOutMeter" forms of this pattern for its sub
				// nodes.
				var currentNode = new XElement(string.IsNullOrEmpty(name) ? "AnalogIO" : name + "_AnalogIO");
				currentNode.SetAttributeValue("XmlArrayIndex", index);
				// The base channel data is written into the new element before this class's
				// attributes. A failure returns at once, and rootNode is left without the partial
				// element.
				var retVal = base.ToXml(ref currentNode);
				if(retVal == false)
				{
					return retVal;
				}
				currentNode.SetAttributeValue("CoarseGain", CoarseGain);
				currentNode.SetAttributeValue("PhantomPowerEnable", PhantomPowerEnable);
				currentNode.SetAttributeValue("MicLineSwitch", MicLineSwitch);
				currentNode.SetAttributeValue("IsInput", IsInput);
				currentNode.SetAttributeValue("ReferenceUsed", ReferenceUsed);
				// Attributes that FromXml did not recognise are written back, so a read followed
				// by a write keeps data this class does not model.
				foreach (var attrib in _UnknownAttributes)
				{
					currentNode.SetAttributeValue(attrib.Name, attrib.Value);
				}
				if(LevelInMeter != null)
				{
					retVal = LevelInMeter.ToXml(ref currentNode, "LevelInMeter");
					if(retVal == false)
					{
						return retVal;
					}
				}
				if(LevelOutMeter != null)
				{
					retVal = LevelOutMeter.ToXml(ref currentNode, "LevelOutMeter");
					if(retVal == false)
					{
						return retVal;
					}
				}
				// Unrecognised child nodes are re-added after the meters, so they always come last
				// in the written element.
				foreach (var node in _UnknownNodes)
				{
					currentNode.Add(node);
				}
				// The element is attached to rootNode only after every part has been written. Any
				// early return leaves rootNode unchanged.
				rootNode.Add(currentNode);
			}
			catch(System.ArgumentException)
			{
				return false;
			}
			return true;
		}
		/// <summary>
		/// Method FromXml is for reading an XML structure into the object
		/// </summary>
		/// <param name="rootNode">The node from which to pull CAnalogIO data into the object</param>
		/// <param name="name">The node name or tag (default = "" results in using the objects data) (optional)</param>
		/// <param name="isCopy">If this is a copy of the data</param>
		/// <param name="sendNotifications">If property changed notifications should be sent</param>
		public override bool FromXml(XElement rootNode, string name = "", bool isCopy = false, bool sendNotifications = true)
		{
			Constants.InitPropertyTypeMapping();
			if(rootNode == null)
			{
				return false;
			}
			var retVal = true;
			// The unknown lists are emptied first, so a repeated read does not collect duplicate
			// leftovers from earlier reads.
			_UnknownAttributes.Clear();
			_UnknownNodes.Clear();
			// While notifications are suppressed, each setter below still runs its checks. A
			// single "CAnalogIO" change is raised at the end in their place.
			if(!sendNotifications)
			{
				_SendNotification = false;
			}
			// Read all of the attributes first
			foreach (var attrib in rootNode.Attributes())
			{
				switch(attrib.Name.LocalName)
				{
					case "CoarseGain":
					{
						// An empty or whitespace attribute keeps the current value and does not
						// raise a conversion error. Any other text that is not a number in byte
						// range still makes Convert.ToByte throw.
						if(String.IsNullOrEmpty(attrib.Value) || String.IsNullOrWhiteSpace(attrib.Value))
						{
							break;
						}
						// The value goes through the CoarseGain setter, so a stored 200 is clamped
						// to 56 and is not rejected.
						CoarseGain = (System.Convert.ToByte(attrib.Value,new System.Globalization.CultureInfo("en-US")));
						break;
					}
					case "PhantomPowerEnable":
					{
						if(String.IsNullOrEmpty(attrib.Value) || String.IsNullOrWhiteSpace(attrib.Value))
						{
							break;
						}
						PhantomPowerEnable = (System.Convert.ToBoolean(attrib.Value,new System.Globalization.CultureInfo("en-US")));
						break;
					}
					case "MicLineSwitch":
					{
						if(String.IsNullOrEmpty(attrib.Value) || String.IsNullOrWhiteSpace(attrib.Value))
						{
							break;
						}
						// This value goes through the MicLineSwitch setter too, so a stored 9 is
						// clamped to 2.
						MicLineSwitch = (System.Convert.ToByte(attrib.Value,new System.Globalization.CultureInfo("en-US")));
						break;
					}
					case "IsInput":
					{
						if(String.IsNullOrEmpty(attrib.Value) || String.IsNullOrWhiteSpace(attrib.Value))
						{
							break;
						}
						IsInput = (System.Convert.ToBoolean(attrib.Value,new System.Globalization.CultureInfo("en-US")));
						break;
					}
					case "ReferenceUsed":
					{
						if(String.IsNullOrEmpty(attrib.Value) || String.IsNullOrWhiteSpace(attrib.Value))
						{
							break;
						}
						ReferenceUsed = (System.Convert.ToBoolean(attrib.Value,new System.Globalization.CultureInfo("en-US")));
						break;
					}
					case "XmlArrayIndex":
					{
						if(String.IsNullOrEmpty(attrib.Value) || String.IsNullOrWhiteSpace(attrib.Value))
						{
							break;
						}
						// The index is only parsed, and the result is thrown away. The effect is
						// that an attribute that is not a number throws here.
						System.Convert.ToUInt32(attrib.Value,new System.Globalization.CultureInfo("en-US"));
						break;
					}
					default:
					{
						// Attributes not handled above are kept so that ToXml can write them out
						// unchanged.
						_UnknownAttributes.Add(attrib);
						break;
					}
				}
			}
			// Read the sub nodes
			foreach (XElement node in rootNode.Elements())
			{
				switch(node.Name.LocalName)
				{
					case "Channel":
					case "Channel_Channel":
					{
						// The base channel reads its own element. A failure stops the read, and
						// any attributes already applied stay applied.
						retVal = base.FromXml(node, "", isCopy, sendNotifications);
						if(!retVal)
						{
							return retVal;
						}
						break;
					}
					case "LevelInMeter":
					case "LevelInMeter_LevelInMeter":
					{
						retVal = LevelInMeter.FromXml(node, "", isCopy, sendNotifications);
						if(!retVal)
						{
							return retVal;
						}
						break;
					}
					case "LevelOutMeter":
					case "LevelOutMeter_LevelOutMeter":
					{
						retVal = LevelOutMeter.FromXml(node, "", isCopy, sendNotifications);
						if(!retVal)
						{
							return retVal;
						}
						break;
					}
					default:
					{
						// Child elements not handled above are kept so that ToXml can write them
						// out unchanged.
						_UnknownNodes.Add(node);
						break;
					}
				}
			}
			// Notifications are turned back on only when this call turned them off. That leaves a
			// caller's own suppression in place.
			if(!sendNotifications)
			{
				_SendNotification = true;
				OnPropertyChanged("CAnalogIO");
			}

			return retVal;
		}
		/// <summary>
		/// Method ClearExtraNodes clears the unknown xml node and parameter lists
		/// </summary>
		public override void ClearExtraNodes()
		{
			_UnknownNodes.Clear();
			_UnknownAttributes.Clear();
			LevelInMeter.ClearExtraNodes();
			LevelOutMeter.ClearExtraNodes();
		}
		#endregion
		#region StaticMethods
		/// <summary>
		/// Method IsValidCoarseGain is for validating the CoarseGain
		/// </summary>
		/// <param name="coarsegain">The value to check</param>
		protected static bool IsValidCoarseGain(byte coarsegain)
		{
			var retVal = true;
			// The byte can never be below 0, and the "% 1" test is never true for a whole number,
			// so only values above 56 fail here.
			if(coarsegain < 0 || coarsegain > 56)
			{
				retVal = false;
			}
			else if(coarsegain % 1 != 0 && 
			   coarsegain != 56)
			{
				retVal = false;
			}
			return retVal;
		}
		/// <summary>
		/// Method IsValidPhantomPowerEnable is for validating the PhantomPowerEnable
		/// </summary>
		/// <param name="phantompowerenable">The value to check</param>
		protected static bool IsValidPhantomPowerEnable(bool phantompowerenable)
		{
			var retVal = true;
			// A bool is always true or false, so this check always passes.
			if(phantompowerenable != true && 
			   phantompowerenable != false)
			{
				retVal = false;
			}
			return retVal;
		}
		/// <summary>
		/// Method IsValidMicLineSwitch is for validating the MicLineSwitch
		/// </summary>
		/// <param name="miclineswitch">The value to check</param>
		protected static bool IsValidMicLineSwitch(byte miclineswitch)
		{
			var retVal = true;
			// Only values above 2 fail here. The other tests can never reject a byte.
			if(miclineswitch < 0 || miclineswitch > 2)
			{
				retVal = false;
			}
			else if(miclineswitch % 1 != 0 && 
			   miclineswitch != 2)
			{
				retVal = false;
			}
			return retVal;
		}
		/// <summary>
		/// Method IsValidIsInput is for validating the IsInput
		/// </summary>
		/// <param name="isinput">The value to check</param>
		protected static bool IsValidIsInput(bool isinput)
		{
			var retVal = true;
			if(isinput != true && 
			   isinput != false)
			{
				retVal = false;
			}
			return retVal;
		}
		/// <summary>
		/// Method IsValidReferenceUsed is for validating the ReferenceUsed
		/// </summary>
		/// <param name="referenceused">The value to check</param>
		protected static bool IsValidReferenceUsed(bool referenceused)
		{
			var retVal = true;
			if(referenceused != true && 
			   referenceused != false)
			{
				retVal = false;
			}
			return retVal;
		}
		/// <summary>
		/// Method LevelInMeterEquals is used to determine if the levelinmeter is the as an input specified by 'other'
		/// </summary>
		/// <param name="other">The object to check</param>
		public bool LevelInMeterEquals(CLevelInMeter other)
		{
			return LevelInMeter.Equals(other);
		}
		/// <summary>
		/// Method LevelOutMeterEquals is used to determine if the leveloutmeter is the as an input specified by 'other'
		/// </summary>
		/// <param name="other">The object to check</param>
		public bool LevelOutMeterEquals(CLevelOutMeter other)
		{
			return LevelOutMeter.Equals(other);
		}
		/// <summary>
		/// GetObjectFromChild is used to get objects within the children, no need to override this is overridden now in the final class only.
		/// <para>Return the Node Path for additional referencing if needed</para>
		/// <para>Return an object on success, or null if not found</para>
		/// </summary>
		/// <param name="locationid"></param>
		protected override CBaseObject GetObjectFromChild(CLocationID locationid)
		{
			CBaseObject retObj = null;
			// Get member variables first
			retObj = base.GetObjectFromChild(locationid);
			if(retObj != null)
			{
				return retObj;
			}
			if(retObj == null)
			{
				retObj = LevelInMeter.GetObject(locationid);
			}
			if(retObj == null)
			{
				retObj = LevelOutMeter.GetObject(locationid);
			}
			return retObj;
		}
		/// <summary>
		/// The virtual function GetRoomObjectFromChild is for getting objects within the children, no need to override this is overridden now in the final class only.
		/// <para>Return the Node Path for additional referencing if needed</para>
		/// <para>Return an object on success, or null if not found</para>
		/// </summary>
		/// <param name="roomlocationid"></param>
		protected override dynamic GetRoomObjectFromChild(CLocationID roomlocationid)
		{
			dynamic retObj = null;
			// Get member variables first
			retObj = base.GetRoomObjectFromChild(roomlocationid);
			if(retObj != null)
			{
				return retObj;
			}
			if(retObj == null)
			{
				retObj = LevelInMeter.GetRoomObject(roomlocationid);
			}
			if(retObj == null)
			{
				retObj = LevelOutMeter.GetRoomObject(roomlocationid);
			}
			return retObj;
		}
		/// <summary>
		/// Method override of the ToString()
		/// </summary>
		public override string ToString()
		{
			// With a name, the text is that name followed by the location path and the room path,
			// each node written as ObjectID|Type. Without a name, the base text is used.
			string retval = Name;
			if(string.IsNullOrEmpty(retval))
			{
				retval = base.ToString();
			}
			else
			{
				retval += " (";
				for (var i = 0; i < LocationID.IDNode.Length; i++)
				{
					retval += $"{LocationID.IDNode[i].ObjectID}|{LocationID.IDNode[i].Type} ";
				}
				retval += ")";
				retval += " (";
				for (var i = 0; i < RoomLocationID.IDNode.Length; i++)
				{
					retval += $"{RoomLocationID.IDNode[i].ObjectID}|{RoomLocationID.IDNode[i].Type} ";
				}
				retval += ")";
			}
			return retval;
		}
		/// <summary>
		/// Sets the meter types of the input and output meters
		/// </summary>
		public override void ExtInitializer()
		{
			// The constructors call this after the values are set, so the input meter type 9 and
			// output meter type 10 are in place after any copy.
			LevelInMeter.MeterType = 9;
			LevelOutMeter.MeterType = 10;
		}
		#endregion
	}
}
