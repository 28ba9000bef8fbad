/*
 * Holds the data for a command whose payload type is DeleteRouteCrossPointCmd: an input and an
 * output channel room location ID, plus result fields (a success flag, a message of at most 256
 * characters and a boomerang flag), and converts it to and from XML. Every constructor first sets
 * defaults through SetDefaultValues. The copy constructor and Clone then copy another instance
 * through SetValues. ToXml writes one element holding the base object's part, three scalar
 * attributes and the two location IDs, and FromXml reads that same shape back. Attributes and
 * child elements that FromXml does not recognise go into the base's unknown lists, and ToXml
 * writes them out again, so they survive a read-then-write round trip.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Xml.Linq;
using static WeldeNor.Constants;
namespace WeldeNor
{
	public class CDeleteRouteCrossPointCmd : CBaseObject, ICmd, INotifyPropertyChanged
	{
		private bool _SuccessStatus;
		private string _Message;
		private bool _Boomeranged;
		/// <summary>
		/// Each location ID starts as this command's own instance, so SetDefaultValues and
		/// SetValues can update it in place.
		/// </summary>
		private CLocationID _InputChannelRoomLocationID = new CLocationID();
		private CLocationID _OutputChannelRoomLocationID = new CLocationID();
		public CDeleteRouteCrossPointCmd()
		{
			// Because of this line, Message is never null after construction; null would fail
			// IsValidMessage. The later assignment in SetDefaultValues then finds the same value
			// and returns early.
			Message = string.Empty;
			SetDefaultValues();
		}
		/// <summary>
		/// Starts from the defaults set by this() and then copies every field of the given command.
		/// A null argument leaves the defaults in place.
		/// </summary>
		public CDeleteRouteCrossPointCmd(CDeleteRouteCrossPointCmd deleteroutecrosspointcmd) : this()
		{
			SetValues(deleteroutecrosspointcmd);
		}
		public CDeleteRouteCrossPointCmd(ref XElement rootNode, string name = "") : this()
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
				// Assigning an equal value returns here without a notification. A null value, or
				// one longer than 256 characters, fails IsValidMessage and is not stored, yet the
				// notification below is still raised.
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
		public CLocationID InputChannelRoomLocationID
		{
			get { return _InputChannelRoomLocationID; }
			set
			{
				// Any reference is stored, including null, and the notification always fires.
				// ToXml leaves out a null location ID.
				_InputChannelRoomLocationID = value;
				OnPropertyChanged("InputChannelRoomLocationID");
			}
		}
		public CLocationID OutputChannelRoomLocationID
		{
			get { return _OutputChannelRoomLocationID; }
			set
			{
				_OutputChannelRoomLocationID = value;
				OnPropertyChanged("OutputChannelRoomLocationID");
			}
		}
		public override void SetDefaultValues()
		{
			base.SetDefaultValues();
			SuccessStatus = false;
			Message = "";
			Boomeranged = false;
			// The location IDs are reset in place, not replaced, so any references callers hold
			// still point at this command's IDs.
			InputChannelRoomLocationID.SetDefaultValues();
			OutputChannelRoomLocationID.SetDefaultValues();
		}
		public override void SetValues(CBaseObject obj)
		{
			// Returns without copying anything or raising a notification when obj is null or of
			// any other type.
			if ((obj == null) || !(obj is CDeleteRouteCrossPointCmd deleteroutecrosspointcmd)) return;
			base.SetValues(deleteroutecrosspointcmd);
			SuccessStatus = deleteroutecrosspointcmd.SuccessStatus;
			Message = deleteroutecrosspointcmd.Message;
			Boomeranged = deleteroutecrosspointcmd.Boomeranged;
			// Copies into this command's own location ID instances and does not take the source's
			// references.
			InputChannelRoomLocationID.SetValues(deleteroutecrosspointcmd.InputChannelRoomLocationID);
			OutputChannelRoomLocationID.SetValues(deleteroutecrosspointcmd.OutputChannelRoomLocationID);
			return;
		}
		public override bool Equals(object other)
		{
			// True only for another CDeleteRouteCrossPointCmd whose base state, three scalar
			// fields and both location IDs are all equal. Message is compared by string value.
			return other is CDeleteRouteCrossPointCmd deleteroutecrosspointcmd && base.Equals(other) && SuccessStatus == deleteroutecrosspointcmd.SuccessStatus && Message == deleteroutecrosspointcmd.Message && Boomeranged == deleteroutecrosspointcmd.Boomeranged && InputChannelRoomLocationID.Equals(deleteroutecrosspointcmd.InputChannelRoomLocationID) && OutputChannelRoomLocationID.Equals(deleteroutecrosspointcmd.OutputChannelRoomLocationID);
		}
		public override int GetHashCode()
		{
			// Only the base state feeds the hash. Two commands that differ only in fields checked
			// by Equals can therefore share a hash code.
			return base.GetHashCode();
		}
		public override bool IsValid()
		{
			// The checks are joined with AND, so the command counts as valid only when every
			// single check passes.
			return (base.IsValid() && IsValidSuccessStatus(SuccessStatus) && IsValidMessage(Message) && IsValidBoomeranged(Boomeranged));
		}
		public ICmd Clone()
		{
			return new CDeleteRouteCrossPointCmd(this);
		}
		public EPayloadType PayloadType { get { return EPayloadType.DeleteRouteCrossPointCmd; } }
		public override bool ToXml(ref XElement rootNode, string name = "", uint index = 0)
		{
			if (rootNode == null) return false;
			var result = false;
			try
			{
				// An empty name gives the element name DeleteRouteCrossPointCmd. The name
				// "Pending" gives Pending_DeleteRouteCrossPointCmd.
				var node = new XElement(string.IsNullOrEmpty(name) ? "DeleteRouteCrossPointCmd" : name + "_DeleteRouteCrossPointCmd");
				node.SetAttributeValue("XmlArrayIndex", index);
				// The base object writes its part into the new element first. If that fails, the
				// method returns false before anything reaches rootNode.
				result = base.ToXml(ref node, "");
				if (!result) return result;
				// XAttribute writes booleans as "true" or "false", and Convert.ToBoolean in
				// FromXml reads those back.
				node.SetAttributeValue("SuccessStatus", SuccessStatus);
				node.SetAttributeValue("Message", Message);
				node.SetAttributeValue("Boomeranged", Boomeranged);
				// Attributes that FromXml kept because it did not recognise them are written back
				// here.
				foreach (var attr in _UnknownAttributes) node.SetAttributeValue(attr.Name, attr.Value);
				if (InputChannelRoomLocationID != null)
				{
					result = InputChannelRoomLocationID.ToXml(ref node, "InputChannelRoomLocationID");
					if (!result) return result;
				}
				if (OutputChannelRoomLocationID != null)
				{
					result = OutputChannelRoomLocationID.ToXml(ref node, "OutputChannelRoomLocationID");
					if (!result) return result;
				}
				foreach (var unknownNode in _UnknownNodes) node.Add(unknownNode);
				// The element is attached only after every part has succeeded, so an early false
				// return or a caught ArgumentException leaves rootNode unchanged.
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
			// Clearing both lists first stops a reused object from keeping leftovers from an
			// earlier read.
			_UnknownAttributes.Clear();
			_UnknownNodes.Clear();
			// When sendNotifications is false, per-property notifications are turned off while
			// fields are set. A single notification named after the class is raised at the end
			// instead.
			if (!sendNotifications) _SendNotification = false;
			foreach (var attr in rootNode.Attributes())
			{
				switch (attr.Name.LocalName)
				{
					case "SuccessStatus":
						// A blank or whitespace-only value is skipped and the current value stays.
						// Any other text that is not a boolean makes Convert.ToBoolean throw
						// FormatException, which this method does not catch.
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
						// Unrecognised attributes are kept so that ToXml can write them back.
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
						// A child that fails to parse stops the read with false. Fields read
						// before that point keep their new values.
						result = base.FromXml(node, "", isCopy, sendNotifications);
						if (!result) return result;
						break;
					case "InputChannelRoomLocationID":
					// Each location ID is accepted under its bare name or under the name with a
					// _LocationID suffix.
					case "InputChannelRoomLocationID_LocationID":
						result = InputChannelRoomLocationID.FromXml(node, "", isCopy, sendNotifications);
						if (!result) return result;
						break;
					case "OutputChannelRoomLocationID":
					case "OutputChannelRoomLocationID_LocationID":
						result = OutputChannelRoomLocationID.FromXml(node, "", isCopy, sendNotifications);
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
				OnPropertyChanged("CDeleteRouteCrossPointCmd");
			}
			return result;
		}
		protected static bool IsValidSuccessStatus(bool successstatus)
		{
			var result = true;
			// Any bool passes, because both true and false leave result set to true.
			if (successstatus != false) if (successstatus != true) result = false;
			return result;
		}
		protected static bool IsValidMessage(string message)
		{
			var result = true;
			// Rejects null and any string longer than 256 characters. A 257-character message
			// fails, while a 256-character message or an empty one passes.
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
		/// Checks only the input location ID, using CLocationID.Equals.
		/// </summary>
		public bool InputChannelRoomLocationIDEquals(CLocationID other) => InputChannelRoomLocationID.Equals(other);
		public bool OutputChannelRoomLocationIDEquals(CLocationID other) => OutputChannelRoomLocationID.Equals(other);
	}
}
