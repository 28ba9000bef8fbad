/*
 * Holds a gate-presence command: a success flag, an Enable byte limited to 0..2, a message of at
 * most 256 characters, a Boomeranged flag and an array of CGatePresence entries, exposed through
 * ICmd on top of CBaseObject. Property setters skip unchanged values, store a value only when its
 * IsValid check passes, and then raise a change notification. ToXml writes the scalars and an
 * entry count as attributes and the entries as indexed children of one GatePresence element.
 * FromXml reads all attributes before any child element, so the count is known before entries are
 * placed by their XmlArrayIndex. Unrecognized attributes and elements go into _UnknownAttributes
 * and _UnknownNodes and are written back out by ToXml.
 */
using System;
using System.Linq;
using System.Xml.Linq;
using System.Xml.Serialization;
using System.ComponentModel;

namespace WeldeNor
{
   public  class CGatePresenceCmd : CBaseObject ,ICmd , System.ComponentModel.INotifyPropertyChanged
    {
		private Boolean _SuccessStatus ;
		private Byte _Enable ;
		private String _Message ;
		private Boolean _Boomeranged ;
		private CGatePresence[] _GatePresence ;
		/// <summary>
		/// Kept equal to _GatePresence.Length by the GatePresence setter; it is written as the
		/// "_GatePresenceCount" attribute and read back before the array is rebuilt.
		/// </summary>
		private UInt32 _GatePresenceCount ;

		#region Member
	public virtual Boolean SuccessStatus
	{
		get
		{
			return _SuccessStatus;
		}

		set 
		{
					if (value == _SuccessStatus)
			{
				return;
			}
			
			Boolean newValue = value;
			
			if(IsValidSuccessStatus(newValue))
			{
				_SuccessStatus = newValue;
			}
				// Runs even when the validity check rejects the value, so listeners get a
				// notification while the stored value stays the same.
				OnPropertyChanged("SuccessStatus");	
		}
		}
	[MacroEnabled(EMacroControlType.Combo)]
	[System.ComponentModel.DisplayName("Enable")]
	[DisplayType(typeof(EBoolean))]
	public virtual Byte Enable
	{
		get
		{
			return _Enable;
		}

		set 
		{
					// The equality test runs before clamping, so setting 7 while _Enable is 2
					// clamps to 2, stores 2 again and still raises a notification.
					if (value == _Enable)
			{
				return;
			}
			
			Byte newValue = value;
			
			// Values above 2 are clamped rather than rejected; for example, 5 becomes 2 and then
			// passes IsValidEnable.
			if(newValue > 2)
			{
				newValue = 2;
			}
			if(newValue < 0)
			{
				newValue = 0;
			}
			
			if(IsValidEnable(newValue))
			{
				_Enable = newValue;
			}
				OnPropertyChanged("Enable");	
		}
		}
	public virtual String Message
	{
		get
		{
			return _Message;
		}

		set 
		{
					if (value == _Message)
			{
				return;
			}
			
			String newValue = value;
			
			// A null message or one longer than 256 characters is rejected; for example, a
			// 300-character string leaves _Message unchanged.
			if(IsValidMessage(newValue))
			{
				_Message = newValue;
			}
				OnPropertyChanged("Message");	
		}
		}
	public virtual Boolean Boomeranged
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
			
			Boolean newValue = value;
			
			if(IsValidBoomeranged(newValue))
			{
				_Boomeranged = newValue;
			}
				OnPropertyChanged("Boomeranged");	
		}
		}
	public  CGatePresence[] GatePresence
	{
		get
		{
			return _GatePresence;
		}

		set 
		{
					// A null array is ignored, so the property never becomes null through this
					// setter and the count is not reset.
					if (value == null)
			{
				return;
			}
			_GatePresence = value;
			// Keeps the count attribute written by ToXml consistent with the array actually held.
			_GatePresenceCount = (uint)value.Length;
		OnPropertyChanged("GatePresence");	
		}
		}





	#endregion
        #region Ctor
        public CGatePresenceCmd()
        {
			//Ctor
			Message = String.Empty;
			
			
			_GatePresenceCount = 0;
				// Assigning through the setter also sets _GatePresenceCount to the array length,
				// which is 0 here.
				GatePresence = new CGatePresence[_GatePresenceCount];
			


            SetDefaultValues();
        }

        public CGatePresenceCmd(CGatePresenceCmd gatepresencecmd) :
            this()
        {
            // Defaults are applied first by this(), then overwritten with the source's values.
            SetValues(gatepresencecmd);
        }
		
		public CGatePresenceCmd(ref XElement rootNode, string name = "") :
			this()
		{
			// Appends this freshly defaulted command to rootNode as XML.
			ToXml(ref rootNode, name);
		}

        #endregion
		
        #region Methods

        	public override void SetDefaultValues()
		{
			base.SetDefaultValues();
			
			SuccessStatus = false;
			Enable = 0;
			Message = "";
			Boomeranged = false;
			
			_GatePresenceCount = 0;
			GatePresence = new CGatePresence[_GatePresenceCount];
			for(int i = 0; i < _GatePresence.Length; i++)
			{
				GatePresence[i] = new CGatePresence();
				GatePresence[i].SetDefaultValues();
				GatePresence[i].ObjectIndex = (uint)i;
			}
			
		}
		public override void SetValues(CBaseObject obj)
		{
			// Any object that is not a CGatePresenceCmd is ignored and leaves this instance
			// unchanged.
			if (obj == null || !(obj is CGatePresenceCmd))
			{
				return;
			}

			CGatePresenceCmd copy = (obj as CGatePresenceCmd);
			
			base.SetValues(copy);
			
			SuccessStatus = copy.SuccessStatus;
			Enable = copy.Enable;
			Message = copy.Message;
			Boomeranged = copy.Boomeranged;
			// Builds a new array and copies each entry with the CGatePresence copy constructor, so
			// the two commands share no entry objects.
			GatePresence = new CGatePresence[copy.GatePresence.Length];
			for(int i = 0; i < GatePresence.Length; i++)
			{
				GatePresence[i] = new CGatePresence(copy.GatePresence[i]);

			}
			
		}
		public override bool Equals(object other)
		{
			CGatePresenceCmd otherGatePresenceCmd = other as CGatePresenceCmd;
			
			return otherGatePresenceCmd != null	&& base.Equals(other)			&& SuccessStatus == otherGatePresenceCmd.SuccessStatus
			&& Enable == otherGatePresenceCmd.Enable
			&& Message == otherGatePresenceCmd.Message
			&& Boomeranged == otherGatePresenceCmd.Boomeranged
			&& GatePresenceEquals(otherGatePresenceCmd._GatePresence)
			;
		}

		public override int GetHashCode()
		{
			// Only the base part feeds the hash; the fields compared in Equals do not contribute.
			return base.GetHashCode();
		}

		public override bool IsValid()
		{
			// The checks are joined with "and", so the command counts as valid only when every
			// check passes.
			return base.IsValid()
				&& IsValidSuccessStatus(SuccessStatus)
				&& IsValidEnable(Enable)
				&& IsValidMessage(Message)
				&& IsValidBoomeranged(Boomeranged)
				;

		}
	public ICmd Clone()
	{
		// Deep copy through the copy constructor, returned as ICmd.
		return new CGatePresenceCmd(this);
	}
	public Constants.EPayloadType PayloadType => Constants.EPayloadType.GatePresenceCmd;
	public override bool ToXml(ref XElement rootNode, string name = "", uint index = 0)
		{
			if (rootNode == null)
			{
				return false;
			}
			bool returnValue = false;

			try
			{
				// With name "Cfg" the element is called "Cfg_GatePresenceCmd"; with no name it is
				// "GatePresenceCmd".
				XElement xmlNode = new XElement(string.IsNullOrEmpty(name) ? "GatePresenceCmd" : name + "_" + "GatePresenceCmd");

				xmlNode.SetAttributeValue("XmlArrayIndex", index);

				returnValue = base.ToXml(ref xmlNode);

				// On failure the method returns before xmlNode is added, so rootNode is left
				// untouched.
				if(!returnValue)
				{
					return returnValue;
				}

				xmlNode.SetAttributeValue("SuccessStatus", SuccessStatus);
				xmlNode.SetAttributeValue("Enable", Enable);
				xmlNode.SetAttributeValue("Message", Message);
				xmlNode.SetAttributeValue("Boomeranged", Boomeranged);
				//serialize the unknown attributes
				foreach (XAttribute attribute in _UnknownAttributes)
				{
					xmlNode.SetAttributeValue(attribute.Name, attribute.Value);
				}

				xmlNode.SetAttributeValue("_GatePresenceCount", _GatePresenceCount);

				// When the array is empty, neither the GatePresence wrapper nor any child is
				// written; only the count attribute of 0 is.
				if(_GatePresenceCount > 0)
				{
					XElement GatePresenceElement = new XElement("GatePresence");
					for(uint i = 0; i < _GatePresenceCount; i++)
					{
						// Null entries are skipped, but every written child keeps its own index i,
						// so FromXml puts it back in the same slot.
						if(GatePresence[i] != null)
						{
							returnValue = GatePresence[i].ToXml(ref GatePresenceElement, "GatePresence", i);
							if(!returnValue)
							{
								return returnValue;
							}
						}
					}
					xmlNode.Add(GatePresenceElement);
				}

				//serialize the unknown child nodes
				foreach (XElement element in _UnknownNodes)
				{
					xmlNode.Add(element);
				}
				// The node is attached only after everything else succeeded, so a partially built
				// node never reaches rootNode.
				rootNode.Add(xmlNode);
			}
			catch (ArgumentException)
			{
				returnValue = false;
			}
			return returnValue;
		}
		public override bool FromXml(XElement rootNode, string name = "", bool isCopy = false, bool sendNotifications = true)
		{
			Constants.InitPropertyTypeMapping();
			if (rootNode == null)
			{
				return false;
			}

			bool success = true;
			uint i = 0;

			_UnknownAttributes.Clear();
			_UnknownNodes.Clear();
			// Per-property notifications stay off while reading; the finally block turns them back
			// on even when an exception escapes.
			if(!sendNotifications)
			{
				_SendNotification = false;
			}
			try
			{
			foreach (XAttribute attribute in rootNode.Attributes())
			{
				switch (attribute.Name.LocalName)
				{
					case "SuccessStatus":
						// Blank values are skipped and the current value is kept; Convert failures
						// are not caught and propagate to the caller.
						if(!string.IsNullOrEmpty(attribute.Value) && !string.IsNullOrWhiteSpace(attribute.Value))
						{
							SuccessStatus = Convert.ToBoolean(attribute.Value, new System.Globalization.CultureInfo("en-US"));
						}
						break;
					case "Enable":
						if(!string.IsNullOrEmpty(attribute.Value) && !string.IsNullOrWhiteSpace(attribute.Value))
						{
							Enable = Convert.ToByte(attribute.Value, new System.Globalization.CultureInfo("en-US"));
						}
						break;
					case "Message":
						if(!string.IsNullOrEmpty(attribute.Value) && !string.IsNullOrWhiteSpace(attribute.Value))
						{
							Message = Convert.ToString(attribute.Value, new System.Globalization.CultureInfo("en-US"));
						}
						break;
					case "Boomeranged":
						if(!string.IsNullOrEmpty(attribute.Value) && !string.IsNullOrWhiteSpace(attribute.Value))
						{
							Boomeranged = Convert.ToBoolean(attribute.Value, new System.Globalization.CultureInfo("en-US"));
						}
						break;
					case "_GatePresenceCount":
						if(!string.IsNullOrEmpty(attribute.Value) && !string.IsNullOrWhiteSpace(attribute.Value))
						{
							// A missing attribute leaves the previous count in place, and that
							// count is then used to size the array.
							_GatePresenceCount = Convert.ToUInt32(attribute.Value, new System.Globalization.CultureInfo("en-US"));

						}
						break;
					case "XmlArrayIndex":
						if(!string.IsNullOrEmpty(attribute.Value) && !string.IsNullOrWhiteSpace(attribute.Value))
						{
							i = Convert.ToUInt32(attribute.Value, new System.Globalization.CultureInfo("en-US"));
						}
						break;
					default:
						_UnknownAttributes.Add(attribute);
						break;
				}//switch(attribute.Name.LocalName)

			}//foreach(XAttribute attribute in rootNode.Attributes())
            foreach (XElement childNode in rootNode.Elements())
            {
                switch (childNode.Name.LocalName)
                {
                    case "":
                    case "_":
						success = base.FromXml(childNode, "",isCopy, sendNotifications);
						if(!success)
						{
							return success;
						}
						break;

													case "GatePresence":
					case "GatePresence_GatePresence":
						
						// Fails when more entries are declared than there are children; for
						// example, a count of 3 with 2 child elements returns false.
						if(_GatePresenceCount > (uint)childNode.Elements().Count())
						{
							return false;
						}
						// The array is reallocated only when its length differs; otherwise
						// existing entries are reused and updated in place.
						if(GatePresence.Length != _GatePresenceCount)
						{
							GatePresence = new CGatePresence[_GatePresenceCount];
						}
						
						foreach(XElement element in childNode.Elements())
						{
							switch(element.Name.LocalName)
							{
							case "GatePresence":
							case "GatePresence_GatePresence":
								//get index
								XAttribute indexAttribute = element.Attributes("XmlArrayIndex").FirstOrDefault();
								// Every entry must carry an XmlArrayIndex that fits the array; a
								// missing or out-of-range index aborts the read with false.
								if(indexAttribute == null)
								{
									return false;
								}
								i = Convert.ToUInt32(indexAttribute.Value, new System.Globalization.CultureInfo("en-US"));
								if(i >= GatePresence.Length)
								{
									return false;
								}
								if(GatePresence[i] == null)
								{
									GatePresence[i] = new CGatePresence();
								}
								success = GatePresence[i].FromXml(element, "",isCopy, sendNotifications);
								if(!success)
								{
									return success;
								}
								break;
							default:
								// An unrecognized child causes the whole enclosing GatePresence
								// element to be kept in _UnknownNodes.
								_UnknownNodes.Add(childNode);
								break;
							}
						}
						break;					case "BaseObject":
					case "BaseObject_BaseObject":
						success = base.FromXml(childNode, "",isCopy,sendNotifications);
						if(!success)
						{
							return success;
						}
						break;
                    default:
                        _UnknownNodes.Add(childNode);
                        break;
                }//switch(childNode.Name.LocalName)

            }//foreach(XElement childNode in rootNode.Nodes)
			}
			finally
			{
				if(!sendNotifications)
				{
					_SendNotification = true;
				}
			}
			if(!sendNotifications)
			{
				// With notifications suppressed, one notification named after the class stands in
				// for all the individual property changes.
				OnPropertyChanged("CGatePresenceCmd");
			}
			return success;
		}

		/// <summary>
		/// Accepts every Boolean, so this check never fails.
		/// </summary>
		protected static bool IsValidSuccessStatus(Boolean successstatus)
		{
			bool isValid = true;

			return isValid;
		}
		/// <summary>
		/// Accepts only 0, 1 or 2; the Enable setter clamps larger values to 2 before calling this
		/// check.
		/// </summary>
		protected static bool IsValidEnable(Byte enable)
		{
			bool isValid = true;

			if(enable < 0 || enable > 2 )
			{
				isValid = false;
			}
			if(enable % 1 != 0 && enable != 2)
			{
				isValid = false;
			}
			return isValid;
		}
		protected static bool IsValidMessage(String message)
		{
			bool isValid = true;

			if(message == null || message.Length < 0 || message.Length > 256)
			{
				isValid = false;
			}

			return isValid;
		}
		/// <summary>
		/// Accepts every Boolean, so this check never fails.
		/// </summary>
		protected static bool IsValidBoomeranged(Boolean boomeranged)
		{
			bool isValid = true;

			return isValid;
		}
		private void SetGatePresenceArray()
		{
			// Writes straight to the field, so no change notification is raised, and each of the
			// _GatePresenceCount slots gets a new default entry.
			_GatePresence = new CGatePresence[_GatePresenceCount];
            for (int i = 0; i < _GatePresenceCount; i++)
            {
                _GatePresence[i] = new CGatePresence();
            }
		}

		public bool GatePresenceEquals(CGatePresence[] other)
		{
			bool returnValue = true;
			// A null argument or a length mismatch gives false, while two empty arrays compare
			// equal.
			if (other == null || GatePresence.Length != other.Length)
			{
				return false;
			}

			for (int i = 0; i < other.Length; i++)
			{
				returnValue = GatePresence[i].Equals(other[i]);

				if (!returnValue)
				{
					// Stops at the first pair that differs, so the result is true only when every
					// pair matches.
					break;
				}
			}
			return returnValue;
		}

		#endregion
}
}
