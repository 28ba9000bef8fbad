/*
 * Holds the settings of a horn filter command (a frequency, an enable value, message and group
 * fields, and two location IDs) and saves and loads them as XML. Each validated property setter
 * clamps numeric input and runs the static IsValid check for that property. It stores the value
 * only if the check passes, and it raises PropertyChanged either way. SetDefaultValues, SetValues,
 * Equals, ToXml and FromXml all walk the same set of fields, and they pass the two location IDs to
 * the location type's own methods, so a new field has to be added to each of them. Attributes and
 * child elements that FromXml does not recognise are kept, and ToXml writes them back.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Xml.Linq;

namespace WeldeNor
{

#pragma warning disable CS8600, CS8601, CS8602, CS8603, CS8604, CS8618, CS8625

	[Serializable]
	public class CHornFilterCmd : CBaseObject, ICmd, IGroupCmd, INotifyPropertyChanged
	{
		private decimal _Frequency;

		private bool _SuccessStatus;

		private byte _Enable;

		private string _Message;

		private string _GroupName;

		private uint _GroupID;

		private uint _GroupType;

		private bool _Boomeranged;

		/// <summary>
		/// Both location IDs are created here and owned by this object. SetValues and
		/// SetDefaultValues work on these instances in place, while the property setters can
		/// replace them with another object.
		/// </summary>
		private CLocationID _LocationID = new CLocationID();

		private CLocationID _RoomLocationID = new CLocationID();

		public CHornFilterCmd()
			: base()
		{
			Message = string.Empty;
			GroupName = string.Empty;
			SetDefaultValues();
		}

		public CHornFilterCmd(CHornFilterCmd hornfiltercmd)
			: this()
		{
			SetValues(hornfiltercmd);
		}

		/// <summary>
		/// Writes this newly defaulted object into rootNode as a child element. It does not read
		/// anything from rootNode.
		/// </summary>
		public CHornFilterCmd(ref XElement rootNode, string name = "")
			: this()
		{
			ToXml(ref rootNode, name, 0);
		}

		[MacroEnabled(EMacroControlType.Spin)]
		[DisplayName("Frequency")]
		public virtual decimal Frequency
		{
			get
			{
				return _Frequency;
			}
			set
			{
				if(value == _Frequency)
				{
					return;
				}

				var checkValue = value;

				// Values out of range are pulled to the nearest limit before validation, so 25000
				// becomes 20000 and 5 becomes 20.
				if((checkValue) > (20000.000m))
				{
					checkValue = (20000.000m);
				}
				if((checkValue) < (20.000m))
				{
					checkValue = (20.000m);
				}

				// After clamping, a value is rejected only when it has a finer step than 0.01. For
				// example, 1000.005 times 1000 is 1000005, which is not a multiple of 10, so the
				// old value stays, but PropertyChanged still fires below.
				if(IsValidFrequency(checkValue))
				{
					_Frequency = checkValue;
				}
				OnPropertyChanged("Frequency");
			}
		}


		public virtual bool SuccessStatus
		{
			get
			{
				return _SuccessStatus;
			}
			set
			{
				if(value == _SuccessStatus)
				{
					return;
				}

				var checkValue = value;

				if(IsValidSuccessStatus(checkValue))
				{
					_SuccessStatus = checkValue;
				}

				OnPropertyChanged("SuccessStatus");
			}
		}

		[MacroEnabled(EMacroControlType.Combo)]
		[DisplayName("Enable")]
		[DisplayType(typeof(EBoolean))]
		public virtual byte Enable
		{
			get
			{
				return _Enable;
			}
			set
			{
				if(value == _Enable)
				{
					return;
				}

				var checkValue = value;

				// The value is clamped to the range 0 to 2 even though its display type is
				// EBoolean, so 7 is stored as 2.
				if((checkValue) > (2))
				{
					checkValue = (2);
				}
				if((checkValue) < (0))
				{
					checkValue = (0);
				}

				if(IsValidEnable(checkValue))
				{
					_Enable = checkValue;
				}
				OnPropertyChanged("Enable");
			}
		}


		public virtual string Message
		{
			get
			{
				return _Message;
			}
			set
			{
				if(value == _Message)
				{
					return;
				}

				var checkValue = value;

				// A null string or one longer than 256 characters is rejected, and the old text is
				// kept.
				if(IsValidMessage(checkValue))
				{
					_Message = checkValue;
				}

				OnPropertyChanged("Message");
			}
		}


		public virtual string GroupName
		{
			get
			{
				return _GroupName;
			}
			set
			{
				if(value == _GroupName)
				{
					return;
				}

				var checkValue = value;

				if(IsValidGroupName(checkValue))
				{
					_GroupName = checkValue;
				}

				OnPropertyChanged("GroupName");
			}
		}


		public virtual uint GroupID
		{
			get
			{
				return _GroupID;
			}
			set
			{
				if(value == _GroupID)
				{
					return;
				}

				var checkValue = value;

				if((checkValue) > (uint.MaxValue))
				{
					checkValue = (uint.MaxValue);
				}
				if((checkValue) < (0u))
				{
					checkValue = (0u);
				}

				if(IsValidGroupID(checkValue))
				{
					_GroupID = checkValue;
				}
				OnPropertyChanged("GroupID");
			}
		}


		public virtual uint GroupType
		{
			get
			{
				return _GroupType;
			}
			set
			{
				if(value == _GroupType)
				{
					return;
				}

				var checkValue = value;

				if((checkValue) > (uint.MaxValue))
				{
					checkValue = (uint.MaxValue);
				}
				if((checkValue) < (0u))
				{
					checkValue = (0u);
				}

				if(IsValidGroupType(checkValue))
				{
					_GroupType = checkValue;
				}
				OnPropertyChanged("GroupType");
			}
		}


		public virtual bool Boomeranged
		{
			get
			{
				return _Boomeranged;
			}
			set
			{
				if(value == _Boomeranged)
				{
					return;
				}

				var checkValue = value;

				if(IsValidBoomeranged(checkValue))
				{
					_Boomeranged = checkValue;
				}

				OnPropertyChanged("Boomeranged");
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
				// The given object is stored as it is, with no copy and no null check; ToXml skips
				// writing the element when it is null.
				_LocationID = value;
				OnPropertyChanged("LocationID");
			}
		}

		public CLocationID RoomLocationID
		{
			get
			{
				return _RoomLocationID;
			}
			set
			{
				_RoomLocationID = value;
				OnPropertyChanged("RoomLocationID");
			}
		}

		/// <summary>
		/// Each assignment goes through its setter, so PropertyChanged is raised for every value
		/// that changes. The location IDs are reset in place rather than replaced.
		/// </summary>
		public override void SetDefaultValues()
		{
			base.SetDefaultValues();
			Frequency = 1000.000m;
			SuccessStatus = false;
			Enable = 0;
			Message = "";
			GroupName = "";
			GroupID = 0u;
			GroupType = 0u;
			Boomeranged = false;
			LocationID.SetDefaultValues();
			RoomLocationID.SetDefaultValues();
		}

		/// <summary>
		/// Copies the fields one at a time through the setters. A null argument, or one that is not
		/// a CHornFilterCmd, leaves this object unchanged. The location IDs are copied into the
		/// existing instances, so the two objects do not end up sharing them.
		/// </summary>
		public override void SetValues(CBaseObject obj)
		{
			if(obj == null)
			{
				return;
			}
			var orig = obj as CHornFilterCmd;
			if(orig == null)
			{
				return;
			}

			base.SetValues(orig);
			Frequency = orig.Frequency;
			SuccessStatus = orig.SuccessStatus;
			Enable = orig.Enable;
			Message = orig.Message;
			GroupName = orig.GroupName;
			GroupID = orig.GroupID;
			GroupType = orig.GroupType;
			Boomeranged = orig.Boomeranged;
			LocationID.SetValues(orig.LocationID);
			RoomLocationID.SetValues(orig.RoomLocationID);
		}

		public override bool Equals(object other)
		{
			CHornFilterCmd? val = other as CHornFilterCmd;
			if(val != null)
			{
				// Compares every field of this class, including both location IDs, in addition to
				// whatever the base type compares.
				return base.Equals(other) && Frequency == val.Frequency && SuccessStatus == val.SuccessStatus && Enable == val.Enable && Message == val.Message && GroupName == val.GroupName && GroupID == val.GroupID && GroupType == val.GroupType && Boomeranged == val.Boomeranged && LocationID.Equals(val.LocationID) && RoomLocationID.Equals(val.RoomLocationID);
			}
			return false;
		}

		public override int GetHashCode()
		{
			// The hash comes only from the base part, so objects that differ only in the fields of
			// this class share the same hash code.
			return base.GetHashCode();
		}

		public override bool IsValid()
		{
			// The location IDs are not checked here.
			return base.IsValid() && IsValidFrequency(Frequency) && IsValidSuccessStatus(SuccessStatus) && IsValidEnable(Enable) && IsValidMessage(Message) && IsValidGroupName(GroupName) && IsValidGroupID(GroupID) && IsValidGroupType(GroupType) && IsValidBoomeranged(Boomeranged);
		}

		/// <summary>
		/// Clone element has same property values as original element.
		/// </summary>
		public ICmd Clone()
		{
			return new CHornFilterCmd(this);
		}

		public Constants.EPayloadType PayloadType
		{
			get
			{
				return Constants.EPayloadType.HornFilterCmd;
			}
		}



		public override bool ToXml(ref XElement rootNode, string name = "", uint index = 0)
		{
			if(rootNode == null)
			{
				return false;
			}
			try
			{
				// The element is named HornFilterCmd, or the given name with _HornFilterCmd added,
				// for example Alarm_HornFilterCmd. The index argument is written as the
				// XmlArrayIndex attribute.
				XElement xElement = new XElement(string.IsNullOrEmpty(name) ? "HornFilterCmd" : name + "_HornFilterCmd");
				xElement.SetAttributeValue("XmlArrayIndex", index);
				// The base fields go onto the new element first, and if that fails, nothing is
				// added to rootNode.
				var result = base.ToXml(ref xElement);
				if(!result)
				{
					return result;
				}

				xElement.SetAttributeValue("Frequency", Frequency);
				xElement.SetAttributeValue("SuccessStatus", SuccessStatus);
				xElement.SetAttributeValue("Enable", Enable);
				xElement.SetAttributeValue("Message", Message);
				xElement.SetAttributeValue("GroupName", GroupName);
				xElement.SetAttributeValue("GroupID", GroupID);
				xElement.SetAttributeValue("GroupType", GroupType);
				xElement.SetAttributeValue("Boomeranged", Boomeranged);



				// Attributes that FromXml did not recognise are written back here, so a load
				// followed by a save keeps them.
				foreach(XAttribute unknownAttribute in _UnknownAttributes)
				{
					xElement.SetAttributeValue(unknownAttribute.Name, unknownAttribute.Value);
				}
				if(LocationID != null)
				{
					result = LocationID.ToXml(ref xElement, "LocationID");
					if(!result)
					{
						return result;
					}
				}
				if(RoomLocationID != null)
				{
					result = RoomLocationID.ToXml(ref xElement, "RoomLocationID");
					if(!result)
					{
						return result;
					}
				}

				foreach(XElement unknownNode in _UnknownNodes)
				{
					xElement.Add(unknownNode);
				}
				// The element is attached to rootNode only after every part has been written
				// successfully.
				rootNode.Add(xElement);
			}
			catch(System.ArgumentException)
			{
				// An ArgumentException raised while building the element is reported as false; any
				// other exception propagates to the caller.
				return false;
			}
			return true;
		}

		public override bool FromXml(XElement? rootNode, string name = "", bool isCopy = false, bool sendNotifications = true)
		{
			Constants.InitPropertyTypeMapping();
			if(rootNode == null)
			{
				return false;
			}


			var resultStatus = true;
			// Unknown attributes and nodes left over from an earlier load are dropped, so each
			// load starts fresh.
			_UnknownAttributes.Clear();
			_UnknownNodes.Clear();
			// When notifications are off, the property setters stay silent during the load, and a
			// single CHornFilterCmd notification is raised at the end instead.
			if(!sendNotifications)
			{
				_SendNotification = false;
			}
			foreach(var attr in rootNode.Attributes())
			{
				switch(attr.Name.LocalName)
				{

					case "Frequency":
						// Empty or blank attributes are skipped, which keeps the current value
						// (the default on a new object). Values are parsed with the en-US culture,
						// so a decimal point is expected. Text that does not parse makes Convert
						// throw, and that exception is not caught here.
						if((string.IsNullOrEmpty(attr.Value)) || (string.IsNullOrWhiteSpace(attr.Value)))
						{
							break;
						}
						// The value goes through the setter, so a loaded value is clamped and
						// validated like any other; for example, 30000 becomes 20000.
						Frequency = Convert.ToDecimal(attr.Value, new CultureInfo("en-US"));
						break;

					case "SuccessStatus":
						if((string.IsNullOrEmpty(attr.Value)) || (string.IsNullOrWhiteSpace(attr.Value)))
						{
							break;
						}
						SuccessStatus = Convert.ToBoolean(attr.Value, new CultureInfo("en-US"));
						break;

					case "Enable":
						if((string.IsNullOrEmpty(attr.Value)) || (string.IsNullOrWhiteSpace(attr.Value)))
						{
							break;
						}
						Enable = Convert.ToByte(attr.Value, new CultureInfo("en-US"));
						break;

					case "Message":
						if((string.IsNullOrEmpty(attr.Value)) || (string.IsNullOrWhiteSpace(attr.Value)))
						{
							break;
						}
						Message = Convert.ToString(attr.Value, new CultureInfo("en-US"));
						break;

					case "GroupName":
						if((string.IsNullOrEmpty(attr.Value)) || (string.IsNullOrWhiteSpace(attr.Value)))
						{
							break;
						}
						GroupName = Convert.ToString(attr.Value, new CultureInfo("en-US"));
						break;

					case "GroupID":
						if((string.IsNullOrEmpty(attr.Value)) || (string.IsNullOrWhiteSpace(attr.Value)))
						{
							break;
						}
						GroupID = Convert.ToUInt32(attr.Value, new CultureInfo("en-US"));
						break;

					case "GroupType":
						if((string.IsNullOrEmpty(attr.Value)) || (string.IsNullOrWhiteSpace(attr.Value)))
						{
							break;
						}
						GroupType = Convert.ToUInt32(attr.Value, new CultureInfo("en-US"));
						break;

					case "Boomeranged":
						if((string.IsNullOrEmpty(attr.Value)) || (string.IsNullOrWhiteSpace(attr.Value)))
						{
							break;
						}
						Boomeranged = Convert.ToBoolean(attr.Value, new CultureInfo("en-US"));
						break;
					case "XmlArrayIndex":
						if((string.IsNullOrEmpty(attr.Value)) || (string.IsNullOrWhiteSpace(attr.Value)))
						{
							break;
						}
						// The index is recognised here so that it is not added to the unknown
						// attributes, but the parsed value is not stored.
						Convert.ToUInt32(attr.Value, new CultureInfo("en-US"));
						break;
					default:
						_UnknownAttributes.Add(attr);
						break;
				}
			}
			foreach(XElement node in rootNode.Elements())

			{
				switch(node.Name.LocalName)
				{

					// Elements named _ and the two BaseObject forms are passed to the base type,
					// and a failure there stops the load.
					case "_":
					case "":
						resultStatus = base.FromXml(node, "", isCopy, sendNotifications);
						if(!resultStatus)
						{
							return resultStatus;
						}
						break;
					case "LocationID":
					case "LocationID_LocationID":
						// When loading a copy, the location IDs are left unchanged, so the copy
						// keeps this object's own locations.
						if(isCopy)
						{
							break;
						}
						resultStatus = LocationID.FromXml(node, "", isCopy, sendNotifications);
						if(!resultStatus)
						{
							return resultStatus;
						}
						break;
					case "RoomLocationID":
					case "RoomLocationID_LocationID":
						if(isCopy)
						{
							break;
						}
						resultStatus = RoomLocationID.FromXml(node, "", isCopy, sendNotifications);
						if(!resultStatus)
						{
							return resultStatus;
						}
						break;
					case "BaseObject":
					case "BaseObject_BaseObject":
						resultStatus = base.FromXml(node, "", isCopy, sendNotifications);
						if(!resultStatus)
						{
							return resultStatus;
						}
						break;
					default:
						// Unrecognised elements are kept whole so that ToXml can write them back.
						_UnknownNodes.Add(node);
						break;

				}
			}
			// This point is reached only when both loops finish without an early return.
			if(!sendNotifications)
			{
				_SendNotification = true;
				OnPropertyChanged("CHornFilterCmd");
			}

			return resultStatus;
		}

		/// <summary>
		/// Works in thousandths: the value times 1000, rounded to a whole number, must lie between
		/// 20000 and 20000000 and be a multiple of 10, which gives a step of 0.01. For example,
		/// 20.01 gives 20010 and passes, while 20.005 gives 20005 and fails.
		/// </summary>
		protected static bool IsValidFrequency(decimal frequency)
		{
			var isValid = true;
			if((Convert.ToInt64(frequency * (1000m))) < (Convert.ToInt64(20000.000m)) || (Convert.ToInt64(frequency * (1000m))) > (Convert.ToInt64(20000000.000m)))
			{
				isValid = false;
			}
			else if((Convert.ToInt64(frequency * (1000m)) % Convert.ToInt64(10.000m) != 0) && (frequency != 20000.000m))

			{
				isValid = false;
			}
			return isValid;
		}


		/// <summary>
		/// Returns true for both values, so every bool is accepted.
		/// </summary>
		protected static bool IsValidSuccessStatus(bool successstatus)
		{
			var isValid = true;
			if(successstatus == false)
			{
				if(successstatus == true)
				{
					isValid = false;
				}
			}
			return isValid;
		}


		/// <summary>
		/// Accepts only the values 0, 1 and 2.
		/// </summary>
		protected static bool IsValidEnable(byte enable)
		{
			var isValid = true;
			if((enable < 0) || (enable > 2))
			{
				isValid = false;
			}
			else if((enable % 1 != 0) && (enable != 2))

			{
				isValid = false;
			}
			return isValid;
		}


		/// <summary>
		/// Accepts any string that is not null and has at most 256 characters.
		/// </summary>
		protected static bool IsValidMessage(string message)
		{
			var isValid = true;
			if(message is null)
			{
				isValid = false;
			}
			else if((message.Length < 0) || (message.Length > 256))

			{
				isValid = false;
			}
			return isValid;
		}


		protected static bool IsValidGroupName(string groupname)
		{
			var isValid = true;
			if(groupname is null)
			{
				isValid = false;
			}
			else if((groupname.Length < 0) || (groupname.Length > 256))

			{
				isValid = false;
			}
			return isValid;
		}


		/// <summary>
		/// Every uint value passes this check.
		/// </summary>
		protected static bool IsValidGroupID(uint groupid)
		{
			var isValid = true;
			if((groupid < 0u) || (groupid > uint.MaxValue))
			{
				isValid = false;
			}
			else if((groupid % 1 != 0) && (groupid != uint.MaxValue))

			{
				isValid = false;
			}
			return isValid;
		}


		protected static bool IsValidGroupType(uint grouptype)
		{
			var isValid = true;
			if((grouptype < 0u) || (grouptype > uint.MaxValue))
			{
				isValid = false;
			}
			else if((grouptype % 1 != 0) && (grouptype != uint.MaxValue))

			{
				isValid = false;
			}
			return isValid;
		}


		/// <summary>
		/// Like the SuccessStatus check, this accepts both values.
		/// </summary>
		protected static bool IsValidBoomeranged(bool boomeranged)
		{
			var isValid = true;
			if(boomeranged == false)
			{
				if(boomeranged == true)
				{
					isValid = false;
				}
			}
			return isValid;
		}
		public bool LocationIDEquals(CLocationID other)
		{
			return LocationID.Equals(other);
		}

		public bool RoomLocationIDEquals(CLocationID other)
		{
			return RoomLocationID.Equals(other);
		}
	}
}
