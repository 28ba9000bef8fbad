/*
 * Holds a command's result status, a numeric device type, a text message of at most 256 characters
 * and a boomerang flag, together with nested Version and Kernel objects, and raises
 * property-change notifications when any of them is set. Values flow in through the setters,
 * SetValues copying or FromXml parsing, and flow out through ToXml. FromXml and ToXml are paired:
 * attributes carry the scalar fields and child elements carry the nested objects. Attributes and
 * elements that FromXml does not recognise are kept and written back unchanged by ToXml.
 */
namespace WeldeNor
{
	public class CFileContainerCmd : CBaseObject, ICmd, System.ComponentModel.INotifyPropertyChanged
	{
		private bool _SuccessStatus;
		private ushort _DeviceType;
		private string _Message;
		private bool _Boomeranged;
		private CVersion _Version = new CVersion();
		private CKernel _Kernel = new CKernel();

		public CFileContainerCmd() : base()
		{
			this.Message = string.Empty;
			SetDefaultValues();
		}



		/// <summary>
		/// Copies through SetValues after the default constructor has run, so the nested Version
		/// and Kernel are this object's own instances filled from the source, not shared
		/// references.
		/// </summary>
		public CFileContainerCmd(CFileContainerCmd filecontainercmd) : this()
		{
			SetValues(filecontainercmd);
		}



		/// <summary>
		/// The rootNode passed by ref is only read here; a parse failure leaves whatever fields
		/// were already set before it.
		/// </summary>
		public CFileContainerCmd(ref System.Xml.Linq.XElement rootNode, string name = "") : this()
		{
			this.FromXml(rootNode, name);
		}






		public virtual bool SuccessStatus
		{
			get
			{
				return _SuccessStatus;
			}

			// Setting the current value returns with no notification. A value that fails
			// validation is not stored, yet the change notification is still raised.
			set
			{
				if (value == _SuccessStatus)
				{
					return;
				}

				bool newValue = value;
				if (IsValidSuccessStatus(newValue))
				{
					_SuccessStatus = newValue;
				}

				OnPropertyChanged("SuccessStatus");
			}
		}

		public virtual ushort DeviceType
		{
			get
			{
				return _DeviceType;
			}

			set
			{
				if (value == _DeviceType)
				{
					return;
				}

				ushort newValue = value;
				if (newValue > 65535)
				{
					newValue = 65535;
				}

				if (newValue < (ushort)0)
				{
					newValue = (ushort)0;
				}

				if (IsValidDeviceType(newValue))
				{
					_DeviceType = newValue;
				}

				OnPropertyChanged("DeviceType");
			}
		}

		public virtual string Message
		{
			get
			{
				return _Message;
			}

			// Null or a string longer than 256 characters fails IsValidMessage, so a 300-character
			// value keeps the old message while listeners are still notified.
			set
			{
				if (value == _Message)
				{
					return;
				}

				string newValue = value;
				if (IsValidMessage(newValue))
				{
					_Message = newValue;
				}

				OnPropertyChanged("Message");
			}
		}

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

				bool newValue = value;
				if (IsValidBoomeranged(newValue))
				{
					_Boomeranged = newValue;
				}

				OnPropertyChanged("Boomeranged");
			}
		}

		public CVersion Version
		{
			get
			{
				return _Version;
			}

			set
			{
				_Version = value;
				OnPropertyChanged("Version");
			}
		}

		public CKernel Kernel
		{
			get
			{
				return _Kernel;
			}

			set
			{
				_Kernel = value;
				OnPropertyChanged("Kernel");
			}
		}






		public override void SetDefaultValues()
		{
			base.SetDefaultValues();
			this.SuccessStatus = false;
			this.DeviceType = (ushort)0;
			this.Message = @"";
			this.Boomeranged = false;
			this.Version.SetDefaultValues();
			this.Kernel.SetDefaultValues();
		}



		/// <summary>
		/// Anything that is null or not a CFileContainerCmd is ignored without error. Version and
		/// Kernel are filled in place through their own SetValues rather than by reassigning the
		/// references.
		/// </summary>
		public override void SetValues(CBaseObject obj)
		{
			if (obj == null || !(obj is CFileContainerCmd))
			{
				return;
			}

			CFileContainerCmd filecontainercmd = obj as CFileContainerCmd;
			base.SetValues(filecontainercmd);
			this.SuccessStatus = filecontainercmd.SuccessStatus;
			this.DeviceType = filecontainercmd.DeviceType;
			this.Message = filecontainercmd.Message;
			this.Boomeranged = filecontainercmd.Boomeranged;
			this.Version.SetValues(filecontainercmd.Version);
			this.Kernel.SetValues(filecontainercmd.Kernel);
		}



		public override bool Equals(object other)
		{
			CFileContainerCmd filecontainercmd = other as CFileContainerCmd;
			return filecontainercmd != null && base.Equals(other) && this.SuccessStatus == filecontainercmd.SuccessStatus && this.DeviceType == filecontainercmd.DeviceType && this.Message == filecontainercmd.Message && this.Boomeranged == filecontainercmd.Boomeranged && this.Version.Equals(filecontainercmd.Version) && this.Kernel.Equals(filecontainercmd.Kernel);
		}



		/// <summary>
		/// Only base state feeds the hash, so two objects that differ only in this class's fields
		/// get the same hash code.
		/// </summary>
		public override int GetHashCode()
		{
			return base.GetHashCode();
		}



		/// <summary>
		/// Checks the four scalar fields and the base object; Version and Kernel are not validated
		/// here.
		/// </summary>
		public override bool IsValid()
		{
			return base.IsValid() && IsValidSuccessStatus(this.SuccessStatus) && IsValidDeviceType(this.DeviceType) && IsValidMessage(this.Message) && IsValidBoomeranged(this.Boomeranged);
		}



		public ICmd Clone()
		{
			return new CFileContainerCmd(this);
		}



		/// <summary>
		/// A fixed tag that identifies this command kind, whatever data the instance holds.
		/// </summary>
		public WeldeNor.Constants.EPayloadType PayloadType
		{
			get
			{
				return WeldeNor.Constants.EPayloadType.FileContainerCmd;
			}
		}



		public override bool ToXml(ref System.Xml.Linq.XElement rootNode, string name = "", uint index = (uint)0)
		{
			if (rootNode == null)
			{
				return false;
			}

			bool functionReturnValue = false;

			try
			{
				// With no name the element is "FileContainerCmd"; for example, name "Reply"
				// produces "Reply_FileContainerCmd".
				var myRoot = new System.Xml.Linq.XElement(System.String.IsNullOrEmpty(name) ? @"FileContainerCmd" : name + "_" + @"FileContainerCmd");
				myRoot.SetAttributeValue("XmlArrayIndex", index);

				// The base class writes its part into the new element first, and its failure stops
				// serialisation before anything is added to rootNode.
				functionReturnValue = base.ToXml(ref myRoot);
				if (!functionReturnValue)
				{
					return functionReturnValue;
				}

				myRoot.SetAttributeValue("SuccessStatus", this.SuccessStatus);
				myRoot.SetAttributeValue("DeviceType", this.DeviceType);
				myRoot.SetAttributeValue("Message", this.Message);
				myRoot.SetAttributeValue("Boomeranged", this.Boomeranged);
				// Re-emits attributes captured by FromXml that this class has no field for, so
				// unrecognised data survives a read-write round trip.
				foreach (System.Xml.Linq.XAttribute unknownAttribute in _UnknownAttributes)
				{
					myRoot.SetAttributeValue(unknownAttribute.Name, unknownAttribute.Value);
				}

				if (this.Version != null)
				{
					functionReturnValue = this.Version.ToXml(ref myRoot, "Version");
					if (!functionReturnValue)
					{
						return functionReturnValue;
					}
				}

				if (this.Kernel != null)
				{
					functionReturnValue = this.Kernel.ToXml(ref myRoot, "Kernel");
					if (!functionReturnValue)
					{
						return functionReturnValue;
					}
				}

				foreach (System.Xml.Linq.XElement unknownNode in _UnknownNodes)
				{
					myRoot.Add(unknownNode);
				}

				// The element is attached only after every part has succeeded, so a failure never
				// leaves a half-written element under rootNode.
				rootNode.Add(myRoot);
			}
			catch (System.ArgumentException ex)
			{
				functionReturnValue = false;
			}

			return functionReturnValue;
		}



		/// <summary>
		/// Attributes become fields and child elements go to the base object, Version or Kernel. An
		/// ArgumentException from ToXml turns into a false return, but a conversion exception
		/// thrown in this method is not caught here.
		/// </summary>
		public override bool FromXml(System.Xml.Linq.XElement rootNode, string name = "", bool isCopy = false, bool sendNotifications = true)
		{
			Constants.InitPropertyTypeMapping();
			if (rootNode == null)
			{
				return false;
			}

			bool functionReturnValue = true;

			// Cleared first so that unknown items from an earlier load are not carried into this
			// one.
			_UnknownAttributes.Clear();
			_UnknownNodes.Clear();

			// When the caller asks for no notifications, per-property events are suppressed for
			// the whole load and replaced by one combined event at the end.
			if (!sendNotifications)
			{
				_SendNotification = false;
			}

			foreach (System.Xml.Linq.XAttribute attr in rootNode.Attributes())
			{
				switch (attr.Name.LocalName)
				{
					case (@"SuccessStatus"):
						// An empty or whitespace-only attribute is skipped, leaving the current
						// value in place.
						if (string.IsNullOrEmpty(attr.Value) || string.IsNullOrWhiteSpace(attr.Value))
						{
							break;
						}
						this.SuccessStatus = System.Convert.ToBoolean(attr.Value, new System.Globalization.CultureInfo("en-US"));
						break;
					case (@"DeviceType"):
						if (string.IsNullOrEmpty(attr.Value) || string.IsNullOrWhiteSpace(attr.Value))
						{
							break;
						}
						// Parsed with the en-US culture. A value such as "70000" makes
						// Convert.ToUInt16 throw OverflowException before the setter is reached.
						this.DeviceType = System.Convert.ToUInt16(attr.Value, new System.Globalization.CultureInfo("en-US"));
						break;
					case (@"Message"):
						if (string.IsNullOrEmpty(attr.Value) || string.IsNullOrWhiteSpace(attr.Value))
						{
							break;
						}
						this.Message = System.Convert.ToString(attr.Value, new System.Globalization.CultureInfo("en-US"));
						break;
					case (@"Boomeranged"):
						if (string.IsNullOrEmpty(attr.Value) || string.IsNullOrWhiteSpace(attr.Value))
						{
							break;
						}
						this.Boomeranged = System.Convert.ToBoolean(attr.Value, new System.Globalization.CultureInfo("en-US"));
						break;
					case (@"XmlArrayIndex"):
						if (string.IsNullOrEmpty(attr.Value) || string.IsNullOrWhiteSpace(attr.Value))
						{
							break;
						}
						{
							uint index = System.Convert.ToUInt32(attr.Value, new System.Globalization.CultureInfo("en-US"));
						}

						break;
					// Unrecognised attributes are stored so that ToXml can write them back.
					default:
						_UnknownAttributes.Add(attr);
						break;
				}
			}

			foreach (System.Xml.Linq.XElement node in rootNode.Elements())
			{
				switch (node.Name.LocalName)
				{
					// Children with no name, "_", or "BaseObject" are handed to the base class.
					// The first child that fails to load stops the loop and returns false.
					case (@"_"):
					case (@""):
						functionReturnValue = base.FromXml(node, "", isCopy, sendNotifications);
						if (!functionReturnValue)
						{
							return functionReturnValue;
						}

						break;
					// Both the bare and the doubled element name are accepted for the nested
					// Version.
					case (@"Version"):
					case (@"Version_Version"):
						functionReturnValue = this.Version.FromXml(node, "", isCopy, sendNotifications);
						if (!functionReturnValue)
						{
							return functionReturnValue;
						}

						break;
					case (@"Kernel"):
					case (@"Kernel_Kernel"):
						functionReturnValue = this.Kernel.FromXml(node, "", isCopy, sendNotifications);
						if (!functionReturnValue)
						{
							return functionReturnValue;
						}

						break;
					case (@"BaseObject"):
					case (@"BaseObject_BaseObject"):
						functionReturnValue = base.FromXml(node, "", isCopy, sendNotifications);
						if (!functionReturnValue)
						{
							return functionReturnValue;
						}

						break;
					default:
						_UnknownNodes.Add(node);
						break;
				}
			}

			// Turns notifications back on and raises a single event named after the class in place
			// of the events that were suppressed.
			if (!sendNotifications)
			{
				_SendNotification = true;
				OnPropertyChanged("CFileContainerCmd");
			}

			return functionReturnValue;
		}







		protected static bool IsValidSuccessStatus(bool successstatus)
		{
			bool result = true;
			if (!successstatus)
			{
				if (successstatus == true)
				{
					result = false;
				}
			}

			return result;
		}



		protected static bool IsValidDeviceType(ushort devicetype)
		{
			bool result = true;
			if (devicetype < 0 || devicetype > 65535)
			{
				result = false;
			}
			else
			{
				if (devicetype % (ushort)1 != (ushort)0 && devicetype != 65535)
				{
					result = false;
				}
			}

			return result;
		}



		protected static bool IsValidMessage(string message)
		{
			bool result = true;
			// Length is never negative, so only null and lengths above 256 are rejected; an empty
			// string passes.
			if (message == null || message.Length < (long)0 || message.Length > (long)256)
			{
				result = false;
			}

			return result;
		}



		protected static bool IsValidBoomeranged(bool boomeranged)
		{
			bool result = true;
			if (!boomeranged)
			{
				if (boomeranged == true)
				{
					result = false;
				}
			}

			return result;
		}

		/// <summary>
		/// Delegates to CVersion.Equals on the current Version instance.
		/// </summary>
		public bool VersionEquals(CVersion other)
		{
			return Version.Equals(other);
		}

		public bool KernelEquals(CKernel other)
		{
			return Kernel.Equals(other);
		}






	}
}
