/*
 * Holds one matrix command as a notifying data object and converts it to and from XML. The
 * constructors fill in defaults and then copy another command, and Clone reuses that copy path.
 * SetValues, Equals and both XML methods handle the base part first, then the fields here, and
 * pass the crosspoint to its own methods. FromXml keeps whatever it does not recognise in the
 * unknown lists, and ToXml writes those lists back, so unread content survives a round trip.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;

namespace WeldeNor
{
	/// <summary>
	/// Command that sets one crosspoint of the room matrix: the crosspoint carries the input and
	/// output it joins and its attenuation, mute and type.
	/// </summary>
	public class CMatrixCmd : CBaseObject, ICmd, INotifyPropertyChanged
	{
		public CMatrixCmd()
		{
			Message = string.Empty;
			SetDefaultValues();
		}

		/// <summary>
		/// Chains to the default constructor first, so this command's own Crosspoint exists and
		/// holds defaults before SetValues copies the other command's values into it. The two
		/// commands then hold separate crosspoint objects.
		/// </summary>
		public CMatrixCmd(CMatrixCmd matrixcmd) : this()
		{
			SetValues(matrixcmd);
		}

		private bool _SuccessStatus;
		public virtual bool SuccessStatus
		{
			get { return _SuccessStatus; }
			set
			{
				if (value == _SuccessStatus) return;
				_SuccessStatus = value;
				OnPropertyChanged(nameof(SuccessStatus));
			}
		}

		private string _Message;
		/// <summary>
		/// Null or more than 256 characters is not stored.
		/// </summary>
		public virtual string Message
		{
			get { return _Message; }
			set
			{
				if (value == _Message) return;
				// A null or over-long value leaves the old message in place, but the notification
				// below is still raised. For example, assigning a 300-character string keeps the
				// previous text.
				if (value != null && value.Length <= 256)
				{
					_Message = value;
				}
				OnPropertyChanged(nameof(Message));
			}
		}

		private bool _Boomeranged;
		/// <summary>
		/// Marks a command that is echoed back.
		/// </summary>
		public virtual bool Boomeranged
		{
			get { return _Boomeranged; }
			set
			{
				if (value == _Boomeranged) return;
				_Boomeranged = value;
				OnPropertyChanged(nameof(Boomeranged));
			}
		}

		private CCrosspoint _Crosspoint = new CCrosspoint();
		/// <summary>
		/// The crosspoint to add or update, found by its input and output.
		/// </summary>
		public CCrosspoint Crosspoint
		{
			get { return _Crosspoint; }
			// Unlike the other setters this one has no equality check, so every assignment raises
			// the notification. The assigned object itself is stored, so the caller and this
			// command share it.
			set
			{
				_Crosspoint = value;
				OnPropertyChanged(nameof(Crosspoint));
			}
		}

		private byte _MatrixCmdType;
		/// <summary>
		/// The kind of matrix change; 0 sets the crosspoint.
		/// </summary>
		public virtual byte MatrixCmdType
		{
			get { return _MatrixCmdType; }
			set
			{
				if (value == _MatrixCmdType) return;
				_MatrixCmdType = value;
				OnPropertyChanged(nameof(MatrixCmdType));
			}
		}

		public override void SetDefaultValues()
		{
			base.SetDefaultValues();
			SuccessStatus = false;
			Message = "";
			Boomeranged = false;
			// Resets the existing crosspoint in place rather than replacing it, so references to
			// it stay valid.
			Crosspoint.SetDefaultValues();
			MatrixCmdType = 0;
		}

		/// <summary>
		/// Copies another command of this kind; the locations are copied, not shared.
		/// </summary>
		public override void SetValues(CBaseObject obj)
		{
			CMatrixCmd other = obj as CMatrixCmd;
			// A null argument or one of another type is ignored without error, and nothing is
			// copied.
			if (other == null) return;
			base.SetValues(other);
			SuccessStatus = other.SuccessStatus;
			Message = other.Message;
			Boomeranged = other.Boomeranged;
			Crosspoint.SetValues(other.Crosspoint);
			MatrixCmdType = other.MatrixCmdType;
		}

		public override bool Equals(object other)
		{
			CMatrixCmd o = other as CMatrixCmd;
			return o != null &&
				base.Equals(other) &&
				SuccessStatus == o.SuccessStatus &&
				Message == o.Message &&
				Boomeranged == o.Boomeranged &&
				Crosspoint.Equals(o.Crosspoint) &&
				MatrixCmdType == o.MatrixCmdType;
		}

		/// <summary>
		/// The hash comes from the base part alone, so commands that differ only in this class's
		/// fields can share a hash code; Equals still tells them apart.
		/// </summary>
		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		public ICmd Clone()
		{
			return new CMatrixCmd(this);
		}

		public Constants.EPayloadType PayloadType
		{
			get { return Constants.EPayloadType.MatrixCmd; }
		}

		/// <summary>
		/// Writes the element "MatrixCmd", or for example "Main_MatrixCmd" when name is "Main".
		/// </summary>
		public override bool ToXml(ref XElement rootNode, string name = "", uint index = 0)
		{
			if (rootNode == null) return false;
			bool retVal;
			try
			{
				XElement element = new XElement(string.IsNullOrEmpty(name) ? "MatrixCmd" : name + "_MatrixCmd");
				element.SetAttributeValue("XmlArrayIndex", index);
				// The base part is written first. If it fails, the method returns false before
				// anything is added to rootNode.
				retVal = base.ToXml(ref element);
				if (!retVal) return retVal;
				element.SetAttributeValue("SuccessStatus", SuccessStatus);
				element.SetAttributeValue("Message", Message);
				element.SetAttributeValue("Boomeranged", Boomeranged);
				element.SetAttributeValue("MatrixCmdType", MatrixCmdType);
				// The crosspoint becomes a child element; FromXml accepts either "Crosspoint" or
				// "Crosspoint_Crosspoint" for it.
				retVal = Crosspoint.ToXml(ref element, "Crosspoint");
				if (!retVal) return retVal;
				foreach (XAttribute attribute in _UnknownAttributes)
				{
					element.SetAttributeValue(attribute.Name, attribute.Value);
				}
				foreach (XNode node in _UnknownNodes)
				{
					element.Add(node);
				}
				rootNode.Add(element);
			}
			catch (ArgumentException)
			{
				retVal = false;
			}
			return retVal;
		}

		public override bool FromXml(XElement rootNode, string name = "", bool isCopy = false, bool sendNotifications = true)
		{
			Constants.InitPropertyTypeMapping();
			if (rootNode == null) return false;
			bool retVal = true;
			CultureInfo culture = new CultureInfo("en-US");
			// Clearing the lists stops a repeated read from carrying over the previous document's
			// leftovers.
			_UnknownAttributes.Clear();
			_UnknownNodes.Clear();
			// With notifications off, the per-property events are suppressed during the read, and
			// a single "CMatrixCmd" event is raised at the end instead.
			if (!sendNotifications) _SendNotification = false;
			foreach (XAttribute attribute in rootNode.Attributes())
			{
				// Blank values are skipped and keep the current value. An absent attribute also
				// leaves its property unchanged rather than resetting it to its default.
				if (string.IsNullOrWhiteSpace(attribute.Value)) continue;
				switch (attribute.Name.LocalName)
				{
					case "SuccessStatus": SuccessStatus = Convert.ToBoolean(attribute.Value, culture); break;
					case "Message": Message = attribute.Value; break;
					case "Boomeranged": Boomeranged = Convert.ToBoolean(attribute.Value, culture); break;
					// Conversion errors are not caught here. For example, "300" does not fit in a
					// byte, so Convert.ToByte throws an OverflowException to the caller.
					case "MatrixCmdType": MatrixCmdType = Convert.ToByte(attribute.Value, culture); break;
					// The index that ToXml writes is read past and not stored, which also keeps it
					// out of the unknown attributes.
					case "XmlArrayIndex": break;
					default: _UnknownAttributes.Add(attribute); break;
				}
			}
			foreach (XElement element in rootNode.Elements())
			{
				switch (element.Name.LocalName)
				{
					case "BaseObject":
					case "BaseObject_BaseObject":
						retVal = base.FromXml(element, "", isCopy, sendNotifications);
						break;
					case "Crosspoint":
					case "Crosspoint_Crosspoint":
						retVal = Crosspoint.FromXml(element, "", isCopy, sendNotifications);
						break;
					default:
						_UnknownNodes.Add(element);
						break;
				}
				// The first child that fails to read stops the loop and returns false; any later
				// children are not read.
				if (!retVal) return retVal;
			}
			if (!sendNotifications)
			{
				_SendNotification = true;
				OnPropertyChanged("CMatrixCmd");
			}
			return retVal;
		}
	}
}
