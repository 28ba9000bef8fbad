/*
 * Holds the data for a command whose payload type is DeleteTruthConfigCmd: a camera room location
 * ID and a truth config location ID, plus result fields (a success flag, a message of at most 256
 * characters and a boomerang flag), and converts it to and from XML. Construction always goes
 * through SetDefaultValues, and copying through the copy constructor or Clone goes through
 * SetValues. ToXml emits one element holding the base object's part, three scalar attributes and
 * the two location IDs, and FromXml reads that shape back. FromXml stores unrecognised attributes
 * and children in the base's unknown lists, and ToXml writes them back, so a round trip keeps
 * them.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Xml.Linq;
using static WeldeNor.Constants;
namespace WeldeNor
{
	public class CDeleteTruthConfigCmd : CBaseObject, ICmd, INotifyPropertyChanged
	{
		private bool _SuccessStatus;
		private string _Message;
		private bool _Boomeranged;
		/// <summary>
		/// Both location IDs are created up front as this command's own instances, which later
		/// resets and copies modify in place.
		/// </summary>
		private CLocationID _CameraRoomLocationID = new CLocationID();
		private CLocationID _TruthConfigLocationID = new CLocationID();
		public CDeleteTruthConfigCmd()
		{
			// After this line Message is "" rather than null, and null would fail IsValidMessage.
			// The later assignment in SetDefaultValues then returns early because the value is
			// unchanged.
			Message = string.Empty;
			SetDefaultValues();
		}
		/// <summary>
		/// Defaults come from this(), and then every field of the given command is copied. A null
		/// argument keeps the defaults.
		/// </summary>
		public CDeleteTruthConfigCmd(CDeleteTruthConfigCmd deletetruthconfigcmd) : this()
		{
			SetValues(deletetruthconfigcmd);
		}
		public CDeleteTruthConfigCmd(ref XElement rootNode, string name = "") : this()
		{
			ToXml(ref rootNode, name, 0);
		}
		public virtual bool SuccessStatus
		{
			get { return _SuccessStatus; }
			set
			{
				if (value == _SuccessStatus) return;
				bool checkedSuccessStatus = value;
				if (IsValidSuccessStatus(checkedSuccessStatus)) _SuccessStatus = checkedSuccessStatus;
				OnPropertyChanged("SuccessStatus");
			}
		}
		public virtual string Message
		{
			get { return _Message; }
			set
			{
				// Equal values return with no notification. A null or over-256-character value
				// fails IsValidMessage and is not stored, while the notification below still
				// fires.
				if (value == _Message) return;
				string checkedMessage = value;
				if (IsValidMessage(checkedMessage)) _Message = checkedMessage;
				OnPropertyChanged("Message");
			}
		}
		public virtual bool Boomeranged
		{
			get { return _Boomeranged; }
			set
			{
				if (value == _Boomeranged) return;
				bool checkedBoomeranged = value;
				if (IsValidBoomeranged(checkedBoomeranged)) _Boomeranged = checkedBoomeranged;
				OnPropertyChanged("Boomeranged");
			}
		}
		public CLocationID CameraRoomLocationID
		{
			get { return _CameraRoomLocationID; }
			set
			{
				// This setter stores any reference, including null, and always notifies. ToXml
				// skips a null location ID.
				_CameraRoomLocationID = value;
				OnPropertyChanged("CameraRoomLocationID");
			}
		}
		public CLocationID TruthConfigLocationID
		{
			get { return _TruthConfigLocationID; }
			set
			{
				_TruthConfigLocationID = value;
				OnPropertyChanged("TruthConfigLocationID");
			}
		}
		public override void SetDefaultValues()
		{
			base.SetDefaultValues();
			SuccessStatus = false;
			Message = "";
			Boomeranged = false;
			// Both location IDs are reset in place, not replaced, so references held elsewhere
			// still point at this command's IDs.
			CameraRoomLocationID.SetDefaultValues();
			TruthConfigLocationID.SetDefaultValues();
		}
		public override void SetValues(CBaseObject obj)
		{
			// Does nothing for null or for an object that is not a CDeleteTruthConfigCmd.
			if ((obj == null) || !(obj is CDeleteTruthConfigCmd deletetruthconfigcmd)) return;
			base.SetValues(deletetruthconfigcmd);
			SuccessStatus = deletetruthconfigcmd.SuccessStatus;
			Message = deletetruthconfigcmd.Message;
			Boomeranged = deletetruthconfigcmd.Boomeranged;
			// Copies into this command's own location ID instances rather than sharing the
			// source's.
			CameraRoomLocationID.SetValues(deletetruthconfigcmd.CameraRoomLocationID);
			TruthConfigLocationID.SetValues(deletetruthconfigcmd.TruthConfigLocationID);
			return;
		}
		public override bool Equals(object other)
		{
			// Equal only to another CDeleteTruthConfigCmd whose base state, three scalar fields
			// and both location IDs match.
			return other is CDeleteTruthConfigCmd deletetruthconfigcmd && base.Equals(other) && SuccessStatus == deletetruthconfigcmd.SuccessStatus && Message == deletetruthconfigcmd.Message && Boomeranged == deletetruthconfigcmd.Boomeranged && CameraRoomLocationID.Equals(deletetruthconfigcmd.CameraRoomLocationID) && TruthConfigLocationID.Equals(deletetruthconfigcmd.TruthConfigLocationID);
		}
		public override int GetHashCode()
		{
			// The hash comes from the base state alone, so commands that differ only in this
			// class's fields can share it.
			return base.GetHashCode();
		}
		public override bool IsValid()
		{
			// Because the checks are joined with AND, every check must pass for the whole
			// command to be valid.
			return (base.IsValid() && IsValidSuccessStatus(SuccessStatus) && IsValidMessage(Message) && IsValidBoomeranged(Boomeranged));
		}
		public ICmd Clone()
		{
			return new CDeleteTruthConfigCmd(this);
		}
		public EPayloadType PayloadType { get { return EPayloadType.DeleteTruthConfigCmd; } }
		public override bool ToXml(ref XElement rootNode, string name = "", uint index = 0)
		{
			if (rootNode == null) return false;
			var result = false;
			try
			{
				// An empty name yields DeleteTruthConfigCmd, and the name "Cam1" yields
				// Cam1_DeleteTruthConfigCmd.
				var node = new XElement(string.IsNullOrEmpty(name) ? "DeleteTruthConfigCmd" : name + "_DeleteTruthConfigCmd");
				node.SetAttributeValue("XmlArrayIndex", index);
				// The base part is written first, and a failure returns false before rootNode is
				// changed.
				result = base.ToXml(ref node, "");
				if (!result) return result;
				// Booleans are written as "true" or "false", which is the form FromXml reads back
				// with Convert.ToBoolean.
				node.SetAttributeValue("SuccessStatus", SuccessStatus);
				node.SetAttributeValue("Message", Message);
				node.SetAttributeValue("Boomeranged", Boomeranged);
				// Attributes that FromXml did not recognise are written back here.
				foreach (var attr in _UnknownAttributes) node.SetAttributeValue(attr.Name, attr.Value);
				if (CameraRoomLocationID != null)
				{
					result = CameraRoomLocationID.ToXml(ref node, "CameraRoomLocationID");
					if (!result) return result;
				}
				if (TruthConfigLocationID != null)
				{
					result = TruthConfigLocationID.ToXml(ref node, "TruthConfigLocationID");
					if (!result) return result;
				}
				foreach (var unknownNode in _UnknownNodes) node.Add(unknownNode);
				// The finished element is added last, so an early false return or a caught
				// ArgumentException leaves rootNode unchanged.
				rootNode.Add(node);
			}
			catch (ArgumentException) { result = false; }
			return result;
		}
		public override bool FromXml(XElement rootNode, string name = "", bool isCopy = false, bool sendNotifications = true)
		{
			Constants.InitPropertyTypeMapping();
			if (rootNode == null) return false;
			var result = true;
			// Clearing both lists first keeps a repeated read into the same object from carrying
			// over old entries.
			_UnknownAttributes.Clear();
			_UnknownNodes.Clear();
			// When sendNotifications is false, per-property notifications are switched off for the
			// read, and one notification named after the class is raised once they are back on.
			if (!sendNotifications) _SendNotification = false;
			foreach (var attr in rootNode.Attributes())
			{
				switch (attr.Name.LocalName)
				{
					case "SuccessStatus":
						// Blank or whitespace-only values are ignored and leave the current value.
						// Other non-boolean text makes Convert.ToBoolean throw FormatException,
						// which is not caught here.
						if (string.IsNullOrEmpty(attr.Value) || string.IsNullOrWhiteSpace(attr.Value)) continue;
						SuccessStatus = Convert.ToBoolean(attr.Value, new CultureInfo("en-US"));
						break;
					case "Message":
						if (string.IsNullOrEmpty(attr.Value) || string.IsNullOrWhiteSpace(attr.Value)) continue;
						Message = Convert.ToString(attr.Value, new CultureInfo("en-US"));
						break;
					case "Boomeranged":
						if (string.IsNullOrEmpty(attr.Value) || string.IsNullOrWhiteSpace(attr.Value)) continue;
						Boomeranged = Convert.ToBoolean(attr.Value, new CultureInfo("en-US"));
						break;
					case "XmlArrayIndex":
						if (string.IsNullOrEmpty(attr.Value) || string.IsNullOrWhiteSpace(attr.Value)) continue;
						Convert.ToUInt32(attr.Value, new CultureInfo("en-US"));
						break;
					default:
						// Kept so that ToXml can emit the attribute again.
						_UnknownAttributes.Add(attr);
						break;
				}
			}
			foreach (XElement node in rootNode.Elements())
			{
				switch (node.Name.LocalName)
				{
					case "BaseObject":
					case "BaseObject_BaseObject":
					case "":
					case "_":
						// A failing child stops the read with false, and any fields set before it
						// keep their new values.
						result = base.FromXml(node, "", isCopy, sendNotifications);
						if (!result) return result;
						break;
					case "CameraRoomLocationID":
					// Both the plain name and the _LocationID-suffixed name are accepted for each
					// location ID.
					case "CameraRoomLocationID_LocationID":
						result = CameraRoomLocationID.FromXml(node, "", isCopy, sendNotifications);
						if (!result) return result;
						break;
					case "TruthConfigLocationID":
					case "TruthConfigLocationID_LocationID":
						result = TruthConfigLocationID.FromXml(node, "", isCopy, sendNotifications);
						if (!result) return result;
						break;
					default:
						_UnknownNodes.Add(node);
						break;
				}
			}
			if (!sendNotifications)
			{
				_SendNotification = true;
				OnPropertyChanged("CDeleteTruthConfigCmd");
			}
			return result;
		}
		protected static bool IsValidSuccessStatus(bool successstatus)
		{
			var result = true;
			// Both bool values leave result true, so this check passes every input.
			if (successstatus != false) if (successstatus != true) result = false;
			return result;
		}
		protected static bool IsValidMessage(string message)
		{
			var result = true;
			// Null fails, and so does any string longer than 256 characters. The empty string and
			// a 256-character string pass.
			if (message == default || message.Length < 0 || message.Length > 256) result = false;
			return result;
		}
		protected static bool IsValidBoomeranged(bool boomeranged)
		{
			var result = true;
			if (boomeranged != false && boomeranged != true) result = false;
			return result;
		}
		/// <summary>
		/// Compares only the camera room location ID, using CLocationID.Equals.
		/// </summary>
		public bool CameraRoomLocationIDEquals(CLocationID other) => CameraRoomLocationID.Equals(other);
		/// <summary>
		/// Compares only the truth config location ID, using CLocationID.Equals.
		/// </summary>
		public bool TruthConfigLocationIDEquals(CLocationID other) => TruthConfigLocationID.Equals(other);
	}
}
