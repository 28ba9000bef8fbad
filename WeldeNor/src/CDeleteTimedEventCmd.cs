/*
 * Holds the data for a command whose payload type is DeleteTimedEventCmd: one stack location ID
 * plus result fields (a success flag, a message of at most 256 characters and a boomerang flag),
 * and converts it to and from XML. Every constructor starts from SetDefaultValues, and the copy
 * constructor and Clone then copy another instance through SetValues. ToXml writes one element
 * holding the base object's part, three scalar attributes and the stack location ID, and FromXml
 * reads that same shape back. Anything FromXml does not recognise is kept in the base's unknown
 * lists and written out again by ToXml.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Xml.Linq;
using static WeldeNor.Constants;
namespace WeldeNor
{
	public class CDeleteTimedEventCmd : CBaseObject, ICmd, INotifyPropertyChanged
	{
		private bool _SuccessStatus;
		private string _Message;
		private bool _Boomeranged;
		/// <summary>
		/// This is the command's own instance, which SetDefaultValues and SetValues update in
		/// place.
		/// </summary>
		private CLocationID _StackLocationID = new CLocationID();
		public CDeleteTimedEventCmd()
		{
			// Ensures Message is the empty string rather than null, which IsValidMessage would
			// reject. SetDefaultValues then finds the same value and changes nothing.
			Message = string.Empty;
			SetDefaultValues();
		}
		/// <summary>
		/// Sets defaults through this() and then copies the given command. Passing null keeps the
		/// defaults.
		/// </summary>
		public CDeleteTimedEventCmd(CDeleteTimedEventCmd deletetimedeventcmd) : this()
		{
			SetValues(deletetimedeventcmd);
		}
		public CDeleteTimedEventCmd(ref XElement rootNode, string name = "") : this()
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
				// An equal value returns without a notification. A null value or one over 256
				// characters is refused by IsValidMessage and not stored, but the notification is
				// still raised.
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
		public CLocationID StackLocationID
		{
			get { return _StackLocationID; }
			set
			{
				// There is no validation and no equality check here. Null is stored as given, and
				// ToXml then omits the element.
				_StackLocationID = value;
				OnPropertyChanged("StackLocationID");
			}
		}
		public override void SetDefaultValues()
		{
			base.SetDefaultValues();
			SuccessStatus = false;
			Message = "";
			Boomeranged = false;
			// The location ID is reset in place, not replaced.
			StackLocationID.SetDefaultValues();
		}
		public override void SetValues(CBaseObject obj)
		{
			// Null, or an object of any other type, makes this return with nothing copied.
			if ((obj == null) || !(obj is CDeleteTimedEventCmd deletetimedeventcmd)) return;
			base.SetValues(deletetimedeventcmd);
			SuccessStatus = deletetimedeventcmd.SuccessStatus;
			Message = deletetimedeventcmd.Message;
			Boomeranged = deletetimedeventcmd.Boomeranged;
			// The source's values are copied into this command's own location ID, so the two
			// commands do not share an instance.
			StackLocationID.SetValues(deletetimedeventcmd.StackLocationID);
			return;
		}
		public override bool Equals(object other)
		{
			// Matches only another CDeleteTimedEventCmd with equal base state, scalar fields and
			// stack location ID.
			return other is CDeleteTimedEventCmd deletetimedeventcmd && base.Equals(other) && SuccessStatus == deletetimedeventcmd.SuccessStatus && Message == deletetimedeventcmd.Message && Boomeranged == deletetimedeventcmd.Boomeranged && StackLocationID.Equals(deletetimedeventcmd.StackLocationID);
		}
		public override int GetHashCode()
		{
			// Uses the base hash only, so commands that differ just in this class's fields can
			// collide.
			return base.GetHashCode();
		}
		public override bool IsValid()
		{
			// Because the checks are joined with AND, the command is valid only when all of
			// them pass.
			return (base.IsValid() && IsValidSuccessStatus(SuccessStatus) && IsValidMessage(Message) && IsValidBoomeranged(Boomeranged));
		}
		public ICmd Clone()
		{
			return new CDeleteTimedEventCmd(this);
		}
		public EPayloadType PayloadType { get { return EPayloadType.DeleteTimedEventCmd; } }
		public override bool ToXml(ref XElement rootNode, string name = "", uint index = 0)
		{
			if (rootNode == null) return false;
			var result = false;
			try
			{
				// With an empty name the element is DeleteTimedEventCmd, and with the name "Old"
				// it is Old_DeleteTimedEventCmd.
				var node = new XElement(string.IsNullOrEmpty(name) ? "DeleteTimedEventCmd" : name + "_DeleteTimedEventCmd");
				node.SetAttributeValue("XmlArrayIndex", index);
				// If the base part fails, the method returns false before rootNode is touched.
				result = base.ToXml(ref node, "");
				if (!result) return result;
				node.SetAttributeValue("SuccessStatus", SuccessStatus);
				node.SetAttributeValue("Message", Message);
				node.SetAttributeValue("Boomeranged", Boomeranged);
				// Unrecognised attributes stored by FromXml are restored so that a round trip
				// keeps them.
				foreach (var attr in _UnknownAttributes) node.SetAttributeValue(attr.Name, attr.Value);
				if (StackLocationID != null)
				{
					result = StackLocationID.ToXml(ref node, "StackLocationID");
					if (!result) return result;
				}
				foreach (var unknownNode in _UnknownNodes) node.Add(unknownNode);
				// The element is added to rootNode last, so any failure before this point leaves
				// rootNode as it was.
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
			// Both lists are reset so that reading again into the same object does not pile up
			// entries.
			_UnknownAttributes.Clear();
			_UnknownNodes.Clear();
			// When sendNotifications is false, notifications are suppressed during the read and
			// replaced by one notification at the end.
			if (!sendNotifications) _SendNotification = false;
			foreach (var attr in rootNode.Attributes())
			{
				switch (attr.Name.LocalName)
				{
					case "SuccessStatus":
						// Blank values are skipped and leave the current value. A non-boolean text
						// such as "yes" makes Convert.ToBoolean throw FormatException, which is
						// not caught here.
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
						// Stored so that ToXml can write the attribute back unchanged.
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
						// A child that fails to parse ends the read with false, and earlier fields
						// keep what was already set.
						result = base.FromXml(node, "", isCopy, sendNotifications);
						if (!result) return result;
						break;
					case "StackLocationID":
					// The stack location ID is accepted under its bare name or with a _LocationID
					// suffix.
					case "StackLocationID_LocationID":
						result = StackLocationID.FromXml(node, "", isCopy, sendNotifications);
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
				OnPropertyChanged("CDeleteTimedEventCmd");
			}
			return result;
		}
		protected static bool IsValidSuccessStatus(bool successstatus)
		{
			var result = true;
			// Both true and false leave result true, so every bool passes.
			if (successstatus != false) if (successstatus != true) result = false;
			return result;
		}
		protected static bool IsValidMessage(string message)
		{
			var result = true;
			// Refuses null and strings longer than 256 characters. For example, 256 characters
			// pass and 257 fail.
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
		/// Delegates to CLocationID.Equals on the stack location ID.
		/// </summary>
		public bool StackLocationIDEquals(CLocationID other) => StackLocationID.Equals(other);
	}
}
