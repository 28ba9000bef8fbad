/*
 * Holds one bulk-operation command as a set of checked, change-notifying properties plus an
 * aggregated location, and converts it to and from an XML element. Every property setter follows
 * the same path: it returns early on an unchanged value, clamps numeric input, keeps the value
 * only if the matching static IsValid check accepts it, and then raises OnPropertyChanged.
 * SetDefaultValues, SetValues and the copy constructor all go through those setters, so defaults
 * and copies get the same checks. ToXml writes the scalar fields as attributes and ObjectData and
 * LocationID as child content. FromXml reads all attributes before any child element, so
 * PropertyID is known when ObjectData is decoded. Unrecognised attributes and elements are kept in
 * the base lists and written back out by ToXml.
 */
namespace WeldeNor
{
	using System;
	using System.Globalization;
	using System.Xml.Linq;


	/// <summary>
	/// Legado: Esse comando é enviado de forma contínua. Ele deve realizar utilizando a região de envio.
	/// Até a versão 1.13 realizada a informação de protocolo será realizado de forma incremental. 
	/// </summary>
	public class CBulkOperationCmd : CBaseObject
        , ICmd
	{
		#region Member Data

		// Data members
		private bool _SuccessStatus;
		private uint _PropertyID;
		private string _Message;
		private uint _ObjectDataLength;
		private object _ObjectData;
		private ushort _BulkOpMode;
		private bool _Boomeranged;
		private CLocationID _LocationID = new CLocationID();

		#endregion

		#region Constructor/Destructor

		public CBulkOperationCmd() : base()
		{
			// Message starts as an empty string rather than null, because IsValidMessage rejects
			// null and IsValid would then fail.
			this.Message = string.Empty;

			this.SetDefaultValues();
		}
		/// <summary>
		/// this() installs defaults first and SetValues then overwrites them from the source, so a
		/// null source leaves a default command.
		/// </summary>
		public CBulkOperationCmd(CBulkOperationCmd bulkoperationcmd) : this()
		{
			this.SetValues(bulkoperationcmd);
		}
		/// <summary>
		/// Whatever FromXml reads before a failure stays in place over the defaults that this()
		/// set.
		/// </summary>
		public CBulkOperationCmd(ref XElement rootNode, string name = "") : this()
		{
			this.FromXml(rootNode, name);
		}
        #endregion

        #region Member Properties

        public virtual bool SuccessStatus
		{
			get { return this._SuccessStatus; }
			set
			{
				// An unchanged value returns here without notifying. A value rejected by the
				// validity check is dropped, but the notification below is still raised.
				if (value == this._SuccessStatus)
					return;

				bool tempValue = value;

				if (CBulkOperationCmd.IsValidSuccessStatus(tempValue))
					this._SuccessStatus = tempValue;

				this.OnPropertyChanged("SuccessStatus");
			}
		}
		public virtual uint PropertyID
		{
			get { return this._PropertyID; }
			set
			{
				if (value == this._PropertyID)
					return;

				uint tempValue = value;
                if (tempValue > uint.MaxValue)
                    tempValue = uint.MaxValue;
                if (tempValue < 0)
                    tempValue = 0;

                if (CBulkOperationCmd.IsValidPropertyID(tempValue))
					this._PropertyID = tempValue;

				this.OnPropertyChanged("PropertyID");
			}
		}
		public virtual string Message
		{
			get { return this._Message; }
			set
			{
				if (value == this._Message)
					return;

				string tempValue = value;

				// For example, a 300-character string fails the 256-character limit, so the old
				// text is kept while "Message" is still notified.
				if (CBulkOperationCmd.IsValidMessage(tempValue))
					this._Message = tempValue;

				this.OnPropertyChanged("Message");
			}
		}
		public virtual uint ObjectDataLength
		{
			get { return this._ObjectDataLength; }
			set
			{
				if (value == this._ObjectDataLength)
					return;

				uint tempValue = value;
                // Larger values are clamped instead of rejected, so 50000000 is stored as
                // 41943040.
                if (tempValue > 41943040)
                    tempValue = 41943040;
                if (tempValue < 0)
                    tempValue = 0;

                if (CBulkOperationCmd.IsValidObjectDataLength(tempValue))
					this._ObjectDataLength = tempValue;

				this.OnPropertyChanged("ObjectDataLength");
			}
		}
		public virtual object ObjectData
		{
			get { return this._ObjectData; }
			set
			{
				// The comparison is by reference, so a different object with equal content still
				// replaces the value and notifies.
				if (value == this._ObjectData)
					return;

				this._ObjectData = value;

				this.OnPropertyChanged("ObjectData");
			}
		}
		public virtual ushort BulkOpMode
		{
			get { return this._BulkOpMode; }
			set
			{
				if (value == this._BulkOpMode)
					return;

				ushort tempValue = value;
                // Any mode above 1 is clamped, so 5 becomes 1. The result is always 0 or 1.
                if (tempValue > 1)
                    tempValue = 1;
                if (tempValue < 0)
                    tempValue = 0;

                if (CBulkOperationCmd.IsValidBulkOpMode(tempValue))
					this._BulkOpMode = tempValue;

				this.OnPropertyChanged("BulkOpMode");
			}
		}
		public virtual bool Boomeranged
		{
			get { return this._Boomeranged; }
			set
			{
				if (value == this._Boomeranged)
					return;

				bool tempValue = value;

				if (CBulkOperationCmd.IsValidBoomeranged(tempValue))
					this._Boomeranged = tempValue;

				this.OnPropertyChanged("Boomeranged");
			}
		}

		// Class Association(s): Aggregation
		public CLocationID LocationID
		{
			get { return this._LocationID; }
			set
			{
				// Even if same reference, still trigger notification.
				// As child property values can be changed outside this class.

				this._LocationID = value;

				this.OnPropertyChanged("LocationID");
			}
		}

		#endregion

		#region Methods

		/// <summary>
		/// Setters return early on equal values, so only fields that differ from their defaults
		/// raise notifications. BulkOpMode defaults to 1, not 0. LocationID is reset in place and
		/// keeps the same instance.
		/// </summary>
		public override void SetDefaultValues()
		{
			base.SetDefaultValues();

			// Data members
			this.SuccessStatus = false;
			this.PropertyID = 0;
			this.Message = "";
			this.ObjectDataLength = 0;
			this.ObjectData = null;
			this.BulkOpMode = 1;
			this.Boomeranged = false;
			this.LocationID.SetDefaultValues();
		}
		/// <summary>
		/// A null argument or one of another type is ignored silently, and the current values are
		/// kept.
		/// </summary>
		public override void SetValues(CBaseObject obj)
		{
			if (obj == null) { return; }
			CBulkOperationCmd targetObj = obj as CBulkOperationCmd;
			if (targetObj == null) { return; }

			base.SetValues(targetObj);

			// Data members
			this.SuccessStatus = targetObj.SuccessStatus;
			this.PropertyID = targetObj.PropertyID;
			this.Message = targetObj.Message;
			this.ObjectDataLength = targetObj.ObjectDataLength;
			// Both commands now share the same ObjectData reference.
			this.ObjectData = targetObj.ObjectData;
			this.BulkOpMode = targetObj.BulkOpMode;
			this.Boomeranged = targetObj.Boomeranged;
			// The location values are copied into this command's own CLocationID instance, so the
			// two commands do not share it.
			this.LocationID.SetValues(targetObj.LocationID);
		}
		public override bool Equals(object other)
		{
			CBulkOperationCmd compareTo = other as CBulkOperationCmd;

			// ObjectData is compared by reference, so two commands with equal but separate payload
			// objects are not equal.
			return ((compareTo != null) &&
				(base.Equals(other)) &&
				this.SuccessStatus == compareTo.SuccessStatus &&
				this.PropertyID == compareTo.PropertyID &&
				this.Message == compareTo.Message &&
				this.ObjectDataLength == compareTo.ObjectDataLength &&
				this.ObjectData == compareTo.ObjectData &&
				this.BulkOpMode == compareTo.BulkOpMode &&
				this.Boomeranged == compareTo.Boomeranged &&
				this.LocationID.Equals(compareTo.LocationID));
		}
		public override int GetHashCode()
		{
			return base.GetHashCode();
		}
		/// <summary>
		/// Each field is rechecked with the same static validators the setters use, after the base
		/// object's own check.
		/// </summary>
		public override bool IsValid()
		{
			return ((base.IsValid()) &&
				(CBulkOperationCmd.IsValidSuccessStatus(this.SuccessStatus)) &&
				(CBulkOperationCmd.IsValidPropertyID(this.PropertyID)) &&
				(CBulkOperationCmd.IsValidMessage(this.Message)) &&
				(CBulkOperationCmd.IsValidObjectDataLength(this.ObjectDataLength)) &&
				(CBulkOperationCmd.IsValidObjectData(this.ObjectData)) &&
				(CBulkOperationCmd.IsValidBulkOpMode(this.BulkOpMode)) &&
				(CBulkOperationCmd.IsValidBoomeranged(this.Boomeranged)) &&
				true);
		}

		/// <summary>
		/// The copy goes through the copy constructor, with defaults first and then SetValues.
		/// </summary>
		public ICmd Clone()
		{
			return new CBulkOperationCmd(this);
		}

		/// <summary>
		/// This fixed type tag lets ICmd consumers tell this command apart without a type test.
		/// </summary>
		public Constants.EPayloadType PayloadType => Constants.EPayloadType.BulkOperationCmd;

		public override bool ToXml(ref XElement rootNode, string name = "", uint index = 0)
		{
			if (rootNode == null) { return false; }

			bool success = true;
			// An ArgumentException thrown while the element is built turns into a false result
			// instead of propagating.
			try
			{
				// The element name depends on the prefix. With no name it is "BulkOperationCmd",
				// and with name "Reply" it becomes "Reply_BulkOperationCmd".
				XElement rootNode1 = new XElement(string.IsNullOrEmpty(name) ? "BulkOperationCmd" : name + "_BulkOperationCmd");
				rootNode1.SetAttributeValue("XmlArrayIndex", index);

                // The base object writes into the new element before this class adds its own
                // attributes.
                success = base.ToXml(ref rootNode1);
				if (success == false) { return success; }

				rootNode1.SetAttributeValue("SuccessStatus", this.SuccessStatus);
				rootNode1.SetAttributeValue("PropertyID", this.PropertyID);
				rootNode1.SetAttributeValue("Message", this.Message);
				rootNode1.SetAttributeValue("ObjectDataLength", this.ObjectDataLength);
				rootNode1.SetAttributeValue("BulkOpMode", this.BulkOpMode);
				rootNode1.SetAttributeValue("Boomeranged", this.Boomeranged);
				// Attributes kept by FromXml that this class does not recognise are written back
				// so they survive a round trip.
				foreach (XAttribute attribute in this._UnknownAttributes)
					rootNode1.SetAttributeValue(attribute.Name, attribute.Value);

				// ObjectData is not an attribute. It is handed to LoadObjectDataToNode, and a
				// failure there stops the write.
				success = LoadObjectDataToNode(this.ObjectData, ref rootNode1);
				if (success == false) { return success; }

				if (this.LocationID != null)
				{
					success = this.LocationID.ToXml(ref rootNode1, "LocationID");
					if (success == false) { return success; }
				}

				// Add the unknown or new upgraded xml elements written by higher versions
				foreach (XElement node in this._UnknownNodes)
					rootNode1.Add(node);

				// The element is attached only after every step has succeeded, so a failed write
				// leaves rootNode unchanged.
				rootNode.Add(rootNode1);
			}
			catch (ArgumentException) { success = false;}

			return success;
		}
		public override bool FromXml(XElement rootNode, string name = "", bool isCopy = false, bool sendNotifications = true)
		{
			Constants.InitPropertyTypeMapping();

			if (rootNode == null) { return false; }

			bool success = true;
			// The unknown lists are cleared so that reading into a reused object does not pile up
			// entries from an earlier read.
			this._UnknownAttributes.Clear();
			this._UnknownNodes.Clear();

			// Helps in achieving better performance by avoiding multiple dispatcher events
			if (!sendNotifications) { this._SendNotification = false; }
			try
			{

			// All attributes are read before any child element. This order is required, because
			// ObjectData decoding below depends on PropertyID.
			foreach (XAttribute attribute in rootNode.Attributes())
			{
				switch (attribute.Name.LocalName)
				{
					case "SuccessStatus":

						// A blank attribute is skipped and the current value is kept. Because of
						// continue, the attribute also does not reach the unknown list.
						if (string.IsNullOrEmpty(attribute.Value) || string.IsNullOrWhiteSpace(attribute.Value)) { continue; }

						// Parsing uses the en-US culture, and a value that cannot be converted
						// throws out of FromXml. The finally block still restores notifications.
						this.SuccessStatus = Convert.ToBoolean(attribute.Value, new CultureInfo("en-US"));
						break;

					case "PropertyID":

						if (string.IsNullOrEmpty(attribute.Value) || string.IsNullOrWhiteSpace(attribute.Value)) { continue; }

						this.PropertyID = Convert.ToUInt32(attribute.Value, new CultureInfo("en-US"));
						break;
					case "Message":

						if (string.IsNullOrEmpty(attribute.Value) || string.IsNullOrWhiteSpace(attribute.Value)) { continue; }

						this.Message = Convert.ToString(attribute.Value, new CultureInfo("en-US"));
						break;
					case "ObjectDataLength":

						if (string.IsNullOrEmpty(attribute.Value) || string.IsNullOrWhiteSpace(attribute.Value)) { continue; }

						this.ObjectDataLength = Convert.ToUInt32(attribute.Value, new CultureInfo("en-US"));
						break;
					case "BulkOpMode":

						if (string.IsNullOrEmpty(attribute.Value) || string.IsNullOrWhiteSpace(attribute.Value)) { continue; }

						this.BulkOpMode = Convert.ToUInt16(attribute.Value, new CultureInfo("en-US"));
						break;
					case "Boomeranged":

						if (string.IsNullOrEmpty(attribute.Value) || string.IsNullOrWhiteSpace(attribute.Value)) { continue; }

						this.Boomeranged = Convert.ToBoolean(attribute.Value, new CultureInfo("en-US"));
                        break;
                    case "XmlArrayIndex":
						if (string.IsNullOrEmpty(attribute.Value) || string.IsNullOrWhiteSpace(attribute.Value)) { continue;}
						Convert.ToUInt32(attribute.Value, new CultureInfo("en-US"));
						break;
					default:
						// Attributes that are not recognised are kept so that ToXml can write them
						// again.
						this._UnknownAttributes.Add(attribute);

						break;
				}
			}

			foreach (XElement node in rootNode.Elements())
			{
				switch (node.Name.LocalName)
				{
					// A child element with the name "_" or an empty name is treated as base-object
					// content.
					case "_":
					case "":
						success = base.FromXml(node, "", isCopy, sendNotifications);
						if (success == false) { return success; }
						break;
					case "ObjectData":

						if (string.IsNullOrEmpty(node.Value) || string.IsNullOrWhiteSpace(node.Value)) { continue; }
                        
                        // PropertyID, which was already read from the attributes, is passed along
                        // to decode the text. A null result makes the whole read fail.
                        this.ObjectData = NodeToObjectData(node.Value, this.PropertyID);
                        if (this.ObjectData == null) { success = false; return success; }

						break;
					case "LocationID":
					case "LocationID_LocationID":

						// When isCopy is true, the existing LocationID is left untouched.
						if (isCopy) { break; }

						success = this.LocationID.FromXml(node, "", isCopy, sendNotifications);
						if (success == false) { return success; }
						break;
					case "BaseObject":
					case "BaseObject_BaseObject":
						success = base.FromXml(node, "", isCopy, sendNotifications);
						if (success == false) { return success; }
						break;

					default:
						// Elements that are not recognised are kept and appended again by ToXml.
						this._UnknownNodes.Add(node);

						break;
				}
			}

			}
			finally
			{
				// The flag is restored even when a conversion throws or a failure returns early.
				if (!sendNotifications) { this._SendNotification = true; }
			}

			// Send notification back to main component as a single batch update
			// in main xaml binding send notification same as this class.
			if (!sendNotifications)
			{
				this._SendNotification = true;
				// One event named after the class replaces the per-property events that were
				// suppressed. A failure that returned early inside the try never reaches this
				// event.
				this.OnPropertyChanged("CBulkOperationCmd");
			}

			return success;
		}


		#region Is Valid Property Methods

		protected static bool IsValidSuccessStatus(bool successstatus)
		{
			bool valid = true;

			// Convert to XOR: Valid if both same value
			if (!(successstatus == false && successstatus == false))
			{
				// First Condition Met
				if (!(successstatus == true && successstatus == true))
				{
					// Second Condition Met
					valid = false;
				}
			}

			return valid;
		}
		protected static bool IsValidPropertyID(uint propertyid)
		{
			bool valid = true;

			if (!(propertyid >= 0 && propertyid <= uint.MaxValue))
			{
				valid = false;
			}
			else
			{
				if (propertyid % 1 != 0 && propertyid != uint.MaxValue)
				{
					valid = false;
				}
			}

			return valid;
		}
		protected static bool IsValidMessage(string message)
		{
			bool valid = true;

			// The message must be non-null and at most 256 characters long. An empty string
			// passes.
			if (message == null || message.Length < 0 || message.Length > 256)
			{
 				valid = false;
			}

			return valid;
		}
		protected static bool IsValidObjectDataLength(uint objectdatalength)
		{
			bool valid = true;

			// The accepted range is 0 to 41943040 inclusive, which matches the clamp in the
			// setter.
			if (!(objectdatalength >= 0 && objectdatalength <= 41943040))
			{
				valid = false;
			}
			else
			{
				if (objectdatalength % 1 != 0 && objectdatalength != 41943040)
				{
					valid = false;
				}
			}

			return valid;
		}
		protected static bool IsValidObjectData(object objectdata)
		{
			bool valid = true;

			return valid;
		}
		protected static bool IsValidBulkOpMode(ushort bulkopmode)
		{
			bool valid = true;

			// Only 0 and 1 are accepted.
			if (!(bulkopmode >= 0 && bulkopmode <= 1))
			{
				valid = false;
			}
			else
			{
				if (bulkopmode % 1 != 0 && bulkopmode != 1)
				{
					valid = false;
				}
			}

			return valid;
		}
		protected static bool IsValidBoomeranged(bool boomeranged)
		{
			bool valid = true;

			// Convert to XOR: Valid if both same value
			if (!(boomeranged == false && boomeranged == false))
			{
				// First Condition Met
				if (!(boomeranged == true && boomeranged == true))
				{
					// Second Condition Met
					valid = false;
				}
			}

			return valid;
		}

		#endregion
		#region Is Valid Class Assoc Methods

        /// <summary>
        /// Compares the held location with another one by using CLocationID.Equals.
        /// </summary>
        public bool LocationIDEquals(CLocationID other)
		{
			return this.LocationID.Equals(other);
		}

		#endregion
		#endregion
	}
}
