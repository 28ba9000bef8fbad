/*
 * Holds a pass filter command as observable properties and converts it to and from an XML element.
 * The properties are a frequency, a filter type, an enable state, a group name, ID and type, a
 * status, a message, a boomerang flag and two nested CLocationID objects. Scalar setters ignore
 * unchanged values, clamp numeric input, store the value only if the matching static IsValid…
 * helper accepts it, and raise PropertyChanged either way. The two location objects exist from
 * construction and are reset, copied, compared and serialized by delegating to their own methods,
 * and they are written as child elements. FromXml can suspend notifications during a bulk load and
 * switches them back on before each of its returns.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Xml.Linq;
using ICSharpCode.SharpZipLib.Zip.Compression;

namespace WeldeNor
{
	public class CPassFilterCmd : CBaseObject, ICmd, IGroupCmd, INotifyPropertyChanged
	{
		#region Variables

		/// <summary>
		/// Kept between 20 and 20000 by the setter's clamp, and stored only in steps of 0.01 (see
		/// IsValidFrequency).
		/// </summary>
		private decimal _Frequency; 
		private uint _Type; 
		private bool _SuccessStatus; 
		/// <summary>
		/// Clamped by the setter to 0..2.
		/// </summary>
		private byte _Enable; 
		private string _Message; 
		private string _GroupName; 
		private uint _GroupID; 
		private uint _GroupType; 
		private bool _Boomeranged; 
		/// <summary>
		/// Both location objects are created by field initializers, which run before any
		/// constructor body, so SetDefaultValues can reach them when the constructor calls it.
		/// </summary>
		private CLocationID _LocationID = new CLocationID();
		private CLocationID _RoomLocationID = new CLocationID();

		#endregion
		/// <summary>
		/// The string fields start out null. These setter calls move them to "" because the
		/// validators reject null but accept the empty string.
		/// </summary>
		public CPassFilterCmd() : base()
		{
			// Initialize strings to empty string as default
			Message = String.Empty;
			GroupName = String.Empty;
			// Set default property values as per UIStandards
			SetDefaultValues();
		}

		/// <summary>
		/// Starts from the defaults, then copies the source through SetValues, nested locations
		/// included. A null source leaves the defaults in place.
		/// </summary>
		public CPassFilterCmd(CPassFilterCmd passfiltercmd) : this() //Copy Constructor
		{
			SetValues(passfiltercmd);
		}

		/// <summary>
		/// Builds the defaults first, then overlays the attributes and child elements that FromXml
		/// reads from rootNode.
		/// </summary>
		public CPassFilterCmd(ref XElement rootNode, string name = "") : this()
		{
			FromXml(rootNode, name);
		}

		[MacroEnabled(EMacroControlType.Spin)]
		[DisplayName("Frequency")]
		public virtual decimal Frequency
		{
			get { return _Frequency; }
			set
			{
				if (value == _Frequency)
					return;

				decimal newValue = value;
		       			// Out-of-range input is clamped first, so 25000 becomes 20000 and 5
		       			// becomes 20. Finer steps are then checked by IsValidFrequency.
		       			if (newValue > 20000.000M)
			        		newValue = 20000.000M;
			       		if (newValue < 20.000M)
			        		newValue = 20.000M;
				// A value with more precision than 0.01, such as 440.005, passes the clamp but
				// fails this check, so the previous frequency is kept while PropertyChanged still
				// fires.
				if (IsValidFrequency(newValue))
				{
					_Frequency = newValue; // Actual Assignment
				}
				OnPropertyChanged(nameof(Frequency));
			}
		}

		public virtual uint Type
		{
			get { return _Type; }
			set
			{
				if (value == _Type)
					return;

				uint newValue = value;
		       			// Clamped to at most 655350, so an input of 700000 is stored as 655350.
		       			if (newValue > (uint)655350)
			        		newValue = (uint)655350;
			       		if (newValue < (uint)0)
			        		newValue = (uint)0;
				if (IsValidType(newValue))
				{
					_Type = newValue; // Actual Assignment
				}
				OnPropertyChanged(nameof(Type));
			}
		}

		public virtual bool SuccessStatus
		{
			get { return _SuccessStatus; }
			set
			{
				if (value == _SuccessStatus)
					return;

				bool newValue = value;
				if (IsValidSuccessStatus(newValue))
				{
					_SuccessStatus = newValue; // Actual Assignment
				}
				OnPropertyChanged(nameof(SuccessStatus));
			}
		}

		[MacroEnabled(EMacroControlType.Combo)]
		[DisplayName("Enable")]
		[DisplayType(typeof(EBoolean))]
		public virtual byte Enable
		{
			get { return _Enable; }
			set
			{
				if (value == _Enable)
					return;

				byte newValue = value;
		       			// Values above 2 become 2, so Enable holds 0, 1 or 2.
		       			if (newValue > (byte)2)
			        		newValue = (byte)2;
			       		if (newValue < (byte)0)
			        		newValue = (byte)0;
				if (IsValidEnable(newValue))
				{
					_Enable = newValue; // Actual Assignment
				}
				OnPropertyChanged(nameof(Enable));
			}
		}

		public virtual string Message
		{
			get { return _Message; }
			set
			{
				if (value == _Message)
					return;

				string newValue = value;
				if (IsValidMessage(newValue))
				{
					_Message = newValue; // Actual Assignment
				}
				OnPropertyChanged(nameof(Message));
			}
		}

		public virtual string GroupName
		{
			get { return _GroupName; }
			set
			{
				if (value == _GroupName)
					return;

				string newValue = value;
				if (IsValidGroupName(newValue))
				{
					_GroupName = newValue; // Actual Assignment
				}
				OnPropertyChanged(nameof(GroupName));
			}
		}

		public virtual uint GroupID
		{
			get { return _GroupID; }
			set
			{
				if (value == _GroupID)
					return;

				uint newValue = value;
		       			if (newValue > 4294967295)
			        		newValue = 4294967295;
			       		if (newValue < (uint)0)
			        		newValue = (uint)0;
				if (IsValidGroupID(newValue))
				{
					_GroupID = newValue; // Actual Assignment
				}
				OnPropertyChanged(nameof(GroupID));
			}
		}

		public virtual uint GroupType
		{
			get { return _GroupType; }
			set
			{
				if (value == _GroupType)
					return;

				uint newValue = value;
		       			if (newValue > 4294967295)
			        		newValue = 4294967295;
			       		if (newValue < (uint)0)
			        		newValue = (uint)0;
				if (IsValidGroupType(newValue))
				{
					_GroupType = newValue; // Actual Assignment
				}
				OnPropertyChanged(nameof(GroupType));
			}
		}

		public virtual bool Boomeranged
		{
			get { return _Boomeranged; }
			set
			{
				if (value == _Boomeranged)
					return;

				bool newValue = value;
				if (IsValidBoomeranged(newValue))
				{
					_Boomeranged = newValue; // Actual Assignment
				}
				OnPropertyChanged(nameof(Boomeranged));
			}
		}

		/// <summary>
		/// Unlike the scalar properties, this setter replaces the reference without an equality
		/// check or validation and always raises PropertyChanged.
		/// </summary>
		public CLocationID LocationID
		{
			get { return _LocationID; }
			set
			{
				_LocationID = value;
				OnPropertyChanged(nameof(LocationID));
			}
		}

		public CLocationID RoomLocationID
		{
			get { return _RoomLocationID; }
			set
			{
				_RoomLocationID = value;
				OnPropertyChanged(nameof(RoomLocationID));
			}
		}


		/// <summary>
		/// The nested locations are reset in place through their own SetDefaultValues rather than
		/// replaced, so anyone holding the current objects sees the reset.
		/// </summary>
		public override void SetDefaultValues()
		{
			base.SetDefaultValues();
			// Default values from UIStandards
			Frequency = 1000.000M;
			Type = (uint)0;
			SuccessStatus = false;
			Enable = (byte)0;
			Message = "";
			GroupName = "";
			GroupID = (uint)0;
			GroupType = (uint)0;
			Boomeranged = false;
			LocationID.SetDefaultValues();
			RoomLocationID.SetDefaultValues();
		}

		/// <summary>
		/// Ignores null or any other type. Base state is copied first, then the scalars through
		/// their setters. The nested locations are copied into this object's own CLocationID
		/// instances with SetValues, so the source's objects are not shared.
		/// </summary>
		public override void SetValues(CBaseObject obj)
		{
			if(obj == null) return ;
			if(!(obj is CPassFilterCmd)) return ;
			CPassFilterCmd other = (CPassFilterCmd)obj;
			base.SetValues(other);
			Frequency = other.Frequency;
			Type = other.Type;
			SuccessStatus = other.SuccessStatus;
			Enable = other.Enable;
			Message = other.Message;
			GroupName = other.GroupName;
			GroupID = other.GroupID;
			GroupType = other.GroupType;
			Boomeranged = other.Boomeranged;
			LocationID.SetValues(other.LocationID);
			RoomLocationID.SetValues(other.RoomLocationID);
		}

		/// <summary>
		/// Matches only another CPassFilterCmd, including a subclass, whose base state, every
		/// scalar and both nested locations are equal.
		/// </summary>
		public override bool Equals(object other)
		{
			var obj = other as CPassFilterCmd;
			if (obj == null)
				return false;
			return (base.Equals(other) &&
			 Frequency == obj.Frequency &&
			 Type == obj.Type &&
			 SuccessStatus == obj.SuccessStatus &&
			 Enable == obj.Enable &&
			 Message == obj.Message &&
			 GroupName == obj.GroupName &&
			 GroupID == obj.GroupID &&
			 GroupType == obj.GroupType &&
			 Boomeranged == obj.Boomeranged &&
			 LocationID.Equals(obj.LocationID) &&
			 RoomLocationID.Equals(obj.RoomLocationID));
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		/// <summary>
		/// Combines base.IsValid with the validator of each scalar property.
		/// </summary>
		public override bool IsValid()
		{
			return (base.IsValid() &&
			IsValidFrequency(Frequency) &&
			IsValidType(Type) &&
			IsValidSuccessStatus(SuccessStatus) &&
			IsValidEnable(Enable) &&
			IsValidMessage(Message) &&
			IsValidGroupName(GroupName) &&
			IsValidGroupID(GroupID) &&
			IsValidGroupType(GroupType) &&
			IsValidBoomeranged(Boomeranged));
		}

		/// <summary>
		/// Returns a separate instance whose nested locations are filled by value through the copy
		/// constructor.
		/// </summary>
		public ICmd Clone()
		{
			return new CPassFilterCmd(this);
		}

		#region ICmd Interface

	    /// <summary>
	    /// Fixed payload type tag for this command kind.
	    /// </summary>
	    public Constants.EPayloadType PayloadType => Constants.EPayloadType.PassFilterCmd;

	    public override bool ToXml(ref XElement rootNode, string name = "", uint index = 0)
		{
			if (rootNode == null)
				return false;
			try
			{
				// The element is named after the type, or name + "_PassFilterCmd" when a name is
				// given.
				XElement node = new XElement(string.IsNullOrEmpty(name) ? "PassFilterCmd" : name + "_PassFilterCmd");
				node.SetAttributeValue("XmlArrayIndex", index);
				if (!base.ToXml(ref node))
					return false;
				// Decimal values are written with XmlConvert, so 1000 comes out as "1000.000" with
				// a '.' separator, which the en-US parse in FromXml reads back.
				node.SetAttributeValue("Frequency", Frequency);
				node.SetAttributeValue("Type", Type);
				node.SetAttributeValue("SuccessStatus", SuccessStatus);
				node.SetAttributeValue("Enable", Enable);
				node.SetAttributeValue("Message", Message);
				node.SetAttributeValue("GroupName", GroupName);
				node.SetAttributeValue("GroupID", GroupID);
				node.SetAttributeValue("GroupType", GroupType);
				node.SetAttributeValue("Boomeranged", Boomeranged);
				foreach (var attribute in _UnknownAttributes)
				{
					node.SetAttributeValue(attribute.Name, attribute.Value);
				}
				// Each location is written as a child element under the name LocationID or
				// RoomLocationID, and a null location is left out. FromXml accepts both the plain
				// name and the name with the _LocationID suffix.
				if (LocationID != null)
				{
					if (!LocationID.ToXml(ref node, "LocationID"))
						return false;
				}
				if (RoomLocationID != null)
				{
					if (!RoomLocationID.ToXml(ref node, "RoomLocationID"))
						return false;
				}
				// Unknown child elements are appended after the location children.
				foreach (var _node in _UnknownNodes)
				{
					node.Add(_node);
				}
				// The node is attached only after every part, including both locations, has been
				// written successfully.
				rootNode.Add(node);
			}
			catch (ArgumentException)
			{
				// An ArgumentException raised while the node is being built becomes a false
				// result, and rootNode is left untouched.
				return false;
			}

			return true;
		}


	    public override bool FromXml(XElement rootNode, string name = "", bool isCopy = false, bool sendNotifications = true)
		{
			// Runs before the null check, so the mapping is initialised even when rootNode is
			// null.
			Constants.InitPropertyTypeMapping();
			if (rootNode == null)
				return false;
			bool success = true;
			// The unknown lists are cleared so that reading into a reused object does not add to
			// leftovers from an earlier element.
			_UnknownAttributes.Clear();
			_UnknownNodes.Clear();
			// Temporarily turn off notifications ...
			if (!sendNotifications)
				_SendNotification = false;
			foreach (var xAttribute in rootNode.Attributes())
			{
				XAttribute attribute = xAttribute;
				switch (attribute.Name.LocalName)
				{
					case "Frequency":
				       			// Empty or whitespace values are skipped, and the property keeps
				       			// its current value.
				       			if (string.IsNullOrEmpty(attribute.Value) || string.IsNullOrWhiteSpace(attribute.Value))
				        				break;
						// Parsed with en-US rules, so "1000.5" reads as 1000.5 whatever the
						// machine's culture. The setter then clamps and validates the result.
						Frequency = Convert.ToDecimal(attribute.Value, new CultureInfo("en-US"));
						break;
					case "Type":
				       			if (string.IsNullOrEmpty(attribute.Value) || string.IsNullOrWhiteSpace(attribute.Value))
				        				break;
						Type = Convert.ToUInt32(attribute.Value, new CultureInfo("en-US"));
						break;
					case "SuccessStatus":
				       			if (string.IsNullOrEmpty(attribute.Value) || string.IsNullOrWhiteSpace(attribute.Value))
				        				break;
						SuccessStatus = Convert.ToBoolean(attribute.Value, new CultureInfo("en-US"));
						break;
					case "Enable":
				       			if (string.IsNullOrEmpty(attribute.Value) || string.IsNullOrWhiteSpace(attribute.Value))
				        				break;
						// Convert.ToByte throws OverflowException above 255. The setter clamps
						// values from 3 to 255 down to 2.
						Enable = Convert.ToByte(attribute.Value, new CultureInfo("en-US"));
						break;
					case "Message":
				       			if (string.IsNullOrEmpty(attribute.Value) || string.IsNullOrWhiteSpace(attribute.Value))
				        				break;
						Message = Convert.ToString(attribute.Value, new CultureInfo("en-US"));
						break;
					case "GroupName":
				       			if (string.IsNullOrEmpty(attribute.Value) || string.IsNullOrWhiteSpace(attribute.Value))
				        				break;
						GroupName = Convert.ToString(attribute.Value, new CultureInfo("en-US"));
						break;
					case "GroupID":
				       			if (string.IsNullOrEmpty(attribute.Value) || string.IsNullOrWhiteSpace(attribute.Value))
				        				break;
						GroupID = Convert.ToUInt32(attribute.Value, new CultureInfo("en-US"));
						break;
					case "GroupType":
				       			if (string.IsNullOrEmpty(attribute.Value) || string.IsNullOrWhiteSpace(attribute.Value))
				        				break;
						GroupType = Convert.ToUInt32(attribute.Value, new CultureInfo("en-US"));
						break;
					case "Boomeranged":
				       			if (string.IsNullOrEmpty(attribute.Value) || string.IsNullOrWhiteSpace(attribute.Value))
				        				break;
						Boomeranged = Convert.ToBoolean(attribute.Value, new CultureInfo("en-US"));
						break;
					// Matched so that the array index written by ToXml is not collected as an
					// unknown attribute.
					case "XmlArrayIndex":
				       			if (string.IsNullOrEmpty(attribute.Value) || string.IsNullOrWhiteSpace(attribute.Value))
				        				break;
						var index = Convert.ToUInt32(attribute.Value, new CultureInfo("en-US"));
						break;
					default:
						// Kept so that ToXml can write this attribute back.
						_UnknownAttributes.Add(attribute);
						break;
				}
			}
			foreach (var childNode in rootNode.Nodes())
			{
				// Text, comments and other nodes that are not elements are skipped.
				XElement node = childNode as XElement;
				if (node == null)
					continue;
				switch (node.Name.LocalName)
				{
					case "_":
					case "":
						// On failure, notifications are turned back on before returning false, so
						// a silent load that stops early does not leave the object muted.
						if (!base.FromXml(node, isCopy: isCopy, sendNotifications: sendNotifications))
						{
							if (!sendNotifications)
								_SendNotification = true;
							return false;
						}
						break;
					case "LocationID":
					case "LocationID_LocationID":
						// With isCopy set, nested location elements are ignored and the current
						// location keeps its values.
						if (isCopy)
							break;
						// Read into the existing object, so references to LocationID remain the
						// same.
						if (!LocationID.FromXml(node, isCopy: isCopy, sendNotifications: sendNotifications))
						{
							if (!sendNotifications)
								_SendNotification = true;
							return false;
						}
						break;
					case "RoomLocationID":
					case "RoomLocationID_LocationID":
						if (isCopy)
							break;
						if (!RoomLocationID.FromXml(node, isCopy: isCopy, sendNotifications: sendNotifications))
						{
							if (!sendNotifications)
								_SendNotification = true;
							return false;
						}
						break;
					case "BaseObject":
					case "BaseObject_BaseObject":
						if (!base.FromXml(node, isCopy: isCopy, sendNotifications: sendNotifications))
						{
							if (!sendNotifications)
								_SendNotification = true;
							return false;
						}
						break;
					default:
						// Kept so that ToXml can append this element again.
						_UnknownNodes.Add(node);
						break;
				}
			}

			// After a silent load, one change named after the class is raised in place of the
			// events for each property.
			if (!sendNotifications)
			{
				_SendNotification = true;
				OnPropertyChanged(nameof(CPassFilterCmd));
			}

			return success;
		}

		#region Property Validation Functions

		protected static bool IsValidFrequency(decimal frequency)
		{
			bool result = true;
			// The value is scaled to thousandths and rounded to a whole number. The range
			// 20..20000 maps to 20000..20000000, and that number must be a multiple of 10, which
			// means the frequency must be a multiple of 0.01. For 1000.01 the product is 1000010,
			// which passes; for 1000.005 it is 1000005, which leaves remainder 5 and is rejected.
			// Digits below a thousandth are rounded away first, so 440.0004 becomes 440000 and
			// passes.
			if (Convert.ToInt64(frequency * 1000) < Convert.ToInt64(20000.000M) || Convert.ToInt64(frequency * 1000) > Convert.ToInt64(20000000.000M))
				result = false;
			else if (Convert.ToInt64(frequency * 1000) % Convert.ToInt64(10.000M) != 0 && frequency != 20000.000M)
				result = false;
			return result;
		}

		protected static bool IsValidType(uint type)
		{
			bool result = true;
			// Accepts 0 to 655350.
			if (type < (uint)0 || type > (uint)655350)
				result = false;
			else if(type % (uint)1 != (uint)0 && type != (uint)655350)
				result = false;
			return result;
		}

		protected static bool IsValidSuccessStatus(bool successstatus)
		{
			bool result = true;
			if (!successstatus && successstatus)
				result = false;
			return result;
		}

		protected static bool IsValidEnable(byte enable)
		{
			bool result = true;
			// Accepts 0, 1 and 2.
			if (enable < (byte)0 || enable > (byte)2)
				result = false;
			else if(enable % (byte)1 != (byte)0 && enable != (byte)2)
				result = false;
			return result;
		}

		protected static bool IsValidMessage(string message)
		{
			bool result = true;
			// Accepts any string that is not null and has at most 256 characters, including the
			// empty string.
			if (message == null || message.Length < 0 || message.Length > 256)
				result = false;
			return result;
		}

		protected static bool IsValidGroupName(string groupname)
		{
			bool result = true;
			// Same rule as Message: a string that is not null with at most 256 characters.
			if (groupname == null || groupname.Length < 0 || groupname.Length > 256)
				result = false;
			return result;
		}

		protected static bool IsValidGroupID(uint groupid)
		{
			bool result = true;
			if (groupid < (uint)0 || groupid > 4294967295)
				result = false;
			else if(groupid % (uint)1 != (uint)0 && groupid != 4294967295)
				result = false;
			return result;
		}

		protected static bool IsValidGroupType(uint grouptype)
		{
			bool result = true;
			if (grouptype < (uint)0 || grouptype > 4294967295)
				result = false;
			else if(grouptype % (uint)1 != (uint)0 && grouptype != 4294967295)
				result = false;
			return result;
		}

		protected static bool IsValidBoomeranged(bool boomeranged)
		{
			bool result = true;
			if (!boomeranged && boomeranged)
				result = false;
			return result;
		}
		#endregion
		/// <summary>
		/// Compares only the nested LocationID with other through CLocationID.Equals and ignores
		/// every other property.
		/// </summary>
		public bool LocationIDEquals(CLocationID other)
		{
			return LocationID.Equals(other);
		}

		/// <summary>
		/// Compares only the nested RoomLocationID with other through CLocationID.Equals and
		/// ignores every other property.
		/// </summary>
		public bool RoomLocationIDEquals(CLocationID other)
		{
			return RoomLocationID.Equals(other);
		}

		#endregion
	}
}
