/*
 * Holds a stack-changed command as a set of change-notifying properties and moves it to and from
 * XML. Each setter ignores an unchanged value and passes the new one through a static IsValid
 * check, clamping StackChangedEvent to 0–4 first. It stores the value only if the check accepts
 * it, then calls OnPropertyChanged. SetDefaultValues, SetValues and the constructors all write
 * through those setters, and FromXml can clear the base's _SendNotification flag while it loads.
 * FromXml fills the base's _UnknownAttributes and _UnknownNodes lists, and ToXml writes them back
 * out, so content this type does not recognise survives a round trip.
 */
namespace WeldeNor {
	using System;
	using System.ComponentModel;
	using System.Globalization;
	using System.Xml.Linq;

  	public class CStackChangedCmd : CBaseObject, ICmd, INotifyPropertyChanged {
		private bool _SuccessStatus;
		private ushort _DeviceType;
		private string _Message;
		private byte _StackChangedEvent;
		private bool _Boomeranged;
		/// <summary>
		/// Created once here; SetDefaultValues and SetValues change this instance in place, and
		/// only the LocationID setter replaces it.
		/// </summary>
		private CLocationID _LocationID = new CLocationID();

		public CStackChangedCmd() : base() {
			// Message is null until this assignment, which goes through the setter and stores the
			// empty string before SetDefaultValues resets the rest.
			Message = string.Empty;
			SetDefaultValues();
		}

		public CStackChangedCmd(CStackChangedCmd stackchangedcmd) : this() {
			// Fills the new object through SetValues, so the copy gets its own LocationID filled
			// from the source's rather than sharing the same instance.
			SetValues(stackchangedcmd);
		}

		/// <summary>
		/// Loads the command from rootNode; rootNode itself is not changed.
		/// </summary>
		public CStackChangedCmd(ref XElement rootNode, string name = "") : this() {
			// FromXml reads the attributes and children of rootNode itself, so pass the command's
			// own element, not the parent that ToXml appends to.
			FromXml(rootNode, name);
		}

		public virtual bool SuccessStatus {
			get {
				return _SuccessStatus;
			}
			set {
				// Assigning the current value returns here without any notification; the other
				// setters do the same.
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

		public virtual UInt16 DeviceType {
			get {
				return _DeviceType;
			}
			set {
				if ((value == _DeviceType)) {
					return;
				}
				UInt16 devicetype = value;
				if (((devicetype > 65535))) {
					devicetype = 65535;
				}
				if (((devicetype < 0))) {
					devicetype = 0;
				}
				if (IsValidDeviceType(devicetype)) {
					_DeviceType = devicetype;
				}
				OnPropertyChanged("DeviceType");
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
				// Reached whether or not the value was stored; a null message or one longer than
				// 256 characters leaves the old text in place.
				OnPropertyChanged("Message");
			}
		}

		public virtual byte StackChangedEvent {
			get {
				return _StackChangedEvent;
			}
			set {
				if ((value == _StackChangedEvent)) {
					return;
				}
				byte stackchangedevent = value;
				// Values above 4 are clamped rather than rejected: setting 9 becomes 4, which
				// passes IsValidStackChangedEvent and is stored.
				if (((stackchangedevent > 4))) {
					stackchangedevent = 4;
				}
				if (((stackchangedevent < 0))) {
					stackchangedevent = 0;
				}
				if (IsValidStackChangedEvent(stackchangedevent)) {
					_StackChangedEvent = stackchangedevent;
				}
				OnPropertyChanged("StackChangedEvent");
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

		public CLocationID LocationID {
			get {
				return _LocationID;
			}
			set {
				// Unlike the other setters there is no equality check, so assigning the same
				// instance still notifies; the given object is kept by reference.
				_LocationID = value;
				OnPropertyChanged("LocationID");
			}
		}

		/// <summary>
		/// Goes through the setters, so only fields that differ from their defaults raise
		/// notifications; LocationID is reset in place.
		/// </summary>
		public override void SetDefaultValues() {
			base.SetDefaultValues();
			SuccessStatus = false;
			DeviceType = 0;
			Message = "";
			StackChangedEvent = 0;
			Boomeranged = false;
			LocationID.SetDefaultValues();
		}
		
		public override void SetValues(CBaseObject obj) {
			// A null source or one that is not a CStackChangedCmd leaves this object untouched,
			// with no error.
			if (((obj == null))) {
				return;
			}
			CStackChangedCmd stackchangedcmd = (obj as CStackChangedCmd);
			if (((stackchangedcmd == null))) {
				return;
			}
			base.SetValues(stackchangedcmd);
			SuccessStatus = stackchangedcmd.SuccessStatus;
			DeviceType = stackchangedcmd.DeviceType;
			Message = stackchangedcmd.Message;
			StackChangedEvent = stackchangedcmd.StackChangedEvent;
			Boomeranged = stackchangedcmd.Boomeranged;
			LocationID.SetValues(stackchangedcmd.LocationID);
		}

		/// <summary>
		/// Equal only when the base fields, all five scalar properties and LocationID's own Equals
		/// match; Message uses string equality, so null and empty differ.
		/// </summary>
		public override bool Equals(object other) {
			CStackChangedCmd otherCStackChangedCmd = other as CStackChangedCmd;
			return ((otherCStackChangedCmd != null)
							&& (base.Equals(other)
							&& (SuccessStatus == otherCStackChangedCmd.SuccessStatus)
							&& (DeviceType == otherCStackChangedCmd.DeviceType)
							&& (Message == otherCStackChangedCmd.Message)
							&& (StackChangedEvent == otherCStackChangedCmd.StackChangedEvent)
							&& (Boomeranged == otherCStackChangedCmd.Boomeranged)
							&& LocationID.Equals(otherCStackChangedCmd.LocationID)));
		}

		public override int GetHashCode() {
			// The hash comes from the base alone, so fields compared in Equals here do not affect
			// it.
			return base.GetHashCode();
		}

		public override bool IsValid() {
			return (base.IsValid()
							|| IsValidSuccessStatus(SuccessStatus)
							|| IsValidDeviceType(DeviceType)
							|| IsValidMessage(Message)
							|| IsValidStackChangedEvent(StackChangedEvent)
							|| IsValidBoomeranged(Boomeranged));
		}

		public ICmd Clone() {
			// Returns a separate copy built by the copy constructor, typed as ICmd.
			return new CStackChangedCmd(this);
		}
		
		public Constants.EPayloadType PayloadType => Constants.EPayloadType.StackChangedCmd;
		
		public override bool ToXml(ref XElement rootNode, string name = "", uint index = 0) {
			if ((rootNode == null)) {
				return false;
			}
			bool retVal;
			try {
				// Example: name "Last" gives an element named Last_StackChangedCmd; an empty name
				// gives StackChangedCmd.
				XElement thisNode = new XElement((string.IsNullOrEmpty(name) ? "StackChangedCmd" : (name + "_StackChangedCmd")));
				thisNode.SetAttributeValue("XmlArrayIndex", index);
				// The base writes its content into the new element before this type's attributes
				// are added.
				retVal = base.ToXml(ref thisNode, "");
				if (!retVal) {
					return retVal;
				}
				thisNode.SetAttributeValue("SuccessStatus", SuccessStatus);
				thisNode.SetAttributeValue("DeviceType", DeviceType);
				thisNode.SetAttributeValue("Message", Message);
				thisNode.SetAttributeValue("StackChangedEvent", StackChangedEvent);
				thisNode.SetAttributeValue("Boomeranged", Boomeranged);
				// Unrecognised attributes are replayed after the known ones; SetAttributeValue
				// replaces by name, so one sharing a known name would overwrite it.
				foreach (XAttribute thisAttr in _UnknownAttributes) {
					thisNode.SetAttributeValue(thisAttr.Name, thisAttr.Value);
				}
				if ((LocationID != null)) {
					retVal = LocationID.ToXml(ref thisNode, "LocationID");
					if (!retVal) {
						return retVal;
					}
				}
				foreach (XElement thisNodeRef in _UnknownNodes) {
					thisNode.Add(thisNodeRef);
				}
				// The element joins rootNode only after every step succeeded, so an early false
				// return or an exception leaves rootNode unchanged.
				rootNode.Add(thisNode);
			}
			catch (ArgumentException ) {
				// An ArgumentException while building the element becomes false instead of
				// propagating.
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
			// Cleared first so that each load keeps only the unknown content of this XML.
			_UnknownAttributes.Clear();
			_UnknownNodes.Clear();
			if ((sendNotifications == false)) {
				// The finally block below restores the flag even if a conversion throws.
				_SendNotification = false;
			}
			try {
			foreach (XAttribute xAttr in rootNode.Attributes()) {
				switch (xAttr.Name.LocalName) {
					case "SuccessStatus":
						// Empty or whitespace values are skipped and keep the current value; text
						// such as "yes" makes Convert throw FormatException out of FromXml.
						if ((string.IsNullOrEmpty(xAttr.Value) || string.IsNullOrWhiteSpace(xAttr.Value))) {
							break;
						}
						SuccessStatus = Convert.ToBoolean(xAttr.Value, new CultureInfo("en-US"));
						break;
					case "DeviceType":
						if ((string.IsNullOrEmpty(xAttr.Value) || string.IsNullOrWhiteSpace(xAttr.Value))) {
							break;
						}
						// "70000" does not fit a ushort and throws OverflowException; nothing
						// clamps it.
						DeviceType = Convert.ToUInt16(xAttr.Value, new CultureInfo("en-US"));
						break;
					case "Message":
						if ((string.IsNullOrEmpty(xAttr.Value) || string.IsNullOrWhiteSpace(xAttr.Value))) {
							break;
						}
						Message = Convert.ToString(xAttr.Value, new CultureInfo("en-US"));
						break;
					case "StackChangedEvent":
						if ((string.IsNullOrEmpty(xAttr.Value) || string.IsNullOrWhiteSpace(xAttr.Value))) {
							break;
						}
						// "9" parses and the setter clamps it to 4, while "300" overflows the byte
						// and throws.
						StackChangedEvent = Convert.ToByte(xAttr.Value, new CultureInfo("en-US"));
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
						// Kept so ToXml can write these attributes back unchanged.
						_UnknownAttributes.Add(xAttr);
						break;
				}
			}
			foreach (XElement xElement in rootNode.Elements()) {
				switch (xElement.Name.LocalName) {
					// Children named "", "_", BaseObject and BaseObject_BaseObject are all handed
					// to the base loader.
					case "":
					case "_":
						retVal = base.FromXml(xElement, "", isCopy, sendNotifications);
						if ((retVal == false)) {
							// Returning early here skips the final change notification when
							// notifications were turned off.
							return retVal;
						}
						break;
					case "LocationID":
					case "LocationID_LocationID":
						// With isCopy true, the LocationID child is ignored and the current
						// LocationID stays as it was.
						if ((isCopy == true)) {
							break;
						}
						retVal = LocationID.FromXml(xElement, "", isCopy, sendNotifications);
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
						// Kept so ToXml can append these children again after LocationID.
						_UnknownNodes.Add(xElement);
						break;
				}
			}
			} finally {
				if ((sendNotifications == false)) {
					_SendNotification = true;
				}
			}
			if ((sendNotifications == false)) {
				// After a silent load, one notification named after the class stands in for the
				// per-property ones.
				OnPropertyChanged("CStackChangedCmd");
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

		protected static bool IsValidDeviceType(UInt16 devicetype) {
			bool retVal = true;
			if ((devicetype < 0) 
						|| (devicetype > 65535)) {
				retVal = false;
			}
			else if (((devicetype % 1) != 0) 
						&& (devicetype != 65535)) {
				retVal = false;
			}
			return retVal;
		}
		
		protected static bool IsValidMessage(string message) {
			bool retVal = true;
			// Rejects null and any text over 256 characters; an empty string passes.
			if (((message == null)
						|| (message.Length < 0)
						|| (message.Length > 256))) {
				retVal = false;
			}
			return retVal;
		}
		
		protected static bool IsValidStackChangedEvent(byte stackchangedevent) {
			bool retVal = true;
			if ((stackchangedevent < 0) 
						|| (stackchangedevent > 4)) {
				retVal = false;
			}
			else if (((stackchangedevent % 1) != 0) 
						&& (stackchangedevent != 4)) {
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

		public bool LocationIDEquals(CLocationID other) {
			return LocationID.Equals(other);
		}
	}
}
