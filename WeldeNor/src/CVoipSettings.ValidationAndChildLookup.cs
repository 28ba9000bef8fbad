/*
 * Holds the per-setting range checks for the VoIP settings object and its lookups into child
 * objects. Each numeric validator accepts a value only inside an inclusive minimum and maximum.
 * Each string validator accepts any non-null string up to a fixed length, so a candidate value can
 * be checked before it is stored. The remaining members compare the stack location ID and the
 * certificate array with other values. They also route a location-ID search to the children: the
 * stack location ID is asked first, then each certificate in index order, and the first non-null
 * answer is returned.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Diagnostics.CodeAnalysis;
using WeldeNor;


namespace WeldeNor
{
	public partial class CVoipSettings : CBaseObject, INotifyPropertyChanged
	{
		#region - IsValid -
		/// <summary>
		/// Accepts 5 through 50 inclusive: 4 fails the lower bound, 5 and 50 pass, and 51 fails the
		/// upper bound. The parameter is unsigned, so no negative value can reach the check.
		/// </summary>
		protected static bool IsValidDigitMapShortTimer( uint digitmapshorttimer )
        {
			bool ret = true;
			if (digitmapshorttimer < 5 || digitmapshorttimer > 50)
			{
				ret = false;
			}
			else if (((digitmapshorttimer - 5) % 1) != 0 && digitmapshorttimer != 50) //stepsize 1, last value 50
			{
				ret = false;
			}
			return ret;
		}

		/// <summary>
		/// Accepts 10 through 100 inclusive, twice the short-timer range; for example, 9 and 101
		/// fail while 10, 55 and 100 pass.
		/// </summary>
		protected static bool IsValidDigitMapLongTimer( uint digitmaplongtimer )
        {
			bool ret = true;
			if (digitmaplongtimer < 10 || digitmaplongtimer > 100)
			{
				ret = false;
			}
			else if (((digitmaplongtimer - 10) % 1) != 0 && digitmaplongtimer != 100) //stepsize 1, last value 100
			{
				ret = false;
			}
			return ret;
		}

		/// <summary>
		/// Accepts 100 through 5000 inclusive; 99 fails, 100 and 5000 pass, and 5001 fails.
		/// </summary>
		protected static bool IsValidDigitMapStartTimeout( uint digitmapstarttimeout )
        {
			bool ret = true;
			if (digitmapstarttimeout < 100 || digitmapstarttimeout > 5000)
			{
				ret = false;
			}
			else if (((digitmapstarttimeout - 100) % 1) != 0 && digitmapstarttimeout != 5000) //stepsize 1, last value 5000
			{
				ret = false;
			}
			return ret;
		}

		/// <summary>
		/// Accepts 0 through 4; since the parameter is a byte, the rejected values are 5 to 255.
		/// </summary>
		protected static bool IsValidDebugLevel( byte debuglevel )
        {
			bool ret = true;
			if (debuglevel < 0 || debuglevel > 4)
			{
				ret = false;
			}
			else if ((debuglevel % 1) != 0 && debuglevel != 4)
			{
				ret = false;
			}
			return ret;
		}

		protected static bool IsValidSecondary_Enable( bool secondary_enable )
        {
			bool ret = true;
			if (secondary_enable == true)
			{
				if (secondary_enable == true);
				else ret = false;
			}
			return ret;
		}

		/// <summary>
		/// Rejects null and any string longer than 1000 characters, so a string of length 0 up to
		/// 1000 passes and a 1001-character plan fails.
		/// </summary>
		protected static bool IsValidDialPlan( string dialplan )
        {
			bool ret = true;
			if (dialplan == null || dialplan.Length < 0 || dialplan.Length > 1000 )
			{
				ret = false;
			}
			return ret;
		}

		/// <summary>
		/// The three codec priority validators share the range 0 through 3, so a priority of 4 or
		/// more is rejected for each codec.
		/// </summary>
		protected static bool IsValidCodecULawPriority( byte codeculawpriority )
        {
			bool ret = true;
			if (codeculawpriority < 0 || codeculawpriority > 3)
			{
				ret = false;
			}
			else if ((codeculawpriority % 1) != 0 && codeculawpriority != 3)
			{
				ret = false;
			}
			return ret;
		}

		protected static bool IsValidCodecALawPriority( byte codecalawpriority )
        {
			bool ret = true;
			if (codecalawpriority < 0 || codecalawpriority > 3)
			{
				ret = false;
			}
			else if ((codecalawpriority % 1) != 0 && codecalawpriority != 3)
			{
				ret = false;
			}
			return ret;
		}

		protected static bool IsValidCodec722Priority( byte codec722priority )
        {
			bool ret = true;
			if (codec722priority < 0 || codec722priority > 3)
			{
				ret = false;
			}
			else if ((codec722priority % 1) != 0 && codec722priority != 3)
			{
				ret = false;
			}
			return ret;
		}

		/// <summary>
		/// Accepts 96 through 127 inclusive; 95 and 128 fail and 101 passes. The parameter is a
		/// ushort, so any value up to 65535 reaches the upper-bound check.
		/// </summary>
		protected static bool IsValidDtmfRelayDynamicPayload( ushort dtmfrelaydynamicpayload )
        {
			bool ret = true;
			if (dtmfrelaydynamicpayload < 96 || dtmfrelaydynamicpayload > 127)
			{
				ret = false;
			}
			else if (((dtmfrelaydynamicpayload - 96) % 1) != 0 && dtmfrelaydynamicpayload != 127)
			{
				ret = false;
			}
			return ret;
		}

		/// <summary>
		/// Limits the string to 20 characters; null is rejected and a 21-character value fails.
		/// </summary>
		protected static bool IsValidCurrentVLanIPAddress( string currentvlanipaddress )
        {
			bool ret = true;
			if (currentvlanipaddress == null || currentvlanipaddress.Length < 0 || currentvlanipaddress.Length > 20 )
			{
				ret = false;
			}
			return ret;
		}

		/// <summary>
		/// Accepts 0, 1 or 2; any byte from 3 up is rejected.
		/// </summary>
		protected static bool IsValidEnableSRTCP( byte enablesrtcp )
        {
			bool ret = true;
			if (enablesrtcp < 0 || enablesrtcp > 2)
			{
				ret = false;
			}
			else if ((enablesrtcp % 1) != 0 && enablesrtcp != 2)
			{
				ret = false;
			}
			return ret;
		}

		/// <summary>
		/// The five DNS server validators and the five DNS domain validators below all apply the
		/// same rule, non-null and at most 256 characters, so a 257-character name fails.
		/// </summary>
		protected static bool IsValidDNSServer1( string dnsserver1 )
        {
			bool ret = true;
			if (dnsserver1 == null || dnsserver1.Length < 0 || dnsserver1.Length > 256 )
			{
				ret = false;
			}
			return ret;
		}

		protected static bool IsValidDNSServer2( string dnsserver2 )
        {
			bool ret = true;
			if (dnsserver2 == null || dnsserver2.Length < 0 || dnsserver2.Length > 256 )
			{
				ret = false;
			}
			return ret;
		}

		protected static bool IsValidDNSServer3( string dnsserver3 )
        {
			bool ret = true;
			if (dnsserver3 == null || dnsserver3.Length < 0 || dnsserver3.Length > 256 )
			{
				ret = false;
			}
			return ret;
		}

		protected static bool IsValidDNSServer4( string dnsserver4 )
        {
			bool ret = true;
			if (dnsserver4 == null || dnsserver4.Length < 0 || dnsserver4.Length > 256 )
			{
				ret = false;
			}
			return ret;
		}

		protected static bool IsValidDNSServer5( string dnsserver5 )
        {
			bool ret = true;
			if (dnsserver5 == null || dnsserver5.Length < 0 || dnsserver5.Length > 256 )
			{
				ret = false;
			}
			return ret;
		}

		protected static bool IsValidDNSDomain1( string dnsdomain1 )
        {
			bool ret = true;
			if (dnsdomain1 == null || dnsdomain1.Length < 0 || dnsdomain1.Length > 256 )
			{
				ret = false;
			}
			return ret;
		}

		protected static bool IsValidDNSDomain2( string dnsdomain2 )
        {
			bool ret = true;
			if (dnsdomain2 == null || dnsdomain2.Length < 0 || dnsdomain2.Length > 256 )
			{
				ret = false;
			}
			return ret;
		}

		protected static bool IsValidDNSDomain3( string dnsdomain3 )
        {
			bool ret = true;
			if (dnsdomain3 == null || dnsdomain3.Length < 0 || dnsdomain3.Length > 256 )
			{
				ret = false;
			}
			return ret;
		}

		protected static bool IsValidDNSDomain4( string dnsdomain4 )
        {
			bool ret = true;
			if (dnsdomain4 == null || dnsdomain4.Length < 0 || dnsdomain4.Length > 256 )
			{
				ret = false;
			}
			return ret;
		}

		protected static bool IsValidDNSDomain5( string dnsdomain5 )
        {
			bool ret = true;
			if (dnsdomain5 == null || dnsdomain5.Length < 0 || dnsdomain5.Length > 256 )
			{
				ret = false;
			}
			return ret;
		}

		/// <summary>
		/// The secondary stack TCP, UDP and TLS ports, the registrar port and the outbound proxy
		/// port all accept 1025 through 65535. For example, 1024 fails the lower bound, and because
		/// the parameter is a uint, 65536 fails the upper one.
		/// </summary>
		protected static bool IsValidSecondaryStackTcpPort( uint secondarystacktcpport )
        {
			bool ret = true;
			if (secondarystacktcpport < 1025 || secondarystacktcpport > 65535 )
			{
				ret = false;
			}
			else if (((secondarystacktcpport - 1025) % 1) != 0 && secondarystacktcpport != 65535) //stepsize 1, last value 65535
			{
				ret = false;
			}
			return ret;
		}

		protected static bool IsValidSecondaryStackUdpPort( uint secondarystackudpport )
        {
			bool ret = true;
			if (secondarystackudpport < 1025 || secondarystackudpport > 65535)
			{
				ret = false;
			}
			else if (((secondarystackudpport - 1025) % 1) != 0 && secondarystackudpport != 65535) //stepsize 1, last value 65535
			{
				ret = false;
			}
			return ret;
		}

		/// <summary>
		/// The secondary user domain, registrar address and outbound proxy address share a
		/// 50-character limit, tighter than the 256 used for DNS entries.
		/// </summary>
		protected static bool IsValidSecondaryUserDomain( string secondaryuserdomain )
        {
			bool ret = true;
			if (secondaryuserdomain == null || secondaryuserdomain.Length < 0 || secondaryuserdomain.Length > 50 )
			{
				ret = false;
			}
			return ret;
		}

		protected static bool IsValidSecondaryRegistarAddress( string secondaryregistaraddress )
        {
			bool ret = true;
			if (secondaryregistaraddress == null || secondaryregistaraddress.Length < 0 || secondaryregistaraddress.Length > 50 )
			{
				ret = false;
			}
			return ret;
		}

		protected static bool IsValidSecondaryRegistarPort( uint secondaryregistarport )
        {
			bool ret = true;
			if (secondaryregistarport < 1025 || secondaryregistarport > 65535 )
			{
				ret = false;
			}
			else if (((secondaryregistarport - 1025) % 1) != 0 && secondaryregistarport != 65535) //stepsize 1, last value 65535
			{
				ret = false;
			}
			return ret;
		}

		protected static bool IsValidSecondaryOutboundProxyAddress( string secondaryoutboundproxyaddress )
        {
			bool ret = true;
			if (secondaryoutboundproxyaddress == null || secondaryoutboundproxyaddress.Length < 0 || secondaryoutboundproxyaddress.Length > 50)
			{
				ret = false;
			}
			return ret;
		}

		protected static bool IsValidSecondaryOutboundProxyPort( uint secondaryoutboundproxyport )
        {
			bool ret = true;
			if (secondaryoutboundproxyport < 1025 || secondaryoutboundproxyport > 65535 )
			{
				ret = false;
			}
			else if (((secondaryoutboundproxyport - 1025) % 1) != 0 && secondaryoutboundproxyport != 65535) //stepsize 1, last value 65535
			{
				ret = false;
			}
			return ret;
		}

		/// <summary>
		/// Accepts 0 through 3; 4 and above are rejected.
		/// </summary>
		protected static bool IsValidSecondaryTransportType( byte secondarytransporttype )
        {
			bool ret = true;
			if (secondarytransporttype < 0 || secondarytransporttype > 3)
			{
				ret = false;
			}
			else if ((secondarytransporttype % 1) != 0 && secondarytransporttype != 3)
			{
				ret = false;
			}
			return ret;
		}

		protected static bool IsValidSecondaryObpEnable( bool secondaryobpenable )
        {
			bool ret = true;
			if (secondaryobpenable == true)
			{
				if (secondaryobpenable == true);
				else ret = false;
			}
			return ret;
		}

		protected static bool IsValidSecondaryStackTlsPort( uint secondarystacktlsport )
        {
			bool ret = true;
			if (secondarystacktlsport < 1025 || secondarystacktlsport > 65535 )
			{
				ret = false;
			}
			else if (((secondarystacktlsport - 1025) % 1) != 0 && secondarystacktlsport != 65535) //stepsize 1, last value 65535
			{
				ret = false;
			}
			return ret;
		}

		/// <summary>
		/// Accepts any byte from 0 through 67 inclusive; 68 and above fail.
		/// </summary>
		protected static bool IsValidAutoConfigOption( byte autoconfigoption )
        {
			bool ret = true;
			if (autoconfigoption < 0 || autoconfigoption > 67)
			{
				ret = false;
			}
			else if ((autoconfigoption % 1) != 0 && autoconfigoption != 67)
			{
				ret = false;
			}
			return ret;
		}

		protected static bool IsValidVoipAutoConfigEnable( bool voipautoconfigenable )
        {
			bool ret = true;
			if (voipautoconfigenable == true)
			{
				if (voipautoconfigenable == true) ;
				else ret = false;
			}
			return ret;
		}

		protected static bool IsValidVoipAutoConfigOnBoot( bool voipautoconfigonboot )
        {
			bool ret = true;
			if (voipautoconfigonboot == true)
			{
				if (voipautoconfigonboot == true);
				else ret = false;
			}
			return ret;
		}

		/// <summary>
		/// The autoconfig password and user name each allow up to 256 characters and reject null.
		/// </summary>
		protected static bool IsValidVoipAutoConfigPassword( string voipautoconfigpassword )
        {
			bool ret = true;
			if (voipautoconfigpassword == null || voipautoconfigpassword.Length < 0 || voipautoconfigpassword.Length > 256 )
			{
				ret = false;
			}
			return ret;
		}

		protected static bool IsValidVoipAutoConfigUserName( string voipautoconfigusername )
        {
			bool ret = true;
			if (voipautoconfigusername == null || voipautoconfigusername.Length < 0 || voipautoconfigusername.Length > 256 )
			{
				ret = false;
			}
			return ret;
		}

		/// <summary>
		/// The autoconfig URL has a tighter limit of 80 characters, so an 81-character URL fails.
		/// </summary>
		protected static bool IsValidVoipAutoConfigUrl( string voipautoconfigurl )
        {
			bool ret = true;
			if (voipautoconfigurl == null || voipautoconfigurl.Length < 0 || voipautoconfigurl.Length > 80 )
			{
				ret = false;
			}
			return ret;
		}

		protected static bool IsValidEnableTls( bool enabletls )
        {
			bool ret = true;
			if (enabletls == true)
			{
				if (enabletls == true);
				else ret = false;
			}
			return ret;
		}
		#endregion

		#region - Further InitializeValuesAsNeeded -

		/// <summary>
		/// Delegates to the Equals of the stored stack location ID, so the result follows whatever
		/// equality that type defines.
		/// </summary>
		public bool StackLocationIDEquals(CLocationID other)
		{
			return StackLocationID.Equals(other);
		}

		/// <summary>
		/// Compares the certificate array with another one element by element, in index order,
		/// using each stored certificate's Equals.
		/// </summary>
		public bool CertificatesEquals(CCertificate[] other)
		{
			bool ret = true;
			// A null argument or a different length returns false at once; two empty arrays skip
			// the loop and compare equal.
			if (other == null || Certificates.Length != other.Length)
				return false;
			// Stops at the first element that does not match, leaving ret false; if every element
			// matches, ret stays true. For example, with three certificates where the second
			// differs, the third is never compared.
			for (int i = 0; i < other.Length; ++i)
			{
				ret = Certificates[i].Equals(other[i]);
				if (ret == false)
					break;
			}
			return ret;
		}

		/// <summary>
		/// Resolves a location ID to an object among the children, giving the stack location ID
		/// priority over the certificates.
		/// </summary>
		protected override CBaseObject GetObjectFromChild(CLocationID locationid)
		{
			CBaseObject ret = null;

			if (ret == null)
				ret = this.StackLocationID.GetObject(locationid);
			if (ret == null)
			{
				// Reached only when the stack location ID found nothing. The loop breaks on the
				// first certificate that returns a non-null object, so if certificates 0 and 2
				// both match, the result from certificate 0 is returned; if none match, null is
				// returned.
				for (int i = 0; i < _Certificates.Length; ++i)
				{
					ret = this.Certificates[i].GetObject(locationid);
					if (ret != null)
						break;
				}
			}

			return ret;
		}

		/// <summary>
		/// Uses the same search order as GetObjectFromChild, but for room objects: the stack
		/// location ID first, then the certificates in index order, with the first non-null result
		/// winning.
		/// </summary>
		protected override object GetRoomObjectFromChild(CLocationID roomlocationid)
		{
			object ret = null;

			if (ret == null)
				ret = this.StackLocationID.GetRoomObject(roomlocationid);
			if (ret == null)
			{
				// Returns null when neither the stack location ID nor any certificate resolves the
				// room location ID.
				for (int i = 0; i < _Certificates.Length; ++i)
				{
					ret = this.Certificates[i].GetRoomObject(roomlocationid);
					if (ret != null)
						break;
				}
			}

			return ret;
		}

		public void ExtInitializer()
		{
		}

		#endregion
	}
}
