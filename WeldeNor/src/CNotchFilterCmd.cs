/*
 * Models a notch filter command as a bindable object with a centre frequency, bandwidth, enable
 * flag, status fields, group membership and two location IDs. Every scalar setter clamps the
 * incoming value to a fixed range and runs a static IsValid check. It stores the value only if
 * that check passes, and it raises a property-change notification either way. SetDefaultValues,
 * SetValues and FromXml all go through those setters, so the same ranges and step rules apply to
 * defaults, copies and loaded XML. ToXml and FromXml round-trip the fields as attributes and the
 * location IDs as child elements, and they keep unrecognized attributes and elements so these are
 * written back out.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Xml.Linq;

namespace WeldeNor
{
	/// <summary>
	/// Instances are copied by value through SetValues, compared field by field by Equals, and
	/// tagged with the fixed NotchFilterCmd payload type.
	/// </summary>
	public class CNotchFilterCmd : CBaseObject, ICmd, IGroupCmd
	{
		/// <summary>
		/// Both other constructors chain here, so copied or loaded values are always applied on top
		/// of a fully defaulted object.
		/// </summary>
		public CNotchFilterCmd()
		: base()
		{

			this.Message = String.Empty;
			this.GroupName = String.Empty;
			this.SetDefaultValues();
		}

		/// <summary>
		/// Chaining to this() first means that if SetValues ignores a null source, the result is a
		/// defaulted command.
		/// </summary>
		public CNotchFilterCmd(CNotchFilterCmd notchfiltercmd)
		: this()
		{
			this.SetValues(notchfiltercmd);
		}

		/// <summary>
		/// rootNode must be the command's own element, not its parent, because FromXml reads
		/// attributes from rootNode itself. The constructor drops FromXml's success flag, so call
		/// FromXml directly when a failed load must be detected.
		/// </summary>
		public CNotchFilterCmd(ref XElement rootNode, string name = "")
		: this()
		{
			this.FromXml(rootNode, name);
		}

		private decimal _Frequency;
		[MacroEnabled(EMacroControlType.Spin)]
		[DisplayName("Frequency")]
		public virtual decimal Frequency
		{
			get { return this._Frequency; }
			// Clamps to 20–20000, then IsValidFrequency also demands a 0.01 step. For example,
			// 1000.01 is stored, 1000.005 is rejected and the old value kept, and 25000 becomes
			// 20000. The notification is raised even when nothing is stored.
			set
			{
				if (value == this._Frequency) { return; }
				decimal correctedValue = value;
				if (correctedValue > (20000.000M)) { correctedValue = 20000.000M; }
				if (correctedValue < (20.000M)) { correctedValue = 20.000M; }
				if (IsValidFrequency(correctedValue) == true) { this._Frequency = correctedValue; }
				else{ /* Fail silently */ }
				this.OnPropertyChanged("Frequency");
			}
		}

		private decimal _Bandwidth;
		[MacroEnabled(EMacroControlType.Spin)]
		[DisplayName("Bandwidth")]
		public virtual decimal Bandwidth
		{
			get { return this._Bandwidth; }
			// Clamps to 0.05–5 before validating, so 0.01 becomes 0.050 and 7 becomes 5.000.
			set
			{
				if (value == this._Bandwidth) { return; }
				decimal correctedValue = value;
				if (correctedValue > (5.000M)) { correctedValue = 5.000M; }
				if (correctedValue < (0.050M)) { correctedValue = 0.050M; }
				if (IsValidBandwidth(correctedValue) == true) { this._Bandwidth = correctedValue; }
				else{ /* Fail silently */ }
				this.OnPropertyChanged("Bandwidth");
			}
		}

		private bool _SuccessStatus;
		public virtual bool SuccessStatus
		{
			get { return this._SuccessStatus; }
			set
			{
				if (value == this._SuccessStatus) { return; }
				bool correctedValue = value;
				if (IsValidSuccessStatus(correctedValue) == true) { this._SuccessStatus = correctedValue; }
				else{ /* Fail silently */ }
				this.OnPropertyChanged("SuccessStatus");
			}
		}

		private byte _Enable;
		[MacroEnabled(EMacroControlType.Combo)]
		[DisplayName("Enable")]
		[DisplayType(typeof(EBoolean))]
		public virtual byte Enable
		{
			get { return this._Enable; }
			// Only 0, 1 and 2 can be stored; anything above 2 is clamped to 2.
			set
			{
				if (value == this._Enable) { return; }
				byte correctedValue = value;
				if (correctedValue > (byte)2) { correctedValue = (byte)2; }
				if (correctedValue < (byte)0) { correctedValue = (byte)0; }
				if (IsValidEnable(correctedValue) == true) { this._Enable = correctedValue; }
				else{ /* Fail silently */ }
				this.OnPropertyChanged("Enable");
			}
		}

		private string _Message;
		public virtual string Message
		{
			get { return this._Message; }
			// A null value fails IsValidMessage and leaves the previous text in place, as does any
			// string longer than 256 characters.
			set
			{
				if (value == this._Message) { return; }
				string correctedValue = value;
				if (IsValidMessage(correctedValue) == true) { this._Message = correctedValue; }
				else{ /* Fail silently */ }
				this.OnPropertyChanged("Message");
			}
		}

		private string _GroupName;
		public virtual string GroupName
		{
			get { return this._GroupName; }
			// Same rules as Message: null or more than 256 characters keeps the old name.
			set
			{
				if (value == this._GroupName) { return; }
				string correctedValue = value;
				if (IsValidGroupName(correctedValue) == true) { this._GroupName = correctedValue; }
				else{ /* Fail silently */ }
				this.OnPropertyChanged("GroupName");
			}
		}

		private uint _GroupID;
		public virtual uint GroupID
		{
			get { return this._GroupID; }
			// Every uint passes both the clamp and IsValidGroupID, so any value is stored.
			set
			{
				if (value == this._GroupID) { return; }
				uint correctedValue = value;
				if (correctedValue > uint.MaxValue) { correctedValue = uint.MaxValue; }
				if (correctedValue < (uint)0) { correctedValue = (uint)0; }
				if (IsValidGroupID(correctedValue) == true) { this._GroupID = correctedValue; }
				else{ /* Fail silently */ }
				this.OnPropertyChanged("GroupID");
			}
		}

		private uint _GroupType;
		public virtual uint GroupType
		{
			get { return this._GroupType; }
			set
			{
				if (value == this._GroupType) { return; }
				uint correctedValue = value;
				if (correctedValue > uint.MaxValue) { correctedValue = uint.MaxValue; }
				if (correctedValue < (uint)0) { correctedValue = (uint)0; }
				if (IsValidGroupType(correctedValue) == true) { this._GroupType = correctedValue; }
				else{ /* Fail silently */ }
				this.OnPropertyChanged("GroupType");
			}
		}

		private bool _Boomeranged;
		public virtual bool Boomeranged
		{
			get { return this._Boomeranged; }
			set
			{
				if (value == this._Boomeranged) { return; }
				bool correctedValue = value;
				if (IsValidBoomeranged(correctedValue) == true) { this._Boomeranged = correctedValue; }
				else{ /* Fail silently */ }
				this.OnPropertyChanged("Boomeranged");
			}
		}

		/// <summary>
		/// Initialized to a fresh instance so SetDefaultValues and SetValues can call into it
		/// directly. The setter stores whatever reference it is given, with no validation.
		/// </summary>
		private CLocationID _LocationID = new CLocationID();
		public CLocationID LocationID
		{
			get { return this._LocationID; }
			set
			{
				this._LocationID = value;
				this.OnPropertyChanged("LocationID");
			}
		}

		private CLocationID _RoomLocationID = new CLocationID();
		public CLocationID RoomLocationID
		{
			get { return this._RoomLocationID; }
			set
			{
				this._RoomLocationID = value;
				this.OnPropertyChanged("RoomLocationID");
			}
		}



		/// <summary>
		/// Base defaults are applied first, then each field through its setter. The defaults
		/// 1000.000 and 0.330 meet the step rules, so they are stored. The location IDs are reset
		/// in place rather than replaced.
		/// </summary>
		public override void SetDefaultValues()
		{
			base.SetDefaultValues();
			this.Frequency = 1000.000M;
			this.Bandwidth = 0.330M;
			this.SuccessStatus = false;
			this.Enable = (byte)0;
			this.Message = "";
			this.GroupName = "";
			this.GroupID = (uint)0;
			this.GroupType = (uint)0;
			this.Boomeranged = false;
			this.LocationID.SetDefaultValues();
			this.RoomLocationID.SetDefaultValues();
			
			
		}

		/// <summary>
		/// A null argument or one that is not a CNotchFilterCmd is ignored silently. Values pass
		/// through this object's setters, so they are clamped or validated again here. The location
		/// IDs are copied into this object's existing instances through their own SetValues, so the
		/// source's references are not shared.
		/// </summary>
		public override void SetValues(CBaseObject obj)
		{
			if (obj == null || !(obj is CNotchFilterCmd)) { return; }
			CNotchFilterCmd notchfiltercmd = obj as CNotchFilterCmd;
			base.SetValues(notchfiltercmd);
			this.Frequency = notchfiltercmd.Frequency;
			this.Bandwidth = notchfiltercmd.Bandwidth;
			this.SuccessStatus = notchfiltercmd.SuccessStatus;
			this.Enable = notchfiltercmd.Enable;
			this.Message = notchfiltercmd.Message;
			this.GroupName = notchfiltercmd.GroupName;
			this.GroupID = notchfiltercmd.GroupID;
			this.GroupType = notchfiltercmd.GroupType;
			this.Boomeranged = notchfiltercmd.Boomeranged;
			this.LocationID.SetValues(notchfiltercmd.LocationID);
			this.RoomLocationID.SetValues(notchfiltercmd.RoomLocationID);
			
		}

		/// <summary>
		/// Needs the same type or a subclass and base equality, then compares every field,
		/// including both location IDs through their own Equals.
		/// </summary>
		public override Boolean Equals(System.Object other)
		{
			CNotchFilterCmd casted = other as CNotchFilterCmd;
			if (casted == null) { return false; }
			if (base.Equals(other) == false) { return false; }
			if (this.Frequency == casted.Frequency &&
			    this.Bandwidth == casted.Bandwidth &&
			    this.SuccessStatus == casted.SuccessStatus &&
			    this.Enable == casted.Enable &&
			    this.Message == casted.Message &&
			    this.GroupName == casted.GroupName &&
			    this.GroupID == casted.GroupID &&
			    this.GroupType == casted.GroupType &&
			    this.Boomeranged == casted.Boomeranged &&
			    this.LocationID.Equals(casted.LocationID) &&
			    this.RoomLocationID.Equals(casted.RoomLocationID))
			{ return true; }
			return false;
		}

		/// <summary>
		/// Only the base hash is used, so commands that differ only in the fields declared here
		/// hash alike.
		/// </summary>
		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		public override bool IsValid()
		{
			// Re-runs each scalar validator against the current values; the location IDs are not
			// checked here.
			return base.IsValid() && IsValidFrequency(Frequency) && IsValidBandwidth(Bandwidth) && IsValidSuccessStatus(SuccessStatus) && IsValidEnable(Enable) && IsValidMessage(Message) && IsValidGroupName(GroupName) && IsValidGroupID(GroupID) && IsValidGroupType(GroupType) && IsValidBoomeranged(Boomeranged);
		}

		public ICmd Clone()
		{
			// Copies through the copy constructor: defaults first, then SetValues.
			return new CNotchFilterCmd(this);
		}

		/// <summary>
		/// Fixed payload type that identifies this command kind.
		/// </summary>
		public Constants.EPayloadType PayloadType
		{
			get { return Constants.EPayloadType.NotchFilterCmd; }
		}

		/// <summary>
		/// Appends one element to rootNode, named NotchFilterCmd, or name_NotchFilterCmd when a
		/// name is given (name "A" gives A_NotchFilterCmd), and stores index as XmlArrayIndex. The
		/// element is fully built before it is added, so any failure returns false and leaves
		/// rootNode unchanged.
		/// </summary>
		public override bool ToXml(ref XElement rootNode, string name = "", UInt32 index = (uint)0)
		{
			if (rootNode == null) { return false; }
			bool success = true;
			// An ArgumentException from building the element is turned into a false return.
			try {
				XElement thisNode = new XElement(string.IsNullOrEmpty(name) ? "NotchFilterCmd" : name + "_NotchFilterCmd");
				thisNode.SetAttributeValue("XmlArrayIndex", index);
				// The base writes into the new element first, so its content comes before these
				// attributes.
				success = base.ToXml(ref thisNode);
				if (success == false) { return success; }
				thisNode.SetAttributeValue("Frequency", this.Frequency);
				thisNode.SetAttributeValue("Bandwidth", this.Bandwidth);
				thisNode.SetAttributeValue("SuccessStatus", this.SuccessStatus);
				thisNode.SetAttributeValue("Enable", this.Enable);
				thisNode.SetAttributeValue("Message", this.Message);
				thisNode.SetAttributeValue("GroupName", this.GroupName);
				thisNode.SetAttributeValue("GroupID", this.GroupID);
				thisNode.SetAttributeValue("GroupType", this.GroupType);
				thisNode.SetAttributeValue("Boomeranged", this.Boomeranged);
				// Writes back the attributes that FromXml did not recognize, so unknown data
				// survives a load-and-save round trip.
				foreach (XAttribute attribute in _UnknownAttributes) { thisNode.SetAttributeValue(attribute.Name, attribute.Value); }
				if (this.LocationID != null) {
					success = this.LocationID.ToXml(ref thisNode, "LocationID");
			        if (success == false) { return success; }
				}
				if (this.RoomLocationID != null) {
					success = this.RoomLocationID.ToXml(ref thisNode, "RoomLocationID");
			        if (success == false) { return success; }
				}
				// Unknown child elements are kept after the location IDs.
				foreach (XElement node in _UnknownNodes) { thisNode.Add(node); }
				rootNode.Add(thisNode);
			}
			catch (ArgumentException) { success = false; }
			return success;
		}

		/// <summary>
		/// Attributes of rootNode become fields, and its child elements go either to the base or to
		/// the location IDs. With sendNotifications false, per-property notifications are muted and
		/// a single CNotchFilterCmd notification is raised at the end instead.
		/// </summary>
		public override bool FromXml(XElement rootNode, string name = "", bool isCopy = false, bool sendNotifications = true)
		{
			Constants.InitPropertyTypeMapping();
			if (rootNode == null) { return false; }
			bool success = true;
			// The unknown lists are cleared so a second load does not add to entries left by the
			// first.
			_UnknownAttributes.Clear();
			_UnknownNodes.Clear();
			if (sendNotifications == false) { this._SendNotification = false; }
			// Empty or whitespace attributes are skipped and the field keeps its current value.
			// Parsing uses en-US formatting, so "1000.5" reads as 1000.5 whatever the machine
			// culture. A malformed or overflowing value throws from Convert and is not caught
			// here. Parsed values go through the setters, so Frequency="50000" loads as 20000.
			foreach (XAttribute attribute in rootNode.Attributes())
			{
				switch (attribute.Name.LocalName)
				{
					case "Frequency":
						if (!String.IsNullOrEmpty(attribute.Value) && !String.IsNullOrWhiteSpace(attribute.Value)) { this.Frequency = Convert.ToDecimal(attribute.Value,new CultureInfo("en-US")); }
						break;
					case "Bandwidth":
						if (!String.IsNullOrEmpty(attribute.Value) && !String.IsNullOrWhiteSpace(attribute.Value)) { this.Bandwidth = Convert.ToDecimal(attribute.Value,new CultureInfo("en-US")); }
						break;
					case "SuccessStatus":
						if (!String.IsNullOrEmpty(attribute.Value) && !String.IsNullOrWhiteSpace(attribute.Value)) { this.SuccessStatus = Convert.ToBoolean(attribute.Value,new CultureInfo("en-US")); }
						break;
					case "Enable":
						if (!String.IsNullOrEmpty(attribute.Value) && !String.IsNullOrWhiteSpace(attribute.Value)) { this.Enable = Convert.ToByte(attribute.Value,new CultureInfo("en-US")); }
						break;
					case "Message":
						if (!String.IsNullOrEmpty(attribute.Value) && !String.IsNullOrWhiteSpace(attribute.Value)) { this.Message = Convert.ToString(attribute.Value,new CultureInfo("en-US")); }
						break;
					case "GroupName":
						if (!String.IsNullOrEmpty(attribute.Value) && !String.IsNullOrWhiteSpace(attribute.Value)) { this.GroupName = Convert.ToString(attribute.Value,new CultureInfo("en-US")); }
						break;
					case "GroupID":
						if (!String.IsNullOrEmpty(attribute.Value) && !String.IsNullOrWhiteSpace(attribute.Value)) { this.GroupID = Convert.ToUInt32(attribute.Value,new CultureInfo("en-US")); }
						break;
					case "GroupType":
						if (!String.IsNullOrEmpty(attribute.Value) && !String.IsNullOrWhiteSpace(attribute.Value)) { this.GroupType = Convert.ToUInt32(attribute.Value,new CultureInfo("en-US")); }
						break;
					case "Boomeranged":
						if (!String.IsNullOrEmpty(attribute.Value) && !String.IsNullOrWhiteSpace(attribute.Value)) { this.Boomeranged = Convert.ToBoolean(attribute.Value,new CultureInfo("en-US")); }
						break;
					case "XmlArrayIndex":
						// Listed so it is not kept as an unknown attribute; ToXml writes it again
						// from its index argument.
						if (!String.IsNullOrEmpty(attribute.Value) && !String.IsNullOrWhiteSpace(attribute.Value)) { Convert.ToUInt32(attribute.Value,new CultureInfo("en-US")); }
						break;
					default:
						_UnknownAttributes.Add(attribute);
						break;
				}
			} 
			foreach (XElement node in rootNode.Elements())
			{
				switch (node.Name.LocalName)
				{
					// Elements with an empty or underscore-only name, or named BaseObject, are
					// passed to the base loader.
					case "":
					case "_":
						success = base.FromXml(node, "", isCopy, sendNotifications);
						if (success == false) { return success; }
						break;
					case "LocationID":
					case "LocationID_LocationID":
						// When isCopy is true the location children are ignored and the current
						// location IDs are kept.
						if (isCopy != true)
						{
							success = this.LocationID.FromXml(node, "", isCopy, sendNotifications);
							if (success == false) { return success; }
						}
						break;
					case "RoomLocationID":
					case "RoomLocationID_LocationID":
						if (isCopy != true)
						{
							success = this.RoomLocationID.FromXml(node, "", isCopy, sendNotifications);
							if (success == false) { return success; }
						}
						break;
					case "BaseObject":
					case "BaseObject_BaseObject":
						success = base.FromXml(node, "", isCopy, sendNotifications);
						if (success == false) { return success; }
						break;
					default:
						// Kept so that ToXml can write it back.
						_UnknownNodes.Add(node);
						break;
				}
			} 
			if (sendNotifications == false) {
				this._SendNotification = true;
				this.OnPropertyChanged("CNotchFilterCmd");
			}
			return success;
		}

		/// <summary>
		/// Works in thousandths. The value times 1000, rounded to a whole number by
		/// Convert.ToInt64, must lie in 20000–20000000 and be a multiple of 10, which is a 0.01
		/// step. For example, 1234.56 gives 1234560 and is valid, while 1234.565 gives 1234565,
		/// leaves a remainder of 5 and is invalid. The upper bound 20000 is exempt from the step
		/// test.
		/// </summary>
		protected static bool IsValidFrequency(decimal frequency)
		{
			bool valid = true;
			if (System.Convert.ToInt64(frequency*(1000)) < System.Convert.ToInt64(20000.000M) ||System.Convert.ToInt64(frequency*(1000)) > System.Convert.ToInt64(20000000.000M)) { valid = false; }
			else if (System.Convert.ToInt64(frequency*1000) % System.Convert.ToInt64(10.000M) != 0 && frequency != 20000.000M) { valid = false; }
			return valid;
		}

		/// <summary>
		/// Same thousandths scheme over 50–5000, that is 0.05 to 5.0, with a step of one
		/// thousandth; for example 0.330 gives 330, which is valid.
		/// </summary>
		protected static bool IsValidBandwidth(decimal bandwidth)
		{
			bool valid = true;
			if (System.Convert.ToInt64(bandwidth*(1000)) < System.Convert.ToInt64(50.000M) ||System.Convert.ToInt64(bandwidth*(1000)) > System.Convert.ToInt64(5000.000M)) { valid = false; }
			else if (System.Convert.ToInt64(bandwidth*1000) % System.Convert.ToInt64(1.000M) != 0 && bandwidth != 5.000M) { valid = false; }
			return valid;
		}

		protected static bool IsValidSuccessStatus(bool successstatus)
		{
			bool valid = true;
			if (successstatus != (false) && successstatus != (true)) { valid = false; }
			return valid;
		}

		/// <summary>
		/// Accepts 0 through 2.
		/// </summary>
		protected static bool IsValidEnable(byte enable)
		{
			bool valid = true;
			if (enable < 0 || enable > 2) { valid = false; }
			else if (enable % 1 != 0 && enable != 2) { valid = false; }
			return valid;
		}

		/// <summary>
		/// Null or more than 256 characters is invalid; an empty string is allowed.
		/// </summary>
		protected static bool IsValidMessage(string message)
		{
			bool valid = true;
			if (message == null || message.Length < 0 || message.Length > 256) { valid = false; }
			return valid;
		}

		/// <summary>
		/// Same length rule as IsValidMessage.
		/// </summary>
		protected static bool IsValidGroupName(string groupname)
		{
			bool valid = true;
			if (groupname == null || groupname.Length < 0 || groupname.Length > 256) { valid = false; }
			return valid;
		}

		/// <summary>
		/// Accepts every uint.
		/// </summary>
		protected static bool IsValidGroupID(UInt32 groupid)
		{
			bool valid = true;
			if (groupid < 0 || groupid > UInt32.MaxValue) { valid = false; }
			else if (groupid % 1 != 0 && groupid != UInt32.MaxValue) { valid = false; }
			return valid;
		}

		/// <summary>
		/// Accepts every uint.
		/// </summary>
		protected static bool IsValidGroupType(UInt32 grouptype)
		{
			bool valid = true;
			if (grouptype < 0 || grouptype > UInt32.MaxValue) { valid = false; }
			else if (grouptype % 1 != 0 && grouptype != UInt32.MaxValue) { valid = false; }
			return valid;
		}

		protected static bool IsValidBoomeranged(bool boomeranged)
		{
			bool valid = true;
			if (boomeranged != (false) && boomeranged != (true)) { valid = false; }
			return valid;
		}



		/// <summary>
		/// Compares the current LocationID with other using CLocationID.Equals.
		/// </summary>
		public bool LocationIDEquals(CLocationID other) { return this.LocationID.Equals(other); }

		/// <summary>
		/// Compares the current RoomLocationID with other using CLocationID.Equals.
		/// </summary>
		public bool RoomLocationIDEquals(CLocationID other) { return this.RoomLocationID.Equals(other); }


	}
}
