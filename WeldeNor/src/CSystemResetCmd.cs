/*
 * Holds a reset command payload: a name of at most 64 characters, a success flag, a message of at
 * most 256 characters, a boomerang flag and a nested LocationID object. It moves this payload to
 * and from XML. Scalar properties are written through validating setters that always raise a
 * change notification. LocationID is handled by calling its own SetDefaultValues, SetValues, ToXml
 * and FromXml. ToXml writes the scalars as attributes and LocationID as a child element. It then
 * writes back the unknown attributes and elements that the last FromXml collected, so unread data
 * survives a round trip.
 */
using System.Globalization;
using System.ComponentModel;
using System.Xml.Linq;
using System;
namespace WeldeNor
{
	public class CSystemResetCmd : CBaseObject, ICmd, INotifyPropertyChanged 
	{
		public CSystemResetCmd()
		{
			Name = string.Empty;
			// Both string fields get non-null values before SetDefaultValues, whose "" assignments
			// then compare equal and return early.
			Message = string.Empty;
			SetDefaultValues();
		}

		/// <summary>
		/// Starts from defaults, then copies the source through SetValues; Clone relies on this.
		/// </summary>
		public CSystemResetCmd(CSystemResetCmd systemresetcmd) : this()
		{
			SetValues(systemresetcmd);
		}

		public CSystemResetCmd(ref XElement rootNode, string name="") : this()
		{
			// Writes rather than reads: the freshly defaulted command is appended to rootNode as a
			// new child element with index 0.
			ToXml(ref rootNode, name, 0);		
		} 

		private string _Name;
		public virtual string Name
		{
			get { return _Name; }
			set
			{
				if (value == _Name) return;

				string newValue = value;
				// A name over 64 characters or null is not stored, yet the notification below is
				// still raised.
				if (IsValidName(newValue))
				{
					_Name = newValue;
					
				}
				OnPropertyChanged(nameof(Name));
			}
		}

		private bool _SuccessStatus;
		public virtual bool SuccessStatus
		{
			get { return _SuccessStatus; }
			set
			{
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
				// A message that is null or longer than 256 characters keeps the old text in
				// place; the notification is still raised.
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

		private CLocationID _LocationID = new CLocationID();
		/// <summary>
		/// The device the reset comes from or goes to.
		/// </summary>
		public CLocationID LocationID
		{
			get { return _LocationID; }
			set
			{
				// No validation and no equality check here: any assignment, including null, is
				// stored and notified.
				_LocationID = value;
				OnPropertyChanged(nameof(LocationID));
			}
		}

				
		public override void SetDefaultValues()
		{
			base.SetDefaultValues();
			Name = "";
			SuccessStatus = false;
			Message = "";
			Boomeranged = false;
			// Resets the existing LocationID instance in place rather than replacing it.
			LocationID.SetDefaultValues();
		}

		public override void SetValues(CBaseObject obj)
		{
			// Null or an object of another type leaves this command unchanged.
			if (obj == null) return;
            CSystemResetCmd systemresetcmd = obj as CSystemResetCmd;
            if (systemresetcmd == null) return;
			base.SetValues(systemresetcmd);
			Name = systemresetcmd.Name;
			SuccessStatus = systemresetcmd.SuccessStatus;
			Message = systemresetcmd.Message;
			Boomeranged = systemresetcmd.Boomeranged;
			// Calls SetValues on this object's own LocationID instead of taking the source's
			// reference.
			LocationID.SetValues(systemresetcmd.LocationID);
		}		

		public override bool Equals(object other)
		{
			CSystemResetCmd client = other as CSystemResetCmd;
            // Equal only for the same type, matching base state, matching scalars (strings
            // compared ordinally) and a LocationID that reports itself equal.
            return client != null &&
				base.Equals(other) && 
				this.Name == client.Name &&
				this.SuccessStatus == client.SuccessStatus &&
				this.Message == client.Message &&
				this.Boomeranged == client.Boomeranged &&
				this.LocationID.Equals(client.LocationID);
		}		

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}		

		public override string ToString()
		{
			// Uses Name when it has text; an empty Name falls back to base.ToString.
			string retVal = this.Name;

			if (string.IsNullOrEmpty(retVal))
			{			
				retVal = base.ToString();
			}		

			return retVal;
		}


		/// <summary>
		/// The checks are joined with AND, so this is true only when every check passes.
		/// </summary>
		public override bool IsValid()
		{
			return
				base.IsValid() && 
				IsValidName(this.Name) &&
				IsValidSuccessStatus(this.SuccessStatus) &&
				IsValidMessage(this.Message) &&
				IsValidBoomeranged(this.Boomeranged);				
		}

		public ICmd Clone()
		{
            return new CSystemResetCmd(this);
		}

		public Constants.EPayloadType PayloadType
		{
			get
			{
				return Constants.EPayloadType.SystemResetCmd;				
			}
		}

		public override bool ToXml(ref XElement rootNode, string name="", uint index=0)
		{
			// Returns false for a null rootNode, a failed base or LocationID write, or an
			// ArgumentException; only full success appends the element to rootNode.
			if (rootNode == null) return false;
			
			bool retVal = false;
			try
			{
				// Example: name "Reset" gives Reset_SystemResetCmd; an empty name gives
				// SystemResetCmd.
				XElement systemresetcmdElement = new XElement( string.IsNullOrEmpty(name) ? "SystemResetCmd" : name + "_SystemResetCmd");
     			systemresetcmdElement.SetAttributeValue("XmlArrayIndex", index);
				retVal = base.ToXml(ref systemresetcmdElement);
				if (!retVal) return retVal;
				
				systemresetcmdElement.SetAttributeValue( "Name", Name);		
				systemresetcmdElement.SetAttributeValue( "SuccessStatus", SuccessStatus);		
				systemresetcmdElement.SetAttributeValue( "Message", Message);		
				systemresetcmdElement.SetAttributeValue( "Boomeranged", Boomeranged);		
				// LocationID is given the name "LocationID", matching the child name that FromXml
				// checks for.
				retVal = LocationID.ToXml(ref systemresetcmdElement, "LocationID");
				if (!retVal) return retVal;
				
				// Add any unknown attributes that has been collected
				foreach (XAttribute unknownAttribute in _UnknownAttributes)
				{
					systemresetcmdElement.SetAttributeValue(unknownAttribute.Name, unknownAttribute.Value);
				}

				// Add any unknown elements that has been collected
				foreach (XElement unknownElement in _UnknownNodes)
				{
					// These elements still belong to the document they were parsed from, so Add
					// inserts copies.
					systemresetcmdElement.Add(unknownElement);
				}
    			rootNode.Add(systemresetcmdElement);
			}
			catch (ArgumentException)
			{
				retVal = false;
			}
			return retVal;

		}
		/// <summary>
		/// Reads rootNode's own attributes and children; name is not used to pick a child.
		/// </summary>
		public override bool FromXml(XElement rootNode, string name="", bool isCopy=false, bool sendNotifications=true)
		{
			Constants.InitPropertyTypeMapping();
			if (rootNode == null) return false;

			bool retVal = true;
			// Clearing first means the unknown items reflect only this read.
			_UnknownAttributes.Clear();
			_UnknownNodes.Clear();

			if (sendNotifications == false)
			{
				// Switched off for the read and restored at the end, where one change event named
				// after the class is raised.
				_SendNotification = false;
				
			}
			
			foreach (XAttribute attribute in rootNode.Attributes())
			{
				switch (attribute.Name.LocalName)
				{
					case "Name":
						// Blank or whitespace values leave the property unchanged; other text goes
						// through the setter, so a 70-character Name is not stored.
						if (string.IsNullOrEmpty(attribute.Value) || string.IsNullOrWhiteSpace(attribute.Value))
						{
						}
						else
						{
							Name = Convert.ToString(attribute.Value, new System.Globalization.CultureInfo("en-US"));
						}
						break;
								
					case "SuccessStatus":
						if (string.IsNullOrEmpty(attribute.Value) || string.IsNullOrWhiteSpace(attribute.Value))
						{
						}
						else
						{
							// Text other than "true" or "false" in any letter case throws
							// FormatException, which is not caught here.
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
					case "LocationID":
					case "LocationID_LocationID":
						// When isCopy is set, LocationID keeps its current value and this child is
						// neither read nor stored as unknown.
						if (isCopy) break;
						retVal = LocationID.FromXml(element, "", isCopy, sendNotifications);
						// A failed nested read returns false at once; properties already read keep
						// their new values.
						if (!retVal) return retVal;
						break;
					case "":
					case "_":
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
				OnPropertyChanged(nameof(CSystemResetCmd));		
			}
			return retVal;
		}

		protected static bool IsValidName(string name) 
		{ 
			bool retVal = true;
		
			// Null is rejected; any other string up to 64 characters passes, including empty.
			// Example: 64 characters pass, 65 fail.
			if (name == null) { return false; }			
			if (name.Length < 0) retVal = false;
			if (name.Length > 64) retVal = false;
			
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
		
			// Null is rejected; strings of up to 256 characters pass, including the empty string.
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
