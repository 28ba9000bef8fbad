/*
 * Models a gate as a set of range-checked settings (ratio, mode, hold time, off attenuation, decay
 * rate, ambient level, two enable flags and a presence value) plus two location paths, LocationID
 * and RoomLocationID, that address it inside a larger object tree. Every write of a setting ends
 * in that setting's property setter, which clamps to the static Min/Max, checks the step with an
 * IsValid* method and raises PropertyChanged. Such writes can come from a direct assignment, a
 * numeric property ID in SetValue/SetRoomValue, a name in SetObjectProperty, or an XML attribute
 * in FromXml. Path-based access first resolves a target with GetObject or GetRoomObject and then
 * reads or writes by property ID. ToXml and FromXml round-trip the settings as attributes and the
 * two paths as child elements, and keep unrecognised attributes and elements so they are written
 * back out.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Xml.Serialization;
using System.Xml.Linq;

namespace WeldeNor
{
	/// <summary>
	/// Instances are mutable and report changes through OnPropertyChanged from each setter;
	/// equality compares values, but the hash comes from the base object alone.
	/// </summary>
	[MacroEnabled(EMacroControlType.Object)]
	[DisplayName("Gate")]
	public class CGate : CBaseObject, INotifyPropertyChanged
	{
		#region Enumerations

		#endregion
		#region Constructor
		/// <summary>
		/// Field initializers have already created both CLocationID instances before this body
		/// runs. Each default passes through its setter, so each one is clamped, validated and
		/// raises a change notification.
		/// </summary>
		public CGate()
		{
			SetDefaultValues();
			ExtInitializer();
		}

		/// <summary>
		/// Chains to the default constructor, so the copy starts from defaults and then takes
		/// gate's values through SetValues. The two CLocationID objects stay this instance's own;
		/// their contents come from CLocationID.SetValues. ExtInitializer therefore runs twice.
		/// </summary>
		public CGate(CGate gate) : this()
		{
			SetValues(gate);
			ExtInitializer();
		}

		/// <summary>
		/// Builds a default gate, then writes it through ToXml as a new child element of rootNode,
		/// with the element name derived from name.
		/// </summary>
		public CGate(ref XElement rootNode, string name = "") : this()
		{
			ToXml(ref rootNode, name);
		}

		#endregion
		#region Private Variables
		private byte _GateRatio;
		private byte _GateMode;
		private decimal _GateHold;
		private decimal _OffAttenuation;
		private byte _DecayRate;
		private decimal _AmbientLevel;
		private bool _AdaptiveAmbientEnable;
		private bool _ChairmanOverrideEnable;
		private byte _PresenceValue;
		/// <summary>
		/// Both paths are created here because the constructor's SetDefaultValues call dereferences
		/// them and would otherwise meet null.
		/// </summary>
		private CLocationID _LocationID = new CLocationID();
		private CLocationID _RoomLocationID = new CLocationID();

        #endregion
        #region Public Properties
        /// <summary>
        /// Reports the Gate data type; SetLocationNodes uses the same enum value as the Type of the
        /// node it appends for this gate.
        /// </summary>
        public override Constants.EDataType DataType
        {
	        get { return Constants.EDataType.Gate; }
        }

		[MacroEnabled(EMacroControlType.Spin)]
		[DisplayName("GateRatio")]
		public virtual byte GateRatio
		{
			get { return _GateRatio; }

			set
			{
				// An unchanged value returns before any notification. Otherwise the value is
				// clamped to 0-50, so 80 becomes 50. Because the step is 1, every clamped value
				// passes IsValidGateRatio and is stored. PropertyChanged is raised even when
				// clamping lands on the current value.
				if (value == _GateRatio) return;
				
				byte tmp = value;

				if (tmp > CGate.GateRatioMax) tmp = CGate.GateRatioMax;
				if (tmp < CGate.GateRatioMin) tmp = CGate.GateRatioMin;

				if (CGate.IsValidGateRatio(tmp))
				{
					_GateRatio = tmp;
				}
				OnPropertyChanged("GateRatio");
			}
		}


		[DisplayType(typeof(EGateMode))]
		[MacroEnabled(EMacroControlType.Combo)]
		[DisplayName("GateMode")]
		public virtual byte GateMode
		{
			get { return _GateMode; }

			set
			{
				// The range is 1-3, so 0 is clamped up to 1 and 7 down to 3. With a step of 1, any
				// byte ends up as a stored mode.
				if (value == _GateMode) return;
				
				byte tmp = value;

				if (tmp > CGate.GateModeMax) tmp = CGate.GateModeMax;
				if (tmp < CGate.GateModeMin) tmp = CGate.GateModeMin;

				if (CGate.IsValidGateMode(tmp))
				{
					_GateMode = tmp;
				}
				OnPropertyChanged("GateMode");
			}
		}

		
		public virtual decimal GateHold
		{
			get { return _GateHold; }

			set
			{
				// Clamps into 0.1-8 seconds, then stores only values on the 0.1 grid. For example,
				// 9 becomes 8 and 0.05 becomes 0.1. A value of 0.35 fails IsValidGateHold, so the
				// old value stays, but PropertyChanged is still raised.
				if (value == _GateHold) return;
				
				decimal tmp = value;

				if (tmp > CGate.GateHoldMax) tmp = CGate.GateHoldMax;
				if (tmp < CGate.GateHoldMin) tmp = CGate.GateHoldMin;

				if (CGate.IsValidGateHold(tmp))
				{
					_GateHold = tmp;
				}
				OnPropertyChanged("GateHold");
			}
		}

		
		public virtual decimal OffAttenuation
		{
			get { return _OffAttenuation; }

			set
			{
				// The range is 0-60 in 0.5 steps: 61 is stored as 60 and 6.5 is stored. A value of
				// 6.25 is dropped without an error and leaves the field unchanged.
				if (value == _OffAttenuation) return;
				
				decimal tmp = value;

				if (tmp > CGate.OffAttenuationMax) tmp = CGate.OffAttenuationMax;
				if (tmp < CGate.OffAttenuationMin) tmp = CGate.OffAttenuationMin;

				if (CGate.IsValidOffAttenuation(tmp))
				{
					_OffAttenuation = tmp;
				}
				OnPropertyChanged("OffAttenuation");
			}
		}


		[DisplayType(typeof(EDecayRate))]
		[MacroEnabled(EMacroControlType.Combo)]
		[DisplayName("DecayRate")]
		public virtual byte DecayRate
		{
			get { return _DecayRate; }

			set
			{
				// The range is 1-3 with step 1, so as with GateMode any byte is clamped to a
				// storable value; 0 becomes 1.
				if (value == _DecayRate) return;
				
				byte tmp = value;

				if (tmp > CGate.DecayRateMax) tmp = CGate.DecayRateMax;
				if (tmp < CGate.DecayRateMin) tmp = CGate.DecayRateMin;

				if (CGate.IsValidDecayRate(tmp))
				{
					_DecayRate = tmp;
				}
				OnPropertyChanged("DecayRate");
			}
		}

		
		public virtual decimal AmbientLevel
		{
			get { return _AmbientLevel; }

			set
			{
				// The range is -80 to 0 in 0.5 steps. Positive input such as 5 is clamped to 0 and
				// -100 becomes -80. A value of -30.5 is stored, while -30.25 fails the step check
				// in IsValidAmbientLevel and is not stored.
				if (value == _AmbientLevel) return;
				
				decimal tmp = value;

				if (tmp > CGate.AmbientLevelMax) tmp = CGate.AmbientLevelMax;
				if (tmp < CGate.AmbientLevelMin) tmp = CGate.AmbientLevelMin;

				if (CGate.IsValidAmbientLevel(tmp))
				{
					_AmbientLevel = tmp;
				}
				OnPropertyChanged("AmbientLevel");
			}
		}

		
		public virtual bool AdaptiveAmbientEnable
		{
			get { return _AdaptiveAmbientEnable; }

			set
			{
				// Booleans are not clamped, and IsValidAdaptiveAmbientEnable accepts both true and
				// false, so any changed value is stored.
				if (value == _AdaptiveAmbientEnable) return;
				
				bool tmp = value;

				
				if (CGate.IsValidAdaptiveAmbientEnable(tmp))
				{
					_AdaptiveAmbientEnable = tmp;
				}
				OnPropertyChanged("AdaptiveAmbientEnable");
			}
		}

		
		public virtual bool ChairmanOverrideEnable
		{
			get { return _ChairmanOverrideEnable; }

			set
			{
				// Works like AdaptiveAmbientEnable: both values pass validation and are stored.
				if (value == _ChairmanOverrideEnable) return;
				
				bool tmp = value;

				
				if (CGate.IsValidChairmanOverrideEnable(tmp))
				{
					_ChairmanOverrideEnable = tmp;
				}
				OnPropertyChanged("ChairmanOverrideEnable");
			}
		}

		
		public virtual byte PresenceValue
		{
			get { return _PresenceValue; }

			set
			{
				// The range is 0-2 with step 1. Any input of 3 or more is clamped to 2, so the
				// stored value is one of the three states listed in PresenceValueDescription.
				if (value == _PresenceValue) return;
				
				byte tmp = value;

				if (tmp > CGate.PresenceValueMax) tmp = CGate.PresenceValueMax;
				if (tmp < CGate.PresenceValueMin) tmp = CGate.PresenceValueMin;

				if (CGate.IsValidPresenceValue(tmp))
				{
					_PresenceValue = tmp;
				}
				OnPropertyChanged("PresenceValue");
			}
		}

		public CLocationID LocationID
		{
			get { return _LocationID; }
			// Unlike the settings, the reference is replaced as given, with no equality test, and
			// a notification is raised on every assignment. Callers must not assign null here,
			// because SetDefaultValues, Equals, GetObject and SetRoomLocationNodes dereference
			// this path without a check.
			set
			{
				_LocationID = value;
				OnPropertyChanged("LocationID");
			}
		}

		public CLocationID RoomLocationID
		{
			get { return _RoomLocationID; }
			// Replaces the reference and notifies, like LocationID. This path is the one compared
			// by GetRoomObject, SetRoomObject and the room value methods.
			set
			{
				_RoomLocationID = value;
				OnPropertyChanged("RoomLocationID");
			}
		}
		#endregion
		#region Static MetaData Properties

		//GateRatio
		public static byte GateRatioMax { get { return (byte)50; } }

		/// <summary>
		/// Each setting has a block of static metadata. Min and Max bound the clamp in the setter,
		/// Increment defines the grid the IsValid* method checks, and Default feeds
		/// SetDefaultValues. PropertyID is the numeric key used by the GetValue and SetValue
		/// family, here 8 for GateRatio.
		/// </summary>
		public static byte GateRatioMin { get { return (byte)0; } }

		public static byte GateRatioDefault { get { return (byte)9; } }

		public static byte GateRatioIncrement { get { return (byte)1; } }

		public static byte GateRatioPrecision { get { return (byte)1; } }

		public static bool GateRatioReadOnly { get { return false; } }

		public static uint GateRatioArrayCount { get { return 0; } }

		public static string GateRatioDescription { get { return "GateRatio will set the gating ratio."; } }

		public static uint GateRatioPropertyID { get { return (uint)8; } }


		//GateMode
		public static byte GateModeMax { get { return (byte)3; } }

		/// <summary>
		/// GateMode is 1-based. The numbers 1 to 3 are the modes listed in GateModeDescription, and
		/// its PropertyID is 9.
		/// </summary>
		public static byte GateModeMin { get { return (byte)1; } }

		public static byte GateModeDefault { get { return (byte)1; } }

		public static byte GateModeIncrement { get { return (byte)1; } }

		public static byte GateModePrecision { get { return (byte)1; } }

		public static bool GateModeReadOnly { get { return false; } }

		public static uint GateModeArrayCount { get { return 0; } }

		public static string GateModeDescription { get { return "GateMode will give set the gating mode. 1 = auto, 2 = on, 3 = off."; } }

		public static uint GateModePropertyID { get { return (uint)9; } }


		//GateHold
		public static decimal GateHoldMax { get { return 8.000m; } }

		/// <summary>
		/// Hold time is a decimal in seconds. IsValidGateHold scales these bounds by 1000, so 0.1-8
		/// with step 0.1 becomes 100-8000 in steps of 100.
		/// </summary>
		public static decimal GateHoldMin { get { return 0.100m; } }

		public static decimal GateHoldDefault { get { return 0.300m; } }

		public static decimal GateHoldIncrement { get { return 0.100m; } }

		public static byte GateHoldPrecision { get { return (byte)1; } }

		public static bool GateHoldReadOnly { get { return false; } }

		public static uint GateHoldArrayCount { get { return 0; } }

		public static string GateHoldDescription { get { return "GateHold will set the gating hold time in seconds."; } }

		public static uint GateHoldPropertyID { get { return (uint)10; } }


		//OffAttenuation
		public static decimal OffAttenuationMax { get { return 60.000m; } }

		/// <summary>
		/// IsValidOffAttenuation scales these bounds by 1000, giving 0-60000 in steps of 500. The
		/// default of 6 maps to 6000, which lies on that grid.
		/// </summary>
		public static decimal OffAttenuationMin { get { return 0.000m; } }

		public static decimal OffAttenuationDefault { get { return 6.000m; } }

		public static decimal OffAttenuationIncrement { get { return 0.500m; } }

		public static byte OffAttenuationPrecision { get { return (byte)1; } }

		public static bool OffAttenuationReadOnly { get { return false; } }

		public static uint OffAttenuationArrayCount { get { return 0; } }

		public static string OffAttenuationDescription { get { return "OffAttenuation will set the off attenuation value."; } }

		public static uint OffAttenuationPropertyID { get { return (uint)11; } }


		//DecayRate
		public static byte DecayRateMax { get { return (byte)3; } }

		/// <summary>
		/// DecayRate uses the three values listed in DecayRateDescription and defaults to the
		/// middle one, 2.
		/// </summary>
		public static byte DecayRateMin { get { return (byte)1; } }

		public static byte DecayRateDefault { get { return (byte)2; } }

		public static byte DecayRateIncrement { get { return (byte)1; } }

		public static byte DecayRatePrecision { get { return (byte)1; } }

		public static bool DecayRateReadOnly { get { return false; } }

		public static uint DecayRateArrayCount { get { return 0; } }

		public static string DecayRateDescription { get { return "DecayRate will set the decay rate. 1 = slow, 2 = medium, 3 = fast."; } }

		public static uint DecayRatePropertyID { get { return (uint)12; } }


		//AmbientLevel
		public static decimal AmbientLevelMax { get { return 0.000m; } }

		/// <summary>
		/// This is the only range that lies below zero: Min is -80 and Max is 0, so the setter caps
		/// input at 0 from above. The default of -30 scales to -30000, a multiple of 500, and is
		/// therefore valid.
		/// </summary>
		public static decimal AmbientLevelMin { get { return -80.000m; } }

		public static decimal AmbientLevelDefault { get { return -30m; } }

		public static decimal AmbientLevelIncrement { get { return 0.500m; } }

		public static byte AmbientLevelPrecision { get { return (byte)1; } }

		public static bool AmbientLevelReadOnly { get { return false; } }

		public static uint AmbientLevelArrayCount { get { return 0; } }

		public static string AmbientLevelDescription { get { return "AmbientLevel will set the level of ambient noise to a specific level."; } }

		public static uint AmbientLevelPropertyID { get { return (uint)14; } }


		//AdaptiveAmbientEnable
		public static bool AdaptiveAmbientEnableMax { get { return bool.Parse("True"); } }

		/// <summary>
		/// Boolean metadata has the same shape as the numeric blocks: Min false and Max true. An
		/// Increment of true lets IsValidAdaptiveAmbientEnable accept the Max value. The default is
		/// true and the PropertyID is 345.
		/// </summary>
		public static bool AdaptiveAmbientEnableMin { get { return bool.Parse("False"); } }

		public static bool AdaptiveAmbientEnableDefault { get { return bool.Parse("True"); } }

		public static bool AdaptiveAmbientEnableIncrement { get { return bool.Parse("True"); } }

		public static byte AdaptiveAmbientEnablePrecision { get { return (byte)1; } }

		public static bool AdaptiveAmbientEnableReadOnly { get { return false; } }

		public static uint AdaptiveAmbientEnableArrayCount { get { return 0; } }

		public static string AdaptiveAmbientEnableDescription { get { return "AdaptiveAmbientEnable"; } }

		public static uint AdaptiveAmbientEnablePropertyID { get { return (uint)345; } }


		//ChairmanOverrideEnable
		public static bool ChairmanOverrideEnableMax { get { return bool.Parse("True"); } }

		/// <summary>
		/// Follows the same pattern as AdaptiveAmbientEnable, except that the default is false; the
		/// PropertyID is 346.
		/// </summary>
		public static bool ChairmanOverrideEnableMin { get { return bool.Parse("False"); } }

		public static bool ChairmanOverrideEnableDefault { get { return bool.Parse("False"); } }

		public static bool ChairmanOverrideEnableIncrement { get { return bool.Parse("True"); } }

		public static byte ChairmanOverrideEnablePrecision { get { return (byte)1; } }

		public static bool ChairmanOverrideEnableReadOnly { get { return false; } }

		public static uint ChairmanOverrideEnableArrayCount { get { return 0; } }

		public static string ChairmanOverrideEnableDescription { get { return "ChairmanOverrideEnable enables chairman override"; } }

		public static uint ChairmanOverrideEnablePropertyID { get { return (uint)346; } }


		//PresenceValue
		public static byte PresenceValueMax { get { return (byte)2; } }

		/// <summary>
		/// PresenceValue runs 0-2 and defaults to 0. Its PropertyID of 193 lies outside the 8-14
		/// run used by the other byte and decimal settings.
		/// </summary>
		public static byte PresenceValueMin { get { return (byte)0; } }

		public static byte PresenceValueDefault { get { return (byte)0; } }

		public static byte PresenceValueIncrement { get { return (byte)1; } }

		public static byte PresenceValuePrecision { get { return (byte)1; } }

		public static bool PresenceValueReadOnly { get { return false; } }

		public static uint PresenceValueArrayCount { get { return 0; } }

		public static string PresenceValueDescription { get { return "PresenceValue will hold the value of presence. 0 = no audio present; 1 = audio present; 2 = audio is clipping."; } }

		public static uint PresenceValuePropertyID { get { return (uint)193; } }

		#endregion
		#region Public Methods
		/// <summary>
		/// Base defaults are applied first. Each setting is then written through its setter, so it
		/// is clamped and raises PropertyChanged if it changed. The two location paths are reset in
		/// place, keeping the same CLocationID instances.
		/// </summary>
		public override void SetDefaultValues()
		{
			base.SetDefaultValues();
			this.GateRatio = CGate.GateRatioDefault;
			this.GateMode = CGate.GateModeDefault;
			this.GateHold = CGate.GateHoldDefault;
			this.OffAttenuation = CGate.OffAttenuationDefault;
			this.DecayRate = CGate.DecayRateDefault;
			this.AmbientLevel = CGate.AmbientLevelDefault;
			this.AdaptiveAmbientEnable = CGate.AdaptiveAmbientEnableDefault;
			this.ChairmanOverrideEnable = CGate.ChairmanOverrideEnableDefault;
			this.PresenceValue = CGate.PresenceValueDefault;
			LocationID.SetDefaultValues();
			RoomLocationID.SetDefaultValues();
		}


		/// <summary>
		/// Null, or any object that is not a CGate, is ignored without an error. Values are copied
		/// through the setters, so this gate's clamping and step rules apply again. The location
		/// paths are copied into the existing instances via CLocationID.SetValues.
		/// </summary>
		public override void SetValues(CBaseObject obj)
		{
			if (obj == null) return;
			CGate tmp = (obj as CGate);
			if (tmp == null) return;

			base.SetValues(tmp);
			this.GateRatio = tmp.GateRatio;
			this.GateMode = tmp.GateMode;
			this.GateHold = tmp.GateHold;
			this.OffAttenuation = tmp.OffAttenuation;
			this.DecayRate = tmp.DecayRate;
			this.AmbientLevel = tmp.AmbientLevel;
			this.AdaptiveAmbientEnable = tmp.AdaptiveAmbientEnable;
			this.ChairmanOverrideEnable = tmp.ChairmanOverrideEnable;
			this.PresenceValue = tmp.PresenceValue;
			LocationID.SetValues(tmp.LocationID);
			RoomLocationID.SetValues(tmp.RoomLocationID);
		}

		/// <summary>
		/// Returns false for null or a non-CGate. Otherwise it requires the base fields, all nine
		/// settings and both location paths to match. Decimal comparison ignores trailing zeros, so
		/// a GateHold of 0.3 equals one of 0.300.
		/// </summary>
		public override bool Equals(object other)
		{
			CGate tmp = other as CGate;
			if (tmp == null) return false;
			return 
				base.Equals(other) &&
				(this.GateRatio == tmp.GateRatio) &&
				(this.GateMode == tmp.GateMode) &&
				(this.GateHold == tmp.GateHold) &&
				(this.OffAttenuation == tmp.OffAttenuation) &&
				(this.DecayRate == tmp.DecayRate) &&
				(this.AmbientLevel == tmp.AmbientLevel) &&
				(this.AdaptiveAmbientEnable == tmp.AdaptiveAmbientEnable) &&
				(this.ChairmanOverrideEnable == tmp.ChairmanOverrideEnable) &&
				(this.PresenceValue == tmp.PresenceValue) &&
				this.LocationID.Equals(tmp.LocationID) &&
				this.RoomLocationID.Equals(tmp.RoomLocationID);
		}

		/// <summary>
		/// Only the base hash is used, so gates that differ only in their settings share a hash
		/// code; the gate-specific fields take part in Equals alone.
		/// </summary>
		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		/// <summary>
		/// Combines base.IsValid with the IsValid* check of each of the nine settings, reading the
		/// current property values.
		/// </summary>
		public override bool IsValid()
		{
			return 
				(base.IsValid() &&
				CGate.IsValidGateRatio(this.GateRatio) &&
				CGate.IsValidGateMode(this.GateMode) &&
				CGate.IsValidGateHold(this.GateHold) &&
				CGate.IsValidOffAttenuation(this.OffAttenuation) &&
				CGate.IsValidDecayRate(this.DecayRate) &&
				CGate.IsValidAmbientLevel(this.AmbientLevel) &&
				CGate.IsValidAdaptiveAmbientEnable(this.AdaptiveAmbientEnable) &&
				CGate.IsValidChairmanOverrideEnable(this.ChairmanOverrideEnable) &&
				CGate.IsValidPresenceValue(this.PresenceValue));
		}
		#endregion
		#region Location ID Methods

		#region Set Location Nodes
		/// <summary>
		/// Builds this gate's address by copying the parent path in nodes and appending one node
		/// for this gate. That node's ObjectID is ObjectIndex and its Type is the Gate data type,
		/// so a two-node parent path gives a three-node LocationID. A null array, or addNode set to
		/// false, leaves LocationID unchanged. SetRoomLocationNodes later reuses the appended last
		/// node.
		/// </summary>
		public virtual void SetLocationNodes(CIDNode[] nodes, bool addNode = true)
		{
			if (nodes == null) return;
			if (addNode)
			{
				CIDNode node = new CIDNode() { ObjectID = this.ObjectIndex, Type = (uint)Constants.EDataType.Gate }; 
				CIDNode[] tmp = new CIDNode[nodes.Length+1];
				for (int i = 0; i < nodes.Length; ++i)
				{
					tmp[i] = nodes[i];
				}
				tmp[tmp.Length-1] = node;
				this.LocationID.IDNode = tmp;
			}
        }
        #endregion

        #region Get*Object functions

        /// <summary>
        /// Matches by prefix: the query must be at least as long as this gate's path and agree with
        /// it node by node. If this path is [A, B, G], the query [A, B, G] returns this gate and
        /// [A, B, G, X] is handed to GetObjectFromChild. The queries [A, B] and [A, C, G] return
        /// null.
        /// </summary>
        public override CBaseObject GetObject(CLocationID locationid)
		{

			// check to see if locationid is a match
			CBaseObject retval = null;
			if (locationid == null) return retval;
			CLocationID thisLocation = this.LocationID;
			if (thisLocation.IDNode.Length <= locationid.IDNode.Length)
			{
				// test if locationid matches the locationid of this object,
				// or the locationid of a child object
				bool isSame = true;
				// Only this gate's own nodes are compared; any extra trailing nodes in the query
				// are left for the child lookup.
				for (ushort i = 0; i < thisLocation.IDNode.Length; ++i)
				{
					if (!thisLocation.IDNode[i].Equals(locationid.IDNode[i]))
					{
						isSame = false;
						break;
					}
				}
				if (isSame)
				{
					// we have a match!!!
					// if locationid is greater, pass request on to children
					if (locationid.IDNode.Length > thisLocation.IDNode.Length)
					{
						retval = GetObjectFromChild(locationid);
					}
					else
					{	// we are done here, return a reference to ourselves
						retval = this;
					}
				}
			}
			return retval;
		}
		#endregion

		#region Set*Object Functions
		/// <summary>
		/// An exact LocationID match copies obj into this gate; otherwise GetObject resolves the
		/// target and obj is copied into whatever it returns. The result is true whenever a target
		/// was found, even if SetValues ignored obj because it was null or of another type.
		/// </summary>
		public override bool SetObject(CLocationID locationid, CBaseObject obj)
		{
			bool retval = false;
			if (locationid == null) return false;
			if (this.LocationID.Equals(locationid))
			{
				SetValues(obj);
				retval = true;
			}
			else
			{
				CBaseObject tmp = GetObject(locationid);
				if (tmp != null)
				{
					tmp.SetValues(obj);
					retval = true;
				}
			}
			return retval;
		}

		/// <summary>
		/// Room-path counterpart of SetObject. An exact RoomLocationID match copies obj into this
		/// gate; otherwise GetRoomObject is asked, and in this class that also matches only the
		/// exact room path.
		/// </summary>
		public override bool SetRoomObject(CLocationID roomlocationid, CBaseObject obj)
		{
			bool retval = false;
			if (roomlocationid == null) return false;
			if (this.RoomLocationID.Equals(roomlocationid))
			{
				SetValues(obj);
				retval = true;
			}
			else
			{
				CBaseObject tmp = GetRoomObject(roomlocationid);
				if (tmp != null)
				{
					tmp.SetValues(obj);
					retval = true;
				}
			}
			return retval;
		}

		#endregion

		#region GetValue Functions
		/// <summary>
		/// Resolves the path with GetObject; an unresolved path yields null. If the found object is
		/// a CGate, the value comes from this instance's properties by property ID, so 10 returns
		/// GateHold as a boxed decimal. An ID that is not listed returns null without consulting
		/// the base class. Any other found object is asked for the value through dynamic dispatch.
		/// </summary>
		public override object GetValue(CLocationID locationid, uint propertyid)
		{
			object retval = null;
			dynamic obj = GetObject(locationid);

			if (obj != null)
			{
				if (obj is CGate)
				{
					switch (propertyid)
					{
						case (uint)8: 
							retval = GateRatio;
							break;

						case (uint)9: 
							retval = GateMode;
							break;

						case (uint)10: 
							retval = GateHold;
							break;

						case (uint)11: 
							retval = OffAttenuation;
							break;

						case (uint)12: 
							retval = DecayRate;
							break;

						case (uint)14: 
							retval = AmbientLevel;
							break;

						case (uint)345: 
							retval = AdaptiveAmbientEnable;
							break;

						case (uint)346: 
							retval = ChairmanOverrideEnable;
							break;

						case (uint)193: 
							retval = PresenceValue;
							break;

					}
				}
				else
				{
                    retval = obj.GetValue(locationid, propertyid);
				}
			}
			return retval;
		}
		#endregion

		#region GetRoomValue Functions
		/// <summary>
		/// Uses the same lookup-and-switch as GetValue, keyed on the room path. In this class
		/// GetRoomObject returns this gate only for an exact RoomLocationID match, so any other
		/// room path gives null.
		/// </summary>
		public override object GetRoomValue(CLocationID roomlocationid, uint propertyid)
		{
			object retval = null;
			dynamic obj = GetRoomObject(roomlocationid);

			if (obj != null)
			{
				if (obj is CGate)
				{
					switch (propertyid)
					{
						case (uint)8: 
							retval = GateRatio;
							break;

						case (uint)9: 
							retval = GateMode;
							break;

						case (uint)10: 
							retval = GateHold;
							break;

						case (uint)11: 
							retval = OffAttenuation;
							break;

						case (uint)12: 
							retval = DecayRate;
							break;

						case (uint)14: 
							retval = AmbientLevel;
							break;

						case (uint)345: 
							retval = AdaptiveAmbientEnable;
							break;

						case (uint)346: 
							retval = ChairmanOverrideEnable;
							break;

						case (uint)193: 
							retval = PresenceValue;
							break;

					}
				}
				else
				{
                    retval = obj.GetRoomValue(roomlocationid, propertyid);
				}
			}
			return retval;
		}
		#endregion

		#region GetStackValue Functions
		/// <summary>
		/// Uses the same pattern for stack paths. GetStackObject in this class returns null for
		/// every input, so this method returns null here.
		/// </summary>
		public override object GetStackValue(CLocationID stacklocationid, uint propertyid)
		{
			object retval = null;
			dynamic obj = GetStackObject(stacklocationid);

			if (obj != null)
			{
				if (obj is CGate)
				{
					switch (propertyid)
					{
						case (uint)8: 
							retval = GateRatio;
							break;

						case (uint)9: 
							retval = GateMode;
							break;

						case (uint)10: 
							retval = GateHold;
							break;

						case (uint)11: 
							retval = OffAttenuation;
							break;

						case (uint)12: 
							retval = DecayRate;
							break;

						case (uint)14: 
							retval = AmbientLevel;
							break;

						case (uint)345: 
							retval = AdaptiveAmbientEnable;
							break;

						case (uint)346: 
							retval = ChairmanOverrideEnable;
							break;

						case (uint)193: 
							retval = PresenceValue;
							break;

					}
				}
				else
				{
                    retval = obj.GetStackValue(stacklocationid, propertyid);
				}
			}
			return retval;
		}
		#endregion

		#region SetValue Functions
		/// <summary>
		/// Resolves the path, converts value with en-US culture to the property's type and writes
		/// it through the setter, so the string "0.5" for ID 11 sets OffAttenuation to 0.5.
		/// Conversion runs before clamping: 300 for GateRatio throws OverflowException from
		/// Convert.ToByte rather than being clamped to 50. The result is true for any listed ID,
		/// even when the setter rejects an off-grid value. Unknown IDs go to base.SetValue.
		/// </summary>
		public override bool SetValue(CLocationID locationid, uint propertyid, object value)
		{

			bool retval = false;
			dynamic tmp = GetObject(locationid);
			if (tmp != null)
			{
				if (tmp is CGate)
				{
					switch (propertyid)
					{
						case (uint)8:
							this.GateRatio = Convert.ToByte(value, new CultureInfo("en-US"));
							retval = true;
							break;

						case (uint)9:
							this.GateMode = Convert.ToByte(value, new CultureInfo("en-US"));
							retval = true;
							break;

						case (uint)10:
							this.GateHold = Convert.ToDecimal(value, new CultureInfo("en-US"));
							retval = true;
							break;

						case (uint)11:
							this.OffAttenuation = Convert.ToDecimal(value, new CultureInfo("en-US"));
							retval = true;
							break;

						case (uint)12:
							this.DecayRate = Convert.ToByte(value, new CultureInfo("en-US"));
							retval = true;
							break;

						case (uint)14:
							this.AmbientLevel = Convert.ToDecimal(value, new CultureInfo("en-US"));
							retval = true;
							break;

						case (uint)345:
							this.AdaptiveAmbientEnable = Convert.ToBoolean(value, new CultureInfo("en-US"));
							retval = true;
							break;

						case (uint)346:
							this.ChairmanOverrideEnable = Convert.ToBoolean(value, new CultureInfo("en-US"));
							retval = true;
							break;

						case (uint)193:
							this.PresenceValue = Convert.ToByte(value, new CultureInfo("en-US"));
							retval = true;
							break;

						default:
							retval = base.SetValue(locationid, propertyid, value);
							break;
					}
				}
				else
				{
                    retval = tmp.SetValue(locationid, propertyid, value);
				}
			}
			return retval;
		}
		#endregion

		#region SetRoomValue Functions
		/// <summary>
		/// Room-path version of SetValue, with the same conversions and fallbacks. In this class
		/// the write happens only when roomlocationid equals RoomLocationID exactly.
		/// </summary>
		public override bool SetRoomValue(CLocationID roomlocationid, uint propertyid, object value)
		{

			bool retval = false;
			dynamic tmp = GetRoomObject(roomlocationid);
			if (tmp != null)
			{
				if (tmp is CGate)
				{
					switch (propertyid)
					{
						case (uint)8:
							this.GateRatio = Convert.ToByte(value, new CultureInfo("en-US"));
							retval = true;
							break;

						case (uint)9:
							this.GateMode = Convert.ToByte(value, new CultureInfo("en-US"));
							retval = true;
							break;

						case (uint)10:
							this.GateHold = Convert.ToDecimal(value, new CultureInfo("en-US"));
							retval = true;
							break;

						case (uint)11:
							this.OffAttenuation = Convert.ToDecimal(value, new CultureInfo("en-US"));
							retval = true;
							break;

						case (uint)12:
							this.DecayRate = Convert.ToByte(value, new CultureInfo("en-US"));
							retval = true;
							break;

						case (uint)14:
							this.AmbientLevel = Convert.ToDecimal(value, new CultureInfo("en-US"));
							retval = true;
							break;

						case (uint)345:
							this.AdaptiveAmbientEnable = Convert.ToBoolean(value, new CultureInfo("en-US"));
							retval = true;
							break;

						case (uint)346:
							this.ChairmanOverrideEnable = Convert.ToBoolean(value, new CultureInfo("en-US"));
							retval = true;
							break;

						case (uint)193:
							this.PresenceValue = Convert.ToByte(value, new CultureInfo("en-US"));
							retval = true;
							break;

						default:
							retval = base.SetRoomValue(roomlocationid, propertyid, value);
							break;
					}
				}
				else
				{
                    retval = tmp.SetRoomValue(roomlocationid, propertyid, value);
				}
			}
			return retval;
		}
		#endregion

		#region SetStackValue Functions
		/// <summary>
		/// Stack version of SetValue. Because GetStackObject here returns null, it returns false
		/// without converting or writing anything.
		/// </summary>
		public override bool SetStackValue(CLocationID stacklocationid, uint propertyid, object value)
		{

			bool retval = false;
			dynamic tmp = GetStackObject(stacklocationid);
			if (tmp != null)
			{
				if (tmp is CGate)
				{
					switch (propertyid)
					{
						case (uint)8:
							this.GateRatio = Convert.ToByte(value, new CultureInfo("en-US"));
							retval = true;
							break;

						case (uint)9:
							this.GateMode = Convert.ToByte(value, new CultureInfo("en-US"));
							retval = true;
							break;

						case (uint)10:
							this.GateHold = Convert.ToDecimal(value, new CultureInfo("en-US"));
							retval = true;
							break;

						case (uint)11:
							this.OffAttenuation = Convert.ToDecimal(value, new CultureInfo("en-US"));
							retval = true;
							break;

						case (uint)12:
							this.DecayRate = Convert.ToByte(value, new CultureInfo("en-US"));
							retval = true;
							break;

						case (uint)14:
							this.AmbientLevel = Convert.ToDecimal(value, new CultureInfo("en-US"));
							retval = true;
							break;

						case (uint)345:
							this.AdaptiveAmbientEnable = Convert.ToBoolean(value, new CultureInfo("en-US"));
							retval = true;
							break;

						case (uint)346:
							this.ChairmanOverrideEnable = Convert.ToBoolean(value, new CultureInfo("en-US"));
							retval = true;
							break;

						case (uint)193:
							this.PresenceValue = Convert.ToByte(value, new CultureInfo("en-US"));
							retval = true;
							break;

						default:
							retval = base.SetStackValue(stacklocationid, propertyid, value);
							break;
					}
				}
				else
				{
                    retval = tmp.SetStackValue(stacklocationid, propertyid, value);
				}
			}
			return retval;
		}
		#endregion

		#region Create Functions

		/// <summary>
		/// Returns a separate gate built by the copy constructor, so it starts from defaults and
		/// then takes this gate's values and location paths.
		/// </summary>
		public override CBaseObject Clone()
		{
			return new CGate(this);
		}
		#endregion
		#endregion
		#region Get Room Location ID methods
		/// <summary>
		/// Matches the exact path only. Unlike GetObject there is no prefix walk, so a longer room
		/// path that extends RoomLocationID returns null here.
		/// </summary>
		public override CBaseObject GetRoomObject(CLocationID locationid)
		{
			CBaseObject obj = null;
			if (this.RoomLocationID.Equals(locationid)) obj = this;
			return obj;
		}

		public override bool SetRoomObjectByParent(CLocationID parentlocationid, CBaseObject obj)
		{
			bool retval = false;
			if (obj == null) return false;
			if (this.RoomLocationID.Equals(parentlocationid))
			{
			}
			return retval;
		}

		public override bool RemoveRoomObject(CLocationID parentlocationid, CLocationID rmlocationid)
		{
			bool retval = false;
			if (this.RoomLocationID.Equals(parentlocationid))
			{
			}
			return retval;
		}

		/// <summary>
		/// Builds the room path from nodes. With addNode, it appends the last node of LocationID,
		/// which is this gate's own node from SetLocationNodes, so the room path [R1, R2] becomes
		/// [R1, R2, G]. LocationID must already hold a node in that case, because [^1] on an empty
		/// array throws IndexOutOfRangeException. With addNode false, the nodes array itself
		/// becomes the room path.
		/// </summary>
		public override void SetRoomLocationNodes(CIDNode[] nodes, bool addNode = true, bool addParentNode = false)
		{
			if (nodes == null) return;
			CIDNode[] tmp = nodes;
			if (addNode) tmp = nodes.Append(this.LocationID.IDNode[^1]).ToArray();
            this.RoomLocationID.IDNode = tmp;
        }

        #endregion
        #region Get Stack Location ID Methods
        public override void SetStackLocationNodes(CIDNode[] nodes, bool addNode = true){}
		public override CBaseObject GetStackObject(CLocationID locationid){ return null; }
		public override bool SetStackObject(CLocationID stacklocationid, CBaseObject obj){ return false; }
		#endregion
		#region Remove Object Methods

		/// <summary>
		/// Search and destroy any references to this object.
		/// </summary>
		/// <param name="locationid">Location ID of object to remove</param>
		/// <param name="exactMatch">If true, the location ID must match exactly. Set to false to
		/// remove all items that contain the locationid root.</param>
		public override void RemoveObjectAndChildren(CLocationID locationid, bool exactMatch = false)
		{
			// Base removal runs first. Then each of the two paths that equals locationid exactly
			// is replaced through its setter by a new, empty CLocationID, which raises
			// PropertyChanged. exactMatch is passed on to the base call.
			if (locationid == null) return;

			base.RemoveObjectAndChildren(locationid, exactMatch);

			// The following behavior is specific to this object
			if (this.LocationID.Equals(locationid))
			{
				this.LocationID = new CLocationID();
			}
			if (this.RoomLocationID.Equals(locationid))
			{
				this.RoomLocationID = new CLocationID();
			}
		}
        #endregion
        /// <summary>
        /// Sets a member by name using direct casts rather than conversions, so obj must already
        /// box exactly the member's type; a boxed int for GateRatio throws InvalidCastException.
        /// Settings still go through the clamping setters, while LocationID and RoomLocationID take
        /// the given instance by reference. Known names return true; other names go to the base
        /// class.
        /// </summary>
        public override bool SetObjectProperty(string name, object obj)
		{
			bool retval = true;
			switch (name)
			{
				case "GateRatio":
					GateRatio = (byte)obj;
					break;

				case "GateMode":
					GateMode = (byte)obj;
					break;

				case "GateHold":
					GateHold = (decimal)obj;
					break;

				case "OffAttenuation":
					OffAttenuation = (decimal)obj;
					break;

				case "DecayRate":
					DecayRate = (byte)obj;
					break;

				case "AmbientLevel":
					AmbientLevel = (decimal)obj;
					break;

				case "AdaptiveAmbientEnable":
					AdaptiveAmbientEnable = (bool)obj;
					break;

				case "ChairmanOverrideEnable":
					ChairmanOverrideEnable = (bool)obj;
					break;

				case "PresenceValue":
					PresenceValue = (byte)obj;
					break;

				case "LocationID":
					LocationID = (CLocationID)obj;
					break;

				case "RoomLocationID":
					RoomLocationID = (CLocationID)obj;
					break;

				default:
					// pass this down to the base class
					retval = base.SetObjectProperty(name, obj);
					break;

			}
			return retval;
		}

		/// <summary>
		/// Name-based read counterpart of SetObjectProperty. Settings come back boxed, while the
		/// two location entries return the live CLocationID instances, so changes made through them
		/// affect this gate.
		/// </summary>
		public override object GetObjectProperty(string name)
		{
			switch (name)
			{
				case "GateRatio":
					return this.GateRatio;

				case "GateMode":
					return this.GateMode;

				case "GateHold":
					return this.GateHold;

				case "OffAttenuation":
					return this.OffAttenuation;

				case "DecayRate":
					return this.DecayRate;

				case "AmbientLevel":
					return this.AmbientLevel;

				case "AdaptiveAmbientEnable":
					return this.AdaptiveAmbientEnable;

				case "ChairmanOverrideEnable":
					return this.ChairmanOverrideEnable;

				case "PresenceValue":
					return this.PresenceValue;

				case "LocationID":
					return this.LocationID;

				case "RoomLocationID":
					return this.RoomLocationID;

				default:
					// pass this down to the base class
					return base.GetObjectProperty(name);

			}
		}

		#region to XML
		/// <summary>
		/// Writes this gate as one new child element of rootNode, named "Gate" or, with a name,
		/// name + "_Gate", so "Mic" gives "Mic_Gate". The element is fully built before it is
		/// added, so a failure part-way returns false and leaves rootNode untouched. An
		/// ArgumentException from LINQ to XML is turned into false.
		/// </summary>
		public override bool ToXml(ref XElement rootNode, string name = "", uint index = 0)
		{
			if (rootNode == null) return false;
			string rootname = (string.IsNullOrEmpty(name)) ? "Gate" : name + "_Gate";

         try
         {
            XElement node = new (rootname);
               // XmlArrayIndex records the position passed in index; FromXml consumes this
               // attribute rather than keeping it as an unknown one.
               node.SetAttributeValue("XmlArrayIndex", (object)index);

            // Base fields are written into the new element first; if that fails, nothing is added
            // to rootNode.
            bool bSuccess = base.ToXml(ref node, "");
            if (!bSuccess) return bSuccess;
            node.SetAttributeValue("GateRatio", (object)this.GateRatio);
            node.SetAttributeValue("GateMode", (object)this.GateMode);
            node.SetAttributeValue("GateHold", (object)this.GateHold);
            node.SetAttributeValue("OffAttenuation", (object)this.OffAttenuation);
            node.SetAttributeValue("DecayRate", (object)this.DecayRate);
            node.SetAttributeValue("AmbientLevel", (object)this.AmbientLevel);
            node.SetAttributeValue("AdaptiveAmbientEnable", (object)this.AdaptiveAmbientEnable);
            node.SetAttributeValue("ChairmanOverrideEnable", (object)this.ChairmanOverrideEnable);
            node.SetAttributeValue("PresenceValue", (object)this.PresenceValue);
            // Attributes that FromXml did not recognise are written back, so they survive a
            // load-and-save round trip.
            foreach (XAttribute attr in _UnknownAttributes)
            {
               node.SetAttributeValue(attr.Name, (object)attr.Value);
            }
            if (this.LocationID != null)
            {
               // Each location path is written by CLocationID.ToXml as a child of this element,
               // under the name "LocationID" or "RoomLocationID", and a failure there stops the
               // save.
               bSuccess = this.LocationID.ToXml(ref node, "LocationID");
               if (!bSuccess) return bSuccess;
            }
            if (this.RoomLocationID != null)
            {
               bSuccess = this.RoomLocationID.ToXml(ref node, "RoomLocationID");
               if (!bSuccess) return bSuccess;
            }
            foreach (XElement elem in _UnknownNodes)
            {
               // Unrecognised child elements are appended last. LINQ to XML adds a copy of any
               // element that already has a parent, so the stored elements stay where they are.
               node.Add(elem);
            }

            rootNode.Add(node);
         }
         catch (ArgumentException)
         {
            return false;
         }
         return true;
			}
        #endregion

        #region from XML

        /// <summary>
        /// Clears the unknown attributes and elements from any previous load, then collects them
        /// again so ToXml can write them back. Each known attribute is parsed with en-US culture
        /// and passed through its setter, so an in-type value outside the range is clamped;
        /// GateRatio="99" loads as 50. Text that cannot be converted throws out of this method, and
        /// a blank value keeps the current setting.
        /// </summary>
        public override bool FromXml(XElement rootNode, string name = "", bool isCopy = false, bool sendNotifications = true)
		{
			Constants.InitPropertyTypeMapping();
			if (rootNode == null) return false;
			bool bSuccess = true;
			_UnknownAttributes.Clear();
			_UnknownNodes.Clear();
			// If we are parsing because of an undo operation, we do not want to send notifications of
			// property changes.
			if (!sendNotifications)
			{
				_SendNotification = false;
			}
			foreach (XAttribute attr in rootNode.Attributes())
			{
				switch (attr.Name.LocalName)
				{

					case "GateRatio":
						if (string.IsNullOrEmpty(attr.Value) || string.IsNullOrWhiteSpace(attr.Value)) break;
						GateRatio = Convert.ToByte(attr.Value, new CultureInfo("en-US"));
						break;

					case "GateMode":
						if (string.IsNullOrEmpty(attr.Value) || string.IsNullOrWhiteSpace(attr.Value)) break;
						GateMode = Convert.ToByte(attr.Value, new CultureInfo("en-US"));
						break;

					case "GateHold":
						if (string.IsNullOrEmpty(attr.Value) || string.IsNullOrWhiteSpace(attr.Value)) break;
						GateHold = Convert.ToDecimal(attr.Value, new CultureInfo("en-US"));
						break;

					case "OffAttenuation":
						if (string.IsNullOrEmpty(attr.Value) || string.IsNullOrWhiteSpace(attr.Value)) break;
						OffAttenuation = Convert.ToDecimal(attr.Value, new CultureInfo("en-US"));
						break;

					case "DecayRate":
						if (string.IsNullOrEmpty(attr.Value) || string.IsNullOrWhiteSpace(attr.Value)) break;
						DecayRate = Convert.ToByte(attr.Value, new CultureInfo("en-US"));
						break;

					case "AmbientLevel":
						if (string.IsNullOrEmpty(attr.Value) || string.IsNullOrWhiteSpace(attr.Value)) break;
						AmbientLevel = Convert.ToDecimal(attr.Value, new CultureInfo("en-US"));
						break;

					case "AdaptiveAmbientEnable":
						if (string.IsNullOrEmpty(attr.Value) || string.IsNullOrWhiteSpace(attr.Value)) break;
						// Convert.ToBoolean accepts "true" and "false" in any letter case, so the
						// values ToXml writes read back directly; any other text throws
						// FormatException.
						AdaptiveAmbientEnable = Convert.ToBoolean(attr.Value, new CultureInfo("en-US"));
						break;

					case "ChairmanOverrideEnable":
						if (string.IsNullOrEmpty(attr.Value) || string.IsNullOrWhiteSpace(attr.Value)) break;
						ChairmanOverrideEnable = Convert.ToBoolean(attr.Value, new CultureInfo("en-US"));
						break;

					case "PresenceValue":
						if (string.IsNullOrEmpty(attr.Value) || string.IsNullOrWhiteSpace(attr.Value)) break;
						PresenceValue = Convert.ToByte(attr.Value, new CultureInfo("en-US"));
						break;

					case "XmlArrayIndex":
        				if (string.IsNullOrEmpty(attr.Value) || string.IsNullOrWhiteSpace(attr.Value)) break;
                        // The parsed index is not stored. Matching this case keeps the attribute
                        // out of _UnknownAttributes, which ToXml would otherwise write back over
                        // the new index it sets.
                        Convert.ToUInt32(attr.Value, new CultureInfo("en-US"));
                        break;

                    default:
						_UnknownAttributes.Add(attr);
						break;

				}
			}
         foreach (XElement elem in rootNode.Elements())
         {
            switch (elem.Name.LocalName)
            {
               case "BaseObject":
               case "BaseObject_BaseObject":
                  // Both the plain and the suffixed element names are accepted for the base part,
                  // and its result decides whether loading continues.
                  bSuccess = base.FromXml(elem, "", isCopy, sendNotifications);
                  if (!bSuccess) return bSuccess;
                  break;

               case "LocationID":
               case "LocationID_LocationID":
                  // With isCopy set, the stored paths are skipped, so a gate loaded as a copy
                  // keeps the location IDs it already has instead of taking those of the source.
                  if (isCopy) break;
                  bSuccess = LocationID.FromXml(elem, "", isCopy, sendNotifications);
                  if (!bSuccess) return bSuccess;
                  break;

               case "RoomLocationID":
               case "RoomLocationID_LocationID":
                  if (isCopy) break;
                  bSuccess = RoomLocationID.FromXml(elem, "", isCopy, sendNotifications);
                  if (!bSuccess) return bSuccess;
                  break;

               default:
                  // Any other element is kept as it is, so ToXml can append it on the next save.
                  _UnknownNodes.Add(elem);
                  break;

            }
         }
         // When notifications were turned off for this load, the flag is restored and one
         // PropertyChanged named "CGate" is raised.
         if (!sendNotifications)
			{
				_SendNotification = true;
				OnPropertyChanged("CGate");
			}
			return bSuccess;
		}

        /// <summary>
        /// Drops the unknown attributes and elements collected by FromXml, both here and in the two
        /// location paths, so the next ToXml writes only recognised data.
        /// </summary>
        public override void ClearExtraNodes()
        {
            _UnknownNodes.Clear();
            _UnknownAttributes.Clear();
            LocationID.ClearExtraNodes();
            RoomLocationID.ClearExtraNodes();
        }
        #endregion
        #region Validation

        /// <summary>
        /// Accepts values between Min and Max that lie on the Increment grid counted from zero, and
        /// accepts Max even off the grid. With an increment of 1, every in-range byte passes, for
        /// example 9 and 50.
        /// </summary>
        protected static bool IsValidGateRatio(byte gateratio)
		{
			bool retval = true;

			if ((gateratio < CGate.GateRatioMin) || (gateratio > CGate.GateRatioMax))
			{
				retval = false;
			}
			else if ((gateratio % CGate.GateRatioIncrement != 0) && (gateratio != CGate.GateRatioMax))
			{
				retval = false;
			}

			return retval;
		}


		/// <summary>
		/// Unlike GateRatio, the grid is counted from Min, as (gatemode - 1) % 1. With these
		/// constants 1, 2 and 3 pass, while 0 and 4 fail the range test.
		/// </summary>
		protected static bool IsValidGateMode(byte gatemode)
		{
			bool retval = true;

			if ((gatemode < CGate.GateModeMin) || (gatemode > CGate.GateModeMax))
			{
				retval = false;
			}
            else if (((gatemode - CGate.GateModeMin) % CGate.GateModeIncrement != 0) && (gatemode != CGate.GateModeMax))
			{
				retval = false;
			}

			return retval;
		}


		/// <summary>
		/// Compares in thousandths so the modulo can run on integers: 0.3 becomes 300, a multiple
		/// of 100, and passes, while 0.35 becomes 350 and fails. Convert.ToInt64 rounds to the
		/// nearest integer, so 0.3004 scales to 300.4, rounds to 300 and passes, while the setter
		/// stores 0.3004 unchanged.
		/// </summary>
		protected static bool IsValidGateHold(decimal gatehold)
		{
			bool retval = true;

			if ((Convert.ToInt64(gatehold * 1000m) < Convert.ToInt64(CGate.GateHoldMin * 1000m)) || (Convert.ToInt64(gatehold * 1000m) > Convert.ToInt64(CGate.GateHoldMax * 1000m)))
			{
				retval = false;
			}
			else if ((Convert.ToInt64(gatehold * 1000m) % Convert.ToInt64(CGate.GateHoldIncrement * 1000m) != 0) && (gatehold != CGate.GateHoldMax))
			{
				retval = false;
			}

			return retval;
		}


		/// <summary>
		/// Uses the same thousandths scheme with a step of 500: 12.5 gives 12500 and passes, while
		/// 12.3 gives 12300 and fails.
		/// </summary>
		protected static bool IsValidOffAttenuation(decimal offattenuation)
		{
			bool retval = true;

			if ((Convert.ToInt64(offattenuation * 1000m) < Convert.ToInt64(CGate.OffAttenuationMin * 1000m)) || (Convert.ToInt64(offattenuation * 1000m) > Convert.ToInt64(CGate.OffAttenuationMax * 1000m)))
			{
				retval = false;
			}
			else if ((Convert.ToInt64(offattenuation * 1000m) % Convert.ToInt64(CGate.OffAttenuationIncrement * 1000m) != 0) && (offattenuation != CGate.OffAttenuationMax))
			{
				retval = false;
			}

			return retval;
		}


		/// <summary>
		/// Counts the grid from Min, like GateMode. With step 1, only the 1-3 range test can fail.
		/// </summary>
		protected static bool IsValidDecayRate(byte decayrate)
		{
			bool retval = true;

			if ((decayrate < CGate.DecayRateMin) || (decayrate > CGate.DecayRateMax))
			{
				retval = false;
			}
            else if (((decayrate - CGate.DecayRateMin) % CGate.DecayRateIncrement != 0) && (decayrate != CGate.DecayRateMax))
			{
				retval = false;
			}

			return retval;
		}


		/// <summary>
		/// Uses thousandths again, now with negative values. C# % keeps the sign of the dividend,
		/// so -30.25 gives -30250 % 500 = -250, which is non-zero and fails, while -30.5 gives a
		/// remainder of 0 and passes.
		/// </summary>
		protected static bool IsValidAmbientLevel(decimal ambientlevel)
		{
			bool retval = true;

			if ((Convert.ToInt64(ambientlevel * 1000m) < Convert.ToInt64(CGate.AmbientLevelMin * 1000m)) || (Convert.ToInt64(ambientlevel * 1000m) > Convert.ToInt64(CGate.AmbientLevelMax * 1000m)))
			{
				retval = false;
			}
			else if ((Convert.ToInt64(ambientlevel * 1000m) % Convert.ToInt64(CGate.AmbientLevelIncrement * 1000m) != 0) && (ambientlevel != CGate.AmbientLevelMax))
			{
				retval = false;
			}

			return retval;
		}


		/// <summary>
		/// False matches Min and is accepted. True matches Max and is accepted because Increment is
		/// true, so with these constants no bool is rejected.
		/// </summary>
		protected static bool IsValidAdaptiveAmbientEnable(bool adaptiveambientenable)
		{
			bool retval = true;

			if (adaptiveambientenable == CGate.AdaptiveAmbientEnableMin)
			{
			}
			else if ((adaptiveambientenable == CGate.AdaptiveAmbientEnableMax) && CGate.AdaptiveAmbientEnableIncrement)
			{
			}
			else
			{
				retval = false;
			}

			return retval;
		}


		/// <summary>
		/// Applies the same rule as IsValidAdaptiveAmbientEnable, so both values pass.
		/// </summary>
		protected static bool IsValidChairmanOverrideEnable(bool chairmanoverrideenable)
		{
			bool retval = true;

			if (chairmanoverrideenable == CGate.ChairmanOverrideEnableMin)
			{
			}
			else if ((chairmanoverrideenable == CGate.ChairmanOverrideEnableMax) && CGate.ChairmanOverrideEnableIncrement)
			{
			}
			else
			{
				retval = false;
			}

			return retval;
		}


		/// <summary>
		/// Checks the range 0-2 counted from Min with step 1, so every value the setter can produce
		/// passes.
		/// </summary>
		protected static bool IsValidPresenceValue(byte presencevalue)
		{
			bool retval = true;

			if ((presencevalue < CGate.PresenceValueMin) || (presencevalue > CGate.PresenceValueMax))
			{
				retval = false;
			}
            else if (((presencevalue - CGate.PresenceValueMin) % CGate.PresenceValueIncrement != 0) && (presencevalue != CGate.PresenceValueMax))
			{
				retval = false;
			}

			return retval;
		}

		#endregion
		
		#region LocationID Helpers


		public bool LocationIDEquals(CLocationID other)
		{
			return LocationID.Equals(other);
		}

		#endregion
		#region RoomLocationID Helpers


		public bool RoomLocationIDEquals(CLocationID other)
		{
			return RoomLocationID.Equals(other);
		}

		#endregion
		#region Private/Protected methods
		/// <summary>
		/// GetObject calls this when the query extends this gate's LocationID, and the full query
		/// path is handed to RoomLocationID.GetObject. retval is still null when tested, so that
		/// call always runs.
		/// </summary>
		protected override CBaseObject GetObjectFromChild(CLocationID locationid)
		{
			CBaseObject retval = null;
			if (retval == null) retval = RoomLocationID.GetObject(locationid);
			return retval;
		}
		/// <summary>
		/// Mirrors GetObjectFromChild for room paths by asking LocationID.GetRoomObject with the
		/// full room path.
		/// </summary>
		protected override object GetRoomObjectFromChild(CLocationID roomlocationid)
		{
			object retval = null;
			if (retval == null) retval = LocationID.GetRoomObject(roomlocationid);
			return retval;
		}
		/// <summary>
		/// Runs at the end of the default and copy constructors; its body is empty here.
		/// </summary>
		public void ExtInitializer()
		{
		}

		#endregion
	}
}
