using System;
using System.ComponentModel;
using System.Xml.Linq;
using System.Globalization;

namespace WeldeNor
{
	/// <summary>
	/// Delete-group command: success status, message and Boomeranged flag, plus two location
	/// objects for the group room and the room, with unknown XML content kept for round trips.
	/// </summary>
	public class CDeleteGroupCmd : CBaseObject, ICmd, INotifyPropertyChanged
	{
		public CDeleteGroupCmd()
		{
			// Message is set non-null before the defaults, so the empty default that follows
			// raises no second notification.
			Message = string.Empty;
			SetDefaultValues();
		}

		public CDeleteGroupCmd(CDeleteGroupCmd deletegroupcmd)
			: this()
		{
			SetValues(deletegroupcmd);
		}

		public CDeleteGroupCmd(ref XElement rootNode, string name = "")
			: this()
		{
			FromXml(rootNode, name);
		}

		private bool _SuccessStatus;

		public virtual bool SuccessStatus
		{
			get
			{
				return _SuccessStatus;
			}

			set
			{
				// Assigning the current value returns here without a notification.
				if (value == _SuccessStatus)
				{
					return;
				}

				bool temp = value;

				if (IsValidSuccessStatus(temp))
				{
					_SuccessStatus = temp;
				}

				OnPropertyChanged("SuccessStatus");
			}
		}

		private string _Message;

		public virtual string Message
		{
			get
			{
				return _Message;
			}

			set
			{
				if (value == _Message)
				{
					return;
				}

				string temp = value;

				// A message that is null or longer than 256 characters is rejected and the old one
				// stays, yet the notification below is still raised.
				if (IsValidMessage(temp))
				{
					_Message = temp;
				}

				OnPropertyChanged("Message");
			}
		}

		private bool _Boomeranged;

		public virtual bool Boomeranged
		{
			get
			{
				return _Boomeranged;
			}

			set
			{
				if (value == _Boomeranged)
				{
					return;
				}

				bool temp = value;

				if (IsValidBoomeranged(temp))
				{
					_Boomeranged = temp;
				}

				OnPropertyChanged("Boomeranged");
			}
		}

		private CLocationID _GroupRoomLocationID = new CLocationID();

		public CLocationID GroupRoomLocationID
		{
			get
			{
				return _GroupRoomLocationID;
			}

			set
			{
				// No validation and no equality check: null is accepted and every assignment
				// raises a notification. ToXml then leaves the element out, while
				// SetDefaultValues, SetValues and Equals call members on it.
				_GroupRoomLocationID = value;
				OnPropertyChanged("GroupRoomLocationID");
			}
		}

		private CLocationID _RoomLocationID = new CLocationID();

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
		/// Sets the values of identifying properties to their default values
		/// </summary>
		public override void SetDefaultValues()
		{
			base.SetDefaultValues();

			SuccessStatus = false;
			Message = "";
			Boomeranged = false;
			// The location objects reset themselves in place; the references are not replaced.
			GroupRoomLocationID.SetDefaultValues();
			RoomLocationID.SetDefaultValues();
		}

		/// <summary>
		/// Sets the values of identifying properties to match those of obj
		/// </summary>
		/// <param name="obj">Object whose identifying properties shall be copied</param>
		public override void SetValues(CBaseObject obj)
		{
			// Anything that is not a CDeleteGroupCmd, including null, is ignored.
			if (obj is not CDeleteGroupCmd temp)
			{
				return;
			}

			base.SetValues(temp);

			SuccessStatus = temp.SuccessStatus;
			Message = temp.Message;
			Boomeranged = temp.Boomeranged;
			// The source's locations are passed to SetValues on this instance's own objects, not
			// assigned, so the two commands never share location references.
			GroupRoomLocationID.SetValues(temp.GroupRoomLocationID);
			RoomLocationID.SetValues(temp.RoomLocationID);
		}

		/// <summary>
		/// Equal only when the run-time type, the base state, every scalar field and both locations
		/// match.
		/// </summary>
		public override bool Equals(object other)
		{
			//       Check for null values and compare run-time types.
			if (!(other is CDeleteGroupCmd temp))
			{
				return false;
			}

			if (!base.Equals(other))
			{
				return false;
			}

			if (SuccessStatus != temp.SuccessStatus)
			{
				return false;
			}

			if (Message != temp.Message)
			{
				return false;
			}

			if (Boomeranged != temp.Boomeranged)
			{
				return false;
			}

			if (!GroupRoomLocationID.Equals(temp.GroupRoomLocationID))
			{
				return false;
			}

			if (!RoomLocationID.Equals(temp.RoomLocationID))
			{
				return false;
			}

			return true;
		}

		/// <summary>
		/// Returns the hash code of the base object.
		/// </summary>
		/// <returns>Hash code of the object.</returns>
		public override int GetHashCode()
		{
			// Only base state feeds the hash, so neither the scalar fields nor the locations
			// affect it.
			return base.GetHashCode();
		}

		/// <summary>
		/// Returns true, if all properties have valid values. Actually, the type system makes sure, that all properties have valid values. Thus, this method
		/// is for compatibility purposes and always returns true.
		/// </summary>
		/// <returns>Returns true, if all identifying properties have valid values</returns>
		public override bool IsValid()
		{
			return base.IsValid() || // independent classes can only be invalid, if one of their properties has an invalid value.
					IsValidSuccessStatus(SuccessStatus) ||
					IsValidMessage(Message) ||
					IsValidBoomeranged(Boomeranged);
		}

		#region ICmd
		public ICmd Clone()
		{
			return new CDeleteGroupCmd(this);
		}

		public Constants.EPayloadType PayloadType
		{
			get
			{
				return Constants.EPayloadType.DeleteGroupCmd;
			}
		}
		#endregion

		#region XML
		public override bool ToXml(ref XElement rootNode, string name = "", uint index = 0)
		{
			if (rootNode == null)
			{
				return false;
			}

			XElement subNode;
			bool result;

			try
			{
				// With no name the element is "DeleteGroupCmd"; with name "Cmd" it becomes
				// "Cmd_DeleteGroupCmd".
				subNode = new XElement(string.IsNullOrEmpty(name) ? @"DeleteGroupCmd" : name + @"_DeleteGroupCmd");
				subNode.SetAttributeValue("XmlArrayIndex", index);

				// On base failure the method returns before rootNode is touched.
				result = base.ToXml(ref subNode);
				if (!result)
				{
					return result;
				}


				subNode.SetAttributeValue(@"SuccessStatus", SuccessStatus);
				subNode.SetAttributeValue(@"Message", Message);
				subNode.SetAttributeValue(@"Boomeranged", Boomeranged);

				foreach (var unknownAttribute in _UnknownAttributes)
				{
					subNode.SetAttributeValue(unknownAttribute.Name, unknownAttribute.Value);
				}
				// Location children follow the attributes and come before the kept unknown
				// elements; FromXml accepts both the plain name and the "_LocationID" suffixed
				// form.
				if (GroupRoomLocationID != null)
				{
					result = GroupRoomLocationID.ToXml(ref subNode, "GroupRoomLocationID");
					if (!result)
					{
						return result;
					}
				}
				if (RoomLocationID != null)
				{
					result = RoomLocationID.ToXml(ref subNode, "RoomLocationID");
					if (!result)
					{
						return result;
					}
				}

				foreach (var unknownNode in _UnknownNodes)
				{
					// Elements that already have a parent are cloned on Add, so the kept nodes
					// stay in their source tree.
					subNode.Add(unknownNode);
				}

				// Added only after every part succeeded, so a failure leaves rootNode unchanged.
				rootNode.Add(subNode);
			}
			catch (ArgumentException)
			{
				// Only ArgumentException becomes false; other exceptions propagate.
				result = false;
			}

			return result;
		}

		public override bool FromXml(XElement rootNode, string name = "", bool isCopy = false, bool sendNotifications = true)
		{
			Constants.InitPropertyTypeMapping();

			if (rootNode == null)
			{
				return false;
			}

			bool result = true;

			// Cleared so unknown content from an earlier read is not written again.
			_UnknownAttributes.Clear();
			_UnknownNodes.Clear();

			if (!sendNotifications)
			{
				this._SendNotification = false;
			}

			foreach (XAttribute attribute in rootNode.Attributes())
			{
				switch (attribute.Name.LocalName)
				{
					case "SuccessStatus":
						// Blank or whitespace-only attributes are skipped and the current value
						// stays.
						if (string.IsNullOrEmpty(attribute.Value) || string.IsNullOrWhiteSpace(attribute.Value))
						{
							continue;
						}
						// Accepts "True" or "False" in any letter case; other text throws
						// FormatException.
						SuccessStatus = Convert.ToBoolean(attribute.Value, CultureInfo.CreateSpecificCulture("en-US"));
						continue;
					case "Message":
						if (string.IsNullOrEmpty(attribute.Value) || string.IsNullOrWhiteSpace(attribute.Value))
						{
							continue;
						}
						Message = Convert.ToString(attribute.Value, CultureInfo.CreateSpecificCulture("en-US"));
						continue;
					case "Boomeranged":
						if (string.IsNullOrEmpty(attribute.Value) || string.IsNullOrWhiteSpace(attribute.Value))
						{
							continue;
						}
						Boomeranged = Convert.ToBoolean(attribute.Value, CultureInfo.CreateSpecificCulture("en-US"));
						continue;
					// Handled here so it does not become an unknown attribute that ToXml would
					// write over its own index.
					case "XmlArrayIndex":
						if (string.IsNullOrEmpty(attribute.Value) || string.IsNullOrWhiteSpace(attribute.Value))
						{
							continue;
						}
						var index = Convert.ToUInt32(attribute.Value, CultureInfo.CreateSpecificCulture("en-US"));
						continue;
					default:
						_UnknownAttributes.Add(attribute);
						continue;
				}
			}

			foreach (XElement node in rootNode.Elements())
			{
				switch (node.Name.LocalName)
				{
					case "_":
					case "":
						result = base.FromXml(node, "", isCopy, sendNotifications);
						if (!result)
						{
							return result;
						}
						continue;
					case @"GroupRoomLocationID":
					case @"GroupRoomLocationID_LocationID":
						// A failed location read stops the whole read and returns false.
						result = GroupRoomLocationID.FromXml(node, "", isCopy, sendNotifications);
						if (!result)
						{
							return result;
						}
						continue;
					case @"RoomLocationID":
					case @"RoomLocationID_LocationID":
						// When reading as a copy, the room location is left unchanged, while the
						// group room location is still read.
						if (isCopy)
						{
							continue;
						}
						result = RoomLocationID.FromXml(node, "", isCopy, sendNotifications);
						if (!result)
						{
							return result;
						}
						continue;
					case @"BaseObject":
					case @"BaseObject_BaseObject":
						result = base.FromXml(node, "", isCopy, sendNotifications);
						if (!result)
						{
							return result;
						}
						continue;
					default:
						_UnknownNodes.Add(node);
						continue;
				}
			}

			if (!sendNotifications)
			{
				this._SendNotification = true;
				// One event named after the class replaces the per-property events held back
				// during the read.
				OnPropertyChanged("CDeleteGroupCmd");
			}

			return result;
		}

		#endregion

		#region validity checking for properties
		/// <summary>
		/// Check, if the given value could be valid for the successStatus.
		/// </summary>
		/// <param name="successstatus"></param>
		/// <returns>true if the given value is a valid value for the successstatus, otherwise false.</returns>
		protected static bool IsValidSuccessStatus(bool successstatus)
		{
			bool result = true;

			if ((!successstatus) && (successstatus == true))
			{
				result = false;
			}

			return result;
		}
		/// <summary>
		/// Check, if the given value could be valid for the message.
		/// </summary>
		/// <param name="message"></param>
		/// <returns>true if the given value is a valid value for the message, otherwise false.</returns>
		protected static bool IsValidMessage(string message)
		{
			bool result = true;

			// Null is rejected; messages of 0 to 256 characters pass.
			if (message == null || ((uint)message.Length) < 0 || ((uint)message.Length) > ((uint)256))
			{
				result = false;
			}

			return result;
		}
		/// <summary>
		/// Check, if the given value could be valid for the boomeranged.
		/// </summary>
		/// <param name="boomeranged"></param>
		/// <returns>true if the given value is a valid value for the boomeranged, otherwise false.</returns>
		protected static bool IsValidBoomeranged(bool boomeranged)
		{
			bool result = true;

			if ((!boomeranged) && (boomeranged == true))
			{
				result = false;
			}

			return result;
		}

		#endregion

		#region Equality Checks
		/// <summary>
		/// Check, if the given object is equal to the _GroupRoomLocationID object
		/// </summary>
		/// <param name="other">Object to check for equality</param>
		/// <returns>true if objects are equal, false otherwise</returns>
		public bool GroupRoomLocationIDEquals(CLocationID other)
		{
			// Uses CLocationID equality, so the result follows that class's rules.
			return GroupRoomLocationID.Equals(other);
		}

		/// <summary>
		/// Check, if the given object is equal to the _RoomLocationID object
		/// </summary>
		/// <param name="other">Object to check for equality</param>
		/// <returns>true if objects are equal, false otherwise</returns>
		public bool RoomLocationIDEquals(CLocationID other)
		{
			return RoomLocationID.Equals(other);
		}
		#endregion
	}
}
