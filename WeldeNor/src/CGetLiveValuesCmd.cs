/*
 * Asks a device for its current values; beyond base state it carries only a success flag, a
 * message and an echo flag. Setters raise PropertyChanged, and SetValues, Equals and Clone cover
 * all three fields. ToXml and FromXml write and read one XML element and keep unrecognised
 * attributes and child elements, so a later write emits them again.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;

namespace WeldeNor
{
	/// <summary>
	/// Command that asks a connected device for all its current values.
	/// </summary>
	public class CGetLiveValuesCmd : CBaseObject, ICmd, INotifyPropertyChanged
	{
		public CGetLiveValuesCmd()
		{
			// Sets _Message non-null first, so the later Message = "" in SetDefaultValues changes
			// nothing.
			Message = string.Empty;
			SetDefaultValues();
		}

		public CGetLiveValuesCmd(CGetLiveValuesCmd getlivevaluescmd) : this()
		{
			// Defaults come from this(); a null argument leaves them in place.
			SetValues(getlivevaluescmd);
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
				// Null or more than 256 characters is dropped, but the notification still fires.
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

		public override void SetDefaultValues()
		{
			base.SetDefaultValues();
			SuccessStatus = false;
			Message = "";
			Boomeranged = false;
		}

		/// <summary>
		/// Copies another command of this kind; the locations are copied, not shared.
		/// </summary>
		public override void SetValues(CBaseObject obj)
		{
			CGetLiveValuesCmd other = obj as CGetLiveValuesCmd;
			// Any other type, or null, leaves every field as it was.
			if (other == null) return;
			base.SetValues(other);
			SuccessStatus = other.SuccessStatus;
			Message = other.Message;
			Boomeranged = other.Boomeranged;
		}

		public override bool Equals(object other)
		{
			CGetLiveValuesCmd o = other as CGetLiveValuesCmd;
			return o != null &&
				base.Equals(other) &&
				SuccessStatus == o.SuccessStatus &&
				Message == o.Message &&
				Boomeranged == o.Boomeranged;
		}

		public override int GetHashCode()
		{
			// Only base state feeds the hash.
			return base.GetHashCode();
		}

		public ICmd Clone()
		{
			return new CGetLiveValuesCmd(this);
		}

		public Constants.EPayloadType PayloadType
		{
			get { return Constants.EPayloadType.GetLiveValuesCmd; }
		}

		/// <summary>
		/// Writes the element "GetLiveValuesCmd", or for example "Main_GetLiveValuesCmd" when name is "Main".
		/// </summary>
		public override bool ToXml(ref XElement rootNode, string name = "", uint index = 0)
		{
			if (rootNode == null) return false;
			bool retVal;
			try
			{
				XElement element = new XElement(string.IsNullOrEmpty(name) ? "GetLiveValuesCmd" : name + "_GetLiveValuesCmd");
				// XmlArrayIndex marks the position within an array; FromXml reads past it.
				element.SetAttributeValue("XmlArrayIndex", index);
				// Base state is written into this element first; a failure returns before anything
				// reaches rootNode.
				retVal = base.ToXml(ref element);
				if (!retVal) return retVal;
				element.SetAttributeValue("SuccessStatus", SuccessStatus);
				element.SetAttributeValue("Message", Message);
				element.SetAttributeValue("Boomeranged", Boomeranged);
				// Unknown attributes and nodes from the last FromXml are written back unchanged.
				foreach (XAttribute attribute in _UnknownAttributes)
				{
					element.SetAttributeValue(attribute.Name, attribute.Value);
				}
				foreach (XNode node in _UnknownNodes)
				{
					element.Add(node);
				}
				// Attached last, so a false result never leaves a partial element in rootNode.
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
			// Cleared first so that each read replaces the unknown data kept from the one before.
			_UnknownAttributes.Clear();
			_UnknownNodes.Clear();
			if (!sendNotifications) _SendNotification = false;
			foreach (XAttribute attribute in rootNode.Attributes())
			{
				// Blank values are skipped, so an empty Message attribute keeps the current
				// message.
				if (string.IsNullOrWhiteSpace(attribute.Value)) continue;
				switch (attribute.Name.LocalName)
				{
					// Convert.ToBoolean accepts "true" or "false" in any case and throws
					// FormatException otherwise; the exception is not caught.
					case "SuccessStatus": SuccessStatus = Convert.ToBoolean(attribute.Value, culture); break;
					case "Message": Message = attribute.Value; break;
					case "Boomeranged": Boomeranged = Convert.ToBoolean(attribute.Value, culture); break;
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
					// Any child besides the base element is kept for re-emission.
					default:
						_UnknownNodes.Add(element);
						break;
				}
				// The first failing base read ends the method.
				if (!retVal) return retVal;
			}
			// With notifications suppressed, one notification named after the class replaces the
			// per-property ones.
			if (!sendNotifications)
			{
				_SendNotification = true;
				OnPropertyChanged("CGetLiveValuesCmd");
			}
			return retVal;
		}
	}
}
