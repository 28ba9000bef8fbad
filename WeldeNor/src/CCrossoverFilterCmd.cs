/*
 * Holds the settings of a crossover filter command (frequency, slope, filter subtype, enable flag,
 * group data and two locations) as properties that raise change notifications, and moves them to
 * and from XML attributes. Each numeric setter first clamps the value into a fixed range, then
 * stores it only if the matching static validator accepts it. SetDefaultValues, SetValues and
 * FromXml all assign through these setters, so defaults, copies and parsed XML get the same
 * clamping and checks. Attributes and child elements that FromXml does not recognise are kept in
 * the base class's unknown collections, and ToXml writes them back, so a round trip keeps them.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Xml.Linq;
using static WeldeNor.Constants;

namespace WeldeNor
{
	public class CCrossoverFilterCmd : CBaseObject, ICmd, IGroupCmd
	{
		/// <summary>
		/// Sets the two strings before SetDefaultValues so their backing fields do not stay null.
		/// The setters only assign when the value differs, and the empty string differs from null.
		/// </summary>
		public CCrossoverFilterCmd()
			: base()
		{
			Message = string.Empty;
			GroupName = string.Empty;
			SetDefaultValues();
		}

		/// <summary>
		/// The chained default constructor fills every field first, then SetValues overwrites them.
		/// The two CLocationID objects are filled in place through their own SetValues, so the copy
		/// keeps its own location instances and does not share references with the source.
		/// </summary>
		public CCrossoverFilterCmd(CCrossoverFilterCmd crossoverfiltercmd)
			: this()
		{
			SetValues(crossoverfiltercmd);
		}

		/// <summary>
		/// Any property that the XML does not set keeps the default it got from the chained
		/// constructor.
		/// </summary>
		public CCrossoverFilterCmd (ref XElement rootNode, string name = "")
			: this()
		{
			this.FromXml(rootNode, name);
		}

		/// <summary>
		/// Clamped to 20–20000, then checked for a 0.01 step. For example, 25000 becomes 20000 and
		/// is stored, while 1000.005 stays in range but fails IsValidFrequency, so the old value is
		/// kept.
		/// </summary>
		[MacroEnabled(EMacroControlType.Spin)]
		[DisplayName("Frequency")]
		public virtual decimal Frequency
		{
			get { return _Frequency; }
			set
			{
				if (value != _Frequency)
				{
					var tempFrequency = value;
					if (tempFrequency > 20000.000M)
					{
						tempFrequency = 20000.000M;
					}
					if (tempFrequency < 20.000M)
					{
						tempFrequency = 20.000M;
					}
					if(IsValidFrequency(tempFrequency))
					{
						_Frequency = tempFrequency;
					}
					// Raised whenever the incoming value differed, even if the validator rejected
					// it, so a listener may read back the unchanged value.
					OnPropertyChanged("Frequency");
				}
			}
		}

		/// <summary>
		/// Clamped to at most 655350, the upper bound that IsValidType also enforces.
		/// </summary>
		public virtual UInt32 Type
		{
			get { return _Type; }
			set
			{
				if (value != _Type)
				{
					var tempType = value;
					if (tempType > 655350)
					{
						tempType = 655350;
					}
					if (tempType < 0)
					{
						tempType = 0;
					}
					if(IsValidType(tempType))
					{
						_Type = tempType;
					}
					OnPropertyChanged("Type");
				}
			}
		}

		public virtual bool SuccessStatus
		{
			get { return _SuccessStatus; }
			set
			{
				if (value != _SuccessStatus)
				{
					var tempSuccessStatus = value;
					if(IsValidSuccessStatus(tempSuccessStatus))
					{
						_SuccessStatus = tempSuccessStatus;
					}
					OnPropertyChanged("SuccessStatus");
				}
			}
		}

		/// <summary>
		/// Clamped to 0–2 and shown in the macro UI as a combo bound to EBoolean. For example, 5 is
		/// stored as 2.
		/// </summary>
		[MacroEnabled(EMacroControlType.Combo)]
		[DisplayName("Enable")]
		[DisplayType(typeof(EBoolean))]
		public virtual Byte Enable
		{
			get { return _Enable; }
			set
			{
				if (value != _Enable)
				{
					var tempEnable = value;
					if (tempEnable > 2)
					{
						tempEnable = 2;
					}
					if (tempEnable < 0)
					{
						tempEnable = 0;
					}
					if(IsValidEnable(tempEnable))
					{
						_Enable = tempEnable;
					}
					OnPropertyChanged("Enable");
				}
			}
		}

		/// <summary>
		/// IsValidMessage rejects null and any text longer than 256 characters, and a rejected
		/// value leaves the previous text in place.
		/// </summary>
		public virtual string Message
		{
			get { return _Message; }
			set
			{
				if (value != _Message)
				{
					var tempMessage = value;
					if(IsValidMessage(tempMessage))
					{
						_Message = tempMessage;
					}
					OnPropertyChanged("Message");
				}
			}
		}

		/// <summary>
		/// Follows the same rule as Message: null or more than 256 characters is rejected and the
		/// old name is kept.
		/// </summary>
		public virtual string GroupName
		{
			get { return _GroupName; }
			set
			{
				if (value != _GroupName)
				{
					var tempGroupName = value;
					if(IsValidGroupName(tempGroupName))
					{
						_GroupName = tempGroupName;
					}
					OnPropertyChanged("GroupName");
				}
			}
		}

		public virtual UInt32 GroupID
		{
			get { return _GroupID; }
			set
			{
				if (value != _GroupID)
				{
					var tempGroupID = value;
					if (tempGroupID > UInt32.MaxValue)
					{
						tempGroupID = UInt32.MaxValue;
					}
					if (tempGroupID < 0)
					{
						tempGroupID = 0;
					}
					if(IsValidGroupID(tempGroupID))
					{
						_GroupID = tempGroupID;
					}
					OnPropertyChanged("GroupID");
				}
			}
		}

		/// <summary>
		/// Every UInt32 passes IsValidGroupType, so any value that differs from the current one is
		/// stored.
		/// </summary>
		public virtual UInt32 GroupType
		{
			get { return _GroupType; }
			set
			{
				if (value != _GroupType)
				{
					var tempGroupType = value;
					if (tempGroupType > UInt32.MaxValue)
					{
						tempGroupType = UInt32.MaxValue;
					}
					if (tempGroupType < 0)
					{
						tempGroupType = 0;
					}
					if(IsValidGroupType(tempGroupType))
					{
						_GroupType = tempGroupType;
					}
					OnPropertyChanged("GroupType");
				}
			}
		}

		public virtual bool Boomeranged
		{
			get { return _Boomeranged; }
			set
			{
				if (value != _Boomeranged)
				{
					var tempBoomeranged = value;
					if(IsValidBoomeranged(tempBoomeranged))
					{
						_Boomeranged = tempBoomeranged;
					}
					OnPropertyChanged("Boomeranged");
				}
			}
		}

		/// <summary>
		/// Clamped to 12–24 and checked for a 0.01 step, the same pattern as Frequency. For
		/// example, 30 is stored as 24 and 12.25 is accepted.
		/// </summary>
		public virtual decimal Slope
		{
			get { return _Slope; }
			set
			{
				if (value != _Slope)
				{
					var tempSlope = value;
					if (tempSlope > 24.000M)
					{
						tempSlope = 24.000M;
					}
					if (tempSlope < 12.000M)
					{
						tempSlope = 12.000M;
					}
					if(IsValidSlope(tempSlope))
					{
						_Slope = tempSlope;
					}
					OnPropertyChanged("Slope");
				}
			}
		}

		/// <summary>
		/// Only 2 and 3 survive. Anything above 3 becomes 3, and 0 or 1 becomes 2.
		/// </summary>
		public virtual UInt16 FilterSubType
		{
			get { return _FilterSubType; }
			set
			{
				if (value != _FilterSubType)
				{
					var tempFilterSubType = value;
					if (tempFilterSubType > 3)
					{
						tempFilterSubType = 3;
					}
					if (tempFilterSubType < 2)
					{
						tempFilterSubType = 2;
					}
					if(IsValidFilterSubType(tempFilterSubType))
					{
						_FilterSubType = tempFilterSubType;
					}
					OnPropertyChanged("FilterSubType");
				}
			}
		}

		/// <summary>
		/// Unlike the value properties, this setter replaces the reference directly, with no
		/// equality test or validation, and always notifies.
		/// </summary>
		public CLocationID LocationID
		{
			get { return _LocationID; }
			set{ _LocationID= value; OnPropertyChanged("LocationID");}
		}

		public CLocationID RoomLocationID
		{
			get { return _RoomLocationID; }
			set{ _RoomLocationID= value; OnPropertyChanged("RoomLocationID");}
		}

		/// <summary>
		/// Each default lies inside its validator's range (Frequency 1000, Slope 12, FilterSubType
		/// 2), so the setters accept them. The location objects are reset in place instead of being
		/// replaced.
		/// </summary>
		public override void SetDefaultValues()
		{
			base.SetDefaultValues();
			Frequency = 1000.000M;
			Type = 0;
			SuccessStatus = false;
			Enable = 0;
			Message = "";
			GroupName = "";
			GroupID = 0;
			GroupType = 0;
			Boomeranged = false;
			Slope = 12.000M;
			FilterSubType = 2;
			LocationID.SetDefaultValues();
			RoomLocationID.SetDefaultValues();
		}

		/// <summary>
		/// Any object that is not a CCrossoverFilterCmd is ignored and leaves this instance
		/// unchanged. Values pass through the setters, so they are clamped and validated again on
		/// copy.
		/// </summary>
		public override void SetValues(CBaseObject obj)
		{
			var aocrossoverfiltercmd = obj as CCrossoverFilterCmd;
			if (aocrossoverfiltercmd == null)
			{
				return;
			} 
			base.SetValues(aocrossoverfiltercmd);
			Frequency = aocrossoverfiltercmd.Frequency;
			Type = aocrossoverfiltercmd.Type;
			SuccessStatus = aocrossoverfiltercmd.SuccessStatus;
			Enable = aocrossoverfiltercmd.Enable;
			Message = aocrossoverfiltercmd.Message;
			GroupName = aocrossoverfiltercmd.GroupName;
			GroupID = aocrossoverfiltercmd.GroupID;
			GroupType = aocrossoverfiltercmd.GroupType;
			Boomeranged = aocrossoverfiltercmd.Boomeranged;
			Slope = aocrossoverfiltercmd.Slope;
			FilterSubType = aocrossoverfiltercmd.FilterSubType;
			LocationID.SetValues(aocrossoverfiltercmd.LocationID);
			RoomLocationID.SetValues(aocrossoverfiltercmd.RoomLocationID);
		}

		/// <summary>
		/// Compares every property, including both locations by value through CLocationID.Equals,
		/// after the base comparison.
		/// </summary>
		public override bool Equals(object other)
		{
			var aocrossoverfiltercmd = other as CCrossoverFilterCmd;
			return aocrossoverfiltercmd != null && (base.Equals(other) && Frequency == aocrossoverfiltercmd.Frequency && Type == aocrossoverfiltercmd.Type && SuccessStatus == aocrossoverfiltercmd.SuccessStatus && Enable == aocrossoverfiltercmd.Enable && Message == aocrossoverfiltercmd.Message && GroupName == aocrossoverfiltercmd.GroupName && GroupID == aocrossoverfiltercmd.GroupID && GroupType == aocrossoverfiltercmd.GroupType && Boomeranged == aocrossoverfiltercmd.Boomeranged && Slope == aocrossoverfiltercmd.Slope && FilterSubType == aocrossoverfiltercmd.FilterSubType && LocationID.Equals(aocrossoverfiltercmd.LocationID) && RoomLocationID.Equals(aocrossoverfiltercmd.RoomLocationID));
		}

		/// <summary>
		/// Uses only the base hash. The crossover-specific properties compared in Equals do not
		/// feed into it.
		/// </summary>
		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		/// <summary>
		/// Runs each validator again on the current values. The two location objects are not
		/// checked here.
		/// </summary>
		public override bool IsValid()
		{	
			return base.IsValid()
			       && IsValidFrequency(Frequency)
			       && IsValidType(Type)
			       && IsValidSuccessStatus(SuccessStatus)
			       && IsValidEnable(Enable)
			       && IsValidMessage(Message)
			       && IsValidGroupName(GroupName)
			       && IsValidGroupID(GroupID)
			       && IsValidGroupType(GroupType)
			       && IsValidBoomeranged(Boomeranged)
			       && IsValidSlope(Slope)
			       && IsValidFilterSubType(FilterSubType)
			       ; 
		}

		/// <summary>
		/// Goes through the copy constructor, so the clone owns separate CLocationID instances.
		/// </summary>
		public ICmd Clone()
		{
		    return new CCrossoverFilterCmd(this);
		}

		/// <summary>
		/// Fixed tag that identifies this command type. It does not depend on any instance state.
		/// </summary>
		public Constants.EPayloadType PayloadType
		{
			get
			{
			    return Constants.EPayloadType.CrossoverFilterCmd;
			}
		}

		/// <summary>
		/// Returns false for a null root. On success, exactly one new child element is appended to
		/// rootNode.
		/// </summary>
		public override bool ToXml(ref XElement rootNode, string name = "", uint index = 0)
		{
			if (rootNode == null)
			{
				return false;
			}
			
			bool success;
			try {
				// With an empty name the element is called CrossoverFilterCmd. Otherwise the name
				// gets a suffix, so "Left" gives "Left_CrossoverFilterCmd".
				XElement CrossoverFilterCmdNode = new XElement(string.IsNullOrEmpty(name) ? "CrossoverFilterCmd" : name + "_CrossoverFilterCmd");
				CrossoverFilterCmdNode.SetAttributeValue("XmlArrayIndex", index);
			
				// The base writes into the new element before any attributes are added. If the
				// base fails, the element is dropped and rootNode is left untouched.
				success = base.ToXml(ref CrossoverFilterCmdNode);
				if (!success)
				{ return success; }

				// SetAttributeValue formats decimals and booleans culture-independently, with "."
				// as separator and "true"/"false", which the en-US parsing in FromXml reads back.
				CrossoverFilterCmdNode.SetAttributeValue("Frequency", this.Frequency);
				CrossoverFilterCmdNode.SetAttributeValue("Type", this.Type);
				CrossoverFilterCmdNode.SetAttributeValue("SuccessStatus", this.SuccessStatus);
				CrossoverFilterCmdNode.SetAttributeValue("Enable", this.Enable);
				CrossoverFilterCmdNode.SetAttributeValue("Message", this.Message);
				CrossoverFilterCmdNode.SetAttributeValue("GroupName", this.GroupName);
				CrossoverFilterCmdNode.SetAttributeValue("GroupID", this.GroupID);
				CrossoverFilterCmdNode.SetAttributeValue("GroupType", this.GroupType);
				CrossoverFilterCmdNode.SetAttributeValue("Boomeranged", this.Boomeranged);
				CrossoverFilterCmdNode.SetAttributeValue("Slope", this.Slope);
				CrossoverFilterCmdNode.SetAttributeValue("FilterSubType", this.FilterSubType);
				
				// Attributes FromXml did not recognise are re-emitted unchanged after the known
				// ones.
				foreach (XAttribute attr in _UnknownAttributes)
				{
					CrossoverFilterCmdNode.SetAttributeValue(attr.Name, attr.Value);
				}
				
				// A null location is simply left out of the output.
				if (this.LocationID != null)
				{
					success = this.LocationID.ToXml(ref CrossoverFilterCmdNode, "LocationID");
					if (!success)
					{
						return success;
					}
				}
				if (this.RoomLocationID != null)
				{
					success = this.RoomLocationID.ToXml(ref CrossoverFilterCmdNode, "RoomLocationID");
					if (!success)
					{
						return success;
					}
				}
				foreach (XElement unknownNode in this._UnknownNodes)
				{
					CrossoverFilterCmdNode.Add(unknownNode);
				}
				// The element is attached only after every part has been written, so a failure
				// midway never leaves a partial node in rootNode.
				rootNode.Add(CrossoverFilterCmdNode);
			}
			catch(ArgumentException)
			{
				success = false;
			}
			return success;
		}

		/// <summary>
		/// Reads attributes for the scalar properties and child elements for the base data and the
		/// locations. Returns false on a null root or when a nested FromXml fails.
		/// </summary>
		public override bool FromXml(XElement rootNode, string name = "", bool isCopy = false, bool sendNotifications = true)
		{
			Constants.InitPropertyTypeMapping();
			if (rootNode == null)
			{
				return false;
			}
			var success = true;
			// Cleared first so loading twice into the same object does not pile up stale unknown
			// items.
			_UnknownAttributes.Clear();
			_UnknownNodes.Clear();
			// With notifications off, the setters below run silently. A single summary
			// notification is raised at the end instead.
			if (!sendNotifications)
			{
				_SendNotification = false;
			}
			// Attributes are applied in document order through the setters, so parsed values are
			// clamped too. For example, Frequency="50000" ends up as 20000.
			foreach (var attr in rootNode.Attributes())
			{
				switch (attr.Name.LocalName)
				{
					case "Frequency":
						 // A blank or whitespace value is skipped, so the property keeps its
						 // current value. Text that does not parse makes Convert throw, and that
						 // exception is not caught here.
						 if (string.IsNullOrEmpty(attr.Value) || string.IsNullOrWhiteSpace(attr.Value)) break; 
						Frequency = Convert.ToDecimal(attr.Value, CultureInfo.CreateSpecificCulture("en-US"));
						
						break;
					case "Type":
						 if (string.IsNullOrEmpty(attr.Value) || string.IsNullOrWhiteSpace(attr.Value)) break; 
						Type = Convert.ToUInt32(attr.Value, CultureInfo.CreateSpecificCulture("en-US"));
						
						break;
					case "SuccessStatus":
						 if (string.IsNullOrEmpty(attr.Value) || string.IsNullOrWhiteSpace(attr.Value)) break; 
						SuccessStatus = Convert.ToBoolean(attr.Value, CultureInfo.CreateSpecificCulture("en-US"));
						
						break;
					case "Enable":
						 if (string.IsNullOrEmpty(attr.Value) || string.IsNullOrWhiteSpace(attr.Value)) break; 
						// Conversion happens before clamping, so a value such as "300" overflows
						// Byte and throws instead of becoming 2.
						Enable = Convert.ToByte(attr.Value, CultureInfo.CreateSpecificCulture("en-US"));
						
						break;
					case "Message":
						 if (string.IsNullOrEmpty(attr.Value) || string.IsNullOrWhiteSpace(attr.Value)) break; 
						Message = Convert.ToString(attr.Value, CultureInfo.CreateSpecificCulture("en-US"));
						
						break;
					case "GroupName":
						 if (string.IsNullOrEmpty(attr.Value) || string.IsNullOrWhiteSpace(attr.Value)) break; 
						GroupName = Convert.ToString(attr.Value, CultureInfo.CreateSpecificCulture("en-US"));
						
						break;
					case "GroupID":
						 if (string.IsNullOrEmpty(attr.Value) || string.IsNullOrWhiteSpace(attr.Value)) break; 
						GroupID = Convert.ToUInt32(attr.Value, CultureInfo.CreateSpecificCulture("en-US"));
						
						break;
					case "GroupType":
						 if (string.IsNullOrEmpty(attr.Value) || string.IsNullOrWhiteSpace(attr.Value)) break; 
						GroupType = Convert.ToUInt32(attr.Value, CultureInfo.CreateSpecificCulture("en-US"));
						
						break;
					case "Boomeranged":
						 if (string.IsNullOrEmpty(attr.Value) || string.IsNullOrWhiteSpace(attr.Value)) break; 
						Boomeranged = Convert.ToBoolean(attr.Value, CultureInfo.CreateSpecificCulture("en-US"));
						
						break;
					case "Slope":
						 if (string.IsNullOrEmpty(attr.Value) || string.IsNullOrWhiteSpace(attr.Value)) break; 
						Slope = Convert.ToDecimal(attr.Value, CultureInfo.CreateSpecificCulture("en-US"));
						
						break;
					case "FilterSubType":
						 if (string.IsNullOrEmpty(attr.Value) || string.IsNullOrWhiteSpace(attr.Value)) break; 
						FilterSubType = Convert.ToUInt16(attr.Value, CultureInfo.CreateSpecificCulture("en-US"));
						
						break;
					// Matching this name keeps the index attribute written by ToXml out of the
					// unknown attributes, so it is not copied back as a second attribute.
					case "XmlArrayIndex":
						 if (string.IsNullOrEmpty(attr.Value) || string.IsNullOrWhiteSpace(attr.Value)) break; 
						Convert.ToUInt32(attr.Value, CultureInfo.CreateSpecificCulture("en-US"));
						break;
					default:
						_UnknownAttributes.Add(attr);
						break;
				}
			}
					
			foreach (XElement node in rootNode.Elements())
			{
				switch (node.Name.LocalName)
				{
					case "_":
					case "":
						success = base.FromXml(node, "", isCopy, sendNotifications);
						if(!success) {
							return success;
						}
						break;
					case "LocationID":
					case "LocationID_LocationID":
                        // During a copy load the locations are skipped. `continue` moves to the
                        // next element and the current location values are kept.
                        if (isCopy)
                        {
                            continue;
                        }
                        success = this.LocationID.FromXml(node, "", isCopy, sendNotifications);
                        if (!success)
                        {
                            return success;
                        }
                        break;
					case "RoomLocationID":
					case "RoomLocationID_LocationID":
                        if (isCopy)
                        {
                            continue;
                        }
                        success = this.RoomLocationID.FromXml(node, "", isCopy, sendNotifications);
                        if (!success)
                        {
                            return success;
                        }
                        break;
					// Base data can arrive under several element names. Each one is routed to the
					// base FromXml, and a failure stops the load.
					case "BaseObject":
					case "BaseObject_BaseObject":
						success = base.FromXml(node, "", isCopy, sendNotifications);
						if(!success) {
							return success;
						}
						break;
					default:
						_UnknownNodes.Add(node);
						break;
				}
			}

			// Restores notifications and announces the bulk change under the class name.
			if (!sendNotifications)
			{
				_SendNotification = true;
				OnPropertyChanged("CCrossoverFilterCmd");
			}
			return success;
		}

		#region validators

		/// <summary>
		/// Scales by 1000 to work in integers, then requires the range 20000–20000000 and a step of
		/// 10, which is 0.01. For example, 20.5 gives 20500 and passes, while 20.555 gives 20555
		/// and fails. The upper bound 20000 is always accepted.
		/// </summary>
		protected static bool IsValidFrequency(decimal frequency)    //Min:20;Max:20000;Interval:0.01
		{
			var isValid = true;
			var frequencyValue = Convert.ToInt64((frequency) * 1e+3M);
			if (frequencyValue < Convert.ToInt64(2e+4M) || frequencyValue > Convert.ToInt64(2e+7M))
			{
				isValid = false;
			}
			else if ( frequencyValue % Convert.ToInt64(1e+1M) != 0 && frequency != 20000.000M)
			{
				isValid = false;
			}
			return isValid;
		}

		/// <summary>
		/// Accepts 0 through 655350. This matches the setter's clamp, so any clamped Type value
		/// passes.
		/// </summary>
		protected static bool IsValidType(UInt32 type)    //Min:0;Max:655350;Interval:1
		{
			var isValid = true;
			if (type < 0 || type > 655350)
			{
				isValid = false;
			}
			else if ( type % 1 != 0 && type != 655350)
			{
				isValid = false;
			}
			return isValid;
		}

		/// <summary>
		/// Either boolean value passes, so the setter stores any change.
		/// </summary>
		protected static bool IsValidSuccessStatus(bool successstatus)    //DefaultValue:false
		{
			var isValid = true;
			if (!(successstatus == false || successstatus == true))
			{
				isValid = false;
			}
			return isValid;
		}

		/// <summary>
		/// Accepts 0, 1 or 2, matching the clamp in the Enable setter.
		/// </summary>
		protected static bool IsValidEnable(Byte enable)    //Min:0;Max:2;Interval:1
		{
			var isValid = true;
			if (enable < 0 || enable > 2)
			{
				isValid = false;
			}
			else if ( enable % 1 != 0 && enable != 2)
			{
				isValid = false;
			}
			return isValid;
		}

		/// <summary>
		/// Null fails. Any string of at most 256 characters passes, including the empty string.
		/// </summary>
		protected static bool IsValidMessage(string message)    //MinLength:0;MaxLength:256
		{
			var isValid = true;
			if (message == null || message.Length < 0 || message.Length > 256)
			{
				isValid = false;
			}
			return isValid;
		}

		protected static bool IsValidGroupName(string groupname)    //MinLength:0;MaxLength:256
		{
			var isValid = true;
			if (groupname == null || groupname.Length < 0 || groupname.Length > 256)
			{
				isValid = false;
			}
			return isValid;
		}

		/// <summary>
		/// Every UInt32 value passes.
		/// </summary>
		protected static bool IsValidGroupID(UInt32 groupid)    //Min:0;Max:4294967295;Interval:1
		{
			var isValid = true;
			if (groupid < 0 || groupid > UInt32.MaxValue)
			{
				isValid = false;
			}
			else if ( groupid % 1 != 0 && groupid != UInt32.MaxValue)
			{
				isValid = false;
			}
			return isValid;
		}

		protected static bool IsValidGroupType(UInt32 grouptype)    //Min:0;Max:4294967295;Interval:1
		{
			var isValid = true;
			if (grouptype < 0 || grouptype > UInt32.MaxValue)
			{
				isValid = false;
			}
			else if ( grouptype % 1 != 0 && grouptype != UInt32.MaxValue)
			{
				isValid = false;
			}
			return isValid;
		}

		protected static bool IsValidBoomeranged(bool boomeranged)    //DefaultValue:false
		{
			var isValid = true;
			if (!(boomeranged == false || boomeranged == true))
			{
				isValid = false;
			}
			return isValid;
		}

		/// <summary>
		/// Uses the same scaled-integer check as IsValidFrequency, with range 12000–24000 and step
		/// 10. For example, 12.25 gives 12250 and passes, while 12.255 fails.
		/// </summary>
		protected static bool IsValidSlope(decimal slope)    //Min:12;Max:24;Interval:0.01
		{
			var isValid = true;
			var slopeValue = Convert.ToInt64((slope) * 1e+3M);
			if (slopeValue < Convert.ToInt64(1.2e+4M) || slopeValue > Convert.ToInt64(2.4e+4M))
			{
				isValid = false;
			}
			else if ( slopeValue % Convert.ToInt64(1e+1M) != 0 && slope != 24.000M)
			{
				isValid = false;
			}
			return isValid;
		}

		/// <summary>
		/// Only 2 and 3 are valid.
		/// </summary>
		protected static bool IsValidFilterSubType(UInt16 filtersubtype)    //Min:2;Max:3;Interval:1
		{
			var isValid = true;
			if (filtersubtype < 2 || filtersubtype > 3)
			{
				isValid = false;
			}
			else if ( (filtersubtype - 2) % 1 != 0 && filtersubtype != 3)
			{
				isValid = false;
			}
			return isValid;
		}

		#endregion

		/// <summary>
		/// Compares the owned LocationID with the given object using CLocationID's own equality.
		/// </summary>
		public bool LocationIDEquals(CLocationID other)
		{
			return LocationID.Equals(other);
		}

		/// <summary>
		/// Compares the owned RoomLocationID with the given object in the same way.
		/// </summary>
		public bool RoomLocationIDEquals(CLocationID other)
		{
			return RoomLocationID.Equals(other);
		}

		#region implementatation
		/// <summary>
		/// Backing fields. The string fields start null until the constructor assigns them.
		/// </summary>
		decimal _Frequency;
		UInt32 _Type;
		bool _SuccessStatus;
		Byte _Enable;
		string _Message;
		string _GroupName;
		UInt32 _GroupID;
		UInt32 _GroupType;
		bool _Boomeranged;
		decimal _Slope;
		UInt16 _FilterSubType;
		/// <summary>
		/// Created in the field initializer, so both location objects already exist when
		/// SetDefaultValues and SetValues call methods on them.
		/// </summary>
		CLocationID _LocationID = new CLocationID();
		CLocationID _RoomLocationID = new CLocationID();
		#endregion
	};
}
