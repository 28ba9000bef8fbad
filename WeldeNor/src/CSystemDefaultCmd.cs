/*
 * Holds a command payload with a success flag, a message of at most 256 characters and a boomerang
 * flag, and moves it to and from XML. Every property write goes through a setter that checks the
 * value with a static IsValid helper and then raises a change notification, so defaults, copies
 * and XML reads all pass the same checks. ToXml builds one element carrying the three values as
 * attributes. It then writes back whatever unknown attributes and child elements the last FromXml
 * collected, so data this class does not read survives a read-write round trip.
 */
using System.Globalization;
using System.ComponentModel;
using System.Xml.Linq;
using System;
namespace WeldeNor
{
	public class CSystemDefaultCmd : CBaseObject, ICmd, INotifyPropertyChanged 
	{
		public CSystemDefaultCmd()
		{
			// Gives the backing field a non-null string before SetDefaultValues runs, so the later
			// Message = "" compares equal and returns early.
			Message = string.Empty;
			SetDefaultValues();
		}

		/// <summary>
		/// Starts from defaults, then SetValues copies base state and the three properties; Clone
		/// relies on this.
		/// </summary>
		public CSystemDefaultCmd(CSystemDefaultCmd systemdefaultcmd) : this()
		{
			SetValues(systemdefaultcmd);
		}

		/// <summary>
		/// Despite taking rootNode, this writes rather than reads: the freshly defaulted object is
		/// appended to rootNode as a new child element with index 0.
		/// </summary>
		public CSystemDefaultCmd(ref XElement rootNode, string name="") : this()
		{
			ToXml(ref rootNode, name, 0);		
		} 

		private bool _SuccessStatus;
		public virtual bool SuccessStatus
		{
			get { return _SuccessStatus; }
			set
			{
				// Equal values return here without raising any notification.
				if (value == _SuccessStatus) return;

				bool newValue = value;
				if (IsValidSuccessStatus(newValue))
				{
					_SuccessStatus = newValue;
					
				}
				OnPropertyChanged(nameof(SuccessStatus));
			}
		}

		private string _Message;
		public virtual string Message
		{
			get { return _Message; }
			set
			{
				if (value == _Message) return;

				string newValue = value;
				// A message that fails IsValidMessage, such as null or 300 characters, leaves the
				// old text in place, yet the notification below is still raised.
				if (IsValidMessage(newValue))
				{
					_Message = newValue;
					
				}
				OnPropertyChanged(nameof(Message));
			}
		}

		private bool _Boomeranged;
		public virtual bool Boomeranged
		{
			get { return _Boomeranged; }
			set
			{
				if (value == _Boomeranged) return;

				bool newValue = value;
				if (IsValidBoomeranged(newValue))
				{
					_Boomeranged = newValue;
					
				}
				OnPropertyChanged(nameof(Boomeranged));
			}
		}

				
		/// <summary>
		/// Base state is reset first, then these properties; because each goes through its setter,
		/// only values that differ from the current ones raise notifications.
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
			// Null or an object of another type returns at once, so passing a different command
			// leaves this one unchanged.
			if (obj == null) return;
            CSystemDefaultCmd systemdefaultcmd = obj as CSystemDefaultCmd;
            if (systemdefaultcmd == null) return;
			base.SetValues(systemdefaultcmd);
			SuccessStatus = systemdefaultcmd.SuccessStatus;
			Message = systemdefaultcmd.Message;
			Boomeranged = systemdefaultcmd.Boomeranged;
		}		

		public override bool Equals(object other)
		{
			CSystemDefaultCmd client = other as CSystemDefaultCmd;
            // Equal only when the other object is this type, the base comparison holds and all
            // three properties match; Message is compared with ordinal string equality.
            return client != null &&
				base.Equals(other) && 
				this.SuccessStatus == client.SuccessStatus &&
				this.Message == client.Message &&
				this.Boomeranged == client.Boomeranged;
		}		

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}		

		/// <summary>
		/// The checks are joined with AND, so this is true only when every check passes.
		/// </summary>
		public override bool IsValid()
		{
			return
				base.IsValid() && 
				IsValidSuccessStatus(this.SuccessStatus) &&
				IsValidMessage(this.Message) &&
				IsValidBoomeranged(this.Boomeranged);				
		}

		public ICmd Clone()
		{
            return new CSystemDefaultCmd(this);
		}

		public Constants.EPayloadType PayloadType
		{
			get
			{
				return Constants.EPayloadType.SystemDefaultCmd;				
			}
		}

		public override bool ToXml(ref XElement rootNode, string name="", uint index=0)
		{
			// Returns false without touching rootNode when rootNode is null, when base.ToXml fails
			// or when an ArgumentException is thrown; the element is appended only at the end, on
			// success.
			if (rootNode == null) return false;
			
			bool retVal = false;
			try
			{
				// Example: name "Cmd" gives the element Cmd_SystemDefaultCmd; an empty name gives
				// SystemDefaultCmd.
				XElement systemdefaultcmdElement = new XElement( string.IsNullOrEmpty(name) ? "SystemDefaultCmd" : name + "_SystemDefaultCmd");
     			systemdefaultcmdElement.SetAttributeValue("XmlArrayIndex", index);
				retVal = base.ToXml(ref systemdefaultcmdElement);
				if (!retVal) return retVal;
				
				
				// LINQ to XML writes bools as "true" or "false", which Convert.ToBoolean in
				// FromXml reads back case-insensitively.
				systemdefaultcmdElement.SetAttributeValue( "SuccessStatus", SuccessStatus);		
				systemdefaultcmdElement.SetAttributeValue( "Message", Message);		
				systemdefaultcmdElement.SetAttributeValue( "Boomeranged", Boomeranged);		
				
				// Add any unknown attributes that has been collected
				foreach (XAttribute unknownAttribute in _UnknownAttributes)
				{
					systemdefaultcmdElement.SetAttributeValue(unknownAttribute.Name, unknownAttribute.Value);
				}

				// Add any unknown elements that has been collected
				foreach (XElement unknownElement in _UnknownNodes)
				{
					// The collected elements still belong to the document they were read from, so
					// Add places copies of them here.
					systemdefaultcmdElement.Add(unknownElement);
				}
    			rootNode.Add(systemdefaultcmdElement);
			}
			catch (ArgumentException)
			{
				retVal = false;
			}
			return retVal;

		}
		/// <summary>
		/// Reads the attributes and child elements of rootNode itself; name is not used to locate a
		/// child.
		/// </summary>
		public override bool FromXml(XElement rootNode, string name="", bool isCopy=false, bool sendNotifications=true)
		{
			Constants.InitPropertyTypeMapping();
			if (rootNode == null) return false;

			bool retVal = true;
			// Clearing first means the unknown items reflect only this read, not earlier ones.
			_UnknownAttributes.Clear();
			_UnknownNodes.Clear();

			if (sendNotifications == false)
			{
				// Switched off for the whole read and switched back on at the end, where a single
				// change event named after the class is raised.
				_SendNotification = false;
				
			}
			
			foreach (XAttribute attribute in rootNode.Attributes())
			{
				switch (attribute.Name.LocalName)
				{
					case "SuccessStatus":
						// Blank or whitespace values leave the property unchanged; other text goes
						// through the setter, so the usual checks still apply.
						if (string.IsNullOrEmpty(attribute.Value) || string.IsNullOrWhiteSpace(attribute.Value))
						{
						}
						else
						{
							// Text other than "true" or "false" in any letter case throws
							// FormatException, which this method does not catch.
							SuccessStatus = Convert.ToBoolean(attribute.Value, new System.Globalization.CultureInfo("en-US"));
						}
						break;
								
					case "Message":
						if (string.IsNullOrEmpty(attribute.Value) || string.IsNullOrWhiteSpace(attribute.Value))
						{
						}
						else
						{
							Message = Convert.ToString(attribute.Value, new System.Globalization.CultureInfo("en-US"));
						}
						break;
								
					case "Boomeranged":
						if (string.IsNullOrEmpty(attribute.Value) || string.IsNullOrWhiteSpace(attribute.Value))
						{
						}
						else
						{
							Boomeranged = Convert.ToBoolean(attribute.Value, new System.Globalization.CultureInfo("en-US"));
						}
						break;
					
					case "XmlArrayIndex":
			              
			             if (string.IsNullOrEmpty(attribute.Value) || string.IsNullOrWhiteSpace(attribute.Value))
			             {        
							// No content to store.
			             }
			             else
			             {
							Convert.ToUInt32(attribute.Value, new System.Globalization.CultureInfo("en-US"));
			             }
			             break;
			             					

					default:
						// Collect unknown attributes. Do not deserialize these.
						_UnknownAttributes.Add(attribute);
						break;
				}
			}	
			
			// Only child elements are read; text and comment nodes are skipped.
			foreach (XElement element in rootNode.Elements())
			{
				switch(element.Name.LocalName)
				{								
					case "":
					case "_":
						// A failed base read returns false at once; properties read before that
						// point keep their new values.
						retVal = base.FromXml(element, "", isCopy, sendNotifications);
						if (!retVal) return retVal;
						break;						
					case "BaseObject":
					case "BaseObject_BaseObject":
						retVal = base.FromXml(element, "", isCopy, sendNotifications);
						if (!retVal) return retVal;
						break;						
					default:
						// Collect unknown elements. Do not deserialize these. 
						_UnknownNodes.Add(element);
						break;
				}
			}

			if (sendNotifications == false)
			{
				_SendNotification = true;
				OnPropertyChanged(nameof(CSystemDefaultCmd));		
			}
			return retVal;
		}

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

		protected static bool IsValidMessage(string message) 
		{ 
			bool retVal = true;
		
			// Null is rejected outright; any other string passes while its length is 256 or less,
			// including the empty string. Example: 256 characters pass, 257 fail.
			if (message == null) { return false; }			
			if (message.Length < 0) retVal = false;
			if (message.Length > 256) retVal = false;
			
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

				
	}
}
