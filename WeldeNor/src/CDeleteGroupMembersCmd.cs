using System;
using System.Xml.Linq;
using System.ComponentModel;
using System.Linq;

namespace WeldeNor {
	/// <summary>
	/// Command that removes member rooms from a room group. The member array and its count field
	/// are kept in step by the MemberRoomLocationIDs setter, and the count is what ToXml writes and
	/// what FromXml reads back before sizing the array.
	/// </summary>
	public class CDeleteGroupMembersCmd : CBaseObject, ICmd, INotifyPropertyChanged {

		private bool _SuccessStatus;
		private string _Message;
		private bool _Boomeranged;
		private CLocationID _GroupRoomLocationID = new CLocationID();
		private CLocationID[] _MemberRoomLocationIDs;
		private uint _MemberRoomLocationIDsCount;

		/// <summary>
		/// Default constructor
		/// </summary>
		public CDeleteGroupMembersCmd() {
			Message = string.Empty;

			_MemberRoomLocationIDsCount = 0;
			// Assigned through the property so the count and the array start out agreeing at zero
			// elements.
			MemberRoomLocationIDs = new CLocationID[_MemberRoomLocationIDsCount];

			// Runs after the fields above, so every default goes through the property setters and
			// raises change notifications.
			SetDefaultValues();
		}

		/// <summary>
		/// Copy constructor, used by Clone() method
		/// </summary>
		/// <param name="deletegroupmemberscmd">Copy constructor argument</param>
		public CDeleteGroupMembersCmd(CDeleteGroupMembersCmd deletegroupmemberscmd) : this() {
			SetValues(deletegroupmemberscmd);
		}

		/// <summary>
		/// Writes the object to <paramref name="rootNode"/> using ToXml
		/// </summary>
		/// <param name="rootNode"><see cref="XElement"/> to write to</param>
		/// <param name="name">Optional name parameter</param>
		public CDeleteGroupMembersCmd(ref XElement rootNode, string name = "") : this() {
			ToXml(ref rootNode, name);
		}

		/// <summary>
		/// Both checks test the same value against default with opposite operators, so this always
		/// returns true and any bool is accepted.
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
				// Notification is raised whenever the incoming value differs, even if validation
				// rejected it and the stored value stayed the same.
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

			// A null message or one longer than 256 characters is ignored and the previous value
			// kept. Length can never be negative, so that test never fails.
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

		public CLocationID GroupRoomLocationID {
			get {
				return _GroupRoomLocationID;
			}
			set {
				// Null is accepted here, and ToXml then skips the element, but SetDefaultValues,
				// SetValues and Equals dereference this field.
				_GroupRoomLocationID = value;
				OnPropertyChanged("GroupRoomLocationID");
			}
		}

		/// <summary>
		/// Builds a fresh array of _MemberRoomLocationIDsCount default entries, replacing any
		/// existing one without raising a notification.
		/// </summary>
		private void SetMemberRoomLocationIDsArray() {
			_MemberRoomLocationIDs = new CLocationID[_MemberRoomLocationIDsCount];

			for (int index = 0; index < _MemberRoomLocationIDsCount; index++) {
				_MemberRoomLocationIDs[index] = new CLocationID();
			}
		}

		/// <summary>
		/// Used for general purpose access to the array.
		/// Setting it also updates _MemberRoomLocationIDsCount.
		/// </summary>
		public CLocationID[] MemberRoomLocationIDs {
			get {
				return _MemberRoomLocationIDs;
			}
			set{
				// A null array is silently ignored, so the array and its count are never left out
				// of step.
				if (value != null) {
					_MemberRoomLocationIDs = value;
					_MemberRoomLocationIDsCount = (uint)value.Length;
					OnPropertyChanged("MemberRoomLocationIDs");
				}
			}
		}

		public override void SetDefaultValues() {
			base.SetDefaultValues();

			SuccessStatus = false;

			Message = "";

			Boomeranged = false;

			GroupRoomLocationID.SetDefaultValues();

			// The count is zero here, so the loop below never runs; it only matters if the default
			// size changes.
			_MemberRoomLocationIDsCount = 0;
			MemberRoomLocationIDs = new CLocationID[_MemberRoomLocationIDsCount];

			for (int index = 0; index < _MemberRoomLocationIDs.Length; index++) {
				MemberRoomLocationIDs[index] = new CLocationID();
				MemberRoomLocationIDs[index].SetDefaultValues();
				// ObjectIndex records each element's position in the array.
				MemberRoomLocationIDs[index].ObjectIndex = (uint)index;
			}
		}

		/// <summary>
		/// Sets the values of this object from a CBaseObject
		/// </summary>
		public override void SetValues(CBaseObject obj) {
			//Cast the CBaseObject to the actual implementation
			if (obj is not CDeleteGroupMembersCmd deletegroupmemberscmd) {
				//Invalid cast
				return;
			}

			base.SetValues(deletegroupmemberscmd);

			SuccessStatus = deletegroupmemberscmd.SuccessStatus;
			Message = deletegroupmemberscmd.Message;
			Boomeranged = deletegroupmemberscmd.Boomeranged;
			GroupRoomLocationID.SetValues(deletegroupmemberscmd.GroupRoomLocationID);

			// Each member is copied through the CLocationID copy constructor rather than shared,
			// so later edits to the source array don't reach this one. A null source element is
			// passed straight to that constructor.
			MemberRoomLocationIDs = new CLocationID[deletegroupmemberscmd.MemberRoomLocationIDs.Length];
			for (int index = 0; index < MemberRoomLocationIDs.Length; index++) {
				MemberRoomLocationIDs[index] = new CLocationID(deletegroupmemberscmd.MemberRoomLocationIDs[index]);
			}
		}

		/// <summary>
		/// General Equals method.
		/// </summary>
		/// <param name="other">Object to compare to.</param>
		/// <returns>true if equal, false if not.</returns>
		public override bool Equals(object other) {
			if (other is not CDeleteGroupMembersCmd otherdeletegroupmemberscmd) {
				return false;
			}

			// Base fields are compared first; a mismatch there makes the whole comparison false.
			bool b = base.Equals(other);

			return b &&
				SuccessStatus == otherdeletegroupmemberscmd.SuccessStatus &&
				Message == otherdeletegroupmemberscmd.Message &&
				Boomeranged == otherdeletegroupmemberscmd.Boomeranged &&
				GroupRoomLocationID.Equals(otherdeletegroupmemberscmd.GroupRoomLocationID) &&
				MemberRoomLocationIDsEquals(otherdeletegroupmemberscmd._MemberRoomLocationIDs);
		}

		/// <summary>
		/// Returns the Hash Code for this object.
		/// </summary>
		/// <returns>return type is int</returns>
		public override int GetHashCode() {
			// Uses only the base hash, so two commands equal by Equals but differing in base-level
			// state can hash differently, and mutating fields after insertion into a hash set can
			// lose the entry.
			return base.GetHashCode();
		}

		/// <summary>
		/// Performs validation tests at the instance level.
		/// This method tests the data in the instance members.
		/// </summary>
		public override bool IsValid() {
			// The checks are joined with &&, so the result is true only when every check
			// passes.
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
			return new CDeleteGroupMembersCmd(this);
		}

		/// <summary>
		/// An enumerated type which identifies each Payload class, such that the
		/// abstract base class can safely casting a ICmd to the correct derived type.
		/// </summary>
		/// <returns>The EPayloadType for this type of Plaload object.</returns>
		public Constants.EPayloadType PayloadType => Constants.EPayloadType.DeleteGroupMembersCmd;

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
				// A non-empty name becomes a prefix, e.g. name "Item" yields element
				// "Item_DeleteGroupMembersCmd".
				XElement elem = new(string.IsNullOrEmpty(name) ? "DeleteGroupMembersCmd" : name + "_DeleteGroupMembersCmd");

				elem.SetAttributeValue("XmlArrayIndex", index);
				
				//Base class properties
				isValid = base.ToXml(ref elem);

				if (!isValid) {
					return isValid;	
				}

				elem.SetAttributeValue("SuccessStatus", SuccessStatus);
				elem.SetAttributeValue("Message", Message);
				// Bools are written by XAttribute's own formatting, which Convert.ToBoolean in
				// FromXml reads back.
				elem.SetAttributeValue("Boomeranged", Boomeranged);
			
				//Set the unknown attributes
				foreach (XAttribute attr in _UnknownAttributes) {
					elem.SetAttributeValue(attr.Name, attr.Value);
				}

				if (GroupRoomLocationID != null) {
					isValid = GroupRoomLocationID.ToXml(ref elem, "GroupRoomLocationID");

					if (!isValid) {
						return isValid;
					}
				}

				//Array of count values
				//Because there is no way an indeterminant sized array will maintain during transmission
				//Automatically at the start of each array there will be an element with the
				//count value of the number of element sets of the array
				elem.SetAttributeValue(nameof(this._MemberRoomLocationIDsCount), _MemberRoomLocationIDsCount);

				// With a zero count no array element is written, so a reader keeps its own empty
				// array.
				if (_MemberRoomLocationIDsCount > 0) {
					XElement elemArray = new(nameof(MemberRoomLocationIDs));
				
					for (uint index2 = 0; index2 < _MemberRoomLocationIDsCount; index2++) {
						// Null entries are skipped, so fewer child elements than the count can be
						// written. Each written child carries its own position in XmlArrayIndex,
						// which lets the reader place it.
						if (MemberRoomLocationIDs[index2] != null) {
							isValid = MemberRoomLocationIDs[index2].ToXml(ref elemArray, nameof(MemberRoomLocationIDs), index2);

							if (!isValid) {
								return isValid;
							}
						}
					}
					elem.Add(elemArray);
				}

				foreach (XElement node in _UnknownNodes) {
					elem.Add(node);
				}
			
				// The element is attached only after every part has been written, so a failure
				// part-way leaves rootNode unchanged.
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
			// Prepares the shared property mapping before any parsing starts.
			Constants.InitPropertyTypeMapping();

			if (rootNode == null) {
				//Guard clause
				return false;
			}

			bool isValid = true;
			uint index = 0;

			// Leftovers from an earlier read are cleared so that unrecognised content doesn't pile
			// up across reads.
			_UnknownAttributes.Clear();
			_UnknownNodes.Clear();

			if (!sendNotifications) {
				//Suppress notifications down the hierarchy, eventually we do want to send it
				_SendNotification = false;
			}

			// Attributes are read before child elements, so the count is already known when the
			// array element is reached. Blank values leave the current value untouched.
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
					case "_MemberRoomLocationIDsCount": {
						if (string.IsNullOrEmpty(attr.Value) || string.IsNullOrWhiteSpace(attr.Value)) {
							//Missing value, do nothing
						}
						else {
							_MemberRoomLocationIDsCount = Convert.ToUInt32(attr.Value, System.Globalization.CultureInfo.InvariantCulture);
						}
						break;
					}
					case "XmlArrayIndex": {
						if (string.IsNullOrEmpty(attr.Value) || string.IsNullOrWhiteSpace(attr.Value)) {
							//Missing value, do nothing
						}
						else {
							index = Convert.ToUInt32(attr.Value, System.Globalization.CultureInfo.InvariantCulture);
						}
						break;
					}
					default: {
						_UnknownAttributes.Add(attr);
						break;
					}
				}
			}

			// A zero count carries no array element, so the array is emptied here.
			if (_MemberRoomLocationIDsCount == 0 && MemberRoomLocationIDs.Length != 0) {
				MemberRoomLocationIDs = new CLocationID[_MemberRoomLocationIDsCount];
			}

			foreach (XNode node in rootNode.Nodes()) {
				// Non-element nodes such as text or comments give null here.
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
					case "GroupRoomLocationID":
					case "GroupRoomLocationID_LocationID": { //For xsd.exe compatibility
						isValid = GroupRoomLocationID.FromXml(childElem, "", isCopy, sendNotifications);
						if (!isValid) {
							return isValid;
						}
						break;
					}
					case "MemberRoomLocationIDs_LocationID":
					case "MemberRoomLocationIDs": { //For xsd.exe compatibility
						//First test to see if array initialization is needed
						if (MemberRoomLocationIDs.Length != _MemberRoomLocationIDsCount) {
							//The announced count cannot exceed the elements carried in the array node
							if (_MemberRoomLocationIDsCount > (uint)childElem.Elements().Count()) {
								return false;
							}

							MemberRoomLocationIDs = new CLocationID[_MemberRoomLocationIDsCount];
						}

						foreach (XNode node2 in childElem.Nodes()) {
							XElement childElem2 = node2 as XElement;
							if (childElem2 == null) {
								continue;
							}

								if (childElem2.Name.LocalName == "MemberRoomLocationIDs" ||
									childElem2.Name.LocalName == "MemberRoomLocationIDs_LocationID") { //For xsd.exe compatibility
									// Each child is placed by its own XmlArrayIndex rather than by
									// document order. An index at or past the array length fails
									// the read.
									index = Convert.ToUInt32(childElem2.Attributes("XmlArrayIndex").FirstOrDefault().Value, System.Globalization.CultureInfo.InvariantCulture);

									if (index >= (uint)MemberRoomLocationIDs.Length) {
										return false;
									}

									// A newly sized array holds nulls, so entries are created as
									// they are reached.
									if (MemberRoomLocationIDs[index] == null) {
										MemberRoomLocationIDs[index] = new CLocationID();
									}

									isValid = MemberRoomLocationIDs[index].FromXml(childElem2, "", isCopy, sendNotifications);
									if (!isValid) {
										return isValid;
									}
								}
								else {
									// Adds the whole array element, not the unrecognised child, to
									// the unknown nodes.
									_UnknownNodes.Add(childElem);
								}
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

				// One notification, named after the class, stands in for all the notifications
				// suppressed during the read.
				OnPropertyChanged(nameof(WeldeNor.CDeleteGroupMembersCmd));
			}
			return isValid;
		}

		public bool GroupRoomLocationIDEquals(CLocationID other) {
			return GroupRoomLocationID.Equals(other);
		}

		public bool MemberRoomLocationIDsEquals(CLocationID[] other) {
			bool isEqual = true;

			// A null array or a length mismatch counts as not equal; otherwise elements are
			// compared pairwise and the first mismatch stops the loop.
			if (other == null || MemberRoomLocationIDs.Length != other.Length) {
				return false;
			}

			for (int index = 0; index < other.Length; index++) {
				isEqual = MemberRoomLocationIDs[index].Equals(other[index]);

				if (!isEqual) {
					break;
				}
			}

			return isEqual;
		}

	}

}
