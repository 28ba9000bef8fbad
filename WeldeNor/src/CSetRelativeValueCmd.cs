using System;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;
using System.Runtime.CompilerServices;
namespace WeldeNor
{
	// Generated record CSetRelativeValueCmd
	public class CSetRelativeValueCmd : CBaseObject, ICmd
	{

		/// <summary>
		/// Record for the relative set-value command. Each setter checks its value before storing
		/// it. FromXml and ToXml carry unrecognised attributes and elements through unchanged.
		/// </summary>
		private bool _SuccessStatus;

		private uint _PropertyID;

		private byte _PropertyTypeID;

		private string _Message;

		private string _GroupName;

		private uint _ObjectDataLength;

		private ushort _PropertyIndex;

		private object _ObjectData;

		private bool _Boomeranged;

		/// <summary>
		/// Created with the record so that SetDefaultValues, SetValues and Equals can work on the
		/// location in place. They call into it without a null check.
		/// </summary>
		private CLocationID _RoomLocationID = new CLocationID();
		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <c>CSetRelativeValueCmd</c> class.
		/// </summary>
		public CSetRelativeValueCmd()
		{
			Message = string.Empty;
			GroupName = string.Empty;
			SetDefaultValues();
		}

		/// <summary>
		/// Initializes a new instance of the <c>CSetRelativeValueCmd</c> class.
		/// </summary>
		public CSetRelativeValueCmd(CSetRelativeValueCmd setrelativevaluecmd) : this()
		{
			// Runs after this() has applied defaults. The location is then copied into the
			// instance created there, not shared with the source.
			SetValues(setrelativevaluecmd);
		}

		/// <summary>
		/// Initializes a new instance of the <c>CSetRelativeValueCmd</c> class.
		/// </summary>
		public CSetRelativeValueCmd(ref System.Xml.Linq.XElement rootNode, string name = "") : this()
		{
			FromXml(rootNode, name);
		}
		#endregion Constructors

		#region Properties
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
				// An unchanged value returns before any notification. A value the check rejects is
				// not stored, but the notification below is still raised; the other setters follow
				// the same rule.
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
		/// Type identifier of the property.
		/// </summary>
		public virtual byte PropertyTypeID
		{
			get
			{
				return _PropertyTypeID;
			}
			
			set
			{
				if (value == _PropertyTypeID) return;
				
				byte actualValue = value;
				if(actualValue > 255)
				{
					actualValue = 255;
				}
				if(actualValue < 0)
				{
					actualValue = 0;
				}
				if(IsValidPropertyTypeID(actualValue))
				{
					_PropertyTypeID = actualValue;
				}
				OnPropertyChanged(nameof(PropertyTypeID));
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
				// A null message or one longer than 256 characters is rejected and the previous
				// text stays. For example, a 300-character message leaves Message as it was.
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
				// Lengths above 40 MB are clamped, not rejected. For example, 50000000 is stored
				// as 41943040 (40 x 1048576).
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
				// Comparison is by reference, so an equal value in a new box still counts as a
				// change and raises the notification. No validity check is made.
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
		/// The location the command addresses: the same object as RoomLocationID.
		/// </summary>
		public CLocationID LocationID
		{
		    get { return RoomLocationID; }
		    set { RoomLocationID = value; }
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
			// Accepts null, and ToXml then writes no location element. The methods that reset,
			// copy or compare the location in place need it to be non-null.
			set
			{
				_RoomLocationID = value;
				OnPropertyChanged(nameof(RoomLocationID));
			}
		}
		#endregion Properties

		#region Methods

		/// <summary>
		/// Set CSetRelativeValueCmd to its default values.
		/// </summary>
		public override void SetDefaultValues()
		{
			base.SetDefaultValues();
			
			SuccessStatus = default(bool);
			
			PropertyID = default(uint);
			
			PropertyTypeID = default(byte);
			
			Message = string.Empty;
			
			GroupName = string.Empty;
			
			ObjectDataLength = default(uint);
			
			PropertyIndex = default(ushort);
			
			ObjectData = default(object);
			
			Boomeranged = default(bool);
			
			// Reset in place, so any other holder of this location instance sees the defaults too.
			RoomLocationID.SetDefaultValues();
		}

		/// <summary>
		/// Set values of this record from an existing instance of a csetrelativevaluecmd
		/// </summary>
		public override void SetValues(CBaseObject obj)
		{
			// A null argument or a different record type returns without changing anything.
			if(obj is not CSetRelativeValueCmd csetrelativevaluecmd) return;
			
			base.SetValues(csetrelativevaluecmd);
			
			SuccessStatus = csetrelativevaluecmd.SuccessStatus;
			
			PropertyID = csetrelativevaluecmd.PropertyID;
			
			PropertyTypeID = csetrelativevaluecmd.PropertyTypeID;
			
			Message = csetrelativevaluecmd.Message;
			
			GroupName = csetrelativevaluecmd.GroupName;
			
			ObjectDataLength = csetrelativevaluecmd.ObjectDataLength;
			
			PropertyIndex = csetrelativevaluecmd.PropertyIndex;
			
			// The reference is shared, so a mutable value object is seen by both records.
			ObjectData = csetrelativevaluecmd.ObjectData;
			
			Boomeranged = csetrelativevaluecmd.Boomeranged;
			
			// Copied field by field into the existing location, not by taking the source's
			// instance.
			RoomLocationID.SetValues(csetrelativevaluecmd.RoomLocationID);
		}
		#region Equals and Hash Code

		/// <summary>
		/// Tests for structural equality relative to another <c>CSetRelativeValueCmd</c> object.
		/// </summary>
		public override bool Equals(object other)
		{
			var compareTo = other as CSetRelativeValueCmd;
			
			if(compareTo == null) return false;
			if(!base.Equals(other)) return false;
			
			if(SuccessStatus != compareTo.SuccessStatus) return false;
			
			if(PropertyID != compareTo.PropertyID) return false;
			
			if(PropertyTypeID != compareTo.PropertyTypeID) return false;
			
			if(Message != compareTo.Message) return false;
			
			if(GroupName != compareTo.GroupName) return false;
			
			if(ObjectDataLength != compareTo.ObjectDataLength) return false;
			
			if(PropertyIndex != compareTo.PropertyIndex) return false;
			
			// This is a reference comparison, so two records holding equal but separately created
			// values compare unequal.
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
			// Only the base state is hashed. The fields compared in Equals do not change the hash.
			return base.GetHashCode();
		}
		#endregion Equals and Hash Code

		/// <summary>
		/// Checks the object for validity.
		/// </summary>
		public override bool IsValid()
		{
			return base.IsValid() && 
			IsValidSuccessStatus(SuccessStatus) && 
			IsValidPropertyID(PropertyID) && 
			IsValidPropertyTypeID(PropertyTypeID) && 
			IsValidMessage(Message) && 
			IsValidGroupName(GroupName) && 
			IsValidObjectDataLength(ObjectDataLength) && 
			IsValidPropertyIndex(PropertyIndex) && 
			IsValidObjectData(ObjectData) && 
			IsValidBoomeranged(Boomeranged);
		}

		/// <summary>
		/// Makes a copy of the current record.
		/// </summary>
		public ICmd Clone()
		{
			// The copy constructor applies defaults first and then SetValues.
			return new CSetRelativeValueCmd(this);
		}
		#endregion Methods
		#region Xml
		
		public Constants.EPayloadType PayloadType
		{
			get
			{
				return Constants.EPayloadType.SetRelativeValueCmd;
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
			// Nothing is written under a null parent.
			if(rootNode == null)
			{
				return false;
			}

			bool status;
			try
			{
				// With name "Req" the element is "Req_SetRelativeValueCmd". With no name it is
				// "SetRelativeValueCmd".
				var curNode = new XElement(string.IsNullOrEmpty(name) ? "SetRelativeValueCmd" : name + "_SetRelativeValueCmd");
				curNode.SetAttributeValue("XmlArrayIndex", index);

				// Base state is written first, so the attributes below replace any base attribute
				// of the same name.
				status = base.ToXml(ref curNode);
				if (!status) return status;

				// Booleans are written as "true" or "false", which Convert.ToBoolean reads back in
				// FromXml.
				curNode.SetAttributeValue("SuccessStatus", SuccessStatus);
				
				curNode.SetAttributeValue("PropertyID", PropertyID);
				
				curNode.SetAttributeValue("PropertyTypeID", PropertyTypeID);
				
				curNode.SetAttributeValue("Message", Message);
				
				curNode.SetAttributeValue("GroupName", GroupName);
				
				curNode.SetAttributeValue("ObjectDataLength", ObjectDataLength);
				
				curNode.SetAttributeValue("PropertyIndex", PropertyIndex);
				curNode.SetAttributeValue("Boomeranged", Boomeranged);
				
				// Attributes kept by the last FromXml are written after the known ones, so they
				// round-trip.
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
					// LINQ to XML clones an element that already has a parent when it is added, so
					// the stored node stays in its own tree.
					curNode.Add(unknownNode);
				}
			
				// Attached only at the end, so any early failure leaves rootNode unchanged.
				rootNode.Add(curNode);
			}
			catch(ArgumentException)
			{
				// Only ArgumentException is turned into false. Other exceptions reach the caller.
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
			// Runs before the null check, so the mapping is set up even when no node is given.
			Constants.InitPropertyTypeMapping();
			if(rootNode == null) return false;

			var status = true;

			// Cleared so that a second load does not keep extras from the first.
			_UnknownAttributes.Clear();
			_UnknownNodes.Clear();

			if(!sendNotifications)
			{
				// Suppresses per-property notifications during the load. One notification for the
				// whole record follows at the end.
				_SendNotification = false;
			}
			try
			{
			foreach(var attribute in rootNode.Attributes())
			{
				switch(attribute.Name.LocalName)
				{
					case "SuccessStatus":
						// Empty or whitespace attributes are skipped, and the current value stays.
						if(!string.IsNullOrEmpty(attribute.Value) && !string.IsNullOrWhiteSpace(attribute.Value))
						{
							// Parsed with en-US rules. Text other than true or false (in any case)
							// throws FormatException, which this method does not catch.
							SuccessStatus = Convert.ToBoolean(attribute.Value, new CultureInfo("en-US"));
						}
						break;
					
					case "PropertyID":
						if(!string.IsNullOrEmpty(attribute.Value) && !string.IsNullOrWhiteSpace(attribute.Value))
						{
							PropertyID = Convert.ToUInt32(attribute.Value, new CultureInfo("en-US"));
						}
						break;
					
					case "PropertyTypeID":
						if(!string.IsNullOrEmpty(attribute.Value) && !string.IsNullOrWhiteSpace(attribute.Value))
						{
							// Out-of-range text throws. For example, "300" raises
							// OverflowException for a byte.
							PropertyTypeID = Convert.ToByte(attribute.Value, new CultureInfo("en-US"));
						}
						break;
					
					case "Message":
						if(!string.IsNullOrEmpty(attribute.Value) && !string.IsNullOrWhiteSpace(attribute.Value))
						{
							// Text over 256 characters is dropped by the setter, and the old
							// message stays.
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
							// Text such as "70000" overflows a ushort and throws.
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
						// Kept as-is so ToXml can write it back.
						_UnknownAttributes.Add(attribute);
						break;
				}
			}

			// Attributes are handled first, so PropertyID is already set when ObjectData is decoded
			// below. Only child elements are read; text and comment nodes are skipped.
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
						// PropertyID is passed to the decoder. A null result ends the load with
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
					// A copy load leaves the location as it was.
					if (isCopy) break;
					status = RoomLocationID.FromXml(node, "", isCopy, sendNotifications);
					if(!status) return status;
					break;
				case "BaseObject":
				case "BaseObject_BaseObject":
					// Both names hand the child to the base record.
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
				// The single notification uses the class name as the property name.
				OnPropertyChanged(nameof(CSetRelativeValueCmd));
			}
			}
			finally
			{
				if(!sendNotifications) _SendNotification = true;
			}

			return status;
		}
		#endregion Xml

		#region Data Validation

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
		protected static bool IsValidPropertyTypeID(byte propertytypeid)
		{
			bool status = true;

			if(propertytypeid < 0 || propertytypeid > 255)
			{
				status = false;
			} 
			else if(propertytypeid % 1 != 0 && propertytypeid != 255)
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

			// Empty text passes. Null or more than 256 characters fails.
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

			// The upper bound equals the setter's clamp, so a clamped length always passes.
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

		/// <summary>
		/// Uses the same comparison that Equals applies to the location.
		/// </summary>
		public bool RoomLocationIDEquals(CLocationID other)
		{
			return RoomLocationID.Equals(other); 
		}
		#endregion
	}
}
