/*
 * Holds the settings of a meter command (enable flag, message, count, report number, status flags
 * and an array of CMeter entries) and moves them between live objects and XML. Every scalar
 * property setter follows the same path: it ignores an unchanged value, clamps numbers to the
 * class constants, stores the value only if the matching static IsValid method accepts it, and
 * then raises a change notification. SetValues and the copy constructor make a copy with new
 * CMeter instances. ToXml writes the fields as attributes and the meters as a child container.
 * FromXml reads the attributes first, so the stored meter count is known before the meter
 * container is sized and filled.
 */
using System;
using System.ComponentModel;
using System.Xml.Linq;
using System.Globalization;
using System.Linq;
using WeldeNor;
namespace WeldeNor
{
	public class CMeterCmd : CBaseObject, ICmd, INotifyPropertyChanged
	{
        #region Constructors
        /// <summary>
        /// Starts with an empty message and a zero-length Meter array, so Meter is never null,
        /// before the defaults are applied.
        /// </summary>
        public CMeterCmd() : base()
		{
            Message = string.Empty;
            _MeterCount = 0;
            Meter = new CMeter[_MeterCount];
			SetDefaultValues();
		}

		public CMeterCmd(CMeterCmd metercmd) : this()
		{
			// Copies through SetValues, so the copy gets its own CMeter instances rather than
			// sharing the source's.
			SetValues(metercmd);
		}

		public CMeterCmd(ref XElement rootNode, string name = "") : this()
		{
            // Loads straight from XML after the defaults are set, so any attribute missing from
            // the XML keeps its default value.
            FromXml(rootNode, name);
		}
        #endregion

        #region Properties

        private bool _SuccessStatus;
		
		public virtual bool SuccessStatus
		{
			get
			{
				return _SuccessStatus;
			}
			set 
			{
				if(value == _SuccessStatus)
				{
					return;
				}
				
				bool newValue = value;
				if(IsValidSuccessStatus(newValue))
				{
					_SuccessStatus = newValue;
				}				
					// Raised whenever the incoming value differs from the current one, even if the
					// validator rejected it and the field kept its old value.
					OnPropertyChanged("SuccessStatus");
			}
		}
		
		private byte _Enable;
		
		public const byte ENABLE_MIN = 0;
		public const byte ENABLE_MAX = 2;
		[MacroEnabled(EMacroControlType.Combo)]
		[DisplayName("Enable")]
		[DisplayType(typeof(EBoolean))]
		public virtual byte Enable
		{
			get
			{
				return _Enable;
			}
			set 
			{
				if(value == _Enable)
				{
					return;
				}
				
				byte newValue = value;
				// Clamps before validating, so an out-of-range value is stored as the nearest
				// bound: setting 5 stores ENABLE_MAX, which is 2.
				if(newValue > ENABLE_MAX)
					newValue = ENABLE_MAX;

				if(newValue < ENABLE_MIN)
					newValue = ENABLE_MIN;
		
				if(IsValidEnable(newValue))
				{
					_Enable = newValue;
				}				
					OnPropertyChanged("Enable");
			}
		}
		
		private string _Message;
		
		public virtual string Message
		{
			get
			{
				return _Message;
			}
			set 
			{
				if(value == _Message)
				{
					return;
				}
				
				string newValue = value;
				if(IsValidMessage(newValue))
				{
					_Message = newValue;
				}				
					OnPropertyChanged("Message");
			}
		}
		
		private bool _Boomeranged;
		
		public virtual bool Boomeranged
		{
			get
			{
				return _Boomeranged;
			}
			set 
			{
				if(value == _Boomeranged)
				{
					return;
				}
				
				bool newValue = value;
				if(IsValidBoomeranged(newValue))
				{
					_Boomeranged = newValue;
				}				
					OnPropertyChanged("Boomeranged");
			}
		}
		
		private ushort _Count;
		
		public const ushort COUNT_MIN = 1;
		public const ushort COUNT_MAX = 255;
		public virtual ushort Count
		{
			get
			{
				return _Count;
			}
			set 
			{
				if(value == _Count)
				{
					return;
				}
				
				ushort newValue = value;
				// Clamps to 1..255: setting 0 stores 1 and setting 300 stores 255, so Count is
				// never zero after a set.
				if(newValue > COUNT_MAX)
					newValue = COUNT_MAX;

				if(newValue < COUNT_MIN)
					newValue = COUNT_MIN;
		
				if(IsValidCount(newValue))
				{
					_Count = newValue;
				}				
					OnPropertyChanged("Count");
			}
		}
		
		private ushort _ReportNumber;
		
		public const ushort REPORTNUMBER_MIN = 1;
		public const ushort REPORTNUMBER_MAX = 9999;
		public virtual ushort ReportNumber
		{
			get
			{
				return _ReportNumber;
			}
			set 
			{
				if(value == _ReportNumber)
				{
					return;
				}
				
				ushort newValue = value;
				// Clamps to 1..9999: setting 10000 stores 9999.
				if(newValue > REPORTNUMBER_MAX)
					newValue = REPORTNUMBER_MAX;

				if(newValue < REPORTNUMBER_MIN)
					newValue = REPORTNUMBER_MIN;
		
				if(IsValidReportNumber(newValue))
				{
					_ReportNumber = newValue;
				}				
					OnPropertyChanged("ReportNumber");
			}
		}
		
		private CMeter[] _Meter;
		/// <summary>
		/// Tracks the number of meters for serialization; ToXml writes this value and loops over
		/// it, and FromXml reads it from the "_MeterCount" attribute to size the array.
		/// </summary>
		private uint _MeterCount;

		public CMeter[] Meter
		{
			get
			{
				return _Meter;
			}
			set
			{
				// A null assignment is ignored, so _Meter and _MeterCount only change together and
				// the length always matches the count after a set.
				if(value == null)
				{
					return;
				}
				
				_Meter = value;
				_MeterCount = (uint)value.Length;
					OnPropertyChanged("Meter");
			}
		}
		#endregion

		#region Methods
		/// <summary>
		/// Resets every field through its setter, so clamping and notifications apply, and leaves
		/// Meter as an empty array with a count of zero.
		/// </summary>
		public override void SetDefaultValues()
		{
		    base.SetDefaultValues();
			SuccessStatus = false;
			Enable = 0;
			Message = "";
			Boomeranged = false;
			Count = 1;
			ReportNumber = 1;
            	_MeterCount = 0;
            Meter = new CMeter[_MeterCount];      
            for (int i = 0; i < _Meter.Length; i++)
            {
                Meter[i] = new CMeter();
				Meter[i].SetDefaultValues();
				Meter[i].ObjectIndex = (uint)i;
            }
		}

		public override void SetValues(CBaseObject obj)
		{
	
				// Any object that is not a CMeterCmd is ignored without an error.
				var metercmdObject = obj as CMeterCmd;
			if (metercmdObject == null)
			{
				return;
			}
			//copy base class property values
			base.SetValues(metercmdObject);

			SuccessStatus = metercmdObject.SuccessStatus;
			Enable = metercmdObject.Enable;
			Message = metercmdObject.Message;
			Boomeranged = metercmdObject.Boomeranged;
			Count = metercmdObject.Count;
			ReportNumber = metercmdObject.ReportNumber;
			//Manage array manually
			Meter = new CMeter[metercmdObject.Meter.Length];
            for (int i = 0; i < Meter.Length; i++)
            {
				Meter[i] = new CMeter(metercmdObject.Meter[i]);
            }
		}

		public override bool Equals(object other)
		{
			var metercmd = other as CMeterCmd;
			if(metercmd == null)
			{
				return false;
			}

			if(!base.Equals(other))
			{
				return false;
			}
			// Compares the scalar fields one by one and stops at the first difference; the meters
			// are compared element by element last.
			if(SuccessStatus != metercmd.SuccessStatus)
				return false;
			if(Enable != metercmd.Enable)
				return false;
			if(Message != metercmd.Message)
				return false;
			if(Boomeranged != metercmd.Boomeranged)
				return false;
			if(Count != metercmd.Count)
				return false;
			if(ReportNumber != metercmd.ReportNumber)
				return false;
			if(!MeterEquals(metercmd._Meter))
			    return false;
			return true;
		}

		public override int GetHashCode()
		{
			// The hash comes only from the base part of the object, so the fields in this class do
			// not affect it.
			return base.GetHashCode();
		}

		public override bool IsValid()
		{
			// Checks the base object and each scalar field; the Meter array is not examined here.
			return (base.IsValid()
            && IsValidSuccessStatus(SuccessStatus)
            && IsValidEnable(Enable)
            && IsValidMessage(Message)
            && IsValidBoomeranged(Boomeranged)
            && IsValidCount(Count)
            && IsValidReportNumber(ReportNumber));
		}
        #endregion
        #region ICmd implementation
        /// <summary>
        /// Returns a new command built by the copy constructor rather than this instance.
        /// </summary>
        public ICmd Clone()
        {
            return new CMeterCmd(this);
        }

        public Constants.EPayloadType PayloadType
        {
            // This value is fixed and tells callers which payload kind this command carries.
            get { return Constants.EPayloadType.MeterCmd; }
	    }
        #endregion
        #region Serialization
		public override bool ToXml(ref XElement rootNode, string name = "", uint index = 0)
		{
			// A null parent cannot receive the node, so nothing is written.
			if(rootNode == null)
			{
				return false;
			}
			
			bool valid = false;

			try
			{
				// Create a node for this element
				XElement node = new XElement(string.IsNullOrEmpty(name)? "MeterCmd" : name + "_MeterCmd");
				// The element is named "MeterCmd", or name + "_MeterCmd" when a name is given: for
				// example, "Last" gives "Last_MeterCmd". The index lets a reader place the element
				// in an array.
				node.SetAttributeValue("XmlArrayIndex", index);

				// Call ToXml for baseclass
				valid = base.ToXml(ref node);
				if (!valid)
				{
					// The node is added to rootNode only at the end, so returning early here
					// leaves the parent unchanged.
					return valid;
				}


				// Add values as attributes
				node.SetAttributeValue("SuccessStatus", SuccessStatus);
				node.SetAttributeValue("Enable", Enable);
				node.SetAttributeValue("Message", Message);
				node.SetAttributeValue("Boomeranged", Boomeranged);
				node.SetAttributeValue("Count", Count);
				node.SetAttributeValue("ReportNumber", ReportNumber);

                // Update unknown Attributes
                foreach (XAttribute attr in this._UnknownAttributes)
                {
                    // Unknown attributes kept from the last FromXml are written back for a round
                    // trip; SetAttributeValue replaces any attribute with the same name.
                    node.SetAttributeValue(attr.Name, attr.Value);
                }

				// The count is written even when it is zero, so a reader can size the array before
				// it reads the container.
				node.SetAttributeValue("_MeterCount", _MeterCount);
				if(_MeterCount > 0)
				{
					// Create container node element
					XElement arrayElement = new XElement("Meter");
					// Create node for each array element adding them to array -container
					for(uint i = 0; i < _MeterCount; i++)
					{
						// Null entries are skipped, so the container can hold fewer children than
						// _MeterCount says.
						if(this.Meter[i] != null)
						{ 
						valid = Meter[i].ToXml(ref arrayElement, "Meter", i);
						   if(!valid)
						   {
						       return valid;
						   }
						}
					}
					// Add container node to this node
					node.Add(arrayElement);
				}

                // Add updated Unknown nodes at the end of the node
                foreach (XElement unknownNode in this._UnknownNodes)
                {
                    // Unknown child elements from the last FromXml are added after the known
                    // content.
                    node.Add(unknownNode);
                }
                // Add this node to parent node
                rootNode.Add(node);
            }
			catch (ArgumentException)
			{
				// Only ArgumentException is caught, and it makes the whole write fail.
				return false;
			}
			return valid;
		}

		public override bool FromXml(XElement rootNode, string name = "", bool isCopy = false, bool sendNotifications = true)
		{
			Constants.InitPropertyTypeMapping();
			if(rootNode == null)
			{
				return false;
			}
			
			// Read attributes and call their setters
			bool valid = true;
			uint index = 0;
			// Unknown items from an earlier load are dropped, so only those in this XML are
			// carried on to the next ToXml.
			_UnknownAttributes.Clear();
			_UnknownNodes.Clear();

            // With notifications off, the setters run without raising events, and a single
            // "CMeterCmd" notification is sent after a successful load.
            if (!sendNotifications)
            {
                this._SendNotification = false;
            }

            // All attributes are handled before any child element, so the array size from
            // "_MeterCount" is known when the "Meter" container is read, wherever the attribute
            // appears.
            foreach (XAttribute attr in rootNode.Attributes())
			{
				switch (attr.Name.LocalName)
				{
					case "SuccessStatus":
        			    // A blank or whitespace-only attribute is skipped and the current value
        			    // stays.
        			    if (string.IsNullOrEmpty(attr.Value) || string.IsNullOrWhiteSpace(attr.Value))
						{
			     	       break;
						}
						SuccessStatus = Convert.ToBoolean(attr.Value, new CultureInfo("en-US"));
						break;
					case "Enable":
        			    if (string.IsNullOrEmpty(attr.Value) || string.IsNullOrWhiteSpace(attr.Value))
						{
			     	       break;
						}
						// The value passes through the Enable setter, so "5" becomes 2. A value
						// outside the byte range, such as "300", makes Convert.ToByte throw before
						// any clamping, and that exception is not caught here.
						Enable = Convert.ToByte(attr.Value, new CultureInfo("en-US"));
						break;
					case "Message":
        			    if (string.IsNullOrEmpty(attr.Value) || string.IsNullOrWhiteSpace(attr.Value))
						{
			     	       break;
						}
						Message = Convert.ToString(attr.Value, new CultureInfo("en-US"));
						break;
					case "Boomeranged":
        			    if (string.IsNullOrEmpty(attr.Value) || string.IsNullOrWhiteSpace(attr.Value))
						{
			     	       break;
						}
						Boomeranged = Convert.ToBoolean(attr.Value, new CultureInfo("en-US"));
						break;
					case "Count":
        			    if (string.IsNullOrEmpty(attr.Value) || string.IsNullOrWhiteSpace(attr.Value))
						{
			     	       break;
						}
						Count = Convert.ToUInt16(attr.Value, new CultureInfo("en-US"));
						break;
					case "ReportNumber":
        			    if (string.IsNullOrEmpty(attr.Value) || string.IsNullOrWhiteSpace(attr.Value))
						{
			     	       break;
						}
						ReportNumber = Convert.ToUInt16(attr.Value, new CultureInfo("en-US"));
						break;
					case "_MeterCount":
        			    if (string.IsNullOrEmpty(attr.Value) || string.IsNullOrWhiteSpace(attr.Value))
						{
			     	       break;
						}
						// Sets the count field directly, without the Meter setter, so the array is
						// resized only when the container element is read.
						_MeterCount = Convert.ToUInt32(attr.Value, new CultureInfo("en-US"));
						break;
					case "XmlArrayIndex":
						if (string.IsNullOrEmpty(attr.Value) || string.IsNullOrWhiteSpace(attr.Value))
						{
							break;
						}
						index = Convert.ToUInt32(attr.Value, new CultureInfo("en-US"));
						break;
					
                    default:
                        // Add unknown attributes to collection
                        this._UnknownAttributes.Add(attr);
						break;
				}
			
			}
            // Read nodes and call FromXml for the objects and create new objects form basic types
			foreach (XElement node in rootNode.Elements())
			{
				//container node name
				switch (node.Name.LocalName)
				{
					case "Meter":
					case "Meter_Meter":
						// The array is replaced only when its length differs from the count read
						// from the attributes; otherwise the existing CMeter objects are reused
						// and loaded in place.
						if(Meter.Length != _MeterCount)
					    	Meter = new CMeter[_MeterCount];	
        				foreach (XElement arrayNode in node.Elements())
						{
							var nodeName = arrayNode.Name.LocalName;
							if(nodeName == "Meter" || nodeName == "Meter_Meter")
							{
							    // Each child must carry an XmlArrayIndex attribute, and its value
							    // chooses the slot: index 2 with _MeterCount 2 is out of range and
							    // makes the whole load return false.
							    index = Convert.ToUInt32(arrayNode.Attributes("XmlArrayIndex").FirstOrDefault().Value, new CultureInfo("en-US"));
							    if(index >= Meter.Length)
							    {
							        return false;
							    }
							    // Slots that are still empty get a fresh CMeter before it reads
							    // its own XML.
							    if(Meter[index] == null)
									Meter[index] = new CMeter();
								valid = Meter[index].FromXml(arrayNode, "", isCopy, sendNotifications); 
							    if(!valid)
							    {
							        return valid;
							    }
							}
							else
							{
								//Add unknown arrays
								this._UnknownNodes.Add(node);
							}
						}
						break;

                    case "":
                    case "_":
                    case "BaseObject":
                    case "BaseObject_BaseObject":
                        // The base part of the object is stored as a child element under one of
                        // these names and is loaded by the base class.
                        valid = base.FromXml(node, "", isCopy, sendNotifications);
                        if (!valid)
                        {
                            return valid;
                        }
                        break;
                     default:
						//Add unknown nodes
						this._UnknownNodes.Add(node);
						break;
				}
			}
            if (!sendNotifications)
            {
                this._SendNotification = true;
                this.OnPropertyChanged("CMeterCmd");
            }
            return valid;
		}
		#endregion		
		#region Property validators
		protected static bool IsValidSuccessStatus(bool successstatus)
		{
			bool valid = true;   
			if(successstatus == false && successstatus != false)
				valid = false;
			return valid;
		}

		protected static bool IsValidEnable(byte enable)
		{
			bool valid = true;   
			
			// Accepts only 0 to 2, the same range the setter clamps to.
			if(enable < ENABLE_MIN || enable > ENABLE_MAX)
			{
				valid = false;
			}
			else if(!(enable % 1 == 0) && enable != ENABLE_MAX)
			{
				valid = false;
			}
			return valid;
		}

		protected static bool IsValidMessage(string message)
		{
			bool valid = true;   
			
			// Rejects a null message or one longer than 256 characters; an empty string is
			// accepted.
			if(message == null || message.Length < 0 || message.Length > 256)
			{
				valid = false;
			}
			return valid;
		}

		protected static bool IsValidBoomeranged(bool boomeranged)
		{
			bool valid = true;   
			if(boomeranged == false && boomeranged != false)
				valid = false;
			return valid;
		}

		protected static bool IsValidCount(ushort count)
		{
			bool valid = true;   
			
			// Accepts only 1 to 255, so a count of zero is invalid.
			if(count < COUNT_MIN || count > COUNT_MAX)
			{
				valid = false;
			}
			else if(!((ushort)(count - COUNT_MIN) % 1 == 0) && count != COUNT_MAX)
			{
				valid = false;
			}
			return valid;
		}

		protected static bool IsValidReportNumber(ushort reportnumber)
		{
			bool valid = true;   
			
			// Accepts only 1 to 9999.
			if(reportnumber < REPORTNUMBER_MIN || reportnumber > REPORTNUMBER_MAX)
			{
				valid = false;
			}
			else if(!((ushort)(reportnumber - REPORTNUMBER_MIN) % 1 == 0) && reportnumber != REPORTNUMBER_MAX)
			{
				valid = false;
			}
			return valid;
		}

		#endregion
        #region manage array
        private void SetMeterArray()
        {
            // Writes the backing field directly, so no change notification is raised, and fills
            // each of the _MeterCount slots with a default CMeter.
            _Meter = new CMeter[_MeterCount];
            for (int i = 0; i < _MeterCount; i++)
            {
                _Meter[i] = new CMeter();
            }
        }

		public bool MeterEquals(CMeter[] other)
		{
            bool b = true;
		    // A null array or a length mismatch counts as unequal; two empty arrays count as
		    // equal.
		    if(other == null || this.Meter.Length != other.Length) 
		    {
		        return false;
		    }
            for (int i = 0; i < other.Length; i++)
            {
                // Uses CMeter.Equals for each pair in order and stops at the first mismatch.
                b = Meter[i].Equals(other[i]);
			    if (!b)
			    {
				    break;
			    }
            }
            return b;
		}
		#endregion        
	}
}
