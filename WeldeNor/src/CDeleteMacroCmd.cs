using System;
using System.Xml.Linq;
using System.ComponentModel;
using System.Linq;

namespace WeldeNor {
	/// <summary>
	/// Command that deletes a macro from a room, identified by two location IDs. It holds the same
	/// status, message and echo flags as the other command classes and reads and writes them the
	/// same way.
	/// </summary>
	public class CDeleteMacroCmd : CBaseObject, ICmd, INotifyPropertyChanged {

		private bool _SuccessStatus;
		private string _Message;
		private bool _Boomeranged;
		private CLocationID _RoomLocationID = new CLocationID();
		private CLocationID _MacroRoomLocationID = new CLocationID();

		/// <summary>
		/// Default constructor
		/// </summary>
		public CDeleteMacroCmd() {
			Message = string.Empty;

			SetDefaultValues();
		}

		/// <summary>
		/// Copy constructor, used by Clone() method
		/// </summary>
		/// <param name="deletemacrocmd">Copy constructor argument</param>
		public CDeleteMacroCmd(CDeleteMacroCmd deletemacrocmd) : this() {
			SetValues(deletemacrocmd);
		}

		/// <summary>
		/// Writes the object to <paramref name="rootNode"/> using ToXml
		/// </summary>
		/// <param name="rootNode"><see cref="XElement"/> to write to</param>
		/// <param name="name">Optional name parameter</param>
		public CDeleteMacroCmd(ref XElement rootNode, string name = "") : this() {
			ToXml(ref rootNode, name);
		}

		/// <summary>
		/// Both checks test the same value against default with opposite operators, so this always
		/// returns true.
		/// </summary>
		protected static bool IsValidSuccessStatus(bool successstatus) {
			bool successstatusIsValid = true;

			if (successstatus == default) {
				if (successstatus != default) {
					successstatusIsValid = false;
				}
			}

			return successstatusIsValid;
		}

		public virtual bool SuccessStatus {
			get {
				return _SuccessStatus;
			}
			set{
				// Notification fires whenever the value differs, whether or not validation stored
				// it.
				if (value != _SuccessStatus) {
					bool newValue = value;

					if (IsValidSuccessStatus(newValue)) {
						_SuccessStatus = newValue;
					}

					OnPropertyChanged("SuccessStatus");
				}
			}
		}

		protected static bool IsValidMessage(string message) {
			bool messageIsValid = true;

			// A null message or one longer than 256 characters is rejected and the old value kept.
			if ((message == null) || (message.Length < 0) || (message.Length > 256)) {
				messageIsValid = false;
			}

			return messageIsValid;
		}

		/// <summary>
		/// Success or Failure message
		/// </summary>
		public virtual string Message {
			get {
				return _Message;
			}
			set {
				if (value != _Message) {
					string newValue = value;

					if (IsValidMessage(newValue)) {
						_Message = newValue;
					}

					OnPropertyChanged("Message");
				}
			}
		}

		/// <summary>
		/// Message was boomeranged and therefore should not be executed
		/// </summary>
		protected static bool IsValidBoomeranged(bool boomeranged) {
			bool boomerangedIsValid = true;

			if (boomeranged == default) {
				if (boomeranged != default) {
					boomerangedIsValid = false;
				}
			}

			return boomerangedIsValid;
		}

		/// <summary>
		/// Message was boomeranged and therefore should not be executed
		/// </summary>
		public virtual bool Boomeranged {
			get {
				return _Boomeranged;
			}
			set{
				if (value != _Boomeranged) {
					bool newValue = value;

					if (IsValidBoomeranged(newValue)) {
						_Boomeranged = newValue;
					}

					OnPropertyChanged("Boomeranged");
				}
			}
		}

		public CLocationID RoomLocationID {
			get {
				return _RoomLocationID;
			}
			set {
				// Null is accepted here. ToXml skips a null value, but SetDefaultValues, SetValues
				// and Equals call into it.
				_RoomLocationID = value;
				OnPropertyChanged("RoomLocationID");
			}
		}

		public CLocationID MacroRoomLocationID {
			get {
				return _MacroRoomLocationID;
			}
			set {
				_MacroRoomLocationID = value;
				OnPropertyChanged("MacroRoomLocationID");
			}
		}

		public override void SetDefaultValues() {
			base.SetDefaultValues();

			SuccessStatus = false;

			Message = "";

			Boomeranged = false;

			RoomLocationID.SetDefaultValues();

			MacroRoomLocationID.SetDefaultValues();
		}

		/// <summary>
		/// Sets the values of this object from a CBaseObject
		/// </summary>
		public override void SetValues(CBaseObject obj) {
			//Cast the CBaseObject to the actual implementation
			if (obj is not CDeleteMacroCmd deletemacrocmd) {
				//Invalid cast
				return;
			}

			base.SetValues(deletemacrocmd);

			SuccessStatus = deletemacrocmd.SuccessStatus;
			Message = deletemacrocmd.Message;
			Boomeranged = deletemacrocmd.Boomeranged;
			// Copies values into the existing location objects rather than replacing them, so
			// outside references to them stay attached.
			RoomLocationID.SetValues(deletemacrocmd.RoomLocationID);
			MacroRoomLocationID.SetValues(deletemacrocmd.MacroRoomLocationID);
		}

		/// <summary>
		/// General Equals method.
		/// </summary>
		/// <param name="other">Object to compare to.</param>
		/// <returns>true if equal, false if not.</returns>
		public override bool Equals(object other) {
			if (other is not CDeleteMacroCmd otherdeletemacrocmd) {
				return false;
			}

			bool b = base.Equals(other);

			return b &&
				SuccessStatus == otherdeletemacrocmd.SuccessStatus &&
				Message == otherdeletemacrocmd.Message &&
				Boomeranged == otherdeletemacrocmd.Boomeranged &&
				RoomLocationID.Equals(otherdeletemacrocmd.RoomLocationID) &&
				MacroRoomLocationID.Equals(otherdeletemacrocmd.MacroRoomLocationID);
		}

		/// <summary>
		/// Returns the Hash Code for this object.
		/// </summary>
		/// <returns>return type is int</returns>
		public override int GetHashCode() {
			// Only the base hash is used, so objects equal by Equals may still hash differently.
			return base.GetHashCode();
		}

		/// <summary>
		/// Performs validation tests at the instance level.
		/// This method tests the data in the instance members.
		/// </summary>
		public override bool IsValid() {
			// The checks are joined with &&, so every check must pass for the whole result
			// to be true.
			return 
				base.IsValid() &&
				IsValidSuccessStatus(SuccessStatus) &&
				IsValidMessage(Message) &&
				IsValidBoomeranged(Boomeranged)
			;
		}

		/// <summary>
		/// Creates a copy of this object.
		/// </summary>
		/// <returns>Object with same internal values.</returns>
		public ICmd Clone() {
			return new CDeleteMacroCmd(this);
		}

		/// <summary>
		/// An enumerated type which identifies each Payload class, such that the
		/// abstract base class can safely casting a ICmd to the correct derived type.
		/// </summary>
		/// <returns>The EPayloadType for this type of Plaload object.</returns>
		public Constants.EPayloadType PayloadType => Constants.EPayloadType.DeleteMacroCmd;

		/// <summary>
		/// Write this object as a child element of <paramref name="rootNode"/>.
		/// </summary>
		public override bool ToXml(ref XElement rootNode, string name = "", uint index = 0u) {
			if (rootNode == null) {
				//Guard clause
				return false;
			}

			bool isValid;

			try {
				// A non-empty name becomes a prefix, e.g. "X" gives "X_DeleteMacroCmd".
				XElement elem = new(string.IsNullOrEmpty(name) ? "DeleteMacroCmd" : name + "_DeleteMacroCmd");

				elem.SetAttributeValue("XmlArrayIndex", index);
				
				//Base class properties
				isValid = base.ToXml(ref elem);

				if (!isValid) {
					return isValid;	
				}

				elem.SetAttributeValue("SuccessStatus", SuccessStatus);
				elem.SetAttributeValue("Message", Message);
				elem.SetAttributeValue("Boomeranged", Boomeranged);
			
				//Set the unknown attributes
				foreach (XAttribute attr in _UnknownAttributes) {
					elem.SetAttributeValue(attr.Name, attr.Value);
				}

				if (RoomLocationID != null) {
					isValid = RoomLocationID.ToXml(ref elem, "RoomLocationID");

					if (!isValid) {
						return isValid;
					}
				}

				if (MacroRoomLocationID != null) {
					isValid = MacroRoomLocationID.ToXml(ref elem, "MacroRoomLocationID");

					if (!isValid) {
						return isValid;
					}
				}

				foreach (XElement node in _UnknownNodes) {
					elem.Add(node);
				}
			
				// Nothing is added to rootNode unless every part was written successfully.
				rootNode.Add(elem);
			}
			catch (ArgumentException) {
				//When the IsValid() function is working properly it should
				//never throw this exception.
				isValid = false;
			}
		
			return isValid;
		}

		public override bool FromXml(XElement rootNode, string name = "", bool isCopy = false, bool sendNotifications = true) {
			Constants.InitPropertyTypeMapping();

			if (rootNode == null) {
				//Guard clause
				return false;
			}

			bool isValid = true;

			_UnknownAttributes.Clear();
			_UnknownNodes.Clear();

			if (!sendNotifications) {
				//Suppress notifications down the hierarchy, eventually we do want to send it
				_SendNotification = false;
			}

			foreach (XAttribute attr in rootNode.Attributes()) {
				switch (attr.Name.LocalName) {
					case "SuccessStatus": {
						if (string.IsNullOrEmpty(attr.Value) || string.IsNullOrWhiteSpace(attr.Value)) {
							//Missing value, do nothing
						}
						else {
							SuccessStatus = Convert.ToBoolean(attr.Value, System.Globalization.CultureInfo.InvariantCulture);
						}

						break;
					}
					case "Message": {
						if (string.IsNullOrEmpty(attr.Value) || string.IsNullOrWhiteSpace(attr.Value)) {
							//Missing value, do nothing
						}
						else {
							Message = Convert.ToString(attr.Value, System.Globalization.CultureInfo.InvariantCulture);
						}

						break;
					}
					case "Boomeranged": {
						if (string.IsNullOrEmpty(attr.Value) || string.IsNullOrWhiteSpace(attr.Value)) {
							//Missing value, do nothing
						}
						else {
							Boomeranged = Convert.ToBoolean(attr.Value, System.Globalization.CultureInfo.InvariantCulture);
						}

						break;
					}
					case "XmlArrayIndex": {
						if (string.IsNullOrEmpty(attr.Value) || string.IsNullOrWhiteSpace(attr.Value)) {
							//Missing value, do nothing
						}
						else {
							// The index is parsed but discarded; a malformed value still throws
							// FormatException.
							_ = Convert.ToUInt32(attr.Value, System.Globalization.CultureInfo.InvariantCulture);
						}
						break;
					}
					default: {
						_UnknownAttributes.Add(attr);
						break;
					}
				}
			}

			foreach (XNode node in rootNode.Nodes()) {
				// Text or comment nodes give null here.
				XElement childElem = node as XElement;
				if (childElem == null) {
					continue;
				}

				switch (childElem.Name.LocalName) {
					case "":
					case "_": {
						isValid = base.FromXml(childElem, "", isCopy, sendNotifications);
						if (!isValid) {
							return isValid;
						}
						break;
					}
					case "RoomLocationID":
					case "RoomLocationID_LocationID": { //For xsd.exe compatibility
						// When reading a copy, RoomLocationID is left as it is and only
						// MacroRoomLocationID is read.
						if (isCopy) {
							break;
						}

						isValid = RoomLocationID.FromXml(childElem, "", isCopy, sendNotifications);
						if (!isValid) {
							return isValid;
						}
						break;
					}
					case "MacroRoomLocationID":
					case "MacroRoomLocationID_LocationID": { //For xsd.exe compatibility
						isValid = MacroRoomLocationID.FromXml(childElem, "", isCopy, sendNotifications);
						if (!isValid) {
							return isValid;
						}
						break;
					}
					case "BaseObject":
					case "BaseObject_BaseObject": { //For xsd.exe compatibility
						isValid = base.FromXml(childElem, "", isCopy, sendNotifications);
						if (!isValid) {
							return isValid;
						}
						break;
					}
					default: {
						//This element was not recognized, just add it to the unknown nodes collection, so it can be rewritten next time
						_UnknownNodes.Add(childElem);
						break;
					}
				}
			}

			if (!sendNotifications) {
				//Now turn back on notifications
				//We also suppressed the entire property array being notified on,
				//so send one event to say the whole thing has been updated.
				_SendNotification = true;

				// Sends one notification for the whole object after a read with notifications
				// suppressed.
				OnPropertyChanged(nameof(WeldeNor.CDeleteMacroCmd));
			}
			return isValid;
		}

		public bool RoomLocationIDEquals(CLocationID other) {
			return RoomLocationID.Equals(other);
		}

		public bool MacroRoomLocationIDEquals(CLocationID other) {
			return MacroRoomLocationID.Equals(other);
		}
	}
}
