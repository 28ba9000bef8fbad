/*
 * Holds the settings of one slot (a name, a transmitter output level and mute, a tour mode with
 * its key, and a channel number) together with a location path, and exposes them as typed
 * properties, numeric property IDs, property names and XML. Each of these routes writes the six
 * settings through the property setters, which clamp numbers to the range given by the static
 * metadata, store a value only if the matching IsValid method accepts it, and raise
 * PropertyChanged when the incoming value differs. GetObject and SetObject resolve a CLocationID
 * by prefix-matching its node list against this slot's own, and the ID-based GetValue and SetValue
 * methods read or write through that lookup. ToXml and FromXml round-trip the settings as
 * attributes and the location as a child element, keeping unrecognised attributes and elements so
 * they are written back out.
 */
using WeldeNor;
using System;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;

namespace WeldeNor
{

	public class CD20Slot : CBaseObject, INotifyPropertyChanged
	{

		/// <summary>
		/// Backing fields are written only by the property setters, so they hold values that have
		/// already been clamped and validated.
		/// </summary>
		private string _Name;
		private short _TransmitterOutputLevel;
		private byte _TransmitterOutputMute;
		private byte _TourMode;
		private string _TourModeKey;
		private byte _ChannelID;

		/// <summary>
		/// Created by the field initializer, so the instance exists before any constructor body
		/// runs; SetDefaultValues depends on this because it resets the location in place.
		/// </summary>
		protected CLocationID _LocationID = new CLocationID();

		#region Constructors
		public CD20Slot() : base()
		{

			// The string fields start as null, and the setters skip a value equal to the stored
			// one; because null differs from empty, these two writes go through, and
			// SetDefaultValues then finds them equal and returns early.
			this.Name = string.Empty;
			this.TourModeKey = string.Empty;
			this.SetDefaultValues();
		}

		/// <summary>
		/// Defaults are applied first through this(), then every setting is copied through
		/// SetValues, so the copy goes through the same clamping and validation; Clone relies on
		/// this constructor.
		/// </summary>
		public CD20Slot(CD20Slot d20slot) : this()
		{


			this.SetValues(d20slot);
		}

		/// <summary>
		/// After defaults are set, this writes the new slot out as a child element of rootNode
		/// through ToXml; nothing is read from rootNode.
		/// </summary>
		public CD20Slot(ref XElement rootNode, string name = "") : this()
		{

			ToXml(ref rootNode, name);
		}
		#endregion
		/// <summary>
		/// SetLocationNodes stores this same enum value, cast to uint, as the Type of the slot's
		/// own node.
		/// </summary>
		public override Constants.EDataType DataType => Constants.EDataType.D20Slot;

		#region Properties
		public virtual string Name
		{
			get { return this._Name; }
			set
			{
				if (value == _Name)
					return;
				string newnameValue = value;

				// A null name, or one longer than 64 characters, fails IsValidName and leaves
				// _Name as it was; the notification below is raised either way.
				if (IsValidName(newnameValue))
				{
					this._Name = newnameValue;
				}
				this.OnPropertyChanged(nameof(Name));
			}
		}
		public virtual short TransmitterOutputLevel
		{
			get { return this._TransmitterOutputLevel; }
			set
			{
				// The early return compares the raw value, before clamping; for example, if the
				// level is already 0, setting 5 still runs on, is clamped to 0 and raises a
				// notification.
				if (value == _TransmitterOutputLevel)
					return;
				short newtransmitteroutputlevelValue = value;
				// Clamps into -100..0 before validating: -150 becomes -100 and 5 becomes 0, so
				// every short that reaches the validator lies within its range.
				if (newtransmitteroutputlevelValue > 0)
					newtransmitteroutputlevelValue = 0;
				if (newtransmitteroutputlevelValue < -100)
					newtransmitteroutputlevelValue = -100;

				if (IsValidTransmitterOutputLevel(newtransmitteroutputlevelValue))
				{
					this._TransmitterOutputLevel = newtransmitteroutputlevelValue;
				}
				this.OnPropertyChanged(nameof(TransmitterOutputLevel));
			}
		}
		public virtual byte TransmitterOutputMute
		{
			get { return this._TransmitterOutputMute; }
			set
			{
				if (value == _TransmitterOutputMute)
					return;
				byte newtransmitteroutputmuteValue = value;
				// Any value above 1 is stored as 1, so writing 5 leaves the mute at 1.
				if (newtransmitteroutputmuteValue > 1)
					newtransmitteroutputmuteValue = 1;
				if (newtransmitteroutputmuteValue < 0)
					newtransmitteroutputmuteValue = 0;

				if (IsValidTransmitterOutputMute(newtransmitteroutputmuteValue))
				{
					this._TransmitterOutputMute = newtransmitteroutputmuteValue;
				}
				this.OnPropertyChanged(nameof(TransmitterOutputMute));
			}
		}
		public virtual byte TourMode
		{
			get { return this._TourMode; }
			set
			{
				if (value == _TourMode)
					return;
				byte newtourmodeValue = value;
				// Same clamp as the mute: 0 and 1 pass through, and anything larger becomes 1.
				if (newtourmodeValue > 1)
					newtourmodeValue = 1;
				if (newtourmodeValue < 0)
					newtourmodeValue = 0;

				if (IsValidTourMode(newtourmodeValue))
				{
					this._TourMode = newtourmodeValue;
				}
				this.OnPropertyChanged(nameof(TourMode));
			}
		}
		public virtual string TourModeKey
		{
			get { return this._TourModeKey; }
			set
			{
				if (value == _TourModeKey)
					return;
				string newtourmodekeyValue = value;

				// Keys longer than 32 characters, or null, are rejected and the old key stays.
				if (IsValidTourModeKey(newtourmodekeyValue))
				{
					this._TourModeKey = newtourmodekeyValue;
				}
				this.OnPropertyChanged(nameof(TourModeKey));
			}
		}
		public virtual byte ChannelID
		{
			get { return this._ChannelID; }
			set
			{
				if (value == _ChannelID)
					return;
				byte newchannelidValue = value;
				// Clamped to 1..16, matching ChannelIDMin and ChannelIDMax: 0 becomes 1 and 20
				// becomes 16.
				if (newchannelidValue > 16)
					newchannelidValue = 16;
				if (newchannelidValue < 1)
					newchannelidValue = 1;

				if (IsValidChannelID(newchannelidValue))
				{
					this._ChannelID = newchannelidValue;
				}
				this.OnPropertyChanged(nameof(ChannelID));
			}
		}

		/// <summary>
		/// Unlike the other setters, this one has no equality check and no validation, so it
		/// replaces the reference and raises PropertyChanged on every write; SetValues instead
		/// copies into the existing instance.
		/// </summary>
		public CLocationID LocationID {
			get
			{
				return this._LocationID;
			}
			set
			{
				this._LocationID = value;
				this.OnPropertyChanged(nameof(LocationID));
			}
		}
		#endregion

		#region Static Methods

		#region Name Properties
		/// <summary>
		/// Each setting has a group of static metadata getters. Max and Min bound numbers, or
		/// string lengths for Name and TourModeKey (64 and 32, the same limits the validators use).
		/// Default matches what SetDefaultValues writes.
		/// </summary>
		public static uint NameMax
		{
			get { return 64; }
		}
		public static uint NameMin
		{
			get { return 0; }
		}
		public static string NameDefault
		{
			get { return ""; }
		}
		public static uint NameIncrement
		{
			get { return 1; }
		}
		public static byte NamePrecision
		{
			get { return 1; }
		}
		public static bool NameReadOnly
		{
			get { return false; }
		}
		public static uint NameArrayCount
		{
			get { return 0; }
		}
		public static string NameDescription
		{
			get { return "Name is the user defined name that will be given to an object."; }
		}
		/// <summary>
		/// The PropertyID values are the keys that GetValue, SetValue and their room and stack
		/// variants switch on; Name uses 0.
		/// </summary>
		public static uint NamePropertyID
		{
			get { return 0; }
		}
		#endregion
		#region TransmitterOutputLevel Properties
		public static short TransmitterOutputLevelMax
		{
			get { return 0; }
		}
		public static short TransmitterOutputLevelMin
		{
			get { return -100; }
		}
		public static short TransmitterOutputLevelDefault
		{
			get { return 0; }
		}
		public static short TransmitterOutputLevelIncrement
		{
			get { return 1; }
		}
		public static byte TransmitterOutputLevelPrecision
		{
			get { return 1; }
		}
		public static bool TransmitterOutputLevelReadOnly
		{
			get { return false; }
		}
		public static uint TransmitterOutputLevelArrayCount
		{
			get { return 0; }
		}
		public static string TransmitterOutputLevelDescription
		{
			get { return "Slot 1 Transmitter Output Level"; }
		}
		public static uint TransmitterOutputLevelPropertyID
		{
			get { return 461; }
		}
		#endregion
		#region TransmitterOutputMute Properties
		public static byte TransmitterOutputMuteMax
		{
			get { return 1; }
		}
		public static byte TransmitterOutputMuteMin
		{
			get { return 0; }
		}
		public static byte TransmitterOutputMuteDefault
		{
			get { return 0; }
		}
		public static byte TransmitterOutputMuteIncrement
		{
			get { return 1; }
		}
		public static byte TransmitterOutputMutePrecision
		{
			get { return 1; }
		}
		public static bool TransmitterOutputMuteReadOnly
		{
			get { return false; }
		}
		public static uint TransmitterOutputMuteArrayCount
		{
			get { return 0; }
		}
		public static string TransmitterOutputMuteDescription
		{
			get { return "Slot 1 Transmitter Output Mute"; }
		}
		public static uint TransmitterOutputMutePropertyID
		{
			get { return 462; }
		}
		#endregion
		#region TourMode Properties
		public static byte TourModeMax
		{
			get { return 1; }
		}
		public static byte TourModeMin
		{
			get { return 0; }
		}
		public static byte TourModeDefault
		{
			get { return 0; }
		}
		public static byte TourModeIncrement
		{
			get { return 1; }
		}
		public static byte TourModePrecision
		{
			get { return 1; }
		}
		public static bool TourModeReadOnly
		{
			get { return false; }
		}
		public static uint TourModeArrayCount
		{
			get { return 0; }
		}
		public static string TourModeDescription
		{
			get { return "Slot 1 Tour Mode"; }
		}
		public static uint TourModePropertyID
		{
			get { return 463; }
		}
		#endregion
		#region TourModeKey Properties
		public static uint TourModeKeyMax
		{
			get { return 32; }
		}
		public static uint TourModeKeyMin
		{
			get { return 0; }
		}
		public static string TourModeKeyDefault
		{
			get { return ""; }
		}
		public static uint TourModeKeyIncrement
		{
			get { return 1; }
		}
		public static byte TourModeKeyPrecision
		{
			get { return 1; }
		}
		public static bool TourModeKeyReadOnly
		{
			get { return false; }
		}
		public static uint TourModeKeyArrayCount
		{
			get { return 0; }
		}
		public static string TourModeKeyDescription
		{
			get { return "Slot 1 Tour Mode Key"; }
		}
		public static uint TourModeKeyPropertyID
		{
			get { return 464; }
		}
		#endregion
		#region ChannelID Properties
		public static byte ChannelIDMax
		{
			get { return 16; }
		}
		public static byte ChannelIDMin
		{
			get { return 1; }
		}
		public static byte ChannelIDDefault
		{
			get { return 1; }
		}
		public static byte ChannelIDIncrement
		{
			get { return 1; }
		}
		public static byte ChannelIDPrecision
		{
			get { return 1; }
		}
		public static bool ChannelIDReadOnly
		{
			get { return false; }
		}
		public static uint ChannelIDArrayCount
		{
			get { return 0; }
		}
		public static string ChannelIDDescription
		{
			get { return "Slot 1 channel number"; }
		}
		public static uint ChannelIDPropertyID
		{
			get { return 66197; }
		}
		#endregion
		#endregion
		/// <summary>
		/// Base defaults come first, then each setting goes through its setter to the value its
		/// Default getter reports; ChannelID is set to 1 because 0 lies outside its 1..16 range.
		/// </summary>
		public override void SetDefaultValues()
		{

			base.SetDefaultValues();

			this.Name = "";
			this.TransmitterOutputLevel = 0;
			this.TransmitterOutputMute = 0;
			this.TourMode = 0;
			this.TourModeKey = "";
			this.ChannelID = 1;
			// Resets the existing location object rather than replacing it, so the reference held
			// in _LocationID is kept.
			this.LocationID.SetDefaultValues();

		}

		public override void SetValues(CBaseObject obj)
		{
			// Null, or any object that is not a CD20Slot, is ignored without an error.
			if (obj == null || !(obj is CD20Slot d20slot))
				return;
			base.SetValues(d20slot);
			// Each value goes through its setter, so it is clamped, validated and notified just as
			// a normal write would be.
			this.Name = d20slot.Name;

			this.TransmitterOutputLevel = d20slot.TransmitterOutputLevel;

			this.TransmitterOutputMute = d20slot.TransmitterOutputMute;

			this.TourMode = d20slot.TourMode;

			this.TourModeKey = d20slot.TourModeKey;

			this.ChannelID = d20slot.ChannelID;

			// The location is passed to SetValues on this slot's existing LocationID instead of
			// the source's reference being assigned.
			this.LocationID.SetValues(d20slot.LocationID);

		}

		public override bool Equals(object other)
		{
			CD20Slot t = other as CD20Slot;

			// Requires the base state, all six settings and the location path to match; Name and
			// TourModeKey are compared with ordinal string equality.
			return t != null && base.Equals(other) && this.Name == t.Name && this.TransmitterOutputLevel == t.TransmitterOutputLevel && this.TransmitterOutputMute == t.TransmitterOutputMute && this.TourMode == t.TourMode && this.TourModeKey == t.TourModeKey && this.ChannelID == t.ChannelID && this.LocationID.Equals(t.LocationID);
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}



		public override bool IsValid()
		{
			// True only when the base object passes and every setting is inside its range or
			// length limit.
			return base.IsValid() && IsValidName(this.Name) && IsValidTransmitterOutputLevel(this.TransmitterOutputLevel) && IsValidTransmitterOutputMute(this.TransmitterOutputMute) && IsValidTourMode(this.TourMode) && IsValidTourModeKey(this.TourModeKey) && IsValidChannelID(this.ChannelID);
		}

		/// <summary>
		/// Builds a new array holding the caller's nodes followed by a node for this slot (its
		/// ObjectIndex and the D20Slot type) and makes that array the location path; for example,
		/// two parent nodes give a three-node path. The caller's array is not modified, and addNode
		/// false leaves the path unchanged.
		/// </summary>
		public virtual void SetLocationNodes(CIDNode[] nodes, bool addNode = true)
		{
			if (nodes == null)
				return;
			if (addNode)
			{
				CIDNode mynode = new CIDNode() { ObjectID = this.ObjectIndex, Type = (uint)Constants.EDataType.D20Slot };
				CIDNode[] newnodes = new CIDNode[nodes.Length + 1];
				for (int i = 0; i < nodes.Length; i++)
					newnodes[i] = nodes[i];
				newnodes[newnodes.Length - 1] = mynode;
				this.LocationID.IDNode = newnodes;
			}

		}



		/// <summary>
		/// Resolves a path by prefix match. With an own path [A,B,C], the query [A,B,C] returns
		/// this slot, [A,B,C,D] goes to GetObjectFromChild, and [A,B] or [A,X,C] return null.
		/// </summary>
		public override CBaseObject GetObject(CLocationID locationid)
		{
			CBaseObject ret = null;
			if (locationid == null)
				return ret;
			CLocationID d20slotLocationID = this.LocationID;
			// check if lengths match
			if (d20slotLocationID.IDNode.Length <= locationid.IDNode.Length)
			{
				bool match = true;
				for (ushort i = 0; i < d20slotLocationID.IDNode.Length; ++i)
				{
					if (!d20slotLocationID.IDNode[i].Equals(locationid.IDNode[i]))
					{
						match = false;
						break;
					}
				}
				if (match)
				{
					if (locationid.IDNode.Length > d20slotLocationID.IDNode.Length)
					{
						// get object from rest of location id
						ret = this.GetObjectFromChild(locationid);
					}
					else
					{
						ret = this;
					}
				}
			}

			return ret;
		}

		/// <summary>
		/// An exact path match writes into this slot; otherwise the path is resolved through
		/// GetObject and any object found takes the values. True means a target was found, even
		/// though SetValues ignores an obj of the wrong type.
		/// </summary>
		public override bool SetObject(CLocationID locationid, CBaseObject obj)
		{
			bool ret = false;
			if (locationid == null)
				return false;
			if (this.LocationID.Equals(locationid))
			{
				this.SetValues(obj);
				ret = true;
			}
			else
			{
				CBaseObject thisobject = this.GetObject(locationid);
				if (thisobject != null)
				{
					thisobject.SetValues(obj);
					ret = true;
				}
			}



			return ret;
		}


		/// <summary>
		/// After the null check this returns false for any room location; obj is not used.
		/// </summary>
		public override bool SetRoomObject(CLocationID roomlocationid, CBaseObject obj)
		{
			bool ret = false;
			if (roomlocationid == null)
				return false;

			return ret;
		}


		/// <summary>
		/// When the path resolves to a CD20Slot, the property ID selects the setting and an
		/// unlisted ID gives null; any other resolved object is asked in turn through a dynamic
		/// call with the same path and ID.
		/// </summary>
		public override object GetValue(CLocationID locationid, uint propertyid)
		{
			object ret = null;
			dynamic obj = GetObject(locationid);
			if (obj != null)
			{
				if (obj is CD20Slot)
				{
					switch (propertyid)
					{
						case 0:
							ret = this.Name;
							break;
						case 461:
							ret = this.TransmitterOutputLevel;
							break;
						case 462:
							ret = this.TransmitterOutputMute;
							break;
						case 463:
							ret = this.TourMode;
							break;
						case 464:
							ret = this.TourModeKey;
							break;
						case 66197:
							ret = this.ChannelID;
							break;



					}
				}
				else
				{
					ret = obj.GetValue(locationid, propertyid);
				}

			}

			return ret;
		}


		/// <summary>
		/// Follows the same pattern as GetValue, but resolves the target through GetRoomObject and
		/// passes GetRoomValue on.
		/// </summary>
		public override object GetRoomValue(CLocationID roomlocationid, uint propertyid)
		{
			object ret = null;
			dynamic obj = GetRoomObject(roomlocationid);
			if (obj != null)
			{
				if (obj is CD20Slot)
				{
					switch (propertyid)
					{
						case 0:
							ret = this.Name;
							break;
						case 461:
							ret = this.TransmitterOutputLevel;
							break;
						case 462:
							ret = this.TransmitterOutputMute;
							break;
						case 463:
							ret = this.TourMode;
							break;
						case 464:
							ret = this.TourModeKey;
							break;
						case 66197:
							ret = this.ChannelID;
							break;



					}
				}
				else
				{
					ret = obj.GetRoomValue(roomlocationid, propertyid);
				}

			}

			return ret;
		}

		/// <summary>
		/// Follows the same pattern as GetValue, but resolves the target through GetStackObject.
		/// </summary>
		public override object GetStackValue(CLocationID stacklocationid, uint propertyid)
		{
			object ret = null;
			dynamic obj = GetStackObject(stacklocationid);
			if (obj != null)
			{
				if (obj is CD20Slot)
				{
					switch (propertyid)
					{
						case 0:
							ret = this.Name;
							break;
						case 461:
							ret = this.TransmitterOutputLevel;
							break;
						case 462:
							ret = this.TransmitterOutputMute;
							break;
						case 463:
							ret = this.TourMode;
							break;
						case 464:
							ret = this.TourModeKey;
							break;
						case 66197:
							ret = this.ChannelID;
							break;



					}
				}
				else
				{
					ret = obj.GetStackValue(stacklocationid, propertyid);
				}

			}

			return ret;
		}

		/// <summary>
		/// Writes through the setters once the path resolves, so a converted value is still
		/// clamped; the result is true whenever the ID is one this slot owns, even if the validator
		/// rejected the value.
		/// </summary>
		public override bool SetValue(CLocationID locationid, uint propertyid, object value)
		{
			bool ret = false;
			dynamic obj = GetObject(locationid);

			if (obj != null)
			{
				if (obj is CD20Slot)
				{
					switch (propertyid)
					{

						case 0:
							// Conversions use a fixed en-US culture so numeric text parses the
							// same under any thread culture. Convert throws on text it cannot
							// parse or on out-of-type values, e.g. "300" for a byte raises
							// OverflowException before any clamping, while "-150" converts and is
							// then clamped to -100.
							this.Name = Convert.ToString(value, new CultureInfo("en-US"));
							ret = true;
							break;
						case 461:
							this.TransmitterOutputLevel = Convert.ToInt16(value, new CultureInfo("en-US"));
							ret = true;
							break;
						case 462:
							this.TransmitterOutputMute = Convert.ToByte(value, new CultureInfo("en-US"));
							ret = true;
							break;
						case 463:
							this.TourMode = Convert.ToByte(value, new CultureInfo("en-US"));
							ret = true;
							break;
						case 464:
							this.TourModeKey = Convert.ToString(value, new CultureInfo("en-US"));
							ret = true;
							break;
						case 66197:
							this.ChannelID = Convert.ToByte(value, new CultureInfo("en-US"));
							ret = true;
							break;

						// IDs this class does not own are handed to the base implementation with
						// the same path.
						default:
							ret = base.SetValue(locationid, propertyid, value);
							break;
					}
				}
				else
				{
					ret = obj.SetValue(locationid, propertyid, value);
				}

			}

			return ret;
		}


		/// <summary>
		/// Room variant of SetValue, with the same conversions and clamping, resolved through
		/// GetRoomObject.
		/// </summary>
		public override bool SetRoomValue(CLocationID roomlocationid, uint propertyid, object value)
		{
			bool ret = false;
			dynamic obj = GetRoomObject(roomlocationid);

			if (obj != null)
			{
				if (obj is CD20Slot)
				{
					switch (propertyid)
					{

						case 0:
							this.Name = Convert.ToString(value, new CultureInfo("en-US"));
							ret = true;
							break;
						case 461:
							this.TransmitterOutputLevel = Convert.ToInt16(value, new CultureInfo("en-US"));
							ret = true;
							break;
						case 462:
							this.TransmitterOutputMute = Convert.ToByte(value, new CultureInfo("en-US"));
							ret = true;
							break;
						case 463:
							this.TourMode = Convert.ToByte(value, new CultureInfo("en-US"));
							ret = true;
							break;
						case 464:
							this.TourModeKey = Convert.ToString(value, new CultureInfo("en-US"));
							ret = true;
							break;
						case 66197:
							this.ChannelID = Convert.ToByte(value, new CultureInfo("en-US"));
							ret = true;
							break;

						default:
							ret = base.SetRoomValue(roomlocationid, propertyid, value);
							break;
					}
				}
				else
				{
					ret = obj.SetRoomValue(roomlocationid, propertyid, value);
				}

			}

			return ret;
		}

		/// <summary>
		/// Stack variant of SetValue, resolved through GetStackObject.
		/// </summary>
		public override bool SetStackValue(CLocationID stacklocationid, uint propertyid, object value)
		{
			bool ret = false;
			dynamic obj = GetStackObject(stacklocationid);

			if (obj != null)
			{
				if (obj is CD20Slot)
				{
					switch (propertyid)
					{

						case 0:
							this.Name = Convert.ToString(value, new CultureInfo("en-US"));
							ret = true;
							break;
						case 461:
							this.TransmitterOutputLevel = Convert.ToInt16(value, new CultureInfo("en-US"));
							ret = true;
							break;
						case 462:
							this.TransmitterOutputMute = Convert.ToByte(value, new CultureInfo("en-US"));
							ret = true;
							break;
						case 463:
							this.TourMode = Convert.ToByte(value, new CultureInfo("en-US"));
							ret = true;
							break;
						case 464:
							this.TourModeKey = Convert.ToString(value, new CultureInfo("en-US"));
							ret = true;
							break;
						case 66197:
							this.ChannelID = Convert.ToByte(value, new CultureInfo("en-US"));
							ret = true;
							break;

						default:
							ret = base.SetStackValue(stacklocationid, propertyid, value);
							break;
					}
				}
				else
				{
					ret = obj.SetStackValue(stacklocationid, propertyid, value);
				}

			}

			return ret;
		}

		public override CBaseObject Clone()
		{
			// Builds the copy through the copy constructor, so it starts from defaults and then
			// takes every setting from this slot.
			return new CD20Slot(this);
		}

		public override CBaseObject GetRoomObject(CLocationID locationid)
		{
			CBaseObject ret = null;







			return ret;

		}

		public override bool SetRoomObjectByParent(CLocationID parentlocationid, CBaseObject obj)
		{
			var ret = false;

			if (obj == null)
				return false;


			return ret;
		}

		public override bool RemoveRoomObject(CLocationID parentlocationid, CLocationID rmlocationid)
		{
			// Delegates room removal to this slot's location object.
			return LocationID.RemoveRoomObject(parentlocationid, rmlocationid);
		}

		/// <summary>
		/// Replaces the path with the given nodes followed by the last node of the current path;
		/// for example, [R1,R2] with the current path [A,B,S] gives [R1,R2,S]. Enumerable.Last
		/// throws InvalidOperationException when the current path is empty.
		/// </summary>
		public override void SetRoomLocationNodes(CIDNode[] nodes, bool addNode = true, bool addParentNode = false)
		{
			if (nodes == null)
				return;
			if (addNode)
			{

				LocationID.IDNode = nodes.Append(LocationID.IDNode.Last()).ToArray();
			}

		}

		public override void SetStackLocationNodes(CIDNode[] nodes, bool addNode = true)
		{

		}

		public override CBaseObject GetStackObject(CLocationID locationid)
		{
			CBaseObject ret = null;

			return ret;
		}

		public override bool SetStackObject(CLocationID stacklocationid, CBaseObject obj)
		{
			var ret = false;
			if (stacklocationid == null)
				return false;


			return ret;
		}

		/// <summary>
		/// The base removal runs first; then, only if the path matches this slot exactly, the
		/// location is replaced by a new empty CLocationID and the old instance is left untouched.
		/// </summary>
		public override void RemoveObjectAndChildren(CLocationID locationid, bool exactMatch = false)
		{
			if (locationid == null)
				return;
			base.RemoveObjectAndChildren(locationid, exactMatch);

			if (this.LocationID.Equals(locationid))
			{
				this.LocationID = new CLocationID();
			}
		}

		/// <summary>
		/// The casts unbox directly, so the boxed type must match exactly: passing an int 5 for
		/// TransmitterOutputLevel throws InvalidCastException. LocationID is assigned by reference,
		/// not copied, and unknown names go to the base class.
		/// </summary>
		public override bool SetObjectProperty(string name, object obj)
		{
			bool ret = true;
			switch (name)
			{
				case nameof(Name):
					this.Name = (string)obj;
					break;
				case nameof(TransmitterOutputLevel):
					this.TransmitterOutputLevel = (short)obj;
					break;
				case nameof(TransmitterOutputMute):
					this.TransmitterOutputMute = (byte)obj;
					break;
				case nameof(TourMode):
					this.TourMode = (byte)obj;
					break;
				case nameof(TourModeKey):
					this.TourModeKey = (string)obj;
					break;
				case nameof(ChannelID):
					this.ChannelID = (byte)obj;
					break;
				case nameof(LocationID):
					this.LocationID = (CLocationID)obj;
					break;
				default:
					ret = base.SetObjectProperty(name, obj);
					break;
			}
			return ret;
		}

		/// <summary>
		/// Numeric settings are returned boxed in their own types (short or byte); names not listed
		/// go to the base class.
		/// </summary>
		public override object GetObjectProperty(string name)
		{
			switch (name)
			{
				case nameof(Name):
					return Name;
				case nameof(TransmitterOutputLevel):
					return TransmitterOutputLevel;
				case nameof(TransmitterOutputMute):
					return TransmitterOutputMute;
				case nameof(TourMode):
					return TourMode;
				case nameof(TourModeKey):
					return TourModeKey;
				case nameof(ChannelID):
					return ChannelID;
				case nameof(LocationID):
					return LocationID;
				default:
					return base.GetObjectProperty(name);
			}
		}
		/// <summary>
		/// Builds the whole element before adding it to rootNode, so an early false return or a
		/// caught ArgumentException leaves rootNode unchanged.
		/// </summary>
		public override bool ToXml(ref XElement rootNode, string name = "", uint index = 0)
		{
			if (rootNode == null)
				return false;
			bool ret;
			try
			{
				// With no name the element is "D20Slot"; a name such as "Slot1" gives
				// "Slot1_D20Slot".
				XElement newnode = new XElement(string.IsNullOrEmpty(name) ? "D20Slot" : name + "_D20Slot");


				newnode.SetAttributeValue("XmlArrayIndex", index);
				// The base class writes its own content into the new element first; if that fails,
				// nothing further is written.
				ret = base.ToXml(ref newnode);
				if (!ret)
					return ret;


				newnode.SetAttributeValue(nameof(Name), Name);
				newnode.SetAttributeValue(nameof(TransmitterOutputLevel), TransmitterOutputLevel);
				newnode.SetAttributeValue(nameof(TransmitterOutputMute), TransmitterOutputMute);
				newnode.SetAttributeValue(nameof(TourMode), TourMode);
				newnode.SetAttributeValue(nameof(TourModeKey), TourModeKey);
				newnode.SetAttributeValue(nameof(ChannelID), ChannelID);


				// Re-emits attributes that FromXml did not recognise; SetAttributeValue replaces
				// any attribute of the same name, so one of these would overwrite a known setting
				// written above.
				foreach (XAttribute attr in this._UnknownAttributes)
				{
					newnode.SetAttributeValue(attr.Name, attr.Value);
				}

				if (LocationID != null)
				{
					// The location is written as a child element named "LocationID"; FromXml
					// accepts that name and "LocationID_LocationID".
					ret = LocationID.ToXml(ref newnode, "LocationID");
					if (!ret)
						return ret;
				}

				// Elements that FromXml did not recognise are appended after the location, so a
				// load followed by a save keeps them.
				foreach (XElement node in this._UnknownNodes)
				{
					newnode.Add(node);
				}


				rootNode.Add(newnode);

			}
			catch (ArgumentException)
			{
				ret = false;
			}

			return ret;
		}

		/// <summary>
		/// Attributes are applied through the setters, so loaded values are clamped: TourMode="2"
		/// stores 1. Conversion exceptions are not caught here, so TourMode="-1" throws
		/// OverflowException out of this method.
		/// </summary>
		public override bool FromXml(XElement rootNode, string name = "", bool isCopy = false, bool sendNotifications = true)
		{
			// Runs before the null check, so the mapping is initialised even when rootNode is
			// null.
			Constants.InitPropertyTypeMapping();
			if (rootNode == null)
				return false;
			bool ret = true;

			// The unknown lists are cleared first so that repeated loads don't pile up stale
			// entries for ToXml to write back.
			_UnknownAttributes.Clear();
			_UnknownNodes.Clear();
			// With sendNotifications false, per-property notifications are suppressed during the
			// load and replaced by a single notification at the end.
			if (!sendNotifications)
				_SendNotification = false;
			foreach (XAttribute attr in rootNode.Attributes())
			{
				switch (attr.Name.LocalName)
				{
					case nameof(Name):
						// Blank or whitespace-only attributes are skipped and keep the current
						// value; with isCopy set, the name is never taken from the XML.
						if (!isCopy && !string.IsNullOrEmpty(attr.Value) && !string.IsNullOrWhiteSpace(attr.Value))
							this.Name = Convert.ToString(attr.Value, new CultureInfo("en-US"));
						break;
					case nameof(TransmitterOutputLevel):
						if (!string.IsNullOrEmpty(attr.Value) && !string.IsNullOrWhiteSpace(attr.Value))
							this.TransmitterOutputLevel = Convert.ToInt16(attr.Value, new CultureInfo("en-US"));
						break;
					case nameof(TransmitterOutputMute):
						if (!string.IsNullOrEmpty(attr.Value) && !string.IsNullOrWhiteSpace(attr.Value))
							this.TransmitterOutputMute = Convert.ToByte(attr.Value, new CultureInfo("en-US"));
						break;
					case nameof(TourMode):
						if (!string.IsNullOrEmpty(attr.Value) && !string.IsNullOrWhiteSpace(attr.Value))
							this.TourMode = Convert.ToByte(attr.Value, new CultureInfo("en-US"));
						break;
					case nameof(TourModeKey):
						if (!string.IsNullOrEmpty(attr.Value) && !string.IsNullOrWhiteSpace(attr.Value))
							this.TourModeKey = Convert.ToString(attr.Value, new CultureInfo("en-US"));
						break;
					case nameof(ChannelID):
						if (!string.IsNullOrEmpty(attr.Value) && !string.IsNullOrWhiteSpace(attr.Value))
							this.ChannelID = Convert.ToByte(attr.Value, new CultureInfo("en-US"));
						break;
					case "XmlArrayIndex":
						if (!string.IsNullOrEmpty(attr.Value) && !string.IsNullOrWhiteSpace(attr.Value))
							Convert.ToUInt32(attr.Value, new CultureInfo("en-US"));
						break;
					// Unrecognised attributes are kept for ToXml to write back.
					default:
						_UnknownAttributes.Add(attr);
						break;

				}
			}

			foreach (XElement node in rootNode.Elements())
			{
				switch (node.Name.LocalName)
				{
					// Accepts both the plain element name and the prefixed form that ToXml's
					// naming pattern produces.
					case "BaseObject":
					case "BaseObject_BaseObject":
						ret = base.FromXml(node, "", isCopy, sendNotifications);
						if (!ret)
							return ret;
						break;
					case "LocationID":
					case "LocationID_LocationID":
						// With isCopy set, the location child is skipped and this slot keeps its
						// current path.
						if (!isCopy)
						{
							ret = LocationID.FromXml(node, "", isCopy, sendNotifications);
							if (!ret)
								return ret;
						}
						break;
					default:
						_UnknownNodes.Add(node);
						break;


				}
			}

			// Turns notifications back on and raises one change named after the class in place of
			// the suppressed per-property ones.
			if (!sendNotifications)
			{
				_SendNotification = true;
				OnPropertyChanged(nameof(CD20Slot));

			}

			return ret;
		}

		/// <summary>
		/// Drops the preserved unknown XML, both here and in the location, so the next ToXml writes
		/// only known data.
		/// </summary>
		public override void ClearExtraNodes()
		{
			this._UnknownNodes.Clear();
			this._UnknownAttributes.Clear();
			this.LocationID.ClearExtraNodes();
		}

		#region Validation


		/// <summary>
		/// Validation method for Name
		/// </summary>
		protected static bool IsValidName(string name)
		{
			bool isValid = true;
			// Checks length only: null or more than 64 characters fails, and an empty string
			// passes.
			if (name == null || name.Length < 0 || name.Length > 64)
				isValid = false;

			return isValid;
		}
		/// <summary>
		/// Validation method for TransmitterOutputLevel
		/// </summary>
		protected static bool IsValidTransmitterOutputLevel(short transmitteroutputlevel)
		{
			bool isValid = true;
			// Accepts -100..0; the setter's clamp already keeps every stored value inside this
			// range.
			if (transmitteroutputlevel < -100 || transmitteroutputlevel > 0)
				isValid = false;
			else if ((transmitteroutputlevel - -100) % 1 != 0 && transmitteroutputlevel != 0)
				isValid = false;
			return isValid;
		}
		/// <summary>
		/// Validation method for TransmitterOutputMute
		/// </summary>
		protected static bool IsValidTransmitterOutputMute(byte transmitteroutputmute)
		{
			bool isValid = true;
			if (transmitteroutputmute < 0 || transmitteroutputmute > 1)
				isValid = false;
			else if (transmitteroutputmute % 1 != 0 && transmitteroutputmute != 1)
				isValid = false;
			return isValid;
		}
		/// <summary>
		/// Validation method for TourMode
		/// </summary>
		protected static bool IsValidTourMode(byte tourmode)
		{
			bool isValid = true;
			if (tourmode < 0 || tourmode > 1)
				isValid = false;
			else if (tourmode % 1 != 0 && tourmode != 1)
				isValid = false;
			return isValid;
		}
		/// <summary>
		/// Validation method for TourModeKey
		/// </summary>
		protected static bool IsValidTourModeKey(string tourmodekey)
		{
			bool isValid = true;
			// Same rule as IsValidName, with a 32-character limit.
			if (tourmodekey == null || tourmodekey.Length < 0 || tourmodekey.Length > 32)
				isValid = false;

			return isValid;
		}
		/// <summary>
		/// Validation method for ChannelID
		/// </summary>
		protected static bool IsValidChannelID(byte channelid)
		{
			bool isValid = true;
			// Accepts 1..16; 0, which is the byte default, fails, which is why SetDefaultValues
			// writes 1.
			if (channelid < 1 || channelid > 16)
				isValid = false;
			else if ((channelid - 1) % 1 != 0 && channelid != 16)
				isValid = false;
			return isValid;
		}



		#endregion Validation

		/// <summary>
		/// Compares only the location path, using CLocationID.Equals.
		/// </summary>
		public bool LocationIDEquals(CLocationID other)
		{
			return LocationID.Equals(other);
		}

		/// <summary>
		/// This implementation returns null, so GetObject resolves a longer path to null unless a
		/// subclass overrides this method.
		/// </summary>
		protected override CBaseObject GetObjectFromChild(CLocationID locationid)
		{
			CBaseObject ret = null;

			return ret;
		}

		protected override object GetRoomObjectFromChild(CLocationID roomlocationid)
		{
			object ret = null;

			if (ret == null)
			{
				// Room lookups fall through to this slot's location object.
				ret = LocationID.GetRoomObject(roomlocationid);
			}

			return ret;
		}









	}
}
