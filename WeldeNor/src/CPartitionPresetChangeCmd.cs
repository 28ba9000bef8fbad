/*
 * Holds one partition preset change command as observable properties and converts it to and from
 * an XML element. The properties are partition, preset and room names and IDs, an active flag, a
 * success status, a message and a boomerang flag. Each setter returns early on an unchanged value,
 * clamps numeric input, stores the value only if its static IsValid… helper accepts it, and then
 * raises PropertyChanged. SetValues, the copy constructor and Clone copy state through those same
 * setters, so the same rules apply to copies. ToXml writes back the attributes and child elements
 * that FromXml did not recognise, and FromXml can silence notifications during a bulk load and
 * raise a single change at the end.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Xml.Linq;
using ICSharpCode.SharpZipLib.Zip.Compression;

namespace WeldeNor
{
	public class CPartitionPresetChangeCmd : CBaseObject, ICmd, INotifyPropertyChanged
	{
		#region Variables

		private bool _SuccessStatus; 
		private string _Message; 
		private string _PartitionName; 
		private ushort _PartitionID; 
		private string _PresetName; 
		private ushort _PresetID; 
		private string _RoomName; 
		private ushort _RoomID; 
		/// <summary>
		/// Kept within 0..1 by the PartitionActive setter's clamp.
		/// </summary>
		private byte _PartitionActive; 
		private bool _Boomeranged; 

		#endregion
		/// <summary>
		/// The string fields start out null. These assignments go through the setters, whose
		/// validators reject null but accept the empty string, so every string holds "" before
		/// SetDefaultValues runs.
		/// </summary>
		public CPartitionPresetChangeCmd() : base()
		{
			// Initialize strings to empty string as default
			Message = String.Empty;
			PartitionName = String.Empty;
			PresetName = String.Empty;
			RoomName = String.Empty;
			// Set default property values as per UIStandards
			SetDefaultValues();
		}

		/// <summary>
		/// Starts from the defaults through this(), then copies every property of the source
		/// through SetValues. A null source leaves the defaults in place.
		/// </summary>
		public CPartitionPresetChangeCmd(CPartitionPresetChangeCmd partitionpresetchangecmd) : this() //Copy Constructor
		{
			SetValues(partitionpresetchangecmd);
		}

		/// <summary>
		/// Builds the defaults first, then overlays whatever attributes and child elements FromXml
		/// finds on rootNode. Attributes read before a failing child element stay applied.
		/// </summary>
		public CPartitionPresetChangeCmd(ref XElement rootNode, string name = "") : this()
		{
			FromXml(rootNode, name);
		}

		public virtual bool SuccessStatus
		{
			get { return _SuccessStatus; }
			set
			{
				if (value == _SuccessStatus)
					return;

				bool newValue = value;
				if (IsValidSuccessStatus(newValue))
				{
					_SuccessStatus = newValue; // Actual Assignment
				}
				// Raised after the validity check whether or not the new value was stored, so a
				// listener can receive an event while the value is unchanged.
				OnPropertyChanged(nameof(SuccessStatus));
			}
		}

		public virtual string Message
		{
			get { return _Message; }
			set
			{
				if (value == _Message)
					return;

				string newValue = value;
				// A null string, or one longer than 256 characters, fails IsValidMessage and
				// leaves the previous text in place.
				if (IsValidMessage(newValue))
				{
					_Message = newValue; // Actual Assignment
				}
				OnPropertyChanged(nameof(Message));
			}
		}

		public virtual string PartitionName
		{
			get { return _PartitionName; }
			set
			{
				if (value == _PartitionName)
					return;

				string newValue = value;
				if (IsValidPartitionName(newValue))
				{
					_PartitionName = newValue; // Actual Assignment
				}
				OnPropertyChanged(nameof(PartitionName));
			}
		}

		public virtual ushort PartitionID
		{
			get { return _PartitionID; }
			set
			{
				if (value == _PartitionID)
					return;

				ushort newValue = value;
		       			if (newValue > (ushort)65535)
			        		newValue = (ushort)65535;
			       		if (newValue < (ushort)0)
			        		newValue = (ushort)0;
				if (IsValidPartitionID(newValue))
				{
					_PartitionID = newValue; // Actual Assignment
				}
				OnPropertyChanged(nameof(PartitionID));
			}
		}

		public virtual string PresetName
		{
			get { return _PresetName; }
			set
			{
				if (value == _PresetName)
					return;

				string newValue = value;
				if (IsValidPresetName(newValue))
				{
					_PresetName = newValue; // Actual Assignment
				}
				OnPropertyChanged(nameof(PresetName));
			}
		}

		public virtual ushort PresetID
		{
			get { return _PresetID; }
			set
			{
				if (value == _PresetID)
					return;

				ushort newValue = value;
		       			if (newValue > (ushort)65535)
			        		newValue = (ushort)65535;
			       		if (newValue < (ushort)0)
			        		newValue = (ushort)0;
				if (IsValidPresetID(newValue))
				{
					_PresetID = newValue; // Actual Assignment
				}
				OnPropertyChanged(nameof(PresetID));
			}
		}

		public virtual string RoomName
		{
			get { return _RoomName; }
			set
			{
				if (value == _RoomName)
					return;

				string newValue = value;
				if (IsValidRoomName(newValue))
				{
					_RoomName = newValue; // Actual Assignment
				}
				OnPropertyChanged(nameof(RoomName));
			}
		}

		public virtual ushort RoomID
		{
			get { return _RoomID; }
			set
			{
				if (value == _RoomID)
					return;

				ushort newValue = value;
		       			if (newValue > (ushort)65535)
			        		newValue = (ushort)65535;
			       		if (newValue < (ushort)0)
			        		newValue = (ushort)0;
				if (IsValidRoomID(newValue))
				{
					_RoomID = newValue; // Actual Assignment
				}
				OnPropertyChanged(nameof(RoomID));
			}
		}

		public virtual byte PartitionActive
		{
			get { return _PartitionActive; }
			set
			{
				if (value == _PartitionActive)
					return;

				byte newValue = value;
		       			// Anything above 1 is clamped to 1 before validation, so a value of 7 is
		       			// stored as 1 and the field only ever holds 0 or 1.
		       			if (newValue > (byte)1)
			        		newValue = (byte)1;
			       		if (newValue < (byte)0)
			        		newValue = (byte)0;
				if (IsValidPartitionActive(newValue))
				{
					_PartitionActive = newValue; // Actual Assignment
				}
				OnPropertyChanged(nameof(PartitionActive));
			}
		}

		public virtual bool Boomeranged
		{
			get { return _Boomeranged; }
			set
			{
				if (value == _Boomeranged)
					return;

				bool newValue = value;
				if (IsValidBoomeranged(newValue))
				{
					_Boomeranged = newValue; // Actual Assignment
				}
				OnPropertyChanged(nameof(Boomeranged));
			}
		}


		/// <summary>
		/// Resets the base state first, then each property through its setter. A property already
		/// at its default returns early from the setter and raises no event.
		/// </summary>
		public override void SetDefaultValues()
		{
			base.SetDefaultValues();
			// Default values from UIStandards
			SuccessStatus = false;
			Message = "";
			PartitionName = "";
			PartitionID = (ushort)0;
			PresetName = "";
			PresetID = (ushort)0;
			RoomName = "";
			RoomID = (ushort)0;
			PartitionActive = (byte)0;
			Boomeranged = false;
		}

		/// <summary>
		/// Silently ignores null or an object that is not a CPartitionPresetChangeCmd. Base state
		/// is copied before this class's properties, and each property goes through its setter, so
		/// clamps and validation apply to the copied values.
		/// </summary>
		public override void SetValues(CBaseObject obj)
		{
			if(obj == null) return ;
			if(!(obj is CPartitionPresetChangeCmd)) return ;
			CPartitionPresetChangeCmd other = (CPartitionPresetChangeCmd)obj;
			base.SetValues(other);
			SuccessStatus = other.SuccessStatus;
			Message = other.Message;
			PartitionName = other.PartitionName;
			PartitionID = other.PartitionID;
			PresetName = other.PresetName;
			PresetID = other.PresetID;
			RoomName = other.RoomName;
			RoomID = other.RoomID;
			PartitionActive = other.PartitionActive;
			Boomeranged = other.Boomeranged;
		}

		/// <summary>
		/// Any CPartitionPresetChangeCmd, including a subclass, is compared on base state plus all
		/// ten properties. Strings are compared by value with ==.
		/// </summary>
		public override bool Equals(object other)
		{
			var obj = other as CPartitionPresetChangeCmd;
			if (obj == null)
				return false;
			return (base.Equals(other) &&
			 SuccessStatus == obj.SuccessStatus &&
			 Message == obj.Message &&
			 PartitionName == obj.PartitionName &&
			 PartitionID == obj.PartitionID &&
			 PresetName == obj.PresetName &&
			 PresetID == obj.PresetID &&
			 RoomName == obj.RoomName &&
			 RoomID == obj.RoomID &&
			 PartitionActive == obj.PartitionActive &&
			 Boomeranged == obj.Boomeranged);
		}

		/// <summary>
		/// Only the base class contributes to the hash; none of this class's properties are
		/// included.
		/// </summary>
		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		/// <summary>
		/// True only when the base passes and every property passes the same helper its setter
		/// uses.
		/// </summary>
		public override bool IsValid()
		{
			return (base.IsValid() &&
			IsValidSuccessStatus(SuccessStatus) &&
			IsValidMessage(Message) &&
			IsValidPartitionName(PartitionName) &&
			IsValidPartitionID(PartitionID) &&
			IsValidPresetName(PresetName) &&
			IsValidPresetID(PresetID) &&
			IsValidRoomName(RoomName) &&
			IsValidRoomID(RoomID) &&
			IsValidPartitionActive(PartitionActive) &&
			IsValidBoomeranged(Boomeranged));
		}

		/// <summary>
		/// Returns a separate instance filled by the copy constructor.
		/// </summary>
		public ICmd Clone()
		{
			return new CPartitionPresetChangeCmd(this);
		}

		#region ICmd Interface

	    /// <summary>
	    /// Fixed payload type tag for this command kind.
	    /// </summary>
	    public Constants.EPayloadType PayloadType => Constants.EPayloadType.PartitionPresetChangeCmd;

	    public override bool ToXml(ref XElement rootNode, string name = "", uint index = 0)
		{
			if (rootNode == null)
				return false;
			try
			{
				// The element is named after the type, or name + "_PartitionPresetChangeCmd" when
				// a name is given, so the name "Left" gives the element
				// Left_PartitionPresetChangeCmd.
				XElement node = new XElement(string.IsNullOrEmpty(name) ? "PartitionPresetChangeCmd" : name + "_PartitionPresetChangeCmd");
				node.SetAttributeValue("XmlArrayIndex", index);
				// Base state is written into the new node first. If that fails, the method returns
				// before the node is attached, so rootNode is left unchanged.
				if (!base.ToXml(ref node))
					return false;
				// SetAttributeValue formats values with XmlConvert, so bools become "true"/"false"
				// and numbers carry no culture-specific separators. FromXml reads these back with
				// en-US parsing.
				node.SetAttributeValue("SuccessStatus", SuccessStatus);
				node.SetAttributeValue("Message", Message);
				node.SetAttributeValue("PartitionName", PartitionName);
				node.SetAttributeValue("PartitionID", PartitionID);
				node.SetAttributeValue("PresetName", PresetName);
				node.SetAttributeValue("PresetID", PresetID);
				node.SetAttributeValue("RoomName", RoomName);
				node.SetAttributeValue("RoomID", RoomID);
				node.SetAttributeValue("PartitionActive", PartitionActive);
				node.SetAttributeValue("Boomeranged", Boomeranged);
				// Attributes and elements that FromXml did not recognise are written back out, so
				// a round trip keeps data this class does not model.
				foreach (var attribute in _UnknownAttributes)
				{
					node.SetAttributeValue(attribute.Name, attribute.Value);
				}
				foreach (var _node in _UnknownNodes)
				{
					node.Add(_node);
				}
				// The node is attached only after every write has succeeded.
				rootNode.Add(node);
			}
			catch (ArgumentException)
			{
				// An ArgumentException raised while the node is being built becomes a false result
				// instead of propagating.
				return false;
			}

			return true;
		}


	    public override bool FromXml(XElement rootNode, string name = "", bool isCopy = false, bool sendNotifications = true)
		{
			// Runs before the null check, so the mapping is initialised even when rootNode is
			// null.
			Constants.InitPropertyTypeMapping();
			if (rootNode == null)
				return false;
			bool success = true;
			// The unknown lists are cleared so that reading into a reused object does not add to
			// unknown items left over from an earlier element.
			_UnknownAttributes.Clear();
			_UnknownNodes.Clear();
			// Temporarily turn off notifications ...
			if (!sendNotifications)
				_SendNotification = false;
			foreach (var xAttribute in rootNode.Attributes())
			{
				XAttribute attribute = xAttribute;
				switch (attribute.Name.LocalName)
				{
					case "SuccessStatus":
				       			// Empty or whitespace values are skipped, and the property keeps
				       			// its current value, normally the default.
				       			if (string.IsNullOrEmpty(attribute.Value) || string.IsNullOrWhiteSpace(attribute.Value))
				        				break;
						SuccessStatus = Convert.ToBoolean(attribute.Value, new CultureInfo("en-US"));
						break;
					case "Message":
				       			if (string.IsNullOrEmpty(attribute.Value) || string.IsNullOrWhiteSpace(attribute.Value))
				        				break;
						Message = Convert.ToString(attribute.Value, new CultureInfo("en-US"));
						break;
					case "PartitionName":
				       			if (string.IsNullOrEmpty(attribute.Value) || string.IsNullOrWhiteSpace(attribute.Value))
				        				break;
						PartitionName = Convert.ToString(attribute.Value, new CultureInfo("en-US"));
						break;
					case "PartitionID":
				       			if (string.IsNullOrEmpty(attribute.Value) || string.IsNullOrWhiteSpace(attribute.Value))
				        				break;
						// Convert.ToUInt16 throws FormatException for text that is not a number
						// and OverflowException for values above 65535. Neither exception is
						// caught in this method.
						PartitionID = Convert.ToUInt16(attribute.Value, new CultureInfo("en-US"));
						break;
					case "PresetName":
				       			if (string.IsNullOrEmpty(attribute.Value) || string.IsNullOrWhiteSpace(attribute.Value))
				        				break;
						PresetName = Convert.ToString(attribute.Value, new CultureInfo("en-US"));
						break;
					case "PresetID":
				       			if (string.IsNullOrEmpty(attribute.Value) || string.IsNullOrWhiteSpace(attribute.Value))
				        				break;
						PresetID = Convert.ToUInt16(attribute.Value, new CultureInfo("en-US"));
						break;
					case "RoomName":
				       			if (string.IsNullOrEmpty(attribute.Value) || string.IsNullOrWhiteSpace(attribute.Value))
				        				break;
						RoomName = Convert.ToString(attribute.Value, new CultureInfo("en-US"));
						break;
					case "RoomID":
				       			if (string.IsNullOrEmpty(attribute.Value) || string.IsNullOrWhiteSpace(attribute.Value))
				        				break;
						RoomID = Convert.ToUInt16(attribute.Value, new CultureInfo("en-US"));
						break;
					case "PartitionActive":
				       			if (string.IsNullOrEmpty(attribute.Value) || string.IsNullOrWhiteSpace(attribute.Value))
				        				break;
						// Convert.ToByte accepts "0" to "255", and the setter then clamps, so "3"
						// is stored as 1.
						PartitionActive = Convert.ToByte(attribute.Value, new CultureInfo("en-US"));
						break;
					case "Boomeranged":
				       			if (string.IsNullOrEmpty(attribute.Value) || string.IsNullOrWhiteSpace(attribute.Value))
				        				break;
						Boomeranged = Convert.ToBoolean(attribute.Value, new CultureInfo("en-US"));
						break;
					// Matched here so that the array index written by ToXml is not collected as an
					// unknown attribute.
					case "XmlArrayIndex":
				       			if (string.IsNullOrEmpty(attribute.Value) || string.IsNullOrWhiteSpace(attribute.Value))
				        				break;
						var index = Convert.ToUInt32(attribute.Value, new CultureInfo("en-US"));
						break;
					default:
						// Kept so that ToXml can write this attribute back unchanged.
						_UnknownAttributes.Add(attribute);
						break;
				}
			}
			foreach (var childNode in rootNode.Nodes())
			{
				// Text, comments and other nodes that are not elements are skipped.
				XElement node = childNode as XElement;
				if (node == null)
					continue;
				switch (node.Name.LocalName)
				{
					case "_":
					case "":
						// Base-state children are handed to the base reader. If that reader fails,
						// the whole read stops and returns false.
						if (!base.FromXml(node, isCopy: isCopy, sendNotifications: sendNotifications))
							return false;
						break;
					case "BaseObject":
					case "BaseObject_BaseObject":
						if (!base.FromXml(node, isCopy: isCopy, sendNotifications: sendNotifications))
							return false;
						break;
					default:
						// Unrecognised child elements are kept so that ToXml can append them
						// again.
						_UnknownNodes.Add(node);
						break;
				}
			}

			// After a silent load, notifications are switched back on and one change named after
			// the class is raised instead of one per property.
			if (!sendNotifications)
			{
				_SendNotification = true;
				OnPropertyChanged(nameof(CPartitionPresetChangeCmd));
			}

			return success;
		}

		#region Property Validation Functions

		protected static bool IsValidSuccessStatus(bool successstatus)
		{
			bool result = true;
			if (!successstatus && successstatus)
				result = false;
			return result;
		}

		protected static bool IsValidMessage(string message)
		{
			bool result = true;
			// Accepts any string that is not null and has at most 256 characters, including the
			// empty string.
			if (message == null || message.Length < 0 || message.Length > 256)
				result = false;
			return result;
		}

		protected static bool IsValidPartitionName(string partitionname)
		{
			bool result = true;
			if (partitionname == null || partitionname.Length < 0 || partitionname.Length > 256)
				result = false;
			return result;
		}

		protected static bool IsValidPartitionID(ushort partitionid)
		{
			bool result = true;
			if (partitionid < 0 || partitionid > 65535)
				result = false;
			else if(partitionid % 1 != 0 && partitionid != 65535)
				result = false;
			return result;
		}

		protected static bool IsValidPresetName(string presetname)
		{
			bool result = true;
			if (presetname == null || presetname.Length < 0 || presetname.Length > 256)
				result = false;
			return result;
		}

		protected static bool IsValidPresetID(ushort presetid)
		{
			bool result = true;
			if (presetid < 0 || presetid > 65535)
				result = false;
			else if(presetid % 1 != 0 && presetid != 65535)
				result = false;
			return result;
		}

		protected static bool IsValidRoomName(string roomname)
		{
			bool result = true;
			if (roomname == null || roomname.Length < 0 || roomname.Length > 256)
				result = false;
			return result;
		}

		protected static bool IsValidRoomID(ushort roomid)
		{
			bool result = true;
			if (roomid < 0 || roomid > 65535)
				result = false;
			else if(roomid % 1 != 0 && roomid != 65535)
				result = false;
			return result;
		}

		protected static bool IsValidPartitionActive(byte partitionactive)
		{
			bool result = true;
			// Accepts 0 and 1. The setter's clamp already turns larger values into 1 before this
			// check runs.
			if (partitionactive < (byte)0 || partitionactive > (byte)1)
				result = false;
			else if(partitionactive % (byte)1 != (byte)0 && partitionactive != (byte)1)
				result = false;
			return result;
		}

		protected static bool IsValidBoomeranged(bool boomeranged)
		{
			bool result = true;
			if (!boomeranged && boomeranged)
				result = false;
			return result;
		}

		#endregion
		#endregion
	}
}
