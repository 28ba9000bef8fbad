// auto generated

using System;
using System.Linq;
using System.Xml.Serialization;
using System.Xml.Linq;
using System.ComponentModel;
#if JSON
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
#endif
using System.Runtime.CompilerServices;

namespace WeldeNor
{
	public class CSMTP: CBaseObject, INotifyPropertyChanged
	{

		public CSMTP()
		{
			EmailGroup = string.Empty;			EmailRoute = string.Empty;			SetDefaultValues();
		}

		public CSMTP( CSMTP smtp ): this()
		{
			SetValues(smtp);
		}

		public CSMTP( ref XElement rootNode, string name = "" ):this()
		{
			ToXml(ref rootNode, name);
		}

		public override WeldeNor.Constants.EDataType DataType => WeldeNor.Constants.EDataType.SMTP;
		private string _EmailGroup;
		public virtual string EmailGroup
		{
			get
			{
				return _EmailGroup;
			}
			set
			{
				if (value == _EmailGroup) 
					return;
				
				string tmp = value;
				if (IsValidEmailGroup(tmp))
				{
					_EmailGroup = tmp;
				}

				OnPropertyChanged("EmailGroup");
			}
		}

		[XmlIgnore]
		public static uint EmailGroupMax => 64;
		[XmlIgnore]
		public static uint EmailGroupMin => 0;
		[XmlIgnore]
		public static string EmailGroupDefault => "";
		[XmlIgnore]
		public static uint EmailGroupIncrement => 1;
		[XmlIgnore]
		public static byte EmailGroupPrecision => 1;
		[XmlIgnore]
		public static bool EmailGroupReadOnly => false;
		[XmlIgnore]
		public static uint EmailGroupArrayCount => 0;
		[XmlIgnore]
		public static string EmailGroupDescription => "Email of the person to receive error emails";
		[XmlIgnore]
		public static uint EmailGroupPropertyID => 371u;
		private string _EmailRoute;
		public virtual string EmailRoute
		{
			get
			{
				return _EmailRoute;
			}
			set
			{
				if (value == _EmailRoute) 
					return;
				
				string tmp = value;
				if (IsValidEmailRoute(tmp))
				{
					_EmailRoute = tmp;
				}

				OnPropertyChanged("EmailRoute");
			}
		}

		[XmlIgnore]
		public static uint EmailRouteMax => 64;
		[XmlIgnore]
		public static uint EmailRouteMin => 0;
		[XmlIgnore]
		public static string EmailRouteDefault => "";
		[XmlIgnore]
		public static uint EmailRouteIncrement => 1;
		[XmlIgnore]
		public static byte EmailRoutePrecision => 1;
		[XmlIgnore]
		public static bool EmailRouteReadOnly => false;
		[XmlIgnore]
		public static uint EmailRouteArrayCount => 0;
		[XmlIgnore]
		public static string EmailRouteDescription => "Email for routing error emails";
		[XmlIgnore]
		public static uint EmailRoutePropertyID => 372u;
		private CLocationID _StackLocationID = new CLocationID();

		public CLocationID StackLocationID
		{
			get
			{
				return _StackLocationID;
			}
			set
			{
				_StackLocationID = value;
				OnPropertyChanged("StackLocationID");
			}
		}


		public override void SetDefaultValues()
		{
			base.SetDefaultValues();
			EmailGroup = "";			EmailRoute = "";			StackLocationID.SetDefaultValues();
		}

		public override void SetValues(CBaseObject obj)
		{
			if(obj == null) return;
			CSMTP newObj = obj as CSMTP;
			if(newObj == null) return;
			base.SetValues(newObj);

			EmailGroup = newObj.EmailGroup;			EmailRoute = newObj.EmailRoute;			StackLocationID.SetValues(newObj.StackLocationID);
		}

		public override bool Equals( object other )
		{
			if( !( other is CSMTP obj ) ) return false;
			return ( base.Equals( other ) && EmailGroup == obj.EmailGroup && EmailRoute == obj.EmailRoute && StackLocationID.Equals( obj.StackLocationID ) );
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		public override bool IsValid()
		{
			return base.IsValid() && IsValidEmailGroup(EmailGroup) && IsValidEmailRoute(EmailRoute);
		}

        public override CBaseObject GetObject( CLocationID locationid )
        {
			return GetObjectFromChild( locationid );
        }

		public override bool SetObject( CLocationID locationid, CBaseObject obj )
		{
			bool attached = false;
			if(locationid == null)
				return false;


			CBaseObject objOld = GetObject(locationid);
			if(objOld != null)
			{
				objOld.SetValues(obj);
				attached = true;
			}

			return attached;
		}


		public override bool SetRoomObject( CLocationID roomlocationid, CBaseObject obj )
		{
			bool attached = false;
			if(roomlocationid == null)
				return false;

			return attached;
		}

		public override object GetValue( CLocationID locationid, uint propertyid)
		{
			object obj = null;
			dynamic objP = GetObject(locationid);
			if(objP != null)
			{
				if(objP is CSMTP)
				{
					switch(propertyid)
					{
						case 371:
							obj = EmailGroup;
							break;
						case 372:
							obj = EmailRoute;
							break;
					}
				}
				else
				{
				obj = objP.GetValue(locationid, propertyid);}

			}
			return obj;
		}


		public override object GetRoomValue( CLocationID roomlocationid, uint propertyid)
		{
			object obj = null;
			dynamic objP = GetRoomObject(roomlocationid);
			if(objP != null)
			{
				if(objP is CSMTP)
				{
					switch(propertyid)
					{
						case 371:
							obj = EmailGroup;
							break;
						case 372:
							obj = EmailRoute;
							break;
					}
				}
				else
				{
				obj = objP.GetRoomValue(roomlocationid, propertyid);}

			}
			return obj;
		}


		public override object GetStackValue( CLocationID stacklocationid, uint propertyid)
		{
			object obj = null;
			dynamic objP = GetStackObject(stacklocationid);
			if(objP != null)
			{
				if(objP is CSMTP)
				{
					switch(propertyid)
					{
						case 371:
							obj = EmailGroup;
							break;
						case 372:
							obj = EmailRoute;
							break;
					}
				}
				else
				{
				obj = objP.GetStackValue(stacklocationid, propertyid);}

			}
			return obj;
		}


		public override bool SetValue( CLocationID locationid, uint propertyid, object value )
		{
			bool attached = false;
			dynamic objP = GetObject(locationid);
			if(objP != null)
			{
				if(objP is CSMTP)
				{
					switch(propertyid)
					{
						case 371:
							EmailGroup = System.Convert.ToString(value, new System.Globalization.CultureInfo("en-US"));
							attached = true;
							break;
						case 372:
							EmailRoute = System.Convert.ToString(value, new System.Globalization.CultureInfo("en-US"));
							attached = true;
							break;
						default:
							attached = base.SetValue(locationid, propertyid, value);
							break;
					}
				}
				else
				{
				attached = (bool)objP.SetValue(locationid, propertyid, value);}

			}

			return attached;
		}


		public override bool SetRoomValue( CLocationID roomlocationid, uint propertyid, object value )
		{
			bool attached = false;
			dynamic objP = GetRoomObject(roomlocationid);
			if(objP != null)
			{
				if(objP is CSMTP)
				{
					switch(propertyid)
					{
						case 371:
							EmailGroup = System.Convert.ToString(value, new System.Globalization.CultureInfo("en-US"));
							attached = true;
							break;
						case 372:
							EmailRoute = System.Convert.ToString(value, new System.Globalization.CultureInfo("en-US"));
							attached = true;
							break;
						default:
							attached = base.SetRoomValue(roomlocationid, propertyid, value);
							break;
					}
				}
				else
				{
				attached = (bool)objP.SetRoomValue(roomlocationid, propertyid, value);}

			}

			return attached;
		}


		public override bool SetStackValue( CLocationID stacklocationid, uint propertyid, object value )
		{
			bool attached = false;
			dynamic objP = GetStackObject(stacklocationid);
			if(objP != null)
			{
				if(objP is CSMTP)
				{
					switch(propertyid)
					{
						case 371:
							EmailGroup = System.Convert.ToString(value, new System.Globalization.CultureInfo("en-US"));
							attached = true;
							break;
						case 372:
							EmailRoute = System.Convert.ToString(value, new System.Globalization.CultureInfo("en-US"));
							attached = true;
							break;
						default:
							attached = base.SetStackValue(stacklocationid, propertyid, value);
							break;
					}
				}
				else
				{
				attached = (bool)objP.SetStackValue(stacklocationid, propertyid, value);}

			}

			return attached;
		}


		public override CBaseObject Clone()
		{
			return new CSMTP(this);
		}

		public override CBaseObject GetRoomObject( CLocationID locationid )
		{
			return null;
		}

		public override bool SetRoomObjectByParent( CLocationID parentlocationid, CBaseObject obj )
		{
			bool attached = false;
			if(obj == null)
				return false;


			return attached;
		}

		public override bool RemoveRoomObject( CLocationID parentlocationid, CLocationID rmlocationid )
		{
			return StackLocationID.RemoveRoomObject( parentlocationid, rmlocationid );
		}

		public override void SetRoomLocationNodes(CIDNode[] nodes, bool addNode = true, bool addParentNode = false)
		{
			if(nodes == null) return;
			if(addNode)
			{
				CIDNode[] nodesNew = new CIDNode[nodes.Length + 1];
				Array.Copy(nodes, 0, nodesNew, 0, nodes.Length);
				nodesNew[nodes.Length] = new CIDNode() { ObjectID = ObjectIndex, Type = (uint)DataType };
				nodes = nodesNew.ToArray();
			}
		}

		public override void SetStackLocationNodes(CIDNode[] nodes, bool addNode = true)
		{
			if(nodes == null) return;
			if(addNode)
			{
				CIDNode nd = new CIDNode() { ObjectID = ObjectIndex, Type = (uint)DataType };
				CIDNode[] nodes1 = new CIDNode[nodes.Length + 1];
				for(int i = 0; i < nodes.Length; i++)
				{
						nodes1[i] = nodes[i];
				}
				nodes1[nodes1.Length - 1] = nd;
				StackLocationID.IDNode = nodes1;

			}
		}

		public override CBaseObject GetStackObject( CLocationID locationid )
		{
			CBaseObject obj = null;
			if(StackLocationID.Equals(locationid))
			{
				obj = this;
			}
				return obj;
		}

		public override bool SetStackObject( CLocationID stacklocationid, CBaseObject obj )
		{
			bool attached = false;
			if(stacklocationid == null)
				return false;


			if(StackLocationID.Equals(stacklocationid))
			{   // It's us 
				SetValues(obj);
				attached = true;
			}
			else
			{
				CBaseObject objOld = GetStackObject(stacklocationid);
				if(objOld != null)
				{
					objOld.SetValues(obj);
					attached = true;
				}
			}


			return attached;
		}

		public override void RemoveObjectAndChildren( CLocationID locationid, bool exactMatch = false )
		{
			if(locationid == null)
				return;

			base.RemoveObjectAndChildren(locationid, exactMatch);
			if(StackLocationID.Equals(locationid))
			{
				StackLocationID = new CLocationID();
			}
		}

		public override bool SetObjectProperty( string name, object obj )
		{
			bool ret = true;
			switch(name)		    
			{
				case "EmailGroup":
					EmailGroup = (string)obj;
					break;
				case "EmailRoute":
					EmailRoute = (string)obj;
					break;
				case "StackLocationID":
					StackLocationID = (CLocationID)obj;
					break;
				default:
					ret = base.SetObjectProperty(name, obj);
				break;
			}
			return ret;
		}

		public override object GetObjectProperty( string name )
		{
			switch(name)
			{
				case "EmailGroup":
					return EmailGroup;

				case "EmailRoute":
					return EmailRoute;

				case "StackLocationID":
					return StackLocationID;

				default:
					return base.GetObjectProperty(name);
			}

		}




		public override bool ToXml(ref XElement rootNode, string name = "", uint index = 0)
		{
			if(rootNode == null)
				return false;
			bool ret = false;
			try
			{
				XElement curNode;
				if(string.IsNullOrEmpty(name))
				    curNode = new XElement("SMTP");
				else
				    curNode = new XElement(name + "_SMTP");
				curNode.SetAttributeValue("XmlArrayIndex", index);
				ret = base.ToXml(ref curNode);
				if(!ret)
					return ret;

					curNode.SetAttributeValue("EmailGroup", EmailGroup);
					curNode.SetAttributeValue("EmailRoute", EmailRoute);

				foreach(XAttribute attr in _UnknownAttributes)
				{
					curNode.SetAttributeValue(attr.Name, attr.Value);
				}

				if(StackLocationID != null)
				{
					ret = StackLocationID.ToXml(ref curNode, "StackLocationID");
					if(!ret)
						return ret;
				}

				foreach(XElement node in _UnknownNodes)
				{
					curNode.Add(node);
				}

				rootNode.Add(curNode);
			}
			catch(ArgumentException )
			{
				ret = false;
			}

			return ret;
		}

		public override bool FromXml(XElement rootNode, string name = "", bool isCopy = false, bool sendNotifications = true)
		{
			Constants.InitPropertyTypeMapping();
			if(rootNode == null)
				return false;

			bool ret = true;

			_UnknownAttributes.Clear();
			_UnknownNodes.Clear();

			if(!sendNotifications)
				_SendNotification = false;
			foreach(XAttribute attr in rootNode.Attributes())
			{
				switch(attr.Name.LocalName)
				{
					case "EmailGroup":
						if(string.IsNullOrEmpty(attr.Value) || string.IsNullOrWhiteSpace(attr.Value))
							break;
						EmailGroup = System.Convert.ToString(attr.Value, new System.Globalization.CultureInfo("en-US"));
						break;

					case "EmailRoute":
						if(string.IsNullOrEmpty(attr.Value) || string.IsNullOrWhiteSpace(attr.Value))
							break;
						EmailRoute = System.Convert.ToString(attr.Value, new System.Globalization.CultureInfo("en-US"));
						break;

					case "XmlArrayIndex":
						if(string.IsNullOrEmpty(attr.Value) || string.IsNullOrWhiteSpace(attr.Value))
							break;
						uint index = Convert.ToUInt32(attr.Value, new System.Globalization.CultureInfo("en-US"));
						break;

					default:
						_UnknownAttributes.Add(attr);
						break;
				}
			}

			foreach(XElement nodeEl in rootNode.Elements())
			{
				switch(nodeEl.Name.LocalName)
				{
					case "BaseObject":
					case "BaseObject_BaseObject":
						ret = base.FromXml(nodeEl, "", isCopy, sendNotifications);
						if(!ret)
							return ret;
						break;

					case "StackLocationID":
					case "StackLocationID_LocationID":
						ret = StackLocationID.FromXml(nodeEl, "", isCopy, sendNotifications);
						if(!ret)
							return ret;
						break;
					default:
						_UnknownNodes.Add(nodeEl);
						break;
				}
			}

			if(!sendNotifications)
			{
				_SendNotification = true;
				OnPropertyChanged("CSMTP");
			}
			return ret;

		}

		public override void ClearExtraNodes()
		{
			_UnknownNodes.Clear();
			_UnknownAttributes.Clear();

			StackLocationID.ClearExtraNodes();
		}
		protected static bool IsValidEmailGroup( string emailgroup )
		{
			bool valid = true;

			if(emailgroup == null || emailgroup.Length < 0 || emailgroup.Length > 64)
				valid = false;

			return valid;
		}

		protected static bool IsValidEmailRoute( string emailroute )
		{
			bool valid = true;

			if(emailroute == null || emailroute.Length < 0 || emailroute.Length > 64)
				valid = false;

			return valid;
		}

		public bool StackLocationIDEquals( CLocationID other )
		{
			return StackLocationID.Equals(other);
		}

		/// <summary>
		/// Called when Looking for the control System that want to get an object.  This function will start a search to all the child(ren) 
		/// of this object that are not a complete match.
		/// </summary>
		/// <param name="locationid"></param>
		/// <returns>match</returns>
		protected override CBaseObject GetObjectFromChild( CLocationID locationid )
		{
			CBaseObject obj = null;
			if(obj == null)
				obj = StackLocationID.GetObject(locationid);

			return obj;
		}

		protected override object GetRoomObjectFromChild( CLocationID roomlocationid )
		{
			object obj = null;
			if(obj == null)
				obj = StackLocationID.GetRoomObject(roomlocationid);

			return obj;
		}
	}
}
