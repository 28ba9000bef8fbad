/*
 * Holds the state of a full erase command: a success flag, a text message and a Boomeranged flag,
 * each set through a validating setter that raises a change notification. The copy constructor,
 * SetValues and Clone copy those three values, while Equals and IsValid check them after the base
 * class does. ToXml and FromXml write and read them as attributes on one element. Attributes and
 * child elements that FromXml doesn't recognise are kept and written back out by ToXml.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Xml.Linq;

namespace WeldeNor
{
	public class CFullEraseCmd : CBaseObject, ICmd, INotifyPropertyChanged
	{
		#region Constructors

		/// <summary>
		/// Message gets a non-null value before SetDefaultValues runs the setters, so the object
		/// never starts with a null string.
		/// </summary>
		public CFullEraseCmd()
		{

			Message = string.Empty;
			SetDefaultValues();
		}

		/// <summary>
		/// A null source leaves the new command at its defaults, since SetValues returns early.
		/// </summary>
		public CFullEraseCmd(CFullEraseCmd fullerasecmd) : this()
		{
			SetValues(fullerasecmd);
		}

		public CFullEraseCmd(ref XElement rootNode, string name = "") : this()
		{
			FromXml(rootNode, name);
		}

		#endregion Constructors

		#region Variable and Property Declarations

		public virtual bool SuccessStatus
		{
			get => _SuccessStatus;
			set
			{
				if (value == _SuccessStatus) { return; }
				bool tmp = value;
				if (IsValidSuccessStatus(tmp))
				{
					_SuccessStatus = tmp;
				}
				OnPropertyChanged("SuccessStatus");
			}
		}

		/// <summary>
		/// A null or over-long message fails IsValidMessage and the old text stays, but
		/// PropertyChanged still fires.
		/// </summary>
		public virtual string Message
		{
			get => _Message;
			set
			{
				if (value == _Message) { return; }
				string tmp = value;
				if (IsValidMessage(tmp))
				{
					_Message = tmp;
				}
				OnPropertyChanged("Message");
			}
		}

		public virtual bool Boomeranged
		{
			get => _Boomeranged;
			set
			{
				if (value == _Boomeranged) { return; }
				bool tmp = value;
				if (IsValidBoomeranged(tmp))
				{
					_Boomeranged = tmp;
				}
				OnPropertyChanged("Boomeranged");
			}
		}

		private bool _SuccessStatus;
		private string _Message;
		private bool _Boomeranged;

		#endregion Variable and Property Declarations

		#region Functions

		/// <summary>
		/// Resets the base first, then the three properties through their setters, each of which
		/// notifies only when its value differs.
		/// </summary>
		public override void SetDefaultValues()
		{
			base.SetDefaultValues();

			SuccessStatus = false;
			Message = "";
			Boomeranged = false;
		}

		public override void SetValues(CBaseObject obj)
		{
			if (obj == null) { return; }
		
			if (obj is not CFullEraseCmd clone) { return; }

			base.SetValues(clone);

			SuccessStatus = clone.SuccessStatus;
			Message = clone.Message;
			Boomeranged = clone.Boomeranged;
		}

		public override bool Equals(object other)
		{
			CFullEraseCmd newother = other as CFullEraseCmd;
			if (newother == null)
			{
				return false;
			}

			// Base state is compared first, then the three properties; any difference returns
			// false.
			if (!base.Equals(other)) { return false; }
			if (SuccessStatus != newother.SuccessStatus) { return false; }
			if (Message != newother.Message) { return false; }
			if (Boomeranged != newother.Boomeranged) { return false; }

			return true;
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		public override bool IsValid()
		{
			if (!base.IsValid()) { return false; }
			if (!IsValidSuccessStatus(SuccessStatus)) { return false; }
			if (!IsValidMessage(Message)) { return false; }
			if (!IsValidBoomeranged(Boomeranged)) { return false; }
			return true;
		}

		#endregion Functions

		#region ICmd
		public ICmd Clone()
		{
			return new CFullEraseCmd(this);
		}

		public Constants.EPayloadType PayloadType => Constants.EPayloadType.FullEraseCmd;

		public override bool ToXml(ref XElement rootNode, string name = "", uint index = 0)
		{
			if (rootNode == null) { return false; }

			bool retVal = true;
			try
			{
				// For example, name "Main" gives the element "Main_FullEraseCmd", and an empty
				// name gives "FullEraseCmd".
				var child = new XElement(string.IsNullOrEmpty(name) ? "FullEraseCmd" : name + "_FullEraseCmd");
				child.SetAttributeValue("XmlArrayIndex", index);

				// If the base class can't write its part, child is dropped and rootNode stays
				// unchanged.
				retVal = base.ToXml(ref child);
				if (retVal == false) { return retVal; }

				child.SetAttributeValue("SuccessStatus", SuccessStatus);
				child.SetAttributeValue("Message", Message);
				child.SetAttributeValue("Boomeranged", Boomeranged);

				// Re-emits what FromXml set aside as unknown, so a read-then-write round trip
				// keeps it.
				foreach (var xAtt in _UnknownAttributes)
				{
					child.SetAttributeValue(xAtt.Name, xAtt.Value);
				}

				foreach (var element in _UnknownNodes)
				{
					child.Add(element);
				}

				rootNode.Add(child);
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
			if (rootNode == null) { return false; }

			bool retVal = true;

			_UnknownAttributes.Clear();
			_UnknownNodes.Clear();
			// When sendNotifications is false, change events are held back during parsing and
			// replaced by one PropertyChanged named after the class at the end.
			if (sendNotifications == false)
			{
				_SendNotification = false;
			}
			foreach (var xAtt in rootNode.Attributes())
			{
				string strType = xAtt.Name.LocalName;
				switch (strType)
				{

					case ("SuccessStatus"):
						// Blank attributes are skipped and keep the current value; text that
						// doesn't parse as a bool throws from Convert.
						if (string.IsNullOrEmpty(xAtt.Value) || string.IsNullOrWhiteSpace(xAtt.Value)) { break; }
						SuccessStatus = Convert.ToBoolean(xAtt.Value, new CultureInfo("en-US"));
						break;
					case ("Message"):
						if (string.IsNullOrEmpty(xAtt.Value) || string.IsNullOrWhiteSpace(xAtt.Value)) { break; }
						Message = Convert.ToString(xAtt.Value, new CultureInfo("en-US"));
						break;
					case ("Boomeranged"):
						if (string.IsNullOrEmpty(xAtt.Value) || string.IsNullOrWhiteSpace(xAtt.Value)) { break; }
						Boomeranged = Convert.ToBoolean(xAtt.Value, new CultureInfo("en-US"));
						break;
					case ("XmlArrayIndex"):
						if (string.IsNullOrEmpty(xAtt.Value) || string.IsNullOrWhiteSpace(xAtt.Value)) { break; }
						// Read only to keep XmlArrayIndex out of the unknown attributes; the value
						// is not stored.
						uint xmlArrayIndex = Convert.ToUInt32(xAtt.Value, new CultureInfo("en-US"));
						break;
					default:
						{
							// Save unknown attributes to later add to xml serialization
							_UnknownAttributes.Add(xAtt);
							break;
						}
				}
			}

			foreach (XElement child in rootNode.Elements())
			{

				string strType = child.Name.LocalName;
				switch (strType)
				{
					case ("_"):
					case (""):
					case ("BaseObject"):
					case ("BaseObject_BaseObject"):
						// Base-object child elements are handed to the base reader.
						retVal = base.FromXml(child, "", isCopy, sendNotifications);
						if (retVal == false)
						{
							// Notifications are switched back on before returning false, so a
							// failed read doesn't leave the object silent.
							if (sendNotifications == false) { _SendNotification = true; }
							return false;
						}
						break;
					default:
						{
							// Save unknown Nodes to later add to xml serialization
							_UnknownNodes.Add(child);
							break;
						}
				}
			}

			if (sendNotifications == false)
			{
				_SendNotification = true;
				OnPropertyChanged("CFullEraseCmd");
			}
			return retVal;
		}
		#endregion ICmd

		#region Valid Functions

		/// <summary>
		/// Both true and false pass; IsValidBoomeranged below works the same way.
		/// </summary>
		protected static bool IsValidSuccessStatus(bool successstatus)
		{
			bool retVal = true;
			if (successstatus == false)
			{
				if (successstatus != false)
				{
					retVal = false;
				}
			}
			return retVal;
		}

		/// <summary>
		/// Only null or text longer than Constants.MaxLength256 fails; the empty string set by
		/// SetDefaultValues passes.
		/// </summary>
		protected static bool IsValidMessage(string message)
		{
			bool retVal = true;
			if (message == null || message.Length < 0 || message.Length > Constants.MaxLength256)
			{
				retVal = false;
			}
			return retVal;
		}

		protected static bool IsValidBoomeranged(bool boomeranged)
		{
			bool retVal = true;
			if (boomeranged == false)
			{
				if (boomeranged != false)
				{
					retVal = false;
				}
			}
			return retVal;
		}

		#endregion Valid Functions
	}
}
