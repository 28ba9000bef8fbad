/*
 * Holds a scan command, with its result flag, message and target location, as a notifying data
 * object and converts it to and from XML. Construction fills in defaults before any copy,
 * SetValues copies into the command's own LocationID, and Clone reuses that path. FromXml collects
 * anything it does not recognise into the unknown lists, and ToXml writes them back after the
 * known fields and the LocationID child.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;

namespace WeldeNor
{
	/// <summary>
	/// Command that starts a radio-frequency scan on the device at LocationID.
	/// </summary>
	public class CRFScanCmd : CBaseObject, ICmd, INotifyPropertyChanged
	{
		public CRFScanCmd()
		{
			Message = string.Empty;
			SetDefaultValues();
		}

		/// <summary>
		/// Runs the default constructor first, so SetValues copies into this command's own default
		/// LocationID and the source's location object is not shared.
		/// </summary>
		public CRFScanCmd(CRFScanCmd rfscancmd) : this()
		{
			SetValues(rfscancmd);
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
				// A null or over-long value keeps the old message, yet the notification below
				// still fires.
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

		private CLocationID _LocationID = new CLocationID();
		/// <summary>
		/// The device to scan on.
		/// </summary>
		public CLocationID LocationID
		{
			get { return _LocationID; }
			// Every assignment notifies, even of the same object, and the given object is stored
			// as it is, shared with the caller.
			set
			{
				_LocationID = value;
				OnPropertyChanged(nameof(LocationID));
			}
		}

		public override void SetDefaultValues()
		{
			base.SetDefaultValues();
			SuccessStatus = false;
			Message = "";
			Boomeranged = false;
			// The location is reset in place, so the object keeps its identity.
			LocationID.SetDefaultValues();
		}

		/// <summary>
		/// Copies another command of this kind; the locations are copied, not shared.
		/// </summary>
		public override void SetValues(CBaseObject obj)
		{
			CRFScanCmd other = obj as CRFScanCmd;
			// A null argument or one of another type is ignored silently.
			if (other == null) return;
			base.SetValues(other);
			SuccessStatus = other.SuccessStatus;
			Message = other.Message;
			Boomeranged = other.Boomeranged;
			LocationID.SetValues(other.LocationID);
		}

		public override bool Equals(object other)
		{
			CRFScanCmd o = other as CRFScanCmd;
			return o != null &&
				base.Equals(other) &&
				SuccessStatus == o.SuccessStatus &&
				Message == o.Message &&
				Boomeranged == o.Boomeranged &&
				LocationID.Equals(o.LocationID);
		}

		/// <summary>
		/// Only the base part feeds the hash; commands differing in this class's fields alone may
		/// collide, and Equals separates them.
		/// </summary>
		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		public ICmd Clone()
		{
			return new CRFScanCmd(this);
		}

		public Constants.EPayloadType PayloadType
		{
			get { return Constants.EPayloadType.RFScanCmd; }
		}

		/// <summary>
		/// Writes the element "RFScanCmd", or for example "Main_RFScanCmd" when name is "Main".
		/// </summary>
		public override bool ToXml(ref XElement rootNode, string name = "", uint index = 0)
		{
			if (rootNode == null) return false;
			bool retVal;
			try
			{
				XElement element = new XElement(string.IsNullOrEmpty(name) ? "RFScanCmd" : name + "_RFScanCmd");
				element.SetAttributeValue("XmlArrayIndex", index);
				// The base part is written first. If it fails, false is returned and nothing is
				// added under rootNode.
				retVal = base.ToXml(ref element);
				if (!retVal) return retVal;
				element.SetAttributeValue("SuccessStatus", SuccessStatus);
				element.SetAttributeValue("Message", Message);
				element.SetAttributeValue("Boomeranged", Boomeranged);
				// The location becomes a child element; FromXml reads it back under "LocationID"
				// or "LocationID_LocationID".
				retVal = LocationID.ToXml(ref element, "LocationID");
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
			// Emptied first so a second read does not keep the first document's unknown content.
			_UnknownAttributes.Clear();
			_UnknownNodes.Clear();
			// Suppresses per-property events while reading; one "CRFScanCmd" event replaces them
			// at the end.
			if (!sendNotifications) _SendNotification = false;
			foreach (XAttribute attribute in rootNode.Attributes())
			{
				// Blank or absent attributes leave the current value in place.
				if (string.IsNullOrWhiteSpace(attribute.Value)) continue;
				switch (attribute.Name.LocalName)
				{
					// Convert.ToBoolean accepts "true" or "false" in any letter case. Other text,
					// such as "1", throws a FormatException to the caller.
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
					case "LocationID":
					case "LocationID_LocationID":
						retVal = LocationID.FromXml(element, "", isCopy, sendNotifications);
						break;
					default:
						_UnknownNodes.Add(element);
						break;
				}
				// The first child that fails stops the read, and false is returned.
				if (!retVal) return retVal;
			}
			if (!sendNotifications)
			{
				_SendNotification = true;
				OnPropertyChanged("CRFScanCmd");
			}
			return retVal;
		}
	}
}
