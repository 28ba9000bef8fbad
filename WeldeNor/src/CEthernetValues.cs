/*
 * Holds one device's network settings (FQDN, IP address, MAC address, link status, two DNS
 * addresses, gateway, subnet mask, DHCP flag and current IP) as a CBaseObject node with its own
 * location path. Every property setter validates the new value, stores it only if it is valid, and
 * raises a change notification. Generic callers reach the same properties in two ways: by numeric
 * property id after the location path has been matched by GetObject, or by property name through
 * SetObjectProperty and GetObjectProperty. ToXml and FromXml carry the values as XML attributes
 * and keep any attributes or child elements they do not recognise so that they survive a round
 * trip. Room and stack lookups resolve to null here, so their value accessors read and write
 * nothing.
 */
#nullable enable

using System;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;

namespace WeldeNor
{
	/// <summary>
	/// Acts as a leaf in the location tree: GetObjectFromChild, GetRoomObject and GetStackObject
	/// all return null, so a path resolves only when it ends exactly at this object.
	/// </summary>
	public class CEthernetValues : CBaseObject, INotifyPropertyChanged
	{
		/// <summary>
		/// The slot of a device's primary and secondary network settings.
		/// </summary>
		public enum IDSTATINDEXTYPE
		{
			STAT_PRIMARY,
			STAT_SECONDARY,
		}

		/// <summary>
		/// Backing fields are written only by the property setters, which is where validation and
		/// notification happen. The string fields start null until the constructor assigns them.
		/// </summary>
		private string _FQDN;
		private string _IPAddress;
		private string _MacAddress;
		private ushort _LinkStatus;
		private string _DNSAddress1;
		private string _DNSAddress2;
		private string _Gateway;
		private string _SubnetMask;
		private bool _DHCPEnable;
		private string _CurrentIP;
		/// <summary>
		/// Created inline so a new instance has a location before SetDefaultValues resets it in
		/// place.
		/// </summary>
		private CLocationID _LocationID = new CLocationID();

		/// <summary>
		/// Each string field starts null, so assigning string.Empty differs from the current value
		/// and passes validation, because length 0 lies within every Min..Max. The field is then
		/// stored. SetDefaultValues runs afterwards, which sets DHCPEnable to true and resets
		/// LocationID. All of these assignments go through the setters and OnPropertyChanged.
		/// </summary>
		public CEthernetValues ()
		: base ()
		{
			FQDN = string.Empty;
			IPAddress = string.Empty;
			MacAddress = string.Empty;
			DNSAddress1 = string.Empty;
			DNSAddress2 = string.Empty;
			Gateway = string.Empty;
			SubnetMask = string.Empty;
			CurrentIP = string.Empty;

			SetDefaultValues ();
		}

		/// <summary>
		/// Starts from the defaults and then copies the source through SetValues. The copy keeps
		/// its own LocationID instance, which is filled by CLocationID.SetValues and not shared
		/// with the source.
		/// </summary>
		public CEthernetValues(CEthernetValues ethernetvalues)
		: this ()
		{
			SetValues (ethernetvalues);
		}

		/// <summary>
		/// Starts from the defaults and then applies FromXml to rootNode itself. The bool result is
		/// not checked, so a failed read leaves whatever attributes had already been applied.
		/// </summary>
		public CEthernetValues (ref XElement rootNode, string name = "")
		: this()
		{
			FromXml (rootNode, name);
		}

		/// <summary>
		/// The same enum value is written as the node Type when SetLocationNodes builds this
		/// object's path.
		/// </summary>
		public override Constants.EDataType DataType 
		{ 
			get { return Constants.EDataType.EthernetValues; }
		}

		/// <summary>
		/// All string setters follow this pattern. A value equal to the current one does nothing. A
		/// different value is stored only if its validator accepts it, but PropertyChanged is
		/// raised either way. For example, assigning an 81-character FQDN keeps the old value and
		/// still notifies.
		/// </summary>
		public virtual string FQDN 
		{
			get { return _FQDN; }
			set 
			{ 
				string svalue = value;
				if (value != _FQDN)
				{
					if (IsValidFQDN (svalue))
						_FQDN = svalue;

					OnPropertyChanged ("FQDN");
				}
			}
		}

		public virtual string IPAddress 
		{
			get { return _IPAddress; }
			set 
			{ 
				string svalue = value;
				if (value != _IPAddress)
				{
					if (IsValidIPAddress (svalue))
						_IPAddress = svalue;

					OnPropertyChanged ("IPAddress");
				}
			}
		}

		public virtual string MacAddress 
		{
			get { return _MacAddress; }
			set 
			{ 
				string svalue = value;
				if (value != _MacAddress)
				{
					if (IsValidMacAddress (svalue))
						_MacAddress = svalue;

					OnPropertyChanged ("MacAddress");
				}
			}
		}

		/// <summary>
		/// Unlike the string setters, this one clamps before validating, so an out-of-range number
		/// is stored at the nearest bound instead of being rejected. For example, setting 7 while
		/// the current value is 0 stores 3 and notifies. Setting 7 while the current value is
		/// already 3 also passes the inequality test, stores 3 again and notifies.
		/// </summary>
		public virtual ushort LinkStatus 
		{
			get { return _LinkStatus; }
			set 
			{ 
				ushort usvalue = value;
				if (value != _LinkStatus)
				{
					if (usvalue > LinkStatusMax)
						usvalue = LinkStatusMax;

					if (usvalue < LinkStatusMin)
						usvalue = LinkStatusMin;

					if (IsValidLinkStatus (usvalue))
						_LinkStatus = usvalue;

					OnPropertyChanged ("LinkStatus");
				}
			}
		}

		public virtual string DNSAddress1 
		{
			get { return _DNSAddress1; }
			set 
			{ 
				string svalue = value;
				if (value != _DNSAddress1)
				{
					if (IsValidDNSAddress1 (svalue))
						_DNSAddress1 = svalue;

					OnPropertyChanged ("DNSAddress1");
				}
			}
		}

		public virtual string DNSAddress2 
		{
			get { return _DNSAddress2; }
			set 
			{ 
				string svalue = value;
				if (value != _DNSAddress2)
				{
					if (IsValidDNSAddress2 (svalue))
						_DNSAddress2 = svalue;

					OnPropertyChanged ("DNSAddress2");
				}
			}
		}

		public virtual string Gateway 
		{
			get { return _Gateway; }
			set 
			{ 
				string svalue = value;
				if (value != _Gateway)
				{
					if (IsValidGateway (svalue))
						_Gateway = svalue;

					OnPropertyChanged ("Gateway");
				}
			}
		}

		public virtual string SubnetMask 
		{
			get { return _SubnetMask; }
			set 
			{ 
				string svalue = value;
				if (value != _SubnetMask)
				{
					if (IsValidSubnetMask (svalue))
						_SubnetMask = svalue;

					OnPropertyChanged ("SubnetMask");
				}
			}
		}

		/// <summary>
		/// IsValidDHCPEnable accepts both false and true, so every change to this flag is stored.
		/// </summary>
		public virtual bool DHCPEnable 
		{
			get { return _DHCPEnable; }
			set 
			{ 
				bool svalue = value;
				if (value != _DHCPEnable)
				{
					if (IsValidDHCPEnable (svalue))
						_DHCPEnable = svalue;

					OnPropertyChanged ("DHCPEnable");
				}
			}
		}

		public virtual string CurrentIP 
		{
			get { return _CurrentIP; }
			set 
			{ 
				string svalue = value;
				if (value != _CurrentIP)
				{
					if (IsValidCurrentIP (svalue))
						_CurrentIP = svalue;

					OnPropertyChanged ("CurrentIP");
				}
			}
		}

		/// <summary>
		/// Stores whatever reference it is given, with no check, and raises PropertyChanged on
		/// every assignment, even for the same instance.
		/// </summary>
		public CLocationID LocationID 
		{
			get { return _LocationID; }
			set 
			{ 
				_LocationID = value;
				OnPropertyChanged("LocationID");
			}
		}
		
		/// <summary>
		/// Per-property metadata. For string properties, Max and Min are length bounds (80
		/// characters for FQDN, 20 for the others) that the IsValid methods enforce. The PropertyID
		/// values are the numbers matched in the GetValue and SetValue switches; for example,
		/// IPAddressPropertyID 36 is case 36.
		/// </summary>
		public static uint FQDNMax { get { return 80; } }
		public static uint FQDNMin { get { return 0; } }
		public static string FQDNDefault { get { return ""; } }
		public static uint FQDNIncrement { get { return 1; } }
		public static byte FQDNPrecision { get { return 1; } }
		public static bool FQDNReadOnly { get { return false; } }
		public static uint FQDNArrayCount { get { return 0; } }
		public static string FQDNDescription { get { return "FQDN will set the fully qualified domain name."; } }
		public static uint FQDNPropertyID{ get { return 25; } }
		public static uint IPAddressMax { get { return 20; } }
		public static uint IPAddressMin { get { return 0; } }
		public static string IPAddressDefault { get { return ""; } }
		public static uint IPAddressIncrement { get { return 1; } }
		public static byte IPAddressPrecision { get { return 1; } }
		public static bool IPAddressReadOnly { get { return false; } }
		public static uint IPAddressArrayCount { get { return 0; } }
		public static string IPAddressDescription { get { return "The format will be 203.0.113.101."; } }
		public static uint IPAddressPropertyID{ get { return 36; } }
		public static uint MacAddressMax { get { return 20; } }
		public static uint MacAddressMin { get { return 0; } }
		public static string MacAddressDefault { get { return ""; } }
		public static uint MacAddressIncrement { get { return 1; } }
		public static byte MacAddressPrecision { get { return 1; } }
		public static bool MacAddressReadOnly { get { return false; } }
		public static uint MacAddressArrayCount { get { return 0; } }
		public static string MacAddressDescription { get { return "MacAddress will hold the Mac address of the ethernet port of the device."; } }
		public static uint MacAddressPropertyID{ get { return 118; } }
		/// <summary>
		/// LinkStatusMax and LinkStatusMin are the bounds the setter clamps to. Because
		/// LinkStatusIncrement is 1, the modulo test in IsValidLinkStatus passes for every value
		/// from 0 to 3.
		/// </summary>
		public static ushort LinkStatusMax { get { return 3; } }
		public static ushort LinkStatusMin { get { return 0; } }
		public static ushort LinkStatusDefault { get { return 0; } }
		public static ushort LinkStatusIncrement { get { return 1; } }
		public static byte LinkStatusPrecision { get { return 1; } }
		public static bool LinkStatusReadOnly { get { return false; } }
		public static uint LinkStatusArrayCount { get { return 0; } }
		public static string LinkStatusDescription { get { return "LinkStatus will state the status of a Dante connection"; } }
		public static uint LinkStatusPropertyID{ get { return 186; } }
		public static uint DNSAddress1Max { get { return 20; } }
		public static uint DNSAddress1Min { get { return 0; } }
		public static string DNSAddress1Default { get { return "0"; } }
		public static uint DNSAddress1Increment { get { return 1; } }
		public static byte DNSAddress1Precision { get { return 1; } }
		public static bool DNSAddress1ReadOnly { get { return false; } }
		public static uint DNSAddress1ArrayCount { get { return 0; } }
		public static string DNSAddress1Description { get { return "DNSAddress1 will store the first DNS address."; } }
		public static uint DNSAddress1PropertyID{ get { return 65578; } }
		public static uint DNSAddress2Max { get { return 20; } }
		public static uint DNSAddress2Min { get { return 0; } }
		public static string DNSAddress2Default { get { return "0"; } }
		public static uint DNSAddress2Increment { get { return 1; } }
		public static byte DNSAddress2Precision { get { return 1; } }
		public static bool DNSAddress2ReadOnly { get { return false; } }
		public static uint DNSAddress2ArrayCount { get { return 0; } }
		public static string DNSAddress2Description { get { return "DNSAddress2 will store the second DNS address."; } }
		public static uint DNSAddress2PropertyID{ get { return 65579; } }
		public static uint GatewayMax { get { return 20; } }
		public static uint GatewayMin { get { return 0; } }
		public static string GatewayDefault { get { return "0"; } }
		public static uint GatewayIncrement { get { return 1; } }
		public static byte GatewayPrecision { get { return 1; } }
		public static bool GatewayReadOnly { get { return false; } }
		public static uint GatewayArrayCount { get { return 0; } }
		public static string GatewayDescription { get { return "Gateway will store the network gateway address."; } }
		public static uint GatewayPropertyID{ get { return 65580; } }
		public static uint SubnetMaskMax { get { return 20; } }
		public static uint SubnetMaskMin { get { return 0; } }
		public static string SubnetMaskDefault { get { return "0"; } }
		public static uint SubnetMaskIncrement { get { return 1; } }
		public static byte SubnetMaskPrecision { get { return 1; } }
		public static bool SubnetMaskReadOnly { get { return false; } }
		public static uint SubnetMaskArrayCount { get { return 0; } }
		public static string SubnetMaskDescription { get { return "SubnetMask will store the subnet mask."; } }
		public static uint SubnetMaskPropertyID{ get { return 65581; } }
		public static bool DHCPEnableMax { get { return true; } }
		public static bool DHCPEnableMin { get { return false; } }
		public static bool DHCPEnableDefault { get { return true; } }
		public static bool DHCPEnableIncrement { get { return true; } }
		public static byte DHCPEnablePrecision { get { return 1; } }
		public static bool DHCPEnableReadOnly { get { return false; } }
		public static uint DHCPEnableArrayCount { get { return 0; } }
		public static string DHCPEnableDescription { get { return "Enable DHCP or no"; } }
		public static uint DHCPEnablePropertyID{ get { return 65842; } }
		public static uint CurrentIPMax { get { return 20; } }
		public static uint CurrentIPMin { get { return 0; } }
		public static string CurrentIPDefault { get { return "0"; } }
		public static uint CurrentIPIncrement { get { return 1; } }
		public static byte CurrentIPPrecision { get { return 1; } }
		public static bool CurrentIPReadOnly { get { return false; } }
		public static uint CurrentIPArrayCount { get { return 0; } }
		public static string CurrentIPDescription { get { return "The format will be 203.0.113.101."; } }
		public static uint CurrentIPPropertyID{ get { return 66241; } }
		
		/// <summary>
		/// Base defaults are applied first. The values used here are literals, not the static
		/// Default properties. LocationID is reset in place, so external references to it stay
		/// attached to this object.
		/// </summary>
		public override void SetDefaultValues()
		{
			base.SetDefaultValues();

			FQDN = "";
			IPAddress = "";
			MacAddress = "";
			LinkStatus = 0;
			DNSAddress1 = "";
			DNSAddress2 = "";
			Gateway = "";
			SubnetMask = "";
			DHCPEnable = true;
			CurrentIP = "";
			LocationID.SetDefaultValues();
		}

		/// <summary>
		/// Returns silently if obj is null or is not a CEthernetValues, leaving this object
		/// unchanged. Each copied value goes through its setter, so it is validated again and
		/// raises notifications where it differs.
		/// </summary>
		public override void SetValues(CBaseObject obj)
		{
			if(obj == null)
				return;

			CEthernetValues qThis = obj as CEthernetValues;
			if(qThis == null)
				return;
		
			base.SetValues(qThis);

			FQDN = qThis.FQDN;
			IPAddress = qThis.IPAddress;
			MacAddress = qThis.MacAddress;
			LinkStatus = qThis.LinkStatus;
			DNSAddress1 = qThis.DNSAddress1;
			DNSAddress2 = qThis.DNSAddress2;
			Gateway = qThis.Gateway;
			SubnetMask = qThis.SubnetMask;
			DHCPEnable = qThis.DHCPEnable;
			CurrentIP = qThis.CurrentIP;

			// Copies into the existing LocationID instead of assigning the source's instance, so
			// the two objects never share one location object.
			LocationID.SetValues(qThis.LocationID);
		}

	
		/// <summary>
		/// True only if the other object is a CEthernetValues, its base part is equal, every
		/// network field is equal and the LocationIDs are equal under CLocationID.Equals. Strings
		/// are compared by value with the == operator.
		/// </summary>
		public override bool Equals (object? other)
		{
			CEthernetValues? ethernetvalues = other as CEthernetValues;

			bool isBaseEqual = base.Equals(other);

			return ethernetvalues != null 
			&& isBaseEqual
			&& FQDN == ethernetvalues.FQDN
			&& IPAddress == ethernetvalues.IPAddress
			&& MacAddress == ethernetvalues.MacAddress
			&& LinkStatus == ethernetvalues.LinkStatus
			&& DNSAddress1 == ethernetvalues.DNSAddress1
			&& DNSAddress2 == ethernetvalues.DNSAddress2
			&& Gateway == ethernetvalues.Gateway
			&& SubnetMask == ethernetvalues.SubnetMask
			&& DHCPEnable == ethernetvalues.DHCPEnable
			&& CurrentIP == ethernetvalues.CurrentIP
&& LocationID.Equals (ethernetvalues.LocationID);
		}
		
		/// <summary>
		/// Only the base part feeds the hash; none of the network fields or LocationID affect it.
		/// </summary>
		public override int GetHashCode()
		{
			return base.GetHashCode ();
		}
		
		/// <summary>
		/// Applies the same validators as the setters to the current values and stops at the first
		/// one that fails, after the base check.
		/// </summary>
		public override bool IsValid()
		{

			return base.IsValid()
			&& IsValidFQDN(FQDN)
			&& IsValidIPAddress(IPAddress)
			&& IsValidMacAddress(MacAddress)
			&& IsValidLinkStatus(LinkStatus)
			&& IsValidDNSAddress1(DNSAddress1)
			&& IsValidDNSAddress2(DNSAddress2)
			&& IsValidGateway(Gateway)
			&& IsValidSubnetMask(SubnetMask)
			&& IsValidDHCPEnable(DHCPEnable)
			&& IsValidCurrentIP(CurrentIP)
;
		}
		
		/// <summary>
		/// Builds this object's path as the parent nodes plus one node for itself, made from
		/// ObjectIndex and the EthernetValues type. For example, two parent nodes produce a
		/// three-node IDNode with this object last. With addNode false, or with null nodes,
		/// LocationID is left as it is.
		/// </summary>
		public virtual void SetLocationNodes(CIDNode[] nodes, bool addNode = true)
		{
			if(nodes == null)
				return;

			if(addNode)
			{
				CIDNode idnodeForThisValue = new CIDNode();
					idnodeForThisValue.ObjectID = ObjectIndex;
					idnodeForThisValue.Type = (uint)Constants.EDataType.EthernetValues;
				// A new array is built, so the caller's nodes array is never modified. Only its
				// elements are referenced.
				CIDNode[] nextNodes = new CIDNode[nodes.Length + 1];
				
				for (int i = 0; i < nodes.Length; i++) 
				{
					nextNodes [i] = nodes[i];
				}
				
				nextNodes[nextNodes.Length - 1] = idnodeForThisValue;
				
				LocationID.IDNode = nextNodes;
			}
		}
		
		/// <summary>
		/// Matches the request as a path prefix, node by node with CIDNode.Equals. For example, if
		/// this object's path is [A,B], a request for [A,B] returns this, a request for [A,B,C] is
		/// handed to GetObjectFromChild, which returns null, and a request for [A] or [A,X] returns
		/// null.
		/// </summary>
		public override CBaseObject GetObject (CLocationID locationid)
		{
			CBaseObject retobj = null;
			if(locationid==null)
				return retobj;
			
			// A request shorter than this object's own path cannot point at it or below it. This
			// check also keeps the loop from indexing past the end of the request.
			if(LocationID.IDNode.Length > locationid.IDNode.Length)
				return retobj;
			
			bool bMatch = true;
			for (ushort us = 0; us < LocationID.IDNode.Length; us++) 
			{
				if (!LocationID.IDNode [us].Equals (locationid.IDNode [us])) 
				{
					bMatch = false;
					break;
				}
			}
			
			if(bMatch)
			{
				// A longer matching request points below this object, so it is resolved by the
				// child lookup.
				if(locationid.IDNode.Length > LocationID.IDNode.Length)
					retobj = GetObjectFromChild(locationid);
				else
					retobj = this;
			}
			
			return retobj;
		}

		/// <summary>
		/// When the location equals this object's own, SetValues copies obj into it. Otherwise the
		/// object found by GetObject, if any, receives the values. The result is true when some
		/// target took SetValues, even if SetValues ignored obj because of its type.
		/// </summary>
		public override bool SetObject(CLocationID locationid, CBaseObject obj) 
		{
			bool retval = false;

			if(locationid==null)
				return false;

			if(LocationID.Equals(locationid))
			{
				SetValues(obj);
				retval = true;
			}
			else
			{
				CBaseObject rbo = GetObject(locationid);
				if(rbo != null)
				{
					rbo.SetValues(obj);
					retval = true;
				}
			}

			return retval;
		}

		/// <summary>
		/// Returns false for every input.
		/// </summary>
		public override bool SetRoomObject (CLocationID roomlocationid, CBaseObject obj)
		{
			bool retval = false;
			
			if(roomlocationid==null)
				return false;

			return retval;			
		}

		
		/// <summary>
		/// Resolves the location with GetObject. If that gives a CEthernetValues, the property is
		/// read from this instance; otherwise the call is sent on, dispatched at runtime on the
		/// resolved object.
		/// </summary>
		public override object? GetValue(CLocationID locationid, uint propertyid)
		{
			object? retval = null;

			dynamic? retobject = GetObject(locationid);
			if(retobject != null)
			{
				if(retobject is CEthernetValues)
				{
					// Maps each PropertyID value to its property; for example, 186 returns
					// LinkStatus boxed as a ushort. An unlisted id yields null, with no fallback
					// to the base class.
					switch(propertyid)
					{
						case 25:
						{
							retval = FQDN;
							break;
						}
						case 36:
						{
							retval = IPAddress;
							break;
						}
						case 118:
						{
							retval = MacAddress;
							break;
						}
						case 186:
						{
							retval = LinkStatus;
							break;
						}
						case 65578:
						{
							retval = DNSAddress1;
							break;
						}
						case 65579:
						{
							retval = DNSAddress2;
							break;
						}
						case 65580:
						{
							retval = Gateway;
							break;
						}
						case 65581:
						{
							retval = SubnetMask;
							break;
						}
						case 65842:
						{
							retval = DHCPEnable;
							break;
						}
						case 66241:
						{
							retval = CurrentIP;
							break;
						}
						default:
							break;
					}
				}
				else
					retval = retobject.GetValue(locationid, propertyid);
			}
			return retval;
		}

		/// <summary>
		/// GetRoomObject returns null here, so this always returns null.
		/// </summary>
		public override object? GetRoomValue(CLocationID roomlocationid, uint propertyid)
		{
			object? retval = null;

			dynamic? retobject = GetRoomObject(roomlocationid);
			if(retobject != null)
			{
				if(retobject is CEthernetValues)
				{
					switch(propertyid)
					{
						case 25:
						{
							retval = FQDN;
							break;
						}
						case 36:
						{
							retval = IPAddress;
							break;
						}
						case 118:
						{
							retval = MacAddress;
							break;
						}
						case 186:
						{
							retval = LinkStatus;
							break;
						}
						case 65578:
						{
							retval = DNSAddress1;
							break;
						}
						case 65579:
						{
							retval = DNSAddress2;
							break;
						}
						case 65580:
						{
							retval = Gateway;
							break;
						}
						case 65581:
						{
							retval = SubnetMask;
							break;
						}
						case 65842:
						{
							retval = DHCPEnable;
							break;
						}
						case 66241:
						{
							retval = CurrentIP;
							break;
						}
						default:
							break;
					}
				}
				else
					retval = retobject.GetRoomValue(roomlocationid, propertyid);
			}
			return retval;

		}

		/// <summary>
		/// GetStackObject returns null here, so this always returns null.
		/// </summary>
		public override object? GetStackValue(CLocationID stacklocationid, uint propertyid)
		{
			object? retval = null;

			dynamic? retobject = GetStackObject(stacklocationid);
			if(retobject != null)
			{
				if(retobject is CEthernetValues)
				{
					switch(propertyid)
					{
						case 25:
						{
							retval = FQDN;
							break;
						}
						case 36:
						{
							retval = IPAddress;
							break;
						}
						case 118:
						{
							retval = MacAddress;
							break;
						}
						case 186:
						{
							retval = LinkStatus;
							break;
						}
						case 65578:
						{
							retval = DNSAddress1;
							break;
						}
						case 65579:
						{
							retval = DNSAddress2;
							break;
						}
						case 65580:
						{
							retval = Gateway;
							break;
						}
						case 65581:
						{
							retval = SubnetMask;
							break;
						}
						case 65842:
						{
							retval = DHCPEnable;
							break;
						}
						case 66241:
						{
							retval = CurrentIP;
							break;
						}
						default:
							break;
					}
				}
				else
					retval = retobject.GetStackValue(stacklocationid, propertyid);
			}
			return retval;

		}

		/// <summary>
		/// Writes through the same switch of property ids as GetValue, converting value with en-US
		/// culture before it reaches the validating setter. A result of true means the id was
		/// recognised, not that the value was stored; for example, a 25-character IPAddress is
		/// rejected by the setter but the call still returns true. Ids that are not listed go to
		/// base.SetValue.
		/// </summary>
		public override bool SetValue(CLocationID locationid, uint propertyid, object value)
		{
			bool retval = false;

			dynamic? retobject = GetObject(locationid);
			if(retobject != null)
			{
				if(retobject is CEthernetValues)
				{
					switch(propertyid)
					{
						case 25:
						{
							// Convert.ToString turns a null value into an empty string, which
							// passes the length check and clears the field.
							FQDN = Convert.ToString(value, new CultureInfo("en-US"));
							retval = true;
							break;
						}
						case 36:
						{
							IPAddress = Convert.ToString(value, new CultureInfo("en-US"));
							retval = true;
							break;
						}
						case 118:
						{
							MacAddress = Convert.ToString(value, new CultureInfo("en-US"));
							retval = true;
							break;
						}
						case 186:
						{
							// Convert.ToUInt16 throws FormatException for non-numeric text and
							// OverflowException for negative numbers or numbers above 65535. The
							// exception is not caught here. A number in range but above 3, such as
							// "9", is clamped to 3 by the setter.
							LinkStatus = Convert.ToUInt16(value, new CultureInfo("en-US"));
							retval = true;
							break;
						}
						case 65578:
						{
							DNSAddress1 = Convert.ToString(value, new CultureInfo("en-US"));
							retval = true;
							break;
						}
						case 65579:
						{
							DNSAddress2 = Convert.ToString(value, new CultureInfo("en-US"));
							retval = true;
							break;
						}
						case 65580:
						{
							Gateway = Convert.ToString(value, new CultureInfo("en-US"));
							retval = true;
							break;
						}
						case 65581:
						{
							SubnetMask = Convert.ToString(value, new CultureInfo("en-US"));
							retval = true;
							break;
						}
						case 65842:
						{
							// Convert.ToBoolean parses only "True" or "False" text
							// (case-insensitive) and throws FormatException for something like
							// "1". Numeric values convert as nonzero equals true.
							DHCPEnable = Convert.ToBoolean(value, new CultureInfo("en-US"));
							retval = true;
							break;
						}
						case 66241:
						{
							CurrentIP = Convert.ToString(value, new CultureInfo("en-US"));
							retval = true;
							break;
						}
						default:
						{
							// Property ids not owned by this class are left to the base class.
							retval = base.SetValue(locationid, propertyid,  value);
							break;
						}
					}
				}
				else
					retval = retobject.SetValue(locationid, propertyid, value);
			}

			return retval;
		}

		/// <summary>
		/// GetRoomObject returns null here, so this always returns false without converting value.
		/// </summary>
		public override bool SetRoomValue(CLocationID roomlocationid, uint propertyid, object value)
		{
			bool retval = false;

			dynamic? retobject = GetRoomObject(roomlocationid);
			if(retobject != null)
			{
				if(retobject is CEthernetValues)
				{
					switch(propertyid)
					{
						case 25:
						{
							FQDN = Convert.ToString(value, new CultureInfo("en-US"));
							retval = true;
							break;
						}
						case 36:
						{
							IPAddress = Convert.ToString(value, new CultureInfo("en-US"));
							retval = true;
							break;
						}
						case 118:
						{
							MacAddress = Convert.ToString(value, new CultureInfo("en-US"));
							retval = true;
							break;
						}
						case 186:
						{
							LinkStatus = Convert.ToUInt16(value, new CultureInfo("en-US"));
							retval = true;
							break;
						}
						case 65578:
						{
							DNSAddress1 = Convert.ToString(value, new CultureInfo("en-US"));
							retval = true;
							break;
						}
						case 65579:
						{
							DNSAddress2 = Convert.ToString(value, new CultureInfo("en-US"));
							retval = true;
							break;
						}
						case 65580:
						{
							Gateway = Convert.ToString(value, new CultureInfo("en-US"));
							retval = true;
							break;
						}
						case 65581:
						{
							SubnetMask = Convert.ToString(value, new CultureInfo("en-US"));
							retval = true;
							break;
						}
						case 65842:
						{
							DHCPEnable = Convert.ToBoolean(value, new CultureInfo("en-US"));
							retval = true;
							break;
						}
						case 66241:
						{
							CurrentIP = Convert.ToString(value, new CultureInfo("en-US"));
							retval = true;
							break;
						}
						default:
						{
							retval = base.SetRoomValue(roomlocationid, propertyid,  value);
							break;
						}
					}
				}
				else
					retval = retobject.SetRoomValue(roomlocationid, propertyid, value);
			}

			return retval;
		}

		/// <summary>
		/// GetStackObject returns null here, so this always returns false without converting value.
		/// </summary>
		public override bool SetStackValue(CLocationID stacklocationid, uint propertyid, object value)
		{
			bool retval = false;

			dynamic? retobject = GetStackObject(stacklocationid);
			if(retobject != null)
			{
				if(retobject is CEthernetValues)
				{
					switch(propertyid)
					{
						case 25:
						{
							FQDN = Convert.ToString(value, new CultureInfo("en-US"));
							retval = true;
							break;
						}
						case 36:
						{
							IPAddress = Convert.ToString(value, new CultureInfo("en-US"));
							retval = true;
							break;
						}
						case 118:
						{
							MacAddress = Convert.ToString(value, new CultureInfo("en-US"));
							retval = true;
							break;
						}
						case 186:
						{
							LinkStatus = Convert.ToUInt16(value, new CultureInfo("en-US"));
							retval = true;
							break;
						}
						case 65578:
						{
							DNSAddress1 = Convert.ToString(value, new CultureInfo("en-US"));
							retval = true;
							break;
						}
						case 65579:
						{
							DNSAddress2 = Convert.ToString(value, new CultureInfo("en-US"));
							retval = true;
							break;
						}
						case 65580:
						{
							Gateway = Convert.ToString(value, new CultureInfo("en-US"));
							retval = true;
							break;
						}
						case 65581:
						{
							SubnetMask = Convert.ToString(value, new CultureInfo("en-US"));
							retval = true;
							break;
						}
						case 65842:
						{
							DHCPEnable = Convert.ToBoolean(value, new CultureInfo("en-US"));
							retval = true;
							break;
						}
						case 66241:
						{
							CurrentIP = Convert.ToString(value, new CultureInfo("en-US"));
							retval = true;
							break;
						}
						default:
						{
							retval = base.SetStackValue(stacklocationid, propertyid,  value);
							break;
						}
					}
				}
				else
					retval = retobject.SetStackValue(stacklocationid, propertyid, value);
			}

			return retval;
		}

		/// <summary>
		/// Deep enough that the clone has its own LocationID; see the copy constructor.
		/// </summary>
		public override CBaseObject Clone()
		{
			return new CEthernetValues(this);
		}
		
		/// <summary>
		/// No room objects exist under this node, so every room lookup returns null.
		/// </summary>
		public override CBaseObject GetRoomObject (CLocationID locationid)
		{
			CBaseObject? retobj = null;
			return retobj;
		}

		/// <summary>
		/// Returns false for every input.
		/// </summary>
		public override bool SetRoomObjectByParent(CLocationID parentlocationid, CBaseObject obj)
		{
			bool retval = false;
			
			if(obj == null)
				return false;

			return retval;
		}

		/// <summary>
		/// The removal is carried out entirely by this object's LocationID.
		/// </summary>
		public override bool RemoveRoomObject (CLocationID parentlocationid, CLocationID rmlocationid)
		{
			return LocationID.RemoveRoomObject(parentlocationid, rmlocationid);
		}

		/// <summary>
		/// Returns at once when nodes is null or addNode is false.
		/// </summary>
		public override void SetRoomLocationNodes(CIDNode[] nodes, bool addNode = true, bool addParentNode = false)
		{
			if(nodes == null)
				return;
			
			if(addNode)
			{
				var results = nodes.Append<CIDNode>(LocationID.IDNode[LocationID.IDNode.Length - 1]).ToArray<CIDNode>();
			}
		}

		public override void SetStackLocationNodes(CIDNode[] nodes, bool addNode = true)
		{
		}
		
		/// <summary>
		/// No stack objects exist under this node, so every stack lookup returns null.
		/// </summary>
		public override CBaseObject GetStackObject (CLocationID locationid)
		{
			CBaseObject? retobj = null;
			return retobj;
		}
		
		/// <summary>
		/// Returns false for every input.
		/// </summary>
		public override bool SetStackObject(CLocationID stacklocationid, CBaseObject obj) 
		{
			bool retval = false;
			
			if(stacklocationid==null)
				return false;
			
			return retval;
		}
		
		/// <summary>
		/// The base removal runs first. Then, if the given location is exactly this object's own,
		/// LocationID is replaced by a fresh CLocationID, so the object no longer matches its
		/// former path in GetObject.
		/// </summary>
		public override void RemoveObjectAndChildren (CLocationID locationid, bool exactMatch = false)
		{
			if (locationid == null)
				return;

			base.RemoveObjectAndChildren(locationid, exactMatch);

			if (LocationID.Equals (locationid)) 
			{
				LocationID = new CLocationID ();
			}
		}
				
		/// <summary>
		/// Assigns by property name with direct casts, so obj must already have the exact type: a
		/// string, a bool, a CLocationID, or a boxed ushort for LinkStatus. Any other type throws
		/// InvalidCastException. The result is true for every name handled here, whether or not the
		/// setter accepted the value. Unknown names go to the base class.
		/// </summary>
		public override bool SetObjectProperty(string name, object obj)
		{
			bool retval = true;
			switch(name)
			{
				case "FQDN":
				{
					FQDN = (string)obj;
					break;
				}
				case "IPAddress":
				{
					IPAddress = (string)obj;
					break;
				}
				case "MacAddress":
				{
					MacAddress = (string)obj;
					break;
				}
				case "LinkStatus":
				{
					// An unboxing cast: a boxed int such as 2 throws here even though the number
					// fits. SetValue converts, this does not.
					LinkStatus = (ushort)obj;
					break;
				}
				case "DNSAddress1":
				{
					DNSAddress1 = (string)obj;
					break;
				}
				case "DNSAddress2":
				{
					DNSAddress2 = (string)obj;
					break;
				}
				case "Gateway":
				{
					Gateway = (string)obj;
					break;
				}
				case "SubnetMask":
				{
					SubnetMask = (string)obj;
					break;
				}
				case "DHCPEnable":
				{
					DHCPEnable = (bool)obj;
					break;
				}
				case "CurrentIP":
				{
					CurrentIP = (string)obj;
					break;
				}
				case "LocationID":
				{
					// Stores the caller's instance itself, so later changes made through either
					// reference affect both.
					LocationID = (CLocationID)obj;
					break;
				}
				default:
					retval = base.SetObjectProperty(name, obj);
					break;
			}
			
			return retval;
		}

		/// <summary>
		/// Returns the live LocationID instance rather than a copy, so the caller can change it
		/// directly.
		/// </summary>
		public override object? GetObjectProperty(string name)
		{
			switch(name)
			{
				case "FQDN":
				{
					return FQDN;
				}
				case "IPAddress":
				{
					return IPAddress;
				}
				case "MacAddress":
				{
					return MacAddress;
				}
				case "LinkStatus":
				{
					return LinkStatus;
				}
				case "DNSAddress1":
				{
					return DNSAddress1;
				}
				case "DNSAddress2":
				{
					return DNSAddress2;
				}
				case "Gateway":
				{
					return Gateway;
				}
				case "SubnetMask":
				{
					return SubnetMask;
				}
				case "DHCPEnable":
				{
					return DHCPEnable;
				}
				case "CurrentIP":
				{
					return CurrentIP;
				}
				case "LocationID":
				{
					return LocationID;
				}
				default:
					return base.GetObjectProperty(name);
			}
		}

		/// <summary>
		/// Writes a new child element under rootNode holding this object's base data, one attribute
		/// per network field, the LocationID child, and any preserved unknown attributes and
		/// elements. Returns false when rootNode is null, when the base or LocationID write fails,
		/// or when XLinq throws ArgumentException.
		/// </summary>
		public override bool ToXml(ref XElement? rootNode, string name="", uint index = 0)
		{
			if(rootNode == null)
				return false;

			bool bSuccess = false;
			try
			{
				// The element name carries an optional prefix; for example, name "Primary"
				// produces "Primary_EthernetValues", and an empty name produces "EthernetValues".
				XElement newNode = new XElement(String.IsNullOrEmpty(name)? "EthernetValues" : name + "_EthernetValues");
				newNode.SetAttributeValue("XmlArrayIndex", index);
			
				// The base part is written into the new element before any field, and a failure
				// returns before anything is attached to rootNode.
				bSuccess = base.ToXml(ref newNode, "", 0);
				if(!bSuccess)
					return bSuccess;

				newNode.SetAttributeValue("FQDN", FQDN);
				newNode.SetAttributeValue("IPAddress", IPAddress);
				newNode.SetAttributeValue("MacAddress", MacAddress);
				newNode.SetAttributeValue("LinkStatus", LinkStatus);
				newNode.SetAttributeValue("DNSAddress1", DNSAddress1);
				newNode.SetAttributeValue("DNSAddress2", DNSAddress2);
				newNode.SetAttributeValue("Gateway", Gateway);
				newNode.SetAttributeValue("SubnetMask", SubnetMask);
				// XLinq formats bool attributes as lowercase "true" or "false", which
				// Convert.ToBoolean in FromXml parses back.
				newNode.SetAttributeValue("DHCPEnable", DHCPEnable);
				newNode.SetAttributeValue("CurrentIP", CurrentIP);

				// Attributes that FromXml did not recognise are written back unchanged, so data
				// from other sources survives a read–write cycle.
				foreach(var xatt in _UnknownAttributes)
					newNode.SetAttributeValue(xatt.Name, xatt.Value);

				// If LocationID has been set to null, no LocationID child is written.
				if(LocationID != null)
				{
					bSuccess = LocationID.ToXml(ref newNode, "LocationID");
					if(!bSuccess)
						return bSuccess;
				}
				foreach(var xelem in _UnknownNodes)
					newNode.Add(xelem);
				
				// The element is attached only after every part has been written, so a failed
				// write never leaves a partial node under rootNode.
				rootNode.Add(newNode);
			}
			catch(ArgumentException)
			{
				// Thrown by XLinq, for example for an attribute name that is not valid.
				bSuccess = false;
			}
			return bSuccess;
		}

		/// <summary>
		/// Reads from rootNode itself, which is the element that ToXml created, not its parent.
		/// Known attributes are applied through the setters, the base and LocationID children are
		/// read by their own FromXml, and everything else is kept for the next ToXml. The name
		/// parameter does not affect which element is read. Conversion exceptions, for example a
		/// non-numeric LinkStatus, propagate to the caller.
		/// </summary>
		public override bool FromXml(XElement? rootNode, string name="", bool isCopy = false, bool sendNotifications = true)
		{
			// Runs before the null check, so the mapping is initialised even when nothing is read.
			Constants.InitPropertyTypeMapping();
			
			if(rootNode == null)
				return false;
			
			bool bSuccess = true;
			
			//clear the unknown node store
			_UnknownAttributes.Clear();
			// The stores are emptied first, so after the read they hold only what this element
			// contained.
			_UnknownNodes.Clear();
			
			// With sendNotifications false, the setters still run, but notification is switched
			// off until the end of the read, or until an early return on failure.
			if(!sendNotifications)
				_SendNotification = false;
			
			foreach(var xatt in rootNode.Attributes())
			{
				switch(xatt.Name.LocalName)
				{
					case "FQDN":
					{
						// An empty or whitespace attribute is skipped, so the current value,
						// usually the default, is kept instead of being cleared.
						if(!String.IsNullOrEmpty(xatt.Value) && !String.IsNullOrWhiteSpace(xatt.Value))
							FQDN = Convert.ToString(xatt.Value, new CultureInfo("en-US"));
						break;
					}
					case "IPAddress":
					{
						if(!String.IsNullOrEmpty(xatt.Value) && !String.IsNullOrWhiteSpace(xatt.Value))
							IPAddress = Convert.ToString(xatt.Value, new CultureInfo("en-US"));
						break;
					}
					case "MacAddress":
					{
						if(!String.IsNullOrEmpty(xatt.Value) && !String.IsNullOrWhiteSpace(xatt.Value))
							MacAddress = Convert.ToString(xatt.Value, new CultureInfo("en-US"));
						break;
					}
					case "LinkStatus":
					{
						// A value such as "5" is parsed as 5 and then clamped to 3 by the setter.
						if(!String.IsNullOrEmpty(xatt.Value) && !String.IsNullOrWhiteSpace(xatt.Value))
							LinkStatus = Convert.ToUInt16(xatt.Value, new CultureInfo("en-US"));
						break;
					}
					case "DNSAddress1":
					{
						if(!String.IsNullOrEmpty(xatt.Value) && !String.IsNullOrWhiteSpace(xatt.Value))
							DNSAddress1 = Convert.ToString(xatt.Value, new CultureInfo("en-US"));
						break;
					}
					case "DNSAddress2":
					{
						if(!String.IsNullOrEmpty(xatt.Value) && !String.IsNullOrWhiteSpace(xatt.Value))
							DNSAddress2 = Convert.ToString(xatt.Value, new CultureInfo("en-US"));
						break;
					}
					case "Gateway":
					{
						if(!String.IsNullOrEmpty(xatt.Value) && !String.IsNullOrWhiteSpace(xatt.Value))
							Gateway = Convert.ToString(xatt.Value, new CultureInfo("en-US"));
						break;
					}
					case "SubnetMask":
					{
						if(!String.IsNullOrEmpty(xatt.Value) && !String.IsNullOrWhiteSpace(xatt.Value))
							SubnetMask = Convert.ToString(xatt.Value, new CultureInfo("en-US"));
						break;
					}
					case "DHCPEnable":
					{
						if(!String.IsNullOrEmpty(xatt.Value) && !String.IsNullOrWhiteSpace(xatt.Value))
							DHCPEnable = Convert.ToBoolean(xatt.Value, new CultureInfo("en-US"));
						break;
					}
					case "CurrentIP":
					{
						if(!String.IsNullOrEmpty(xatt.Value) && !String.IsNullOrWhiteSpace(xatt.Value))
							CurrentIP = Convert.ToString(xatt.Value, new CultureInfo("en-US"));
						break;
					}
					case "XmlArrayIndex":
					{
						if (!String.IsNullOrEmpty(xatt.Value) && !String.IsNullOrWhiteSpace(xatt.Value))
							Convert.ToUInt32(xatt.Value, new CultureInfo("en-US"));
						break;
					}
					default:
						// Attributes that are not recognised are kept and written back by ToXml.
						_UnknownAttributes.Add(xatt);
						break;
				}
			}
			
			foreach(XElement xelem in rootNode.Elements())
			{
				switch(xelem.Name.LocalName)
				{
					case "BaseObject":
					case "BaseObject_BaseObject":
					{
						// Both spellings are accepted because ToXml in this class passes an empty
						// name, while other writers may pass a prefix. A failure restores
						// notification and stops the read, leaving the attributes already applied.
						bSuccess = base.FromXml(xelem, "", isCopy, sendNotifications);
						if(!bSuccess)
						{
							if(!sendNotifications)
								_SendNotification = true;
							return bSuccess;
						}
						break;
					}
					case "LocationID":
					case "LocationID_LocationID":
					{
						// When reading a copy, the stored location is ignored so this object keeps
						// its own path.
						if (isCopy)
							break;
						
						bSuccess = LocationID.FromXml(xelem, "", isCopy, sendNotifications);
						if(!bSuccess)
						{
							if(!sendNotifications)
								_SendNotification = true;
							return bSuccess;
						}
						break;
					}
					default:
						// Child elements that are not recognised are kept in document order and
						// written back by ToXml.
						_UnknownNodes.Add(xelem);
						break;
				}
			}
			
			// Notification is turned back on, and a single "CEthernetValues" change is raised in
			// place of the per-property events that were suppressed.
			if(!sendNotifications)
			{
				_SendNotification = true;
				OnPropertyChanged("CEthernetValues");
			}

			return bSuccess;
		}
		
		/// <summary>
		/// After this call, ToXml writes only the known fields and locations, dropping data
		/// preserved from earlier reads here and in LocationID.
		/// </summary>
		public override void ClearExtraNodes()
		{
			_UnknownNodes.Clear();
			_UnknownAttributes.Clear();
			LocationID.ClearExtraNodes();
		}

		/// <summary>
		/// A string is valid when it is not null and its length lies within the Min..Max bounds.
		/// Because Min is 0, an empty string is always accepted. The other string validators apply
		/// the same rule with a maximum of 20.
		/// </summary>
		protected static bool IsValidFQDN(string fqdn)
		{
			bool valid = true;
			if(fqdn==null || fqdn.Length < FQDNMin || fqdn.Length > FQDNMax)
			{
				valid = false;
			}

			return valid;
		}

		protected static bool IsValidIPAddress(string ipaddress)
		{
			bool valid = true;
			if(ipaddress==null || ipaddress.Length < IPAddressMin || ipaddress.Length > IPAddressMax)
			{
				valid = false;
			}

			return valid;
		}

		protected static bool IsValidMacAddress(string macaddress)
		{
			bool valid = true;
			if(macaddress==null || macaddress.Length < MacAddressMin || macaddress.Length > MacAddressMax)
			{
				valid = false;
			}

			return valid;
		}

		protected static bool IsValidLinkStatus(ushort linkstatus)
		{
			bool valid = true;
			// Values outside 0..3 fail. A value in range must also be a multiple of
			// LinkStatusIncrement or equal to Max; with an increment of 1, every value from 0 to 3
			// passes.
			if(linkstatus < LinkStatusMin || linkstatus > LinkStatusMax)
			{
				valid = false;
			}
			else
			if(linkstatus%LinkStatusIncrement!=0 && linkstatus!=LinkStatusMax)
			{
				valid = false;
			}

			return valid;
		}

		protected static bool IsValidDNSAddress1(string dnsaddress1)
		{
			bool valid = true;
			if(dnsaddress1==null || dnsaddress1.Length < DNSAddress1Min || dnsaddress1.Length > DNSAddress1Max)
			{
				valid = false;
			}

			return valid;
		}

		protected static bool IsValidDNSAddress2(string dnsaddress2)
		{
			bool valid = true;
			if(dnsaddress2==null || dnsaddress2.Length < DNSAddress2Min || dnsaddress2.Length > DNSAddress2Max)
			{
				valid = false;
			}

			return valid;
		}

		protected static bool IsValidGateway(string gateway)
		{
			bool valid = true;
			if(gateway==null || gateway.Length < GatewayMin || gateway.Length > GatewayMax)
			{
				valid = false;
			}

			return valid;
		}

		protected static bool IsValidSubnetMask(string subnetmask)
		{
			bool valid = true;
			if(subnetmask==null || subnetmask.Length < SubnetMaskMin || subnetmask.Length > SubnetMaskMax)
			{
				valid = false;
			}

			return valid;
		}

		protected static bool IsValidDHCPEnable(bool dhcpenable)
		{
			bool valid = true;
			// DHCPEnableMin is false and DHCPEnableMax is true, so every bool passes this check.
			if(dhcpenable != DHCPEnableMin && dhcpenable != DHCPEnableMax)
			{
				valid = false;
			}

			return valid;
		}

		protected static bool IsValidCurrentIP(string currentip)
		{
			bool valid = true;
			if(currentip==null || currentip.Length < CurrentIPMin || currentip.Length > CurrentIPMax)
			{
				valid = false;
			}

			return valid;
		}

		public bool LocationIDEquals (CLocationID other)
		{
			return LocationID.Equals(other);
		}
		
		/// <summary>
		/// This object has no children, so a path that continues past it resolves to nothing.
		/// </summary>
		protected override CBaseObject GetObjectFromChild(CLocationID locationid)
		{
			CBaseObject? retobj = null;

			return retobj;
		}

		/// <summary>
		/// Room lookups below this object are handed to its LocationID.
		/// </summary>
		protected override object? GetRoomObjectFromChild(CLocationID roomlocationid)
		{
			object? retobj = null;
			if(retobj == null)
				retobj = LocationID.GetRoomObject(roomlocationid);
			
			return retobj;
		}
	}
}
