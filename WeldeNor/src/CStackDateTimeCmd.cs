/*
 * Holds a stack date-time command as change-notifying properties and moves it to and from XML.
 * Setters skip unchanged values, clamp Time to an upper bound, check the value with a static
 * validator and then notify. Defaults, copying and loading all go through those setters. FromXml
 * puts unrecognised attributes and children in the base's lists and ToXml writes them back out, so
 * unknown content survives a round trip. There is no nested object here, and ToDevice defaults to
 * true.
 */
namespace WeldeNor {
	using System;
	using System.ComponentModel;
	using System.Globalization;
	using System.Xml.Linq;

  	public class CStackDateTimeCmd : CBaseObject, ICmd, INotifyPropertyChanged {
		private UInt64 _Time;
		private bool _SuccessStatus;
		private bool _ToDevice;
		private string _Message;
		private bool _Boomeranged;

		public CStackDateTimeCmd() : base() {
			// Message starts null; this goes through the setter so the empty string is stored
			// before the other defaults are applied.
			Message = string.Empty;
			SetDefaultValues();
		}

		public CStackDateTimeCmd(CStackDateTimeCmd stackdatetimecmd) : this() {
			// Fills the new object through SetValues after the defaults are set, so unset source
			// fields cannot leak.
			SetValues(stackdatetimecmd);
		}

		public CStackDateTimeCmd(ref XElement rootNode, string name = "") : this() {
			ToXml(ref rootNode, name , 0);
		}

		public virtual UInt64 Time {
			get {
				return _Time;
			}
			set {
				if ((value == _Time)) {
					return;
				}
				UInt64 time = value;
				// Larger values are clamped to this bound, so ulong.MaxValue is stored as
				// 18446740000000000000.
				if (((time > 18446740000000000000))) {
					time = 18446740000000000000;
				}
				if (((time < 0))) {
					time = 0;
				}
				if (IsValidTime(time)) {
					_Time = time;
				}
				OnPropertyChanged("Time");
			}
		}

		public virtual bool SuccessStatus {
			get {
				return _SuccessStatus;
			}
			set {
				if ((value == _SuccessStatus)) {
					return;
				}
				bool successstatus = value;
				if (IsValidSuccessStatus(successstatus)) {
					_SuccessStatus = successstatus;
				}
				OnPropertyChanged("SuccessStatus");
			}
		}

		public virtual bool ToDevice {
			get {
				return _ToDevice;
			}
			set {
				if ((value == _ToDevice)) {
					return;
				}
				bool todevice = value;
				if (IsValidToDevice(todevice)) {
					_ToDevice = todevice;
				}
				OnPropertyChanged("ToDevice");
			}
		}

		public virtual string Message {
			get {
				return _Message;
			}
			set {
				if ((value == _Message)) {
					return;
				}
				string message = value;
				if (IsValidMessage(message)) {
					_Message = message;
				}
				// Reached even when the validator refused the value; null or text over 256
				// characters keeps the previous message.
				OnPropertyChanged("Message");
			}
		}

		public virtual bool Boomeranged {
			get {
				return _Boomeranged;
			}
			set {
				if ((value == _Boomeranged)) {
					return;
				}
				bool boomeranged = value;
				if (IsValidBoomeranged(boomeranged)) {
					_Boomeranged = boomeranged;
				}
				OnPropertyChanged("Boomeranged");
			}
		}

		public override void SetDefaultValues() {
			base.SetDefaultValues();
			Time = 0;
			SuccessStatus = false;
			// The only default that is true; Time, SuccessStatus and Boomeranged start at zero or
			// false.
			ToDevice = true;
			Message = "";
			Boomeranged = false;
		}
		
		public override void SetValues(CBaseObject obj) {
			// A null source or another command type is ignored without error.
			if (((obj == null))) {
				return;
			}
			CStackDateTimeCmd stackdatetimecmd = (obj as CStackDateTimeCmd);
			if (((stackdatetimecmd == null))) {
				return;
			}
			base.SetValues(stackdatetimecmd);
			Time = stackdatetimecmd.Time;
			SuccessStatus = stackdatetimecmd.SuccessStatus;
			ToDevice = stackdatetimecmd.ToDevice;
			Message = stackdatetimecmd.Message;
			Boomeranged = stackdatetimecmd.Boomeranged;
		}

		public override bool Equals(object other) {
			CStackDateTimeCmd otherCStackDateTimeCmd = other as CStackDateTimeCmd;
			// Compares the base fields and every property here; Message uses string equality, so
			// null and empty are unequal.
			return ((otherCStackDateTimeCmd != null)
							&& (base.Equals(other)
							&& (Time == otherCStackDateTimeCmd.Time)
							&& (SuccessStatus == otherCStackDateTimeCmd.SuccessStatus)
							&& (ToDevice == otherCStackDateTimeCmd.ToDevice)
							&& (Message == otherCStackDateTimeCmd.Message)
							&& (Boomeranged == otherCStackDateTimeCmd.Boomeranged)));
		}

		public override int GetHashCode() {
			// Only base state feeds the hash; these fields change Equals but not the hash.
			return base.GetHashCode();
		}

		/// <summary>
		/// AND-joined, so every check must pass for the whole object to count as valid.
		/// </summary>
		public override bool IsValid() {
			return (base.IsValid()
							&& IsValidTime(Time)
							&& IsValidSuccessStatus(SuccessStatus)
							&& IsValidToDevice(ToDevice)
							&& IsValidMessage(Message)
							&& IsValidBoomeranged(Boomeranged));
		}

		public ICmd Clone() {
			// The copy constructor gives an independent object behind the ICmd interface.
			return new CStackDateTimeCmd(this);
		}
		
		public Constants.EPayloadType PayloadType => Constants.EPayloadType.StackDateTimeCmd;
		
		public override bool ToXml(ref XElement rootNode, string name = "", uint index = 0) {
			if ((rootNode == null)) {
				return false;
			}
			bool retVal;
			try {
				// Example: name "Sync" gives an element named Sync_StackDateTimeCmd.
				XElement thisNode = new XElement((string.IsNullOrEmpty(name) ? "StackDateTimeCmd" : (name + "_StackDateTimeCmd")));
				thisNode.SetAttributeValue("XmlArrayIndex", index);
				retVal = base.ToXml(ref thisNode, "");
				if (!retVal) {
					return retVal;
				}
				thisNode.SetAttributeValue("Time", Time);
				thisNode.SetAttributeValue("SuccessStatus", SuccessStatus);
				thisNode.SetAttributeValue("ToDevice", ToDevice);
				thisNode.SetAttributeValue("Message", Message);
				thisNode.SetAttributeValue("Boomeranged", Boomeranged);
				foreach (XAttribute thisAttr in _UnknownAttributes) {
					thisNode.SetAttributeValue(thisAttr.Name, thisAttr.Value);
				}
				foreach (XElement thisNodeRef in _UnknownNodes) {
					thisNode.Add(thisNodeRef);
				}
				// Added last, so an early return or exception adds nothing to rootNode.
				rootNode.Add(thisNode);
			}
			catch (ArgumentException ) {
				// Only ArgumentException is turned into false; other exceptions still propagate.
				retVal = false;
			}
			return retVal;
		}

		public override bool FromXml(XElement rootNode, string name = "", bool isCopy = false, bool sendNotifications = true) {
			Constants.InitPropertyTypeMapping();
			if ((rootNode == null)) {
				return false;
			}
			bool retVal = true;
			// Emptied so that leftovers from an earlier load are not written out again.
			_UnknownAttributes.Clear();
			_UnknownNodes.Clear();
			if ((sendNotifications == false)) {
				_SendNotification = false;
			}
			foreach (XAttribute xAttr in rootNode.Attributes()) {
				switch (xAttr.Name.LocalName) {
					case "Time":
						if ((string.IsNullOrEmpty(xAttr.Value) || string.IsNullOrWhiteSpace(xAttr.Value))) {
							break;
						}
						// Any ulong text loads and the setter lowers values over the bound; "-1"
						// throws OverflowException.
						Time = Convert.ToUInt64(xAttr.Value, new CultureInfo("en-US"));
						break;
					case "SuccessStatus":
						if ((string.IsNullOrEmpty(xAttr.Value) || string.IsNullOrWhiteSpace(xAttr.Value))) {
							break;
						}
						SuccessStatus = Convert.ToBoolean(xAttr.Value, new CultureInfo("en-US"));
						break;
					case "ToDevice":
						if ((string.IsNullOrEmpty(xAttr.Value) || string.IsNullOrWhiteSpace(xAttr.Value))) {
							break;
						}
						// Convert.ToBoolean ignores case, so "TRUE" works; an empty value keeps
						// the default true.
						ToDevice = Convert.ToBoolean(xAttr.Value, new CultureInfo("en-US"));
						break;
					case "Message":
						if ((string.IsNullOrEmpty(xAttr.Value) || string.IsNullOrWhiteSpace(xAttr.Value))) {
							break;
						}
						Message = Convert.ToString(xAttr.Value, new CultureInfo("en-US"));
						break;
					case "Boomeranged":
						if ((string.IsNullOrEmpty(xAttr.Value) || string.IsNullOrWhiteSpace(xAttr.Value))) {
							break;
						}
						Boomeranged = Convert.ToBoolean(xAttr.Value, new CultureInfo("en-US"));
						break;
					case "XmlArrayIndex":
						if ((string.IsNullOrEmpty(xAttr.Value) || string.IsNullOrWhiteSpace(xAttr.Value))) {
							break;
						}
						UInt32 xmlArrayIndex = Convert.ToUInt32(xAttr.Value, new CultureInfo("en-US"));
						break;
					default:
						// Stored for ToXml to write back as they were.
						_UnknownAttributes.Add(xAttr);
						break;
				}
			}
			foreach (XElement xElement in rootNode.Elements()) {
				switch (xElement.Name.LocalName) {
					// Any of "", "_", BaseObject or BaseObject_BaseObject hands the child to the
					// base loader.
					case "":
					case "_":
						retVal = base.FromXml(xElement, "", isCopy, sendNotifications);
						if ((retVal == false)) {
							return retVal;
						}
						break;
      		case "BaseObject":
					case "BaseObject_BaseObject":
						retVal = base.FromXml(xElement, "", isCopy, sendNotifications);
						if ((retVal == false)) {
							return retVal;
						}
						break;
					default:
						// Kept for ToXml to append again.
						_UnknownNodes.Add(xElement);
						break;
				}
			}
			// Reached only when both loops finish; then notifications are turned back on and a
			// single class-level notification is raised.
			if ((sendNotifications == false)) {
				_SendNotification = true;
				OnPropertyChanged("CStackDateTimeCmd");
			}
			return retVal;
		}
		
		protected static bool IsValidTime(UInt64 time) {
			bool retVal = true;
			if ((time < 0) 
						|| (time > 18446740000000000000)) {
				retVal = false;
			}
			else if (((time % 1) != 0) 
						&& (time != 18446740000000000000)) {
				retVal = false;
			}
			return retVal;
		}
		
		protected static bool IsValidSuccessStatus(bool successstatus) {
			bool retVal = true;
			#pragma warning disable 1718
			if ((successstatus == false)) {
				if ((successstatus == true)) {
					retVal = false;
				}
			}
			#pragma warning restore 1718
			return retVal;
		}
		
		protected static bool IsValidToDevice(bool todevice) {
			bool retVal = true;
			#pragma warning disable 1718
			if ((todevice == false)) {
				if ((todevice == true)) {
					retVal = false;
				}
			}
			#pragma warning restore 1718
			return retVal;
		}
		
		/// <summary>
		/// Null and text over 256 characters fail; an empty string is valid.
		/// </summary>
		protected static bool IsValidMessage(string message) {
			bool retVal = true;
			if (((message == null)
						|| (message.Length < 0)
						|| (message.Length > 256))) {
				retVal = false;
			}
			return retVal;
		}
		
		protected static bool IsValidBoomeranged(bool boomeranged) {
			bool retVal = true;
			#pragma warning disable 1718
			if ((boomeranged == false)) {
				if ((boomeranged == true)) {
					retVal = false;
				}
			}
			#pragma warning restore 1718
			return retVal;
		}
	}
}
