/*
 * Holds the state of a firmware update command: an optional binary payload kept both as a byte
 * array and as an embedded XML element, plus a type number, status flags and text. Each property
 * setter runs a matching IsValid check, stores the value only if it passes, and then raises a
 * change notification. ToXml writes everything as attributes on one element, with the blob in
 * Base64, and FromXml reads the same layout back. Attributes and child elements that FromXml
 * doesn't recognise are kept and written out again by ToXml. SetValues makes a deep copy of the
 * byte array, and the copy constructor and Clone both build on it.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;

namespace WeldeNor
{
	public class CFirmwareUpdateCmd : CBaseObject, ICmd, INotifyPropertyChanged
	{
		#region Constructors

		/// <summary>
		/// Reference fields get non-null values first, then SetDefaultValues assigns every property
		/// through its validating setter, so no string or array property starts out null.
		/// </summary>
		public CFirmwareUpdateCmd()
		{

			Name = string.Empty;
			BinaryBlobData = Array.Empty<byte>();
			BinaryFilename = string.Empty;
			Message = string.Empty;
			SetDefaultValues();
		}

		/// <summary>
		/// Starts from defaults via this() and then copies from the source; a null source leaves
		/// the new object at its defaults, since SetValues returns early.
		/// </summary>
		public CFirmwareUpdateCmd(CFirmwareUpdateCmd firmwareupdatecmd) : this()
		{
			SetValues(firmwareupdatecmd);
		}

		/// <summary>
		/// Defaults come first, then FromXml overlays whatever it finds on rootNode, so attributes
		/// absent from the XML keep their default values.
		/// </summary>
		public CFirmwareUpdateCmd(ref XElement rootNode, string name = "") : this()
		{
			FromXml(rootNode, name);
		}

		#endregion Constructors

		#region Variable and Property Declarations

		/// <summary>
		/// A value rejected by IsValidName (null, or longer than Constants.MaxLength64) is dropped
		/// and the old name kept, yet PropertyChanged still fires; the other validated setters
		/// follow the same pattern.
		/// </summary>
		public virtual string Name
		{
			get => _Name;
			set
			{
				if (value == _Name) { return; }
				string tmp = value;
				if (IsValidName(tmp))
				{
					_Name = tmp;
				}
				OnPropertyChanged("Name");
			}
		}

		/// <summary>
		/// Stored apart from BinaryBlobData; nothing in this class sets one from the other, so the
		/// two agree only when a caller sets both.
		/// </summary>
		public virtual uint BinaryBlobDataLength
		{
			get => _BinaryBlobDataLength;
			set
			{
				if (value == _BinaryBlobDataLength) { return; }
				uint tmp = value;
				if (tmp > uint.MaxValue)
				{
					tmp = uint.MaxValue;
				}
				if (tmp < uint.MinValue)
				{
					tmp = uint.MinValue;
				}
				if (IsValidBinaryBlobDataLength(tmp))
				{
					_BinaryBlobDataLength = tmp;
				}
				OnPropertyChanged("BinaryBlobDataLength");
			}
		}

		/// <summary>
		/// Keeps the caller's array itself rather than a copy, and a null array fails validation,
		/// leaving the old one in place. The equality check compares references, so assigning the
		/// same instance again does nothing and raises no notification.
		/// </summary>
		public virtual byte[] BinaryBlobData
		{
			get => _BinaryBlobData;
			set
			{
				if (value == _BinaryBlobData) { return; }
				byte[] tmp = value;
				if (IsValidBinaryBlobData(tmp))
				{
					_BinaryBlobData = tmp;
				}
				OnPropertyChanged("BinaryBlobData");
			}
		}

		/// <summary>
		/// Unlike the other properties, there is no equality short-circuit or validation: every
		/// assignment, including null, is stored and notifies. ToXml writes it only when it is
		/// non-null.
		/// </summary>
		public XElement XBinaryBlobData
		{
			get => _XBinaryBlobData;
			set
			{
				_XBinaryBlobData = value;
				OnPropertyChanged("XBinaryBlobData");
			}
		}

		public virtual uint Type
		{
			get => _Type;
			set
			{
				if (value == _Type) { return; }
				uint tmp = value;
				// Inputs above 655350 are capped before validation, e.g. 700000 is stored as
				// 655350, so a large value is never rejected, only clamped.
				if (tmp > 655350u)
				{
					tmp = 655350u;
				}
				if (tmp < uint.MinValue)
				{
					tmp = uint.MinValue;
				}
				if (IsValidType(tmp))
				{
					_Type = tmp;
				}
				OnPropertyChanged("Type");
			}
		}

		/// <summary>
		/// The bool validators accept both true and false, so any changed value is stored.
		/// </summary>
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

		public virtual string BinaryFilename
		{
			get => _BinaryFilename;
			set
			{
				if (value == _BinaryFilename) { return; }
				string tmp = value;
				if (IsValidBinaryFilename(tmp))
				{
					_BinaryFilename = tmp;
				}
				OnPropertyChanged("BinaryFilename");
			}
		}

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

		public virtual bool Upgrade
		{
			get => _Upgrade;
			set
			{
				if (value == _Upgrade) { return; }
				bool tmp = value;
				if (IsValidUpgrade(tmp))
				{
					_Upgrade = tmp;
				}
				OnPropertyChanged("Upgrade");
			}
		}

		public virtual bool IsPLink
		{
			get => _IsPLink;
			set
			{
				if (value == _IsPLink) { return; }
				bool tmp = value;
				if (IsValidIsPLink(tmp))
				{
					_IsPLink = tmp;
				}
				OnPropertyChanged("IsPLink");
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

		public virtual bool Cancel
		{
			get => _Cancel;
			set
			{
				if (value == _Cancel) { return; }
				bool tmp = value;
				if (IsValidCancel(tmp))
				{
					_Cancel = tmp;
				}
				OnPropertyChanged("Cancel");
			}
		}

		private string _Name;
		private uint _BinaryBlobDataLength;
		private byte[] _BinaryBlobData;
		private XElement _XBinaryBlobData;
		private uint _Type;
		private bool _SuccessStatus;
		private string _BinaryFilename;
		private string _Message;
		private bool _Upgrade;
		private bool _IsPLink;
		private bool _Boomeranged;
		private bool _Cancel;

		#endregion Variable and Property Declarations

		#region Functions

		/// <summary>
		/// Resets the base state first, then each property through its setter, which raises a
		/// notification for each value that differs; XBinaryBlobData is left as it is.
		/// </summary>
		public override void SetDefaultValues()
		{
			base.SetDefaultValues();

			Name = "";
			BinaryBlobDataLength = 0;
			BinaryBlobData = Array.Empty<byte>();
			Type = 0;
			SuccessStatus = false;
			BinaryFilename = "";
			Message = "";
			Upgrade = false;
			IsPLink = false;
			Boomeranged = false;
			Cancel = false;
		}

		/// <summary>
		/// Ignores null and any object that is not a CFirmwareUpdateCmd, leaving this instance
		/// unchanged.
		/// </summary>
		public override void SetValues(CBaseObject obj)
		{
			if (obj == null) { return; }
		
			if (obj is not CFirmwareUpdateCmd clone) { return; }

			base.SetValues(clone);

			Name = clone.Name;
			BinaryBlobDataLength = clone.BinaryBlobDataLength;

			// A fresh array receives a copy of the bytes, so the two commands don't share one blob
			// buffer and a later change to one array's contents doesn't show in the other.
			BinaryBlobData = new byte[clone.BinaryBlobData.Length];
			clone.BinaryBlobData.CopyTo(BinaryBlobData, 0);
			Type = clone.Type;
			SuccessStatus = clone.SuccessStatus;
			BinaryFilename = clone.BinaryFilename;
			Message = clone.Message;
			Upgrade = clone.Upgrade;
			IsPLink = clone.IsPLink;
			Boomeranged = clone.Boomeranged;
			Cancel = clone.Cancel;
		}

		/// <summary>
		/// Compares base state, then the scalar properties in order, stopping at the first
		/// difference. BinaryBlobData and XBinaryBlobData take no part, so commands with different
		/// blobs but matching fields compare equal.
		/// </summary>
		public override bool Equals(object other)
		{
			CFirmwareUpdateCmd newother = other as CFirmwareUpdateCmd;
			if (newother == null)
			{
				return false;
			}

			if (!base.Equals(other)) { return false; }
			if (Name != newother.Name) { return false; }
			if (BinaryBlobDataLength != newother.BinaryBlobDataLength) { return false; }
			if (Type != newother.Type) { return false; }
			if (SuccessStatus != newother.SuccessStatus) { return false; }
			if (BinaryFilename != newother.BinaryFilename) { return false; }
			if (Message != newother.Message) { return false; }
			if (Upgrade != newother.Upgrade) { return false; }
			if (IsPLink != newother.IsPLink) { return false; }
			if (Boomeranged != newother.Boomeranged) { return false; }
			if (Cancel != newother.Cancel) { return false; }

			return true;
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		public override string ToString()
		{
			// Falls back to the base text when Name is null or empty.
			string str = Name;
			if (string.IsNullOrEmpty(str))
			{
				str = base.ToString();
			}
			return str;
		}

		/// <summary>
		/// Re-checks every current value with the same validators the setters use, returning false
		/// at the first failure.
		/// </summary>
		public override bool IsValid()
		{
			if (!base.IsValid()) { return false; }
			if (!IsValidName(Name)) { return false; }
			if (!IsValidBinaryBlobDataLength(BinaryBlobDataLength)) { return false; }
			if (!IsValidBinaryBlobData(BinaryBlobData)) { return false; }
			if (!IsValidType(Type)) { return false; }
			if (!IsValidSuccessStatus(SuccessStatus)) { return false; }
			if (!IsValidBinaryFilename(BinaryFilename)) { return false; }
			if (!IsValidMessage(Message)) { return false; }
			if (!IsValidUpgrade(Upgrade)) { return false; }
			if (!IsValidIsPLink(IsPLink)) { return false; }
			if (!IsValidBoomeranged(Boomeranged)) { return false; }
			if (!IsValidCancel(Cancel)) { return false; }
			return true;
		}

		#endregion Functions

		#region ICmd
		/// <summary>
		/// Goes through the copy constructor, so the clone gets its own copy of the blob bytes.
		/// </summary>
		public ICmd Clone()
		{
			return new CFirmwareUpdateCmd(this);
		}

		public Constants.EPayloadType PayloadType => Constants.EPayloadType.FirmwareUpdateCmd;

		public override bool ToXml(ref XElement rootNode, string name = "", uint index = 0)
		{
			if (rootNode == null) { return false; }

			bool retVal = true;
			try
			{
				// The element name is the type name, or that name prefixed by the caller's name,
				// e.g. name "Main" gives "Main_FirmwareUpdateCmd".
				var child = new XElement(string.IsNullOrEmpty(name) ? "FirmwareUpdateCmd" : name + "_FirmwareUpdateCmd");
				child.SetAttributeValue("XmlArrayIndex", index);

				// The base class fills in its part of child first; if it fails, the method returns
				// before child is added to rootNode.
				retVal = base.ToXml(ref child);
				if (retVal == false) { return retVal; }

				child.SetAttributeValue("Name", Name);
				child.SetAttributeValue("BinaryBlobDataLength", BinaryBlobDataLength);
				// Base64 lets the byte blob sit inside an attribute; FromXml reverses it with
				// Convert.FromBase64String.
				child.SetAttributeValue("BinaryBlobData", Convert.ToBase64String(BinaryBlobData));
				if (XBinaryBlobData != null)
				{
					// The embedded element is wrapped in an XBinaryBlobData element, which FromXml
					// recognises by name and unwraps.
					var xbinaryblobdata = new XElement("XBinaryBlobData");
					xbinaryblobdata.Add(XBinaryBlobData);
					child.Add(xbinaryblobdata);
				}
				child.SetAttributeValue("Type", Type);
				child.SetAttributeValue("SuccessStatus", SuccessStatus);
				child.SetAttributeValue("BinaryFilename", BinaryFilename);
				child.SetAttributeValue("Message", Message);
				child.SetAttributeValue("Upgrade", Upgrade);
				child.SetAttributeValue("IsPLink", IsPLink);
				child.SetAttributeValue("Boomeranged", Boomeranged);
				child.SetAttributeValue("Cancel", Cancel);

				// Attributes and elements that FromXml did not recognise are written back, so a
				// read-then-write round trip keeps them.
				foreach (var xAtt in _UnknownAttributes)
				{
					child.SetAttributeValue(xAtt.Name, xAtt.Value);
				}

				foreach (var element in _UnknownNodes)
				{
					child.Add(element);
				}

				// Attached last, so rootNode is untouched if anything above throws.
				rootNode.Add(child);
			}
			catch (ArgumentException)
			{
				// An ArgumentException raised while building the element becomes a false result;
				// other exceptions propagate to the caller.
				retVal = false;
			}
			return retVal;
		}

		public override bool FromXml(XElement rootNode, string name = "", bool isCopy = false, bool sendNotifications = true)
		{
			Constants.InitPropertyTypeMapping();
			if (rootNode == null) { return false; }

			// Attributes are read first, then child elements; both unknown lists are cleared
			// beforehand so they describe only this input.
			bool retVal = true;

			_UnknownAttributes.Clear();
			_UnknownNodes.Clear();
			// With sendNotifications false, _SendNotification is off while properties are set, and
			// at the end it is switched back on and a single PropertyChanged named after the class
			// is raised.
			if (sendNotifications == false)
			{
				_SendNotification = false;
			}
			foreach (var xAtt in rootNode.Attributes())
			{
				string strType = xAtt.Name.LocalName;
				switch (strType)
				{

					case ("Name"):
						// Empty or whitespace-only attributes are skipped and keep the current
						// value; every case below has the same guard.
						if (string.IsNullOrEmpty(xAtt.Value) || string.IsNullOrWhiteSpace(xAtt.Value)) { break; }
						Name = Convert.ToString(xAtt.Value, new CultureInfo("en-US"));
						break;
					case ("BinaryBlobDataLength"):
						if (string.IsNullOrEmpty(xAtt.Value) || string.IsNullOrWhiteSpace(xAtt.Value)) { break; }
						// Parsed with a fixed en-US culture so the result doesn't depend on the
						// machine's locale; text that doesn't parse throws from Convert.
						BinaryBlobDataLength = Convert.ToUInt32(xAtt.Value, new CultureInfo("en-US"));
						break;
					case ("BinaryBlobData"):
						if (string.IsNullOrEmpty(xAtt.Value) || string.IsNullOrWhiteSpace(xAtt.Value)) { break; }
						// Text that is not valid Base64 makes Convert.FromBase64String throw a
						// FormatException.
						byte[] arrBinaryBlobData = Convert.FromBase64String(xAtt.Value);
						BinaryBlobData = arrBinaryBlobData;
						break;
					case ("Type"):
						if (string.IsNullOrEmpty(xAtt.Value) || string.IsNullOrWhiteSpace(xAtt.Value)) { break; }
						Type = Convert.ToUInt32(xAtt.Value, new CultureInfo("en-US"));
						break;
					case ("SuccessStatus"):
						if (string.IsNullOrEmpty(xAtt.Value) || string.IsNullOrWhiteSpace(xAtt.Value)) { break; }
						SuccessStatus = Convert.ToBoolean(xAtt.Value, new CultureInfo("en-US"));
						break;
					case ("BinaryFilename"):
						if (string.IsNullOrEmpty(xAtt.Value) || string.IsNullOrWhiteSpace(xAtt.Value)) { break; }
						BinaryFilename = Convert.ToString(xAtt.Value, new CultureInfo("en-US"));
						break;
					case ("Message"):
						if (string.IsNullOrEmpty(xAtt.Value) || string.IsNullOrWhiteSpace(xAtt.Value)) { break; }
						Message = Convert.ToString(xAtt.Value, new CultureInfo("en-US"));
						break;
					case ("Upgrade"):
						if (string.IsNullOrEmpty(xAtt.Value) || string.IsNullOrWhiteSpace(xAtt.Value)) { break; }
						Upgrade = Convert.ToBoolean(xAtt.Value, new CultureInfo("en-US"));
						break;
					case ("IsPLink"):
						if (string.IsNullOrEmpty(xAtt.Value) || string.IsNullOrWhiteSpace(xAtt.Value)) { break; }
						IsPLink = Convert.ToBoolean(xAtt.Value, new CultureInfo("en-US"));
						break;
					case ("Boomeranged"):
						if (string.IsNullOrEmpty(xAtt.Value) || string.IsNullOrWhiteSpace(xAtt.Value)) { break; }
						Boomeranged = Convert.ToBoolean(xAtt.Value, new CultureInfo("en-US"));
						break;
					case ("Cancel"):
						if (string.IsNullOrEmpty(xAtt.Value) || string.IsNullOrWhiteSpace(xAtt.Value)) { break; }
						Cancel = Convert.ToBoolean(xAtt.Value, new CultureInfo("en-US"));
						break;
					case ("XmlArrayIndex"):
						if (string.IsNullOrEmpty(xAtt.Value) || string.IsNullOrWhiteSpace(xAtt.Value)) { break; }
						// The index written by ToXml is read only so that it isn't kept as an
						// unknown attribute; the value itself is discarded.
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
					// Empty, underscore and BaseObject-style element names go to the base class
					// reader, and a false result from it ends parsing with false.
					case ("_"):
					case (""):
					case ("BaseObject"):
					case ("BaseObject_BaseObject"):
						retVal = base.FromXml(child, "", isCopy, sendNotifications);
						if (retVal == false) { return false; }
						break;
					case ("XBinaryBlobData"):
						// Takes the first descendant inside the wrapper that ToXml writes, which
						// is the embedded element itself.
						XBinaryBlobData = child.Descendants().First();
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
				OnPropertyChanged("CFirmwareUpdateCmd");
			}
			return retVal;
		}
		#endregion ICmd

		#region Valid Functions
		/// <summary>
		/// Only null and names longer than Constants.MaxLength64 fail; the empty string passes.
		/// </summary>
		protected static bool IsValidName(string name)
		{
			bool retVal = true;
			if (name == null || name.Length < 0 || name.Length > Constants.MaxLength64)
			{
				retVal = false;
			}
			return retVal;
		}

		/// <summary>
		/// Every uint passes these checks, so any length is accepted.
		/// </summary>
		protected static bool IsValidBinaryBlobDataLength(uint binaryblobdatalength)
		{
			bool retVal = true;
			if (binaryblobdatalength < uint.MinValue || binaryblobdatalength > uint.MaxValue)
			{
				retVal = false;
			}
			else if (binaryblobdatalength % 1 != 0 && binaryblobdatalength != uint.MaxValue)
			{
				retVal = false;
			}
			return retVal;
		}

		/// <summary>
		/// Rejects only a null array or one longer than Constants.MaxLength4294967295.
		/// </summary>
		protected bool IsValidBinaryBlobData(byte[] binaryblobdata)
		{
			bool retVal = true;
			if (binaryblobdata == null || binaryblobdata.Length > Constants.MaxLength4294967295)
			{
				retVal = false;
			}
			return retVal;
		}

		/// <summary>
		/// Accepts 0 through 655350 inclusive; the Type setter clamps before calling this, so
		/// values arriving from it always pass.
		/// </summary>
		protected static bool IsValidType(uint type)
		{
			bool retVal = true;
			if (type < uint.MinValue || type > 655350u)
			{
				retVal = false;
			}
			else if (type % 1 != 0 && type != 655350u)
			{
				retVal = false;
			}
			return retVal;
		}

		/// <summary>
		/// Returns true for both inputs; the other bool validators below behave the same way.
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
		/// Fails on null or on text longer than Constants.MaxLength256; the empty string passes,
		/// which SetDefaultValues relies on, and IsValidMessage applies the same rule.
		/// </summary>
		protected static bool IsValidBinaryFilename(string binaryfilename)
		{
			bool retVal = true;
			if (binaryfilename == null || binaryfilename.Length < 0 || binaryfilename.Length > Constants.MaxLength256)
			{
				retVal = false;
			}
			return retVal;
		}

		protected static bool IsValidMessage(string message)
		{
			bool retVal = true;
			if (message == null || message.Length < 0 || message.Length > Constants.MaxLength256)
			{
				retVal = false;
			}
			return retVal;
		}

		protected static bool IsValidUpgrade(bool upgrade)
		{
			bool retVal = true;
			if (upgrade == false)
			{
				if (upgrade != false)
				{
					retVal = false;
				}
			}
			return retVal;
		}

		protected static bool IsValidIsPLink(bool isplink)
		{
			bool retVal = true;
			if (isplink == false)
			{
				if (isplink != false)
				{
					retVal = false;
				}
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

		protected static bool IsValidCancel(bool cancel)
		{
			bool retVal = true;
			if (cancel == false)
			{
				if (cancel != false)
				{
					retVal = false;
				}
			}
			return retVal;
		}

		#endregion Valid Functions
	}
}
