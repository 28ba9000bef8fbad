/*
 * A command object that carries a success flag, a message of at most 256 characters, a Boomeranged
 * flag and a nested CConnection. It provides copy, equality, validation and XML round-tripping.
 * The property setters drop unchanged values and otherwise raise PropertyChanged, and every
 * constructor resets to defaults before copying or serializing. ToXml writes a single element with
 * the three flags as attributes and Connection as a child element. It re-emits any unknown
 * attributes and nodes that FromXml collected, so unrecognised XML survives a read followed by a
 * write.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Xml.Linq;

namespace WeldeNor
{
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("CommandGenerator v1.0.0","1.0.0.0")]		
	public class CConnectCmd : CBaseObject, ICmd, INotifyPropertyChanged
	{
		private bool _SuccessStatus;

		private string _Message;

		private  bool _Boomeranged;


		/// <summary>
		/// Connection is created eagerly so that SetDefaultValues, SetValues and FromXml can call
		/// into it without a null check.
		/// </summary>
		private CConnection _Connection = new CConnection();

		public CConnectCmd()
		{
			Message = string.Empty;
			SetDefaultValues();
		}

		public CConnectCmd(CConnectCmd connectcmd) : this()
			{
				SetValues(connectcmd);
			}

		/// <summary>
		/// Although rootNode is passed by ref, this constructor serializes the freshly defaulted
		/// command into it through ToXml. It appends a child element and does not read anything
		/// from rootNode.
		/// </summary>
		public CConnectCmd(ref XElement rootNode, string name = "") : this()
		{
			ToXml(ref rootNode, name);
		}
#region Properties

		public virtual bool SuccessStatus
		{
			get { return _SuccessStatus; }
			set
			{
				//If nothing changed, send no PropertyChanged event
				if(value == _SuccessStatus)
				return;

				// An invalid value is not stored, but PropertyChanged is still raised. For
				// example, a 300-character Message leaves _Message unchanged yet still notifies
				// listeners.
				if(IsValidSuccessStatus(value))
				_SuccessStatus = value;
				OnPropertyChanged("SuccessStatus");
			}
		}

		public virtual string Message
		{
			get { return _Message; }
			set
			{
				//If nothing changed, send no PropertyChanged event
				if(value == _Message)
				return;

				if(IsValidMessage(value))
				_Message = value;
				OnPropertyChanged("Message");
			}
		}

		public virtual bool Boomeranged
		{
			get { return _Boomeranged; }
			set
			{
				//If nothing changed, send no PropertyChanged event
				if(value == _Boomeranged)
				return;

				if(IsValidBoomeranged(value))
				_Boomeranged = value;
				OnPropertyChanged("Boomeranged");
			}
		}



		public CConnection Connection { get { return _Connection; } set { _Connection = value; OnPropertyChanged("Connection"); } }
#endregion
#region Methods
		public override void SetDefaultValues()
		{
			base.SetDefaultValues();

			SuccessStatus = false;
			Message = "";
			Boomeranged = false;
			Connection.SetDefaultValues();
		}

		public override void SetValues(CBaseObject obj)
		{
			// Input that is not a CConnectCmd is ignored silently. Connection is copied into this
			// command's own instance with SetValues instead of sharing the source's object.
			if(obj == null || !(obj is CConnectCmd))
				return;
			CConnectCmd tmpObj = (CConnectCmd) obj;

			base.SetValues(tmpObj);
			SuccessStatus = tmpObj.SuccessStatus;
			Message = tmpObj.Message;
			Boomeranged = tmpObj.Boomeranged;

			Connection.SetValues(tmpObj.Connection);
		}

		public override bool Equals(Object other)
		{
			CConnectCmd That = other as CConnectCmd;
			return That != null && base.Equals(other) 
&& SuccessStatus == That.SuccessStatus
&& Message == That.Message
&& Boomeranged == That.Boomeranged
&& Connection.Equals(That.Connection);
		}
		
		/// <summary>
		/// Only the base hash is used. This fits Equals, because Equals requires base.Equals, so
		/// two objects it treats as equal are also equal in the base.
		/// </summary>
		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		public override bool IsValid()
		{
			return (base.IsValid() && IsValidSuccessStatus(SuccessStatus) && IsValidMessage(Message) && IsValidBoomeranged(Boomeranged));
		}
		public ICmd Clone() 
		{
			return new CConnectCmd(this);
		}

		public Constants.EPayloadType PayloadType 
		{
			get { return Constants.EPayloadType.ConnectCmd; }
		}
		
		
		public override bool ToXml(ref XElement rootNode, string name = "", uint index = 0) 															
		{
			if (rootNode == null)
				return false;

			bool result;
			
			try
			{
				
				// With name "Cmd1" the element is called Cmd1_ConnectCmd; with no name it is
				// ConnectCmd. XmlArrayIndex records the index argument, which defaults to 0.
				XElement tmpConnectCmdNode = new XElement(string.IsNullOrEmpty(name) ? "ConnectCmd" : name + "_ConnectCmd");				
				tmpConnectCmdNode.SetAttributeValue("XmlArrayIndex", index);								
				result = base.ToXml(ref tmpConnectCmdNode);
				
				if(!result)return result;				
			
				tmpConnectCmdNode.SetAttributeValue("SuccessStatus", SuccessStatus);
				tmpConnectCmdNode.SetAttributeValue("Message", Message);
				tmpConnectCmdNode.SetAttributeValue("Boomeranged", Boomeranged);

				foreach (var attr in _UnknownAttributes)
					tmpConnectCmdNode.SetAttributeValue(attr.Name, attr.Value);


				if(Connection != null )
				{
					result = Connection.ToXml(ref tmpConnectCmdNode,"Connection");
					if(!result)
					return result;
				}

				foreach (var element in _UnknownNodes)
				tmpConnectCmdNode.Add(element);

				// The element is attached to rootNode only after every part has succeeded. Any
				// early false return, or a caught ArgumentException, leaves rootNode untouched.
				rootNode.Add(tmpConnectCmdNode);
			}			
			catch (System.ArgumentException)
			{
				result = false;
			}

			return result;
		}

			
		public override bool FromXml(XElement rootNode, string name = "", bool isCopy = false, bool sendNotifications = true)
		{
           Constants.InitPropertyTypeMapping();

			if(rootNode == null )
				return false;

			bool result = true;

			// Both lists are cleared first so that repeated FromXml calls do not carry leftovers
			// over from an earlier document.
			_UnknownAttributes.Clear();
			_UnknownNodes.Clear();

			// When sendNotifications is false, events are muted for the whole read. The finally
			// block restores them and raises a single CConnectCmd event, even if parsing throws.
			if (!sendNotifications)
				_SendNotification = false;

			try
			{


			foreach(XAttribute attr in rootNode.Attributes())
			{
				switch (attr.Name.LocalName)
				{
				case "SuccessStatus":
					// Empty or whitespace values are skipped and the current value is kept.
					// Convert.ToBoolean accepts "True" or "false" but throws FormatException on
					// anything else, and nothing here catches it.
					if(string.IsNullOrEmpty(attr.Value) || string.IsNullOrWhiteSpace(attr.Value))
					break;
					
					SuccessStatus = System.Convert.ToBoolean(attr.Value, new CultureInfo("en-US"));
					break;
				case "Message":
					if(string.IsNullOrEmpty(attr.Value) || string.IsNullOrWhiteSpace(attr.Value))
					break;
					
					Message = System.Convert.ToString(attr.Value, new CultureInfo("en-US"));
					break;
				case "Boomeranged":
					if(string.IsNullOrEmpty(attr.Value) || string.IsNullOrWhiteSpace(attr.Value))
					break;
					
					Boomeranged = System.Convert.ToBoolean(attr.Value, new CultureInfo("en-US"));				
					break;
				case "XmlArrayIndex":
					if(string.IsNullOrEmpty(attr.Value) || string.IsNullOrWhiteSpace(attr.Value))
					break;

					// The index is parsed only, and the result is discarded.
					System.Convert.ToUInt32(attr.Value, new CultureInfo("en-US"));

					break;
				default:
					_UnknownAttributes.Add(attr);
					break;
				}

			}


			foreach (XElement node in rootNode.Elements())
			{	
				switch(node.Name.LocalName)
				{
					case "":
					case "_":
						 result = base.FromXml(node, "",isCopy, sendNotifications);
						 if(!result) { return result;}
					break;
					case "Connection":
					case "Connection_Connection":
						// A failing child parse returns false at once. By then all attributes have
						// already been applied, and any later elements are left unread.
						result = Connection.FromXml(node, "",isCopy, sendNotifications);
						if(!result) { return result;}
						 break;

					case "BaseObject":
					case "BaseObject_BaseObject":
						 result = base.FromXml(node, "",isCopy, sendNotifications);
						 if(!result) { return result;}
					break;
					default: 
						_UnknownNodes.Add(node);
						break;
				}
			}

			}
			finally
			{
			if (!sendNotifications)
			{
				_SendNotification = true;
				OnPropertyChanged("CConnectCmd");
			}
			}

			return result;
		}	

       

		#region Validator
				
		protected static bool IsValidSuccessStatus(bool successstatus)
		{
			bool isvalid = true;
			// A bool has only these two values, so this check, like IsValidBoomeranged, always
			// returns true.
			if(successstatus == false) ;
			else if(successstatus == true) ;
			else isvalid =false;
			
			return isvalid;
		} 

		protected static bool IsValidMessage(string message)
		{
			bool isvalid = true;
			// A Message of 0 to 256 characters is accepted and null is rejected. Assigning null
			// therefore keeps the old Message but still raises the event.
			if( message == null || message.Length > 256 || message.Length < 0) 
				isvalid = false;
				
			return isvalid;
		} 

		protected static bool IsValidBoomeranged(bool boomeranged)
		{
			bool isvalid = true;
			if(boomeranged == false) ;
			else if(boomeranged == true) ;
			else isvalid =false;
			
			return isvalid;
		}
		#endregion

		#region Specific Get Accessors

			public bool ConnectionEquals(CConnection other)
			{
				return Connection.Equals(other);
			}



		#endregion
#endregion
    }
}
