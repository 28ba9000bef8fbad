using System;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;
using System.Runtime.CompilerServices;
namespace WeldeNor
{
	// Generated record CSetRoomValueCmd
	public class CSetRoomValueCmd : CBaseObject, ICmd
	{

		/// <summary>
		/// Record for the room set-value command. It has the same fields as the relative command,
		/// with SerialNumber in place of PropertyTypeID. Unrecognised XML attributes and elements
		/// are kept through a load and save.
		/// </summary>
		private string _SerialNumber;

		private bool _SuccessStatus;

		private uint _PropertyID;

		private string _Message;

		private string _GroupName;

		private uint _ObjectDataLength;

		private ushort _PropertyIndex;

		private object _ObjectData;

		private bool _Boomeranged;

		/// <summary>
		/// Created with the record so that SetDefaultValues, SetValues and Equals can update or
		/// compare it in place without a null check.
		/// </summary>
		private CLocationID _RoomLocationID = new CLocationID();
		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <c>CSetRoomValueCmd</c> class.
		/// </summary>
		public CSetRoomValueCmd()
		{
			SerialNumber = string.Empty;
			Message = string.Empty;
			GroupName = string.Empty;
			SetDefaultValues();
		}

		/// <summary>
		/// Initializes a new instance of the <c>CSetRoomValueCmd</c> class.
		/// </summary>
		public CSetRoomValueCmd(CSetRoomValueCmd setroomvaluecmd) : this()
		{
			// this() has already applied defaults. SetValues then copies into the location created
			// there, not sharing the source's one.
			SetValues(setroomvaluecmd);
		}

		/// <summary>
		/// Initializes a new instance of the <c>CSetRoomValueCmd</c> class.
		/// </summary>
		public CSetRoomValueCmd(ref System.Xml.Linq.XElement rootNode, string name = "") : this()
		{
			ToXml(ref rootNode, name, 0);
		}
		#endregion Constructors

		#region Properties
		/// <summary>
		/// The serial number of the CUPid.
		/// Supported built-in value type or types: AnsiChar[].
		/// </summary>
		public virtual string SerialNumber
		{
			get
			{
				return _SerialNumber;
			}
			
			set
			{
				// An equal value returns with no notification. A value the check rejects is not
				// stored, yet the notification is still raised; every setter here works this way.
				if (value == _SerialNumber) return;
				
				string actualValue = value;
				// A null serial number or one longer than 20 characters is rejected and the old
				// value stays. For example, a 21-character serial is ignored.
				if(IsValidSerialNumber(actualValue))
				{
					_SerialNumber = actualValue;
				}
				OnPropertyChanged(nameof(SerialNumber));
			}
		}
		
		/// <summary>
		/// The value indicating the result of the request. 
		/// Supported built-in value type or types: CBool.
		/// </summary>
		public virtual bool SuccessStatus
		{
			get
			{
				return _SuccessStatus;
			}
			
			set
			{
				if (value == _SuccessStatus) return;
				
				bool actualValue = value;
				if(IsValidSuccessStatus(actualValue))
				{
					_SuccessStatus = actualValue;
				}
				OnPropertyChanged(nameof(SuccessStatus));
			}
		}
		
		/// <summary>
		/// Identifier of the property. 
		/// Supported built-in value type or types: UInt32, AnsiChar[], WideChar[], Byte, SByte, UInt16, Int16, Int32, UInt64, Int64, Single, Double, Boolean, SdtTimeStamp, TCanReceiveStatus, TCanStatistics, TCanGroupingMode.
		/// </summary>
		public virtual uint PropertyID
		{
			get
			{
				return _PropertyID;
			}
			
			set
			{
				if (value == _PropertyID) return;
				
				uint actualValue = value;
				if(actualValue > uint.MaxValue)
				{
					actualValue = uint.MaxValue;
				}
				if(actualValue < 0)
				{
					actualValue = 0;
				}
				if(IsValidPropertyID(actualValue))
				{
					_PropertyID = actualValue;
				}
				OnPropertyChanged(nameof(PropertyID));
			}
		}
		
		/// <summary>
		/// Error message. 
		/// Supported built-in value type or types: AnsiChar[].
		/// </summary>
		public virtual string Message
		{
			get
			{
				return _Message;
			}
			
			set
			{
				if (value == _Message) return;
				
				string actualValue = value;
				// A null message or one over 256 characters keeps the previous text.
				if(IsValidMessage(actualValue))
				{
					_Message = actualValue;
				}
				OnPropertyChanged(nameof(Message));
			}
		}
		
		/// <summary>
		/// Name of the group to which the command was sent. Used when command was distributed by a group. 
		/// Supported built-in value type or types: AnsiChar[].
		/// </summary>
		public virtual string GroupName
		{
			get
			{
				return _GroupName;
			}
			
			set
			{
				if (value == _GroupName) return;
				
				string actualValue = value;
				if(IsValidGroupName(actualValue))
				{
					_GroupName = actualValue;
				}
				OnPropertyChanged(nameof(GroupName));
			}
		}
		
		/// <summary>
		/// Specifies length of property value. Max length is 40MB (40 * CMEGABYTE = 41943040). 
		/// Supported built-in value type or types: UInt32.
		/// </summary>
		public virtual uint ObjectDataLength
		{
			get
			{
				return _ObjectDataLength;
			}
			
			set
			{
				if (value == _ObjectDataLength) return;
				
				uint actualValue = value;
				// Values above 40 MB are clamped. For example, 45000000 is stored as 41943040 (40
				// x 1048576).
				if(actualValue > 41943040u)
				{
					actualValue = 41943040u;
				}
				if(actualValue < 0)
				{
					actualValue = 0;
				}
				if(IsValidObjectDataLength(actualValue))
				{
					_ObjectDataLength = actualValue;
				}
				OnPropertyChanged(nameof(ObjectDataLength));
			}
		}
		
		/// <summary>
		/// Index of the property, 0 if property not an array. 
		/// Supported built-in value type or types: UInt16.
		/// </summary>
		public virtual ushort PropertyIndex
		{
			get
			{
				return _PropertyIndex;
			}
			
			set
			{
				if (value == _PropertyIndex) return;
				
				ushort actualValue = value;
				if(actualValue > 65535)
				{
					actualValue = 65535;
				}
				if(actualValue < 0)
				{
					actualValue = 0;
				}
				if(IsValidPropertyIndex(actualValue))
				{
					_PropertyIndex = actualValue;
				}
				OnPropertyChanged(nameof(PropertyIndex));
			}
		}
		
		/// <summary>
		/// Value of the property. 
		/// Supported built-in value type or types: UInt32, AnsiChar[], WideChar[], Byte, SByte, UInt16, Int16, Int32, UInt64, Int64, Single, Double, Boolean, SdtTimeStamp, TCanReceiveStatus, TCanStatistics, TCanGroupingMode.
		/// </summary>
		public virtual object ObjectData
		{
			get
			{
				return _ObjectData;
			}
			
			set
			{
				// Object comparison is by reference, so a newly boxed equal value still replaces
				// the old one and raises the notification.
				if (value == _ObjectData) return;
				
				var actualValue = value;
				
				_ObjectData = actualValue;
				OnPropertyChanged(nameof(ObjectData));
			}
		}
		
		/// <summary>
		/// True if invoked from stack. 
		/// Supported built-in value type or types: Boolean.
		/// </summary>
		public virtual bool Boomeranged
		{
			get
			{
				return _Boomeranged;
			}
			
			set
			{
				if (value == _Boomeranged) return;
				
				bool actualValue = value;
				if(IsValidBoomeranged(actualValue))
				{
					_Boomeranged = actualValue;
				}
				OnPropertyChanged(nameof(Boomeranged));
			}
		}
		
		/// <summary>
		/// Location in the stack. 
		/// Supported compound value type or types: CLocationID.
		/// </summary>
		public CLocationID RoomLocationID
		{
			get
			{
				return _RoomLocationID;
			}
			// Null is accepted, and ToXml then skips the location. Resetting, copying and
			// comparing the location still need an instance.
			set
			{
				_RoomLocationID = value;
				OnPropertyChanged(nameof(RoomLocationID));
			}
		}
		#endregion Properties

		#region Methods

		/// <summary>
		/// Set CSetRoomValueCmd to its default values.
		/// </summary>
		public override void SetDefaultValues()
		{
			base.SetDefaultValues();
			
			SerialNumber = string.Empty;
			
			SuccessStatus = default(bool);
			
			PropertyID = default(uint);
			
			Message = string.Empty;
			
			GroupName = string.Empty;
			
			ObjectDataLength = default(uint);
			
			PropertyIndex = default(ushort);
			
			ObjectData = default(object);
			
			Boomeranged = default(bool);
			
			// Reset in place, so other holders of this location see the defaults as well.
			RoomLocationID.SetDefaultValues();
		}

		/// <summary>
		/// Set values of this record from an existing instance of a csetroomvaluecmd
		/// </summary>
		public override void SetValues(CBaseObject obj)
		{
			// A null argument or another record type leaves this record untouched.
			if(obj is not CSetRoomValueCmd csetroomvaluecmd) return;
			
			base.SetValues(csetroomvaluecmd);
			
			SerialNumber = csetroomvaluecmd.SerialNumber;
			
			SuccessStatus = csetroomvaluecmd.SuccessStatus;
			
			PropertyID = csetroomvaluecmd.PropertyID;
			
			Message = csetroomvaluecmd.Message;
			
			GroupName = csetroomvaluecmd.GroupName;
			
			ObjectDataLength = csetroomvaluecmd.ObjectDataLength;
			
			PropertyIndex = csetroomvaluecmd.PropertyIndex;
			
			// Shares the reference, so a mutable value object is common to both records.
			ObjectData = csetroomvaluecmd.ObjectData;
			
			Boomeranged = csetroomvaluecmd.Boomeranged;
			
			// Copies into the existing location instead of taking over the source's instance.
			RoomLocationID.SetValues(csetroomvaluecmd.RoomLocationID);
		}
		#region Equals and Hash Code

		/// <summary>
		/// Tests for structural equality relative to another <c>CSetRoomValueCmd</c> object.
		/// </summary>
		public override bool Equals(object other)
		{
			var compareTo = other as CSetRoomValueCmd;
			
			if(compareTo == null) return false;
			if(!base.Equals(other)) return false;
			
			if(SerialNumber != compareTo.SerialNumber) return false;
			
			if(SuccessStatus != compareTo.SuccessStatus) return false;
			
			if(PropertyID != compareTo.PropertyID) return false;
			
			if(Message != compareTo.Message) return false;
			
			if(GroupName != compareTo.GroupName) return false;
			
			if(ObjectDataLength != compareTo.ObjectDataLength) return false;
			
			if(PropertyIndex != compareTo.PropertyIndex) return false;
			
			// Reference comparison: equal values held in separate objects make the records
			// unequal.
			if(ObjectData != compareTo.ObjectData) return false;
			
			if(Boomeranged != compareTo.Boomeranged) return false;
			
			if(!RoomLocationID.Equals(compareTo.RoomLocationID)) return false;
			return true;
		}

		/// <summary>
		/// Generates a distinctive hash code for each structure state.
		/// </summary>
		public override int GetHashCode()
		{
			// The hash covers only the base state. The fields compared in Equals do not change it.
			return base.GetHashCode();
		}
		#endregion Equals and Hash Code

		/// <summary>
		/// Checks the object for validity.
		/// </summary>
		public override bool IsValid()
		{
			return base.IsValid() || 
			IsValidSerialNumber(SerialNumber) || 
			IsValidSuccessStatus(SuccessStatus) || 
			IsValidPropertyID(PropertyID) || 
			IsValidMessage(Message) || 
			IsValidGroupName(GroupName) || 
			IsValidObjectDataLength(ObjectDataLength) || 
			IsValidPropertyIndex(PropertyIndex) || 
			IsValidObjectData(ObjectData) || 
			IsValidBoomeranged(Boomeranged);
		}

		/// <summary>
		/// Makes a copy of the current record.
		/// </summary>
		public ICmd Clone()
		{
			// Defaults are applied first, then SetValues copies the fields.
			return new CSetRoomValueCmd(this);
		}
		#endregion Methods
		#region Xml
		
		public Constants.EPayloadType PayloadType
		{
			get
			{
				return Constants.EPayloadType.SetRoomValueCmd;
			}
		}

		/// <summary>
		/// Load and save the record from an XML node.
		/// </summary>
		/// <param name="rootNode">The XML node containing the encoded information.</param>
		/// <param name="name">Value to be used as values' and/or reference objects' rootNode.Name, and as the call back to ToXml from derived types.</param>
		/// <param name="index">Value to be used for xml array index processing.</param>
		/// <returns>True if the function executed successfully, False otherwise</returns>
		public override bool ToXml(ref System.Xml.Linq.XElement rootNode, string name = "", uint index = 0)
		{
			// A null parent gets nothing written.
			if(rootNode == null)
			{
				return false;
			}

			bool status;
			try
			{
				// With name "Req" the element is "Req_SetRoomValueCmd". With no name it is
				// "SetRoomValueCmd".
				var curNode = new XElement(string.IsNullOrEmpty(name) ? "SetRoomValueCmd" : name + "_SetRoomValueCmd");
				curNode.SetAttributeValue("XmlArrayIndex", index);

				// Base attributes come first, so same-named attributes below replace them.
				status = base.ToXml(ref curNode);
				if (!status) return status;

				curNode.SetAttributeValue("SerialNumber", SerialNumber);
				
				// Written as "true" or "false", the form Convert.ToBoolean reads back.
				curNode.SetAttributeValue("SuccessStatus", SuccessStatus);
				
				curNode.SetAttributeValue("PropertyID", PropertyID);
				
				curNode.SetAttributeValue("Message", Message);
				
				curNode.SetAttributeValue("GroupName", GroupName);
				
				curNode.SetAttributeValue("ObjectDataLength", ObjectDataLength);
				
				curNode.SetAttributeValue("PropertyIndex", PropertyIndex);
				curNode.SetAttributeValue("Boomeranged", Boomeranged);
				
				// Attributes kept from the last FromXml follow the known ones, so they survive a
				// round trip.
				foreach(var attribute in _UnknownAttributes)
				{
					curNode.SetAttributeValue(attribute.Name, attribute.Value);
				}
				
				status = LoadObjectDataToNode(ObjectData, ref curNode);
				if (!status) return status;

				if(RoomLocationID != null)
				{
					status = RoomLocationID.ToXml(ref curNode, "RoomLocationID");
					if (!status) return status;
				}

				foreach(var unknownNode in _UnknownNodes)
				{
					// An element that already has a parent is cloned on Add, so the stored node
					// stays in its source tree.
					curNode.Add(unknownNode);
				}
			
				// Added to the parent only after every step succeeded, so a failure leaves
				// rootNode unchanged.
				rootNode.Add(curNode);
			}
			catch(ArgumentException)
			{
				// Only ArgumentException maps to false. Any other exception propagates.
				status = false;
			}

			return status;
		}
		
		/// <summary>
		/// Load and save the record from an XML node.
		/// </summary>
		/// <param name="rootNode">The XML node containing the encoded information.</param>
		/// <param name="isCopy">Flag indicating the type of Xml data export wanted: full (based on node attribute types) or just a copy version (based on node attribute id property).</param>
		/// <param name="name">Value to be used as the call back to FromXml from derived types.</param>
		/// <param name="sendNotifications">Optional flag to send the notification events.</param>
		/// <returns>True if the function executed successfully, False otherwise</returns>
		public override bool FromXml(System.Xml.Linq.XElement rootNode, string name = "", bool isCopy = false, bool sendNotifications = true)
		{
			// Runs ahead of the null check, so the mapping exists even for a null node.
			Constants.InitPropertyTypeMapping();
			if(rootNode == null) return false;

			var status = true;

			// Cleared so that extras from an earlier load do not carry over.
			_UnknownAttributes.Clear();
			_UnknownNodes.Clear();

			if(!sendNotifications)
			{
				// Individual property notifications are held back during the load. One
				// notification for the record is raised at the end.
				_SendNotification = false;
			}
			foreach(var attribute in rootNode.Attributes())
			{
				switch(attribute.Name.LocalName)
				{
					case "SerialNumber":
						// Empty or whitespace values are skipped, keeping the current field.
						if(!string.IsNullOrEmpty(attribute.Value) && !string.IsNullOrWhiteSpace(attribute.Value))
						{
							// A serial longer than 20 characters is dropped by the setter, and the
							// old serial stays.
							SerialNumber = Convert.ToString(attribute.Value, new CultureInfo("en-US"));
						}
						break;
					
					case "SuccessStatus":
						if(!string.IsNullOrEmpty(attribute.Value) && !string.IsNullOrWhiteSpace(attribute.Value))
						{
							// Accepts true or false in any case. Other text throws
							// FormatException, which is not caught here.
							SuccessStatus = Convert.ToBoolean(attribute.Value, new CultureInfo("en-US"));
						}
						break;
					
					case "PropertyID":
						if(!string.IsNullOrEmpty(attribute.Value) && !string.IsNullOrWhiteSpace(attribute.Value))
						{
							PropertyID = Convert.ToUInt32(attribute.Value, new CultureInfo("en-US"));
						}
						break;
					
					case "Message":
						if(!string.IsNullOrEmpty(attribute.Value) && !string.IsNullOrWhiteSpace(attribute.Value))
						{
							Message = Convert.ToString(attribute.Value, new CultureInfo("en-US"));
						}
						break;
					
					case "GroupName":
						if(!string.IsNullOrEmpty(attribute.Value) && !string.IsNullOrWhiteSpace(attribute.Value))
						{
							GroupName = Convert.ToString(attribute.Value, new CultureInfo("en-US"));
						}
						break;
					
					case "ObjectDataLength":
						if(!string.IsNullOrEmpty(attribute.Value) && !string.IsNullOrWhiteSpace(attribute.Value))
						{
							ObjectDataLength = Convert.ToUInt32(attribute.Value, new CultureInfo("en-US"));
						}
						break;
					
					case "PropertyIndex":
						if(!string.IsNullOrEmpty(attribute.Value) && !string.IsNullOrWhiteSpace(attribute.Value))
						{
							// Text such as "70000" is out of range for a ushort and throws
							// OverflowException.
							PropertyIndex = Convert.ToUInt16(attribute.Value, new CultureInfo("en-US"));
						}
						break;
					
					case "Boomeranged":
						if(!string.IsNullOrEmpty(attribute.Value) && !string.IsNullOrWhiteSpace(attribute.Value))
						{
							Boomeranged = Convert.ToBoolean(attribute.Value, new CultureInfo("en-US"));
						}
						break;
					case "XmlArrayIndex":
						if(!string.IsNullOrEmpty(attribute.Value) && !string.IsNullOrWhiteSpace(attribute.Value))
						{
							Convert.ToUInt32(attribute.Value, new CultureInfo("en-US"));
						}
						break;

					default:
						// Stored unchanged so ToXml can write it back.
						_UnknownAttributes.Add(attribute);
						break;
				}
			}

			// Attributes are read first, so PropertyID is set before ObjectData is decoded. Only
			// child elements are read; text and comment nodes are skipped.
			foreach(XElement node in rootNode.Elements())
			{
				switch(node.Name.LocalName)
				{
				case "_":
				case "":
					status = base.FromXml(node, "", isCopy, sendNotifications);
					if(!status) return status;
					break;
				
				case "ObjectData":
					if(!string.IsNullOrEmpty(node.Value) && !string.IsNullOrWhiteSpace(node.Value))
					{
						// PropertyID is passed to the decoder. A null result stops the load with
						// false.
						ObjectData = NodeToObjectData(node.Value, PropertyID);
						if(ObjectData == null)
						{
							status = false;
							return status;
						}
					}
					break;
				case "RoomLocationID":
				case "RoomLocationID_LocationID":
					// A copy load does not touch the location.
					if (isCopy) break;
					status = RoomLocationID.FromXml(node, "", isCopy, sendNotifications);
					if(!status) return status;
					break;
				case "BaseObject":
				case "BaseObject_BaseObject":
					// Both names delegate to the base record.
					status = base.FromXml(node, "", isCopy, sendNotifications);
					if(!status) return status;
					break;

				default:
					// Kept so ToXml can append it again.
					_UnknownNodes.Add(node);
					break;
				}
			}
			
			if(!sendNotifications)
			{
				_SendNotification = true;
				// One notification for the whole record, named after the class.
				OnPropertyChanged(nameof(CSetRoomValueCmd));
			}

			return status;
		}
		#endregion Xml

		#region Data Validation

		/// <summary>
		/// Decides if the value is valid.
		/// </summary>
		protected static bool IsValidSerialNumber(string serialnumber)
		{
			bool status = true;

			// Empty text passes. Null or over 20 characters fails.
			if(serialnumber == null || serialnumber.Length < 0 || serialnumber.Length > 20)
				status = false;
			
			return status;
		}
		
		/// <summary>
		/// Decides if the value is valid.
		/// </summary>
		protected static bool IsValidSuccessStatus(bool successstatus)
		{
			bool status = true;

			return status;
		}
		
		/// <summary>
		/// Decides if the value is valid.
		/// </summary>
		protected static bool IsValidPropertyID(uint propertyid)
		{
			bool status = true;

			if(propertyid < 0 || propertyid > uint.MaxValue)
			{
				status = false;
			} 
			else if(propertyid % 1 != 0 && propertyid != uint.MaxValue)
			{
				status = false;
			}
			
			return status;
		}
		
		/// <summary>
		/// Decides if the value is valid.
		/// </summary>
		protected static bool IsValidMessage(string message)
		{
			bool status = true;

			// Empty text passes. Null or over 256 characters fails.
			if(message == null || message.Length < 0 || message.Length > 256)
				status = false;
			
			return status;
		}
		
		/// <summary>
		/// Decides if the value is valid.
		/// </summary>
		protected static bool IsValidGroupName(string groupname)
		{
			bool status = true;

			if(groupname == null || groupname.Length < 0 || groupname.Length > 256)
				status = false;
			
			return status;
		}
		
		/// <summary>
		/// Decides if the value is valid.
		/// </summary>
		protected static bool IsValidObjectDataLength(uint objectdatalength)
		{
			bool status = true;

			// The bound equals the setter's clamp, so a clamped length always passes.
			if(objectdatalength < 0 || objectdatalength > 41943040u)
			{
				status = false;
			} 
			// Check to see that the value is acceptable.
			else if(objectdatalength % 1 != 0 && objectdatalength != 41943040u)
				status = false;
			
			return status;
		}
		
		/// <summary>
		/// Decides if the value is valid.
		/// </summary>
		protected static bool IsValidPropertyIndex(ushort propertyindex)
		{
			bool status = true;

			if(propertyindex < 0 || propertyindex > 65535)
			{
				status = false;
			} 
			else if(propertyindex % 1 != 0 && propertyindex != 65535)
			{
				status = false;
			}
			
			return status;
		}
		
		/// <summary>
		/// Decides if the value is valid.
		/// </summary>
		protected static bool IsValidObjectData(object objectdata)
		{
			bool status = true;

			return status;
		}
		
		/// <summary>
		/// Decides if the value is valid.
		/// </summary>
		protected static bool IsValidBoomeranged(bool boomeranged)
		{
			bool status = true;

			return status;
		}
		#endregion Data Validation		

		#region Compound Property Helpers

		public bool RoomLocationIDEquals(CLocationID other)
		{
			// Uses the same comparison Equals applies to the location.
			return RoomLocationID.Equals(other); 
		}
		#endregion
	}
}
