/* GENERATED CODE */

using System;
using System.ComponentModel;
using System.Globalization;
using System.Xml.Linq;

namespace WeldeNor
{
	/// <summary>
	/// Command holding the settings and outcome of a communication test, with change notifications,
	/// copying, equality, validation and XML round-tripping built on CBaseObject. Every property
	/// setter follows one pattern: an unchanged value returns with no notification, numeric values
	/// are clamped, the result is stored only if its IsValid check passes, and the notification
	/// fires even when the value is rejected.
	/// </summary>
	public class CCommunicationTestCmd : CBaseObject, ICmd, INotifyPropertyChanged
	{
		private string _Name;
		private UInt16 _Port;
		private string _FQDN;
		private UInt32 _Type;
		private bool _SuccessStatus;
		private string _Message;
		private UInt16 _PropertyIndex;
		private byte _Hops;
		private byte _NetworkPort;
		private byte _MaxSeconds;
		private bool _Boomeranged;
		/// <summary>
		/// The string fields are set to empty first so they are never null, then SetDefaultValues
		/// assigns the numeric defaults through the clamping setters.
		/// </summary>
		public CCommunicationTestCmd()
		{
			Name = String.Empty;
			FQDN = String.Empty;
			Message = String.Empty;

			SetDefaultValues();
		}

		/// <summary>
		/// Starts from defaults via this() and then copies every property through the setters, so
		/// the copied values are clamped and validated again.
		/// </summary>
		public CCommunicationTestCmd(CCommunicationTestCmd communicationtestcmd)
			: this()
		{
			SetValues(communicationtestcmd);

		}
		/// <summary>
		/// Parses on top of the defaults, so attributes that are absent or blank in the element
		/// keep their default values.
		/// </summary>
		public CCommunicationTestCmd(ref XElement rootNode, string name = "") : this()
		{
			bool valid;
			valid = FromXml(rootNode, name);
		}
 
		public virtual string Name {
			get{ return _Name; }
			// A name that fails IsValidName (null or longer than 64 characters) leaves the stored
			// name unchanged, yet the Name notification is still raised.
			set
			{
				if (value == _Name) 
					return;
				String tempvalue = value;
				if (IsValidName(tempvalue))
				{
					_Name = tempvalue;
				}
				OnPropertyChanged("Name");
			}

		}

		public virtual UInt16 Port {
			get{ return _Port; }
			// No UInt16 value is clamped or rejected here, so every new value is stored.
			set
			{
				if (value == _Port) 
					return;
				UInt16 tempvalue = value;
				if (tempvalue < (UInt16) 0 || tempvalue > (UInt16) 65535)
					tempvalue = (UInt16) 65535;
				if (tempvalue < (UInt16) 0)
					tempvalue = (UInt16) 0;
				if (IsValidPort(tempvalue))
				{
					_Port = tempvalue;
				}
				OnPropertyChanged("Port");
			}

		}

		public virtual string FQDN {
			get{ return _FQDN; }
			// An FQDN that is null or longer than 80 characters is rejected and the old value is
			// kept.
			set
			{
				if (value == _FQDN) 
					return;
				String tempvalue = value;
				if (IsValidFQDN(tempvalue))
				{
					_FQDN = tempvalue;
				}
				OnPropertyChanged("FQDN");
			}

		}

		public virtual UInt32 Type {
			get{ return _Type; }
			set
			{
				if (value == _Type) 
					return;
				UInt32 tempvalue = value;
				// Values above 655350 are clamped to it, so 700000 becomes 655350, which then
				// passes IsValidType.
				if (tempvalue < (UInt32) 0 || tempvalue > (UInt32) 655350)
					tempvalue = (UInt32) 655350;
				if (tempvalue < (UInt32) 0)
					tempvalue = (UInt32) 0;
				if (IsValidType(tempvalue))
				{
					_Type = tempvalue;
				}
				OnPropertyChanged("Type");
			}

		}

		public virtual bool SuccessStatus {
			get{ return _SuccessStatus; }
			set
			{
				if (value == _SuccessStatus) 
					return;
				Boolean tempvalue = value;
				if (IsValidSuccessStatus(tempvalue))
				{
					_SuccessStatus = tempvalue;
				}
				OnPropertyChanged("SuccessStatus");
			}

		}

		public virtual string Message {
			get{ return _Message; }
			// A message that is null or longer than 256 characters is rejected and the old text is
			// kept.
			set
			{
				if (value == _Message) 
					return;
				String tempvalue = value;
				if (IsValidMessage(tempvalue))
				{
					_Message = tempvalue;
				}
				OnPropertyChanged("Message");
			}

		}

		public virtual UInt16 PropertyIndex {
			get{ return _PropertyIndex; }
			set
			{
				if (value == _PropertyIndex) 
					return;
				UInt16 tempvalue = value;
				if (tempvalue < (UInt16) 0 || tempvalue > (UInt16) 65535)
					tempvalue = (UInt16) 65535;
				if (tempvalue < (UInt16) 0)
					tempvalue = (UInt16) 0;
				if (IsValidPropertyIndex(tempvalue))
				{
					_PropertyIndex = tempvalue;
				}
				OnPropertyChanged("PropertyIndex");
			}

		}

		public virtual byte Hops {
			get{ return _Hops; }
			set
			{
				if (value == _Hops) 
					return;
				byte tempvalue = value;
				// Clamped into 1..30 before validation, so 0 becomes 1 and 45 becomes 30, and the
				// clamped value passes IsValidHops.
				if (tempvalue > (byte) 30)
					tempvalue = (byte) 30;
				if (tempvalue < (byte) 1)
					tempvalue = (byte) 1;
				if (IsValidHops(tempvalue))
				{
					_Hops = tempvalue;
				}
				OnPropertyChanged("Hops");
			}

		}

		public virtual byte NetworkPort {
			get{ return _NetworkPort; }
			set
			{
				if (value == _NetworkPort) 
					return;
				byte tempvalue = value;
				// Only 0 and 1 are allowed, so any larger value, such as 5, becomes 1.
				if (tempvalue > (byte) 1)
					tempvalue = (byte) 1;
				if (tempvalue < (byte) 0)
					tempvalue = (byte) 0;
				if (IsValidNetworkPort(tempvalue))
				{
					_NetworkPort = tempvalue;
				}
				OnPropertyChanged("NetworkPort");
			}

		}

		public virtual byte MaxSeconds {
			get{ return _MaxSeconds; }
			set
			{
				if (value == _MaxSeconds) 
					return;
				byte tempvalue = value;
				// Clamped into 1..90, so 0 becomes 1 and 120 becomes 90.
				if (tempvalue > (byte) 90)
					tempvalue = (byte) 90;
				if (tempvalue < (byte) 1)
					tempvalue = (byte) 1;
				if (IsValidMaxSeconds(tempvalue))
				{
					_MaxSeconds = tempvalue;
				}
				OnPropertyChanged("MaxSeconds");
			}

		}

		public virtual bool Boomeranged {
			get{ return _Boomeranged; }
			set
			{
				if (value == _Boomeranged) 
					return;
				Boolean tempvalue = value;
				if (IsValidBoomeranged(tempvalue))
				{
					_Boomeranged = tempvalue;
				}
				OnPropertyChanged("Boomeranged");
			}

		}
		/// <summary>
		/// Resets the base first, then every property through its setter, so an unchanged value
		/// raises no notification while a changed one does. Hops and MaxSeconds default to 10,
		/// inside their 1..30 and 1..90 ranges.
		/// </summary>
		public override void SetDefaultValues()
		{
			base.SetDefaultValues();

			Name = "";
			Port = 0;
			FQDN = "";
			Type = 0;
			SuccessStatus = false;
			Message = "";
			PropertyIndex = 0;
			Hops = 10;
			NetworkPort = 0;
			MaxSeconds = 10;
			Boomeranged = false;
		}

		/// <summary>
		/// Silently ignores null or an object of another type. Otherwise it copies the base state
		/// first, then each property through its setter.
		/// </summary>
		public override void SetValues(CBaseObject obj)
		{
			if (obj == null)
				return;
			if (!(obj is CCommunicationTestCmd))
				return;
			
			CCommunicationTestCmd communicationtestcmd = (CCommunicationTestCmd) obj;
			base.SetValues(communicationtestcmd);

			Name = communicationtestcmd.Name;
			Port = communicationtestcmd.Port;
			FQDN = communicationtestcmd.FQDN;
			Type = communicationtestcmd.Type;
			SuccessStatus = communicationtestcmd.SuccessStatus;
			Message = communicationtestcmd.Message;
			PropertyIndex = communicationtestcmd.PropertyIndex;
			Hops = communicationtestcmd.Hops;
			NetworkPort = communicationtestcmd.NetworkPort;
			MaxSeconds = communicationtestcmd.MaxSeconds;
			Boomeranged = communicationtestcmd.Boomeranged;
		}

		/// <summary>
		/// Equal only to another CCommunicationTestCmd whose base state and all eleven properties
		/// match, with strings compared by value.
		/// </summary>
		public override bool Equals(object other)
		{
			CCommunicationTestCmd item = other as CCommunicationTestCmd;
			if (item == null)
				return false;

			if (!base.Equals(other)) return false;
			if(Name != item.Name) return false;
			if(Port != item.Port) return false;
			if(FQDN != item.FQDN) return false;
			if(Type != item.Type) return false;
			if(SuccessStatus != item.SuccessStatus) return false;
			if(Message != item.Message) return false;
			if(PropertyIndex != item.PropertyIndex) return false;
			if(Hops != item.Hops) return false;
			if(NetworkPort != item.NetworkPort) return false;
			if(MaxSeconds != item.MaxSeconds) return false;
			if(Boomeranged != item.Boomeranged) return false;

			return true;
		}

		/// <summary>
		/// Uses the base hash alone, so the result does not depend on this class's properties.
		/// </summary>
		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		/// <summary>
		/// Falls back to the base text when Name is null or empty.
		/// </summary>
		public override String ToString()
		{
			String name = Name;
			if (String.IsNullOrEmpty(name))
			 name = base.ToString();
			return name;
		}

		/// <summary>
		/// Checks the base first, then every property against its IsValid rule, and stops at the
		/// first failure.
		/// </summary>
		public override bool IsValid()
		{
			return base.IsValid() &&
				IsValidName(Name) &&
				IsValidPort(Port) &&
				IsValidFQDN(FQDN) &&
				IsValidType(Type) &&
				IsValidSuccessStatus(SuccessStatus) &&
				IsValidMessage(Message) &&
				IsValidPropertyIndex(PropertyIndex) &&
				IsValidHops(Hops) &&
				IsValidNetworkPort(NetworkPort) &&
				IsValidMaxSeconds(MaxSeconds) &&
				IsValidBoomeranged(Boomeranged);
		}

		public ICmd Clone()
		{
			return new CCommunicationTestCmd(this);
		}

		/// <summary>
		/// A fixed payload type that marks this command kind, whatever the instance state.
		/// </summary>
		public Constants.EPayloadType PayloadType { get{ return Constants.EPayloadType.CommunicationTestCmd; } } 

		/// <summary>
		/// Writes one child element to rootNode that carries every property as an attribute. It
		/// returns false when rootNode is null or base.ToXml fails.
		/// </summary>
		public override bool ToXml(ref XElement rootNode, string name = "", UInt32 index = 0)
		{
			if (rootNode == null)
				return false;
			
			try 
			{
				// The element is named CommunicationTestCmd, or gets a prefix when a name is
				// given, so the name Probe gives Probe_CommunicationTestCmd.
				XElement node = new XElement(String.IsNullOrEmpty(name) ? "CommunicationTestCmd" : name+"_CommunicationTestCmd");
				node.SetAttributeValue("XmlArrayIndex", index);
				bool valid = base.ToXml(ref node);
				if (!valid) 
					return valid;
				node.SetAttributeValue("Name", Name);
				node.SetAttributeValue("Port", Port);
				node.SetAttributeValue("FQDN", FQDN);
				node.SetAttributeValue("Type", Type);
				node.SetAttributeValue("SuccessStatus", SuccessStatus);
				node.SetAttributeValue("Message", Message);
				node.SetAttributeValue("PropertyIndex", PropertyIndex);
				node.SetAttributeValue("Hops", Hops);
				node.SetAttributeValue("NetworkPort", NetworkPort);
				node.SetAttributeValue("MaxSeconds", MaxSeconds);
				node.SetAttributeValue("Boomeranged", Boomeranged);

				// Attributes and child elements that FromXml did not recognise are written back,
				// so unknown data survives a read-write round trip.
				foreach (XAttribute unknownAttribute in _UnknownAttributes)
					node.SetAttributeValue(unknownAttribute.Name, unknownAttribute.Value);
				foreach (XElement unknownNode in _UnknownNodes)
					node.Add(unknownNode);
				
				// Added last, so a failure in any earlier step leaves rootNode untouched.
				rootNode.Add(node);
			}
			catch (ArgumentException)
			{
				// An ArgumentException raised while building the element is reported as false
				// instead of being propagated.
				return false;
			}
			return true;
		}

		/// <summary>
		/// Reads properties from rootNode's attributes by local name and passes base-object child
		/// elements to base.FromXml. Errors from Convert are not caught, so Hops="300" throws
		/// OverflowException and a non-numeric value throws FormatException, while Hops="45" is
		/// stored as 30 by the setter.
		/// </summary>
		public override bool FromXml(XElement rootNode, string name = "", bool isCopy = false, bool sendNotifications = true)
		{
			const bool valid = true;

			Constants.InitPropertyTypeMapping();
			if (rootNode == null)
				return false;
			// The unknown lists are cleared so data from an earlier read is not written again by
			// ToXml.
			_UnknownAttributes.Clear();
			_UnknownNodes.Clear();
			// _SendNotification is cleared for the read and set back at the end, where one
			// notification named CCommunicationTestCmd is raised.
			if (!sendNotifications)
				_SendNotification = false;
			
			foreach (XAttribute attribute in rootNode.Attributes())
			{
				switch (attribute.Name.LocalName)
				{
					case "Name":
					{
						// Empty or whitespace values are skipped and the current value stays; the
						// same guard applies to every attribute below.
						if (string.IsNullOrEmpty(attribute.Value) || string.IsNullOrWhiteSpace(attribute.Value))
							break;
						Name = Convert.ToString(attribute.Value, new CultureInfo("en-US"));
						break;
					}
					case "Port":
					{
						if (string.IsNullOrEmpty(attribute.Value) || string.IsNullOrWhiteSpace(attribute.Value))
							break;
						Port = Convert.ToUInt16(attribute.Value, new CultureInfo("en-US"));
						break;
					}
					case "FQDN":
					{
						if (string.IsNullOrEmpty(attribute.Value) || string.IsNullOrWhiteSpace(attribute.Value))
							break;
						FQDN = Convert.ToString(attribute.Value, new CultureInfo("en-US"));
						break;
					}
					case "Type":
					{
						if (string.IsNullOrEmpty(attribute.Value) || string.IsNullOrWhiteSpace(attribute.Value))
							break;
						Type = Convert.ToUInt32(attribute.Value, new CultureInfo("en-US"));
						break;
					}
					case "SuccessStatus":
					{
						if (string.IsNullOrEmpty(attribute.Value) || string.IsNullOrWhiteSpace(attribute.Value))
							break;
						SuccessStatus = Convert.ToBoolean(attribute.Value, new CultureInfo("en-US"));
						break;
					}
					case "Message":
					{
						if (string.IsNullOrEmpty(attribute.Value) || string.IsNullOrWhiteSpace(attribute.Value))
							break;
						Message = Convert.ToString(attribute.Value, new CultureInfo("en-US"));
						break;
					}
					case "PropertyIndex":
					{
						if (string.IsNullOrEmpty(attribute.Value) || string.IsNullOrWhiteSpace(attribute.Value))
							break;
						PropertyIndex = Convert.ToUInt16(attribute.Value, new CultureInfo("en-US"));
						break;
					}
					case "Hops":
					{
						if (string.IsNullOrEmpty(attribute.Value) || string.IsNullOrWhiteSpace(attribute.Value))
							break;
						Hops = Convert.ToByte(attribute.Value, new CultureInfo("en-US"));
						break;
					}
					case "NetworkPort":
					{
						if (string.IsNullOrEmpty(attribute.Value) || string.IsNullOrWhiteSpace(attribute.Value))
							break;
						NetworkPort = Convert.ToByte(attribute.Value, new CultureInfo("en-US"));
						break;
					}
					case "MaxSeconds":
					{
						if (string.IsNullOrEmpty(attribute.Value) || string.IsNullOrWhiteSpace(attribute.Value))
							break;
						MaxSeconds = Convert.ToByte(attribute.Value, new CultureInfo("en-US"));
						break;
					}
					case "Boomeranged":
					{
						if (string.IsNullOrEmpty(attribute.Value) || string.IsNullOrWhiteSpace(attribute.Value))
							break;
						Boomeranged = Convert.ToBoolean(attribute.Value, new CultureInfo("en-US"));
						break;
					}
					// ToXml writes this attribute, and matching it here keeps it out of the
					// unknown attributes; its parsed value is discarded.
					case "XmlArrayIndex":
					{
						if (string.IsNullOrEmpty(attribute.Value) || string.IsNullOrWhiteSpace(attribute.Value))
							break;
						Convert.ToUInt32(attribute.Value, new CultureInfo("en-US"));
						break;
					}
					// Unrecognised attributes are kept for ToXml to write back.
					default:
					{
						_UnknownAttributes.Add(attribute);
						break;
					}
				}
			}
			
			foreach (XElement xmlElement in rootNode.Elements())
			{
				switch (xmlElement.Name.LocalName)
				{
					case "":
					case "_":
					{
						// Base-object data nested as a child element is passed to base.FromXml,
						// and a false result ends the read at once.
						bool valid1 = base.FromXml(xmlElement, "", isCopy, sendNotifications);
						if (!valid1)
							return valid1;
						break;
					}
					case "BaseObject":
					case "BaseObject_BaseObject":
					{
						bool valid1 = base.FromXml(xmlElement, "", isCopy, sendNotifications);
						if (!valid1)
							return valid1;
						break;
					}
					default:
					{
						// Other child elements are kept for ToXml to write back.
						_UnknownNodes.Add(xmlElement);
						break;
					}
				}
			}
			
			if (!sendNotifications)
			{
				_SendNotification = true;
				OnPropertyChanged("CCommunicationTestCmd");
			}
			
			return valid;
		}

		/// <summary>
		/// Null or longer than 64 characters is invalid, and an empty name is allowed.
		/// </summary>
		protected static bool IsValidName(string name)
		{
			bool valid = true;
			if (name == null ||name.Length < 0 || name.Length > 64)
				valid = false;
			return valid;
		}

		/// <summary>
		/// Every UInt16 value passes.
		/// </summary>
		protected static bool IsValidPort(UInt16 port)
		{
			bool valid = true;
			if (port < 0 || port > 65535) 
				valid = false;
			else if (port % ((UInt16) 1) != 0 && port != (UInt16) 65535) 
				valid = false;
			return valid;
		}

		/// <summary>
		/// Null or longer than 80 characters is invalid.
		/// </summary>
		protected static bool IsValidFQDN(string fqdn)
		{
			bool valid = true;
			if (fqdn == null ||fqdn.Length < 0 || fqdn.Length > 80)
				valid = false;
			return valid;
		}

		/// <summary>
		/// The valid range is 0..655350.
		/// </summary>
		protected static bool IsValidType(UInt32 type)
		{
			bool valid = true;
			if (type < 0 || type > 655350) 
				valid = false;
			else if (type % ((UInt32) 1) != 0 && type != (UInt32) 655350) 
				valid = false;
			return valid;
		}

		/// <summary>
		/// Accepts both values.
		/// </summary>
		protected static bool IsValidSuccessStatus(bool successstatus)
		{
			const bool valid = true;
			return valid;
		}

		/// <summary>
		/// Null or longer than 256 characters is invalid.
		/// </summary>
		protected static bool IsValidMessage(string message)
		{
			bool valid = true;
			if (message == null ||message.Length < 0 || message.Length > 256)
				valid = false;
			return valid;
		}

		/// <summary>
		/// Every UInt16 value passes.
		/// </summary>
		protected static bool IsValidPropertyIndex(UInt16 propertyindex)
		{
			bool valid = true;
			if (propertyindex < 0 || propertyindex > 65535) 
				valid = false;
			else if (propertyindex % ((UInt16) 1) != 0 && propertyindex != (UInt16) 65535) 
				valid = false;
			return valid;
		}

		/// <summary>
		/// The valid range is 1..30 inclusive.
		/// </summary>
		protected static bool IsValidHops(byte hops)
		{
			bool valid = true;
			if (hops < (byte) 1 || hops > (byte) 30) 
				valid = false;
			else if ((hops - (byte) 1) % ((byte) 1) != 0 && hops != (byte) 30) 
				valid = false;
			return valid;
		}

		/// <summary>
		/// The valid values are 0 and 1.
		/// </summary>
		protected static bool IsValidNetworkPort(byte networkport)
		{
			bool valid = true;
			if (networkport < (byte) 0 || networkport > (byte) 1) 
				valid = false;
			else if (networkport % ((byte) 1) != 0 && networkport != (byte) 1) 
				valid = false;
			return valid;
		}

		/// <summary>
		/// The valid range is 1..90 inclusive.
		/// </summary>
		protected static bool IsValidMaxSeconds(byte maxseconds)
		{
			bool valid = true;
			if (maxseconds < (byte) 1 || maxseconds > (byte) 90) 
				valid = false;
			else if ((maxseconds - (byte) 1) % ((byte) 1) != 0 && maxseconds != (byte) 90) 
				valid = false;
			return valid;
		}

		/// <summary>
		/// Accepts both values.
		/// </summary>
		protected static bool IsValidBoomeranged(bool boomeranged)
		{
			const bool valid = true;
			return valid;
		}
	}
}
