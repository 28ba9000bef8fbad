using System;
using System.ComponentModel;
using System.Globalization;
using System.Xml.Linq;

namespace WeldeNor
{
	/// <summary>
	/// Delete-files command: carries a name, success status, command type, message and a
	/// Boomeranged flag, and keeps XML attributes and child elements it does not recognise so they
	/// survive a read-write round trip.
	/// </summary>
	public class CDeleteFilesCmd : CBaseObject, ICmd, INotifyPropertyChanged
	{
		/// <summary>
		/// Both string fields are set non-null before the defaults are applied, so the empty-string
		/// defaults that follow match the current values and raise no second notification.
		/// </summary>
		public CDeleteFilesCmd()
		{
			Name = string.Empty;
			Message = string.Empty;
			SetDefaultValues();
		}

		public CDeleteFilesCmd(CDeleteFilesCmd deletefilescmd)
			: this()
		{
			SetValues(deletefilescmd);
		}

		public CDeleteFilesCmd(ref XElement rootNode, string name = "")
			: this()
		{
			FromXml(rootNode, name);
		}

		private string _Name;

		public virtual string Name
		{
			get
			{
				return _Name;
			}

			set
			{
				// Assigning the current value returns here, so no change notification is raised.
				if (value == _Name)
				{
					return;
				}

				string temp = value;

				// A value that fails validation leaves the stored value as it was, but the
				// notification below is still raised.
				if (IsValidName(temp))
				{
					_Name = temp;
				}

				OnPropertyChanged("Name");
			}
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

		private byte _CommandType;

		public virtual byte CommandType
		{
			get
			{
				return _CommandType;
			}

			set
			{
				if (value == _CommandType)
				{
					return;
				}

				byte temp = value;

				if (temp > 255)
				{
					temp = 255;
				}

				if (temp < 0)
				{
					temp = 0;
				}

				if (IsValidCommandType(temp))
				{
					_CommandType = temp;
				}

				OnPropertyChanged("CommandType");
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

		/// <summary>
		/// Sets the values of identifying properties to their default values
		/// </summary>
		public override void SetDefaultValues()
		{
			// Base defaults are applied first, then this class's own fields.
			base.SetDefaultValues();

			Name = "";
			SuccessStatus = false;
			CommandType = 0;
			Message = "";
			Boomeranged = false;
		}

		/// <summary>
		/// Sets the values of identifying properties to match those of obj
		/// </summary>
		/// <param name="obj">Object whose identifying properties shall be copied</param>
		public override void SetValues(CBaseObject obj)
		{
			// Anything that is not a CDeleteFilesCmd, including null, is ignored and nothing is
			// copied.
			if (obj is not CDeleteFilesCmd temp)
			{
				return;
			}

			base.SetValues(temp);

			Name = temp.Name;
			SuccessStatus = temp.SuccessStatus;
			CommandType = temp.CommandType;
			Message = temp.Message;
			Boomeranged = temp.Boomeranged;
		}

		/// <summary>
		/// Equal only when the run-time type matches, the base state is equal and every field here
		/// is equal; strings are compared ordinally and case-sensitively.
		/// </summary>
		public override bool Equals(object other)
		{
			//       Check for null values and compare run-time types.
			if (!(other is CDeleteFilesCmd temp))
			{
				return false;
			}

			if (!base.Equals(other))
			{
				return false;
			}

			if (Name != temp.Name)
			{
				return false;
			}

			if (SuccessStatus != temp.SuccessStatus)
			{
				return false;
			}

			if (CommandType != temp.CommandType)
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

			return true;
		}

		/// <summary>
		/// Returns the hash code of the base object.
		/// </summary>
		/// <returns>Hash code of the object.</returns>
		public override int GetHashCode()
		{
			// Only base state feeds the hash, so commands that differ only in the fields of this
			// class share a hash code.
			return base.GetHashCode();
		}

		/// <summary>
		/// Returns Name, or base.ToString(), if that is empty.
		/// </summary>
		/// <returns>Name, or, if that is empty, base.ToString().</returns>
		public override string ToString()
		{
			// An empty or null Name falls back to the base text.
			string result = Name;
			if (string.IsNullOrEmpty(result))
			{
				result = base.ToString();
			}

			return result;
		}

		/// <summary>
		/// Returns true, if the base object and all properties have valid values.
		/// </summary>
		/// <returns>Returns true, if all identifying properties have valid values</returns>
		public override bool IsValid()
		{
			return base.IsValid() && // independent classes can only be invalid, if one of their properties has an invalid value.
					IsValidName(Name) &&
					IsValidSuccessStatus(SuccessStatus) &&
					IsValidCommandType(CommandType) &&
					IsValidMessage(Message) &&
					IsValidBoomeranged(Boomeranged);
		}

		#region ICmd
		/// <summary>
		/// The copy constructor routes through SetValues, so the clone receives the same validated
		/// field values.
		/// </summary>
		public ICmd Clone()
		{
			return new CDeleteFilesCmd(this);
		}

		public Constants.EPayloadType PayloadType
		{
			get
			{
				return Constants.EPayloadType.DeleteFilesCmd;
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
				// With no name the element is "DeleteFilesCmd"; with name "Cmd" it becomes
				// "Cmd_DeleteFilesCmd".
				subNode = new XElement(string.IsNullOrEmpty(name) ? @"DeleteFilesCmd" : name + @"_DeleteFilesCmd");
				subNode.SetAttributeValue("XmlArrayIndex", index);

				// The base writes into the new element first; on failure the method returns before
				// anything is added to rootNode.
				result = base.ToXml(ref subNode);
				if (!result)
				{
					return result;
				}


				subNode.SetAttributeValue(@"Name", Name);
				subNode.SetAttributeValue(@"SuccessStatus", SuccessStatus);
				subNode.SetAttributeValue(@"CommandType", CommandType);
				subNode.SetAttributeValue(@"Message", Message);
				subNode.SetAttributeValue(@"Boomeranged", Boomeranged);

				// Attributes kept from the last FromXml are written back; they never carry a known
				// name, because FromXml only keeps unmatched ones.
				foreach (var unknownAttribute in _UnknownAttributes)
				{
					subNode.SetAttributeValue(unknownAttribute.Name, unknownAttribute.Value);
				}

				foreach (var unknownNode in _UnknownNodes)
				{
					// LINQ to XML clones an element that already has a parent, so the kept nodes
					// stay attached to the tree they were read from.
					subNode.Add(unknownNode);
				}

				// The element joins rootNode only after every part has been written, so a failure
				// leaves rootNode unchanged.
				rootNode.Add(subNode);
			}
			catch (ArgumentException)
			{
				// Only ArgumentException becomes false; any other exception propagates.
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

			// Cleared first so repeated reads do not pile up unknown content from earlier
			// documents.
			_UnknownAttributes.Clear();
			_UnknownNodes.Clear();

			// With notifications off, the per-property events are held back and a single event is
			// raised at the end.
			if (!sendNotifications)
			{
				this._SendNotification = false;
			}

			foreach (XAttribute attribute in rootNode.Attributes())
			{
				switch (attribute.Name.LocalName)
				{
					case "Name":
						// Blank or whitespace-only attributes are skipped, so the current value
						// stays.
						if (string.IsNullOrEmpty(attribute.Value) || string.IsNullOrWhiteSpace(attribute.Value))
						{
							continue;
						}
						// A name longer than 64 characters fails validation and the previous name
						// stays.
						Name = Convert.ToString(attribute.Value, CultureInfo.CreateSpecificCulture("en-US"));
						continue;
					case "SuccessStatus":
						if (string.IsNullOrEmpty(attribute.Value) || string.IsNullOrWhiteSpace(attribute.Value))
						{
							continue;
						}
						// Accepts "True" or "False" in any letter case; other text throws
						// FormatException out of this method.
						SuccessStatus = Convert.ToBoolean(attribute.Value, CultureInfo.CreateSpecificCulture("en-US"));
						continue;
					case "CommandType":
						if (string.IsNullOrEmpty(attribute.Value) || string.IsNullOrWhiteSpace(attribute.Value))
						{
							continue;
						}
						// Text outside 0 to 255 throws OverflowException; text that is not a
						// number throws FormatException.
						CommandType = Convert.ToByte(attribute.Value, CultureInfo.CreateSpecificCulture("en-US"));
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
					// Handled here so it is not kept as an unknown attribute, which ToXml would
					// write after its own index and so replace it.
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
				// Matching uses the local name only, so the element's namespace is ignored.
				switch (node.Name.LocalName)
				{
					case "":
					case "_":
					case @"BaseObject":
					case @"BaseObject_BaseObject":
						// A failed base read stops the whole read and returns false.
						result = base.FromXml(node, "", isCopy, sendNotifications);
						if (!result)
						{
							if (!sendNotifications)
							{
								this._SendNotification = true;
							}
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
				// The single event named after the class stands in for all property changes made
				// during the read.
				OnPropertyChanged("CDeleteFilesCmd");
			}

			return result;
		}

		#endregion

		#region validity checking for properties
		/// <summary>
		/// Check, if the given value could be valid for the name.
		/// </summary>
		/// <param name="name"></param>
		/// <returns>true if the given value is a valid value for the name, otherwise false.</returns>
		protected static bool IsValidName(string name)
		{
			bool result = true;

			// Null is rejected; lengths 0 to 64 pass, so 64 characters are accepted and 65 are
			// not.
			if (name == null || ((uint)name.Length) < 0 || ((uint)name.Length) > ((uint)64))
			{
				result = false;
			}

			return result;
		}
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
		/// Check, if the given value could be valid for the commandType.
		/// </summary>
		/// <param name="commandtype"></param>
		/// <returns>true if the given value is a valid value for the commandtype, otherwise false.</returns>
		protected static bool IsValidCommandType(byte commandtype)
		{
			bool result = true;

			if ((commandtype < (byte)0) || (commandtype > (byte)255))
			{
				result = false;
			}
			else
				if ((commandtype % 1 != 0) && (commandtype != (byte)255))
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

			// Null is rejected; messages of up to 256 characters pass.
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
	}
}
