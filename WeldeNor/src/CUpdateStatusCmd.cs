/*
 * Holds the state of an update-status command (a success flag, a command type, a message, a
 * percentage, two more flags and a nested location) and moves it between objects and XML. Each
 * property setter validates its value and raises PropertyChanged, and SetDefaultValues, SetValues
 * and FromXml all go through these setters. ToXml writes the scalar properties as attributes and
 * the location as a child element. FromXml reads them back and keeps anything it does not
 * recognise in _UnknownAttributes and _UnknownNodes, so a later ToXml writes it out again.
 */
using WeldeNor;
using System;
using System.Xml.Linq;
using System.ComponentModel;
using System.Globalization;
namespace WeldeNor
{
	public class CUpdateStatusCmd: CBaseObject, ICmd, INotifyPropertyChanged
	{
		private bool _SuccessStatus;
		private byte _CommandType;
		private string _Message;
		private byte _Percent;
		private bool _Boomeranged;
		private bool _IsCancellable;
		/// <summary>
		/// Created here so that SetDefaultValues, SetValues and FromXml can update it in place,
		/// since those methods reset, copy into or read into this instance rather than replacing
		/// it.
		/// </summary>
		private CLocationID _LocationID = new CLocationID();
		public CUpdateStatusCmd()
		{
			// Assigning the empty string first means the later Message = "" in SetDefaultValues
			// matches the stored value and returns early.
			Message = string.Empty;
			SetDefaultValues();
		}
		public CUpdateStatusCmd(CUpdateStatusCmd updatestatuscmd) : this()
		{
			// this() has already applied defaults, and SetValues then overwrites them from the
			// source.
			SetValues(updatestatuscmd);
		}
		public CUpdateStatusCmd(ref XElement rootNode, string name = "") : this()
		{
			//CObject interface
			FromXml(rootNode, name);
		}
		public virtual bool SuccessStatus
		{
			get{ 
				return _SuccessStatus;
			}
			set{
				// An unchanged value returns without raising PropertyChanged. A changed value
				// raises it even when validation rejects the value and the field keeps its old
				// content; the other setters follow the same pattern.
				if (value == _SuccessStatus)
				{
					return;
				}
				bool successStatus = value;
				if (IsValidSuccessStatus(successStatus))
				{
					_SuccessStatus = successStatus;
				}
				OnPropertyChanged("SuccessStatus");
			}
		}
		public virtual byte CommandType
		{
			get{ 
				return _CommandType;
			}
			set{
				if (value == _CommandType)
				{
					return;
				}
				byte commandType = value;
				if (commandType > byte.MaxValue) { commandType = byte.MaxValue; }
				if (commandType < 0) { commandType = 0; }
				if (IsValidCommandType(commandType))
				{
					_CommandType = commandType;
				}
				OnPropertyChanged("CommandType");
			}
		}
		public virtual string Message
		{
			get{ 
				return _Message;
			}
			set{
				if (value == _Message)
				{
					return;
				}
				string message = value;
				// IsValidMessage rejects null and strings longer than 256 characters, so such a
				// value leaves _Message as it was while PropertyChanged still fires.
				if (IsValidMessage(message))
				{
					_Message = message;
				}
				OnPropertyChanged("Message");
			}
		}
		public virtual byte Percent
		{
			get{ 
				return _Percent;
			}
			set{
				if (value == _Percent)
				{
					return;
				}
				// Example: 150 is clamped to 100 and then stored, so Percent never holds more than
				// 100.
				byte percent = value;
				// clamping before check
				if (percent > 100) { percent = 100; }
				if (percent < 0) { percent = 0; }
				if (IsValidPercent(percent))
				{
					_Percent = percent;
				}
				OnPropertyChanged("Percent");
			}
		}
		public virtual bool Boomeranged
		{
			get{ 
				return _Boomeranged;
			}
			set{
				if (value == _Boomeranged)
				{
					return;
				}
				bool boomeranged = value;
				if (IsValidBoomeranged(boomeranged))
				{
					_Boomeranged = boomeranged;
				}
				OnPropertyChanged("Boomeranged");
			}
		}
		public virtual bool IsCancellable
		{
			get{ 
				return _IsCancellable;
			}
			set{
				if (value == _IsCancellable)
				{
					return;
				}
				bool iscancellable = value;
				if (IsValidIsCancellable(iscancellable))
				{
					_IsCancellable = iscancellable;
				}
				OnPropertyChanged("IsCancellable");
			}
		}
		public CLocationID LocationID
		{
			get{ 
				return _LocationID;
			}
			set{
				// There is no equality check or validation here: every assignment, including null,
				// replaces the instance and raises PropertyChanged.
				_LocationID = value;
				OnPropertyChanged("LocationID");
			}
		}
		public override void SetDefaultValues()
		{
			base.SetDefaultValues();
			SuccessStatus = false;
			CommandType = 0;
			Message = "";
			Percent = 0;
			Boomeranged = false;
			IsCancellable = false;
			// Resets the existing location object in place rather than creating a new one.
			LocationID.SetDefaultValues();
		}
		public override void SetValues(CBaseObject obj)
		{
			// Any object that is not a CUpdateStatusCmd, including null, leaves this instance
			// untouched.
			if (obj is not CUpdateStatusCmd updatestatuscmdtemp) return; //nothing to do (note: C# 9.0 syntax)
			base.SetValues(updatestatuscmdtemp);
			SuccessStatus= updatestatuscmdtemp.SuccessStatus;
			CommandType= updatestatuscmdtemp.CommandType;
			Message= updatestatuscmdtemp.Message;
			Percent= updatestatuscmdtemp.Percent;
			Boomeranged= updatestatuscmdtemp.Boomeranged;
			IsCancellable= updatestatuscmdtemp.IsCancellable;
			// Copies into this object's own LocationID, so this object does not share the source's
			// location instance.
			LocationID.SetValues(updatestatuscmdtemp.LocationID);
		}
		public override bool Equals(object other)
		{			
			if (other is not CUpdateStatusCmd updatestatuscmdtemp) return false; //note: in C#9 could use just other
			// Message is compared by string value, and LocationID is compared through its own
			// Equals.
			return ( 
				base.Equals(other) &&
					SuccessStatus == updatestatuscmdtemp.SuccessStatus &&
					CommandType == updatestatuscmdtemp.CommandType &&
					Message == updatestatuscmdtemp.Message &&
					Percent == updatestatuscmdtemp.Percent &&
					Boomeranged == updatestatuscmdtemp.Boomeranged &&
					IsCancellable == updatestatuscmdtemp.IsCancellable &&
					LocationID.Equals(updatestatuscmdtemp.LocationID) );
		}
		public override int GetHashCode()
		{
			// Only the base hash is used, so the fields compared in Equals do not change it.
			return base.GetHashCode();
		}
		public override bool IsValid()
		{
			return ( 
				base.IsValid() &&
				IsValidSuccessStatus(SuccessStatus) &&
				IsValidCommandType(CommandType) &&
				IsValidMessage(Message) &&
				IsValidPercent(Percent) &&
				IsValidBoomeranged(Boomeranged) &&
				IsValidIsCancellable(IsCancellable) );
		}
		/// <summary>
		/// Hides the base Clone. The copy constructor applies defaults and then SetValues, so the
		/// result gets its own LocationID.
		/// </summary>
		public new ICmd Clone() {return new CUpdateStatusCmd(this);}
		
		// ICmd interface
		public new Constants.EPayloadType PayloadType
		{
			get
			{
				// Returns the same value whatever the object's state.
				return Constants.EPayloadType.UpdateStatusCmd;
			}
		}
		public override bool ToXml(ref XElement rootNode, string name = "", uint index = 0)
		{
			// set up a default return value to FALSE;
			bool bRetVal=false;
			if (rootNode==null) return false; //Note: C#9.0 can collapse with if null return
			try
			{
				// create the root node for this class data
				XElement mynode = new(string.IsNullOrEmpty(name)? "UpdateStatusCmd" : $"{name}_UpdateStatusCmd");
				mynode.SetAttributeValue("XmlArrayIndex",index);
					// The base class writes its data into mynode first. If that fails, the method
					// returns false before mynode is attached to rootNode.
					bRetVal = base.ToXml(ref mynode); //Call base and be explicit
					if (!bRetVal) return bRetVal; 
				// contaned properties
						mynode.SetAttributeValue("SuccessStatus", SuccessStatus);
						mynode.SetAttributeValue("CommandType", CommandType);
						mynode.SetAttributeValue("Message", Message);
						mynode.SetAttributeValue("Percent", Percent);
						mynode.SetAttributeValue("Boomeranged", Boomeranged);
						mynode.SetAttributeValue("IsCancellable", IsCancellable);
				// unknown attributes
				foreach (var item in _UnknownAttributes) { mynode.SetAttributeValue(item.Name, item.Value); }
				// add all subnodes...
					// contained object
					if (LocationID != null)
					{
						bRetVal = LocationID.ToXml(ref mynode, "LocationID"); //Magic string always the class name without leading C!
						if (!bRetVal) return bRetVal; 
					} 
				// unknown nodes
				foreach (var item in _UnknownNodes) { mynode.Add(item); }
				// add it to parent node
				rootNode.Add(mynode);
			}
			catch(ArgumentException)
			{
				// An ArgumentException raised while the element is built is reported as false
				// instead of propagating.
				bRetVal = false;
			}
			return bRetVal;
		}
		public override bool FromXml(XElement rootNode, string name = "", bool isCopy = false, bool sendNotifications = true)
		{
			Constants.InitPropertyTypeMapping();
			if (rootNode==null) return false; //Note: C#9.0 can collapse with if null return
			bool bRetVal = true;
			// clear all existing unknown bits!
			_UnknownAttributes.Clear();
			_UnknownNodes.Clear();

				// disable notifications for the copy operation
				if (!sendNotifications) _SendNotification=false;
			// check attributes
			foreach (var item in rootNode.Attributes())
			{
				switch (item.Name.LocalName)
				{
					// Blank or whitespace-only values are skipped, so the matching property keeps
					// its current value. XmlArrayIndex is parsed only to check that it is an
					// unsigned number; the result is discarded, and non-numeric text throws from
					// Convert.
					case "XmlArrayIndex": if(String.IsNullOrEmpty(item.Value) || String.IsNullOrWhiteSpace(item.Value)) break; { var dummycheck = Convert.ToUInt32(item.Value, new CultureInfo("en-US")); } break;
					case "SuccessStatus": if(String.IsNullOrEmpty(item.Value) || String.IsNullOrWhiteSpace(item.Value)) break; SuccessStatus = Convert.ToBoolean(item.Value, new CultureInfo("en-US")); break;
					// Convert.ToByte throws for text outside 0 to 255, such as "300", and nothing
					// in this method catches that exception.
					case "CommandType": if(String.IsNullOrEmpty(item.Value) || String.IsNullOrWhiteSpace(item.Value)) break; CommandType = Convert.ToByte(item.Value, new CultureInfo("en-US")); break;
					case "Message": if(String.IsNullOrEmpty(item.Value) || String.IsNullOrWhiteSpace(item.Value)) break; Message = Convert.ToString(item.Value, new CultureInfo("en-US")); break;
					case "Percent": if(String.IsNullOrEmpty(item.Value) || String.IsNullOrWhiteSpace(item.Value)) break; Percent = Convert.ToByte(item.Value, new CultureInfo("en-US")); break;
					case "Boomeranged": if(String.IsNullOrEmpty(item.Value) || String.IsNullOrWhiteSpace(item.Value)) break; Boomeranged = Convert.ToBoolean(item.Value, new CultureInfo("en-US")); break;
					case "IsCancellable": if(String.IsNullOrEmpty(item.Value) || String.IsNullOrWhiteSpace(item.Value)) break; IsCancellable = Convert.ToBoolean(item.Value, new CultureInfo("en-US")); break;
					default: _UnknownAttributes.Add(item); break;
				}
			}
			// check nodes
			foreach (var item in rootNode.Elements())
			{
				string subname;
				subname = item.Name.LocalName;
				switch (subname)
				{
					// Unnamed or "_" child elements, like BaseObject ones, are handed to the base
					// class so it can read its own fields.
					case "": case "_" : bRetVal = base.FromXml(item, "", isCopy, sendNotifications); if (!bRetVal) return bRetVal; break; // nameless inheritance nodes
					case "LocationID": case "LocationID_LocationID":  
						// With isCopy set, the location is left as it is and only this object's
						// own attributes and base-class nodes are read.
						if(isCopy) break; //Do not copy any child objects
						// Allows the propertyname and class name to be the same if the property name "matches" the property data type. 
						bRetVal = LocationID.FromXml(item, "", isCopy, sendNotifications);
						if (!bRetVal) return bRetVal; 
						break;
					case "BaseObject": case "BaseObject_BaseObject": 
						 bRetVal = base.FromXml(item, "", isCopy, sendNotifications); 
						if (!bRetVal) return bRetVal; 
						break;
					// Unrecognised child elements are kept here, and ToXml adds them back.
					default: _UnknownNodes.Add(item); break;
				}
			}
			// enable notifications after a copy operation
			if (!sendNotifications)
			{
				// Notifications are switched back on and a single change named after the class is
				// raised for the whole load.
				_SendNotification=true;
				OnPropertyChanged("CUpdateStatusCmd");			
			}
			return bRetVal;
		}
		protected static bool IsValidSuccessStatus(bool successstatus)
		{
			bool isvalid = true;
			if (!successstatus)
			{
				if (successstatus)
				{
					isvalid = false;
				}
			}
			return isvalid;
		}
		protected static bool IsValidCommandType(byte commandtype)
		{
			bool isvalid = true;
			if (commandtype < 0 || commandtype > 255)
			{
				isvalid = false;
			}
			else if ((commandtype % 1 != 0) && (commandtype != 255))
			{
				isvalid = false;
			}
			return isvalid;
		}
		protected static bool IsValidMessage(string message)
		{
			bool isvalid = true;
			// A null message is invalid, while the empty string passes.
			if (message == null || message.Length < 0 || message.Length > 256)
			{
				isvalid = false;
			}
			return isvalid;
		}
		protected static bool IsValidPercent(byte percent)
		{
			bool isvalid = true;
			// This range matches the setter's clamp, so a clamped value always passes.
			if (percent < 0 || percent > 100)
			{
				isvalid = false;
			}
			else if ((percent % 1 != 0) && (percent != 100))
			{
				isvalid = false;
			}
			return isvalid;
		}
		protected static bool IsValidBoomeranged(bool boomeranged)
		{
			bool isvalid = true;
			if (!boomeranged)
			{
				if (boomeranged)
				{
					isvalid = false;
				}
			}
			return isvalid;
		}
		protected static bool IsValidIsCancellable(bool iscancellable)
		{
			bool isvalid = true;
			if (!iscancellable)
			{
				if (iscancellable)
				{
					isvalid = false;
				}
			}
			return isvalid;
		}
		/// <summary>
		/// Compares only the nested location, using the same LocationID.Equals call that Equals
		/// uses for that field.
		/// </summary>
		public bool LocationIDEquals(CLocationID other) {return LocationID.Equals(other);}
	}
}
