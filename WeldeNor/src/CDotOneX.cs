/*
 * Holds one 802.1X authentication setting set (enable flag, user credentials, EAP and PEAP
 * choices, identities, private key password) with three fixed certificate children and a stack
 * location, and hooks it into a generic object tree. Each scalar write goes through the public
 * setters, whether it comes from code, a numeric property id, a property name, defaults, copying
 * or XML. Those setters clamp numeric values to the static Min/Max, drop values their IsValid*
 * check rejects, and raise PropertyChanged. Location lookups search StackLocationID and/or the
 * certificates in slot order, and the first hit wins. ToXml and FromXml round-trip the object,
 * using XmlArrayIndex to put each certificate back into its slot and keeping unrecognised
 * attributes and elements so they are written back out.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;

namespace WeldeNor
{
	/// <summary>
	/// Notifications go through the inherited OnPropertyChanged. The DataType override supplies the
	/// Type of the node this object appends to room location paths.
	/// </summary>
	public class CDotOneX : CBaseObject, INotifyPropertyChanged
	{
		/// <summary>
		/// Once set through the property this flag is always 0, 1 or 2, because the setter clamps
		/// to EnableMin..EnableMax.
		/// </summary>
		private byte _Enable;
		private string _Password;
		private string _UserName;
		private byte _DotOneXAuthType;
		private byte _PEAPVersion;
		private byte _InnerAuthentication;
		private string _AnonymousIdentity;
		private string _Identity;
		private string _PrivateKeyPassword;
		/// <summary>
		/// SetValues and SetDefaultValues update this instance in place. RemoveObjectAndChildren
		/// and SetObjectProperty replace it with another instance.
		/// </summary>
		private CLocationID _StackLocationID = new CLocationID();
		/// <summary>
		/// Fixed three-slot array. SetDefaultValues, SetValues, Equals, ToXml and ClearExtraNodes
		/// address slots 0, 1 and 2 by literal index, so the slot count cannot change without
		/// editing each of them.
		/// </summary>
		private CCertificate[] _Certificate = new CCertificate[3];

		public CDotOneX()
		{
			Password = string.Empty;
			UserName = string.Empty;
			AnonymousIdentity = string.Empty;
			Identity = string.Empty;
			PrivateKeyPassword = string.Empty;
			// The three certificate instances exist before SetDefaultValues runs, so the copy
			// constructor and FromXml always find an object in every slot.
			Certificate[0] = new CCertificate();
			Certificate[1] = new CCertificate();
			Certificate[2] = new CCertificate();
			// Defaults are applied through the setters, and each certificate's ObjectIndex is
			// stamped with its slot number.
			SetDefaultValues();
		}

		public CDotOneX(CDotOneX dotonex)
			: this()
		{
			// this() has already created three fresh certificates and a fresh StackLocationID, so
			// SetValues copies the source's children into separate instances rather than sharing
			// them.
			SetValues(dotonex);
		}

		public CDotOneX(ref XElement rootNode, string name = "")
			: this()
		{
			ToXml(ref rootNode, name);
		}

		public override Constants.EDataType DataType
		{
			// Also used as the Type of the node that SetRoomLocationNodes appends for this object.
			get { return Constants.EDataType.DotOneX; }
		}

        #region Public Properties

        [MacroEnabled(EMacroControlType.Combo)]
        [DisplayName("Enable")]
        [DisplayType(typeof(EBoolean))]
		public virtual byte Enable
		{
			get { return _Enable; }
			set
			{
				// An unchanged raw value returns early with no notification. The comparison uses
				// the unclamped input, so writing 7 while 2 is stored still runs the clamp, stores
				// 2 and notifies.
				if (value == _Enable)
					return;

				byte valueToUse = value;

				// Out-of-range input is clamped rather than rejected: Enable = 9 stores EnableMax
				// (2). Because EnableMin is 0, the lower clamp can never change a byte.
				if (valueToUse > EnableMax)
					valueToUse = EnableMax;
				if (valueToUse < EnableMin)
					valueToUse = EnableMin;

				// After clamping this check always passes, because the range is already enforced
				// and an increment of 1 divides every value.
				if (IsValidEnable(valueToUse))
				{
					_Enable = valueToUse;
				}

				// Raised whenever the early return was not taken, even if the validator refused
				// the value. Listeners should reread the property rather than assume the assigned
				// value was kept.
				OnPropertyChanged("Enable");
			}
		}

		public virtual string Password
		{
			get { return _Password; }
			set
			{
				if (value == _Password)
					return;

				string valueToUse = value;

				// Null, or a string longer than PasswordMax (256) characters, is rejected and the
				// old password stays. A 300-character input leaves the field unchanged but still
				// raises the notification.
				if (IsValidPassword(valueToUse))
				{
					_Password = valueToUse;
				}

				OnPropertyChanged("Password");
			}
		}

		public virtual string UserName
		{
			get { return _UserName; }
			set
			{
				if (value == _UserName)
					return;

				string valueToUse = value;

				// The limit is UserNameMax, 32 characters. A 33-character name is dropped and the
				// previous name is kept.
				if (IsValidUserName(valueToUse))
				{
					_UserName = valueToUse;
				}

				OnPropertyChanged("UserName");
			}
		}

		public virtual byte DotOneXAuthType
		{
			get { return _DotOneXAuthType; }
			set
			{
				if (value == _DotOneXAuthType)
					return;

				byte valueToUse = value;

				// DotOneXAuthTypeMax is 255, the byte maximum, so neither clamp can alter a byte
				// and any value 0..255 is stored.
				if (valueToUse > DotOneXAuthTypeMax)
					valueToUse = DotOneXAuthTypeMax;
				if (valueToUse < DotOneXAuthTypeMin)
					valueToUse = DotOneXAuthTypeMin;

				if (IsValidDotOneXAuthType(valueToUse))
				{
					_DotOneXAuthType = valueToUse;
				}

				OnPropertyChanged("DotOneXAuthType");
			}
		}

		public virtual byte PEAPVersion
		{
			get { return _PEAPVersion; }
			set
			{
				if (value == _PEAPVersion)
					return;

				byte valueToUse = value;

				// Values above 1 collapse to PEAPVersionMax: PEAPVersion = 4 stores 1.
				if (valueToUse > PEAPVersionMax)
					valueToUse = PEAPVersionMax;
				if (valueToUse < PEAPVersionMin)
					valueToUse = PEAPVersionMin;

				if (IsValidPEAPVersion(valueToUse))
				{
					_PEAPVersion = valueToUse;
				}

				OnPropertyChanged("PEAPVersion");
			}
		}

		public virtual byte InnerAuthentication
		{
			get { return _InnerAuthentication; }
			set
			{
				if (value == _InnerAuthentication)
					return;

				byte valueToUse = value;

				// Clamps to 0..5, so assigning 8 stores 5.
				if (valueToUse > InnerAuthenticationMax)
					valueToUse = InnerAuthenticationMax;
				if (valueToUse < InnerAuthenticationMin)
					valueToUse = InnerAuthenticationMin;

				if (IsValidInnerAuthentication(valueToUse))
				{
					_InnerAuthentication = valueToUse;
				}

				OnPropertyChanged("InnerAuthentication");
			}
		}

		public virtual string AnonymousIdentity
		{
			get { return _AnonymousIdentity; }
			set
			{
				if (value == _AnonymousIdentity)
					return;

				string valueToUse = value;

				// Accepts lengths 0..255. IsValidAnonymousIdentity rejects null, and the previous
				// value is kept.
				if (IsValidAnonymousIdentity(valueToUse))
				{
					_AnonymousIdentity = valueToUse;
				}

				OnPropertyChanged("AnonymousIdentity");
			}
		}

		public virtual string Identity
		{
			get { return _Identity; }
			set
			{
				if (value == _Identity)
					return;

				string valueToUse = value;

				// Same 0..255 character limit and null rejection as AnonymousIdentity.
				if (IsValidIdentity(valueToUse))
				{
					_Identity = valueToUse;
				}

				OnPropertyChanged("Identity");
			}
		}

		public virtual string PrivateKeyPassword
		{
			get { return _PrivateKeyPassword; }
			set
			{
				if (value == _PrivateKeyPassword)
					return;

				string valueToUse = value;

				// The limit is 256 characters, matching Password.
				if (IsValidPrivateKeyPassword(valueToUse))
				{
					_PrivateKeyPassword = valueToUse;
				}

				OnPropertyChanged("PrivateKeyPassword");
			}
		}

		public CLocationID StackLocationID
		{
			get { return _StackLocationID; }
			set
			{
				// Unlike the scalar setters there is no equality check, so every assignment
				// notifies, and the given instance is held by reference.
				_StackLocationID = value;

				OnPropertyChanged("StackLocationID");
			}
		}

		public CCertificate[] Certificate
		{
			get { return _Certificate; }
			set
			{
				// A null array is ignored with no notification. Otherwise the replacement array
				// keeps the old length (3). CopyTo throws ArgumentException if value is longer,
				// and a shorter value leaves the trailing slots null. The elements are the
				// caller's instances, not copies.
				if (value == null)
					return;

				// Create an array of the current length
				_Certificate = new CCertificate[_Certificate.Length];

				// Copy elements from the input array to the array property
				value.CopyTo(_Certificate, 0);

				OnPropertyChanged("Certificate");
			}
		}
        #endregion
        #region Default Properties

		// Enable

		public static byte EnableMax
		{
			// Upper bound for the Enable setter clamp and for IsValidEnable.
			get { return 2; }
		}

		public static byte EnableMin
		{
			get { return 0; }
		}

		public static byte EnableDefault
		{
			// Applied by SetDefaultValues.
			get { return 0; }
		}

		public static byte EnableIncrement
		{
			get { return 1; }
		}

		public static byte EnablePrecision
		{
			get { return 1; }
		}

		public static bool EnableReadOnly
		{
			get { return false; }
		}

		public static uint EnableArrayCount
		{
			get { return 0; }
		}

		public static string EnableDescription
		{
			get { return "Enable will state whether or not to Enable the item."; }
		}

		public static uint EnablePropertyID
		{
			// The six switches in GetValue, GetRoomValue, GetStackValue, SetValue, SetRoomValue
			// and SetStackValue use the literal 178 rather than this property, so a change here
			// must be mirrored in each case label. The same holds for every other PropertyID in
			// this class.
			get { return 178; }
		}
		// Password

		public static uint PasswordMax
		{
			// Maximum length in characters accepted by IsValidPassword. PasswordMin of 0 admits
			// the empty string, which is also PasswordDefault.
			get { return 256; }
		}

		public static uint PasswordMin
		{
			get { return 0; }
		}

		public static string PasswordDefault
		{
			get { return ""; }
		}

		public static uint PasswordIncrement
		{
			get { return 1; }
		}

		public static byte PasswordPrecision
		{
			get { return 1; }
		}

		public static bool PasswordReadOnly
		{
			get { return false; }
		}

		public static uint PasswordArrayCount
		{
			get { return 0; }
		}

		public static string PasswordDescription
		{
			get { return "Password will contain the authentication string used to establish a connection to a system."; }
		}

		public static uint PasswordPropertyID
		{
			get { return 302; }
		}
		// UserName

		public static uint UserNameMax
		{
			// UserName length limit checked by IsValidUserName: 32 characters, far shorter than
			// the 256 allowed for Password.
			get { return 32; }
		}

		public static uint UserNameMin
		{
			get { return 0; }
		}

		public static string UserNameDefault
		{
			get { return ""; }
		}

		public static uint UserNameIncrement
		{
			get { return 1; }
		}

		public static byte UserNamePrecision
		{
			get { return 1; }
		}

		public static bool UserNameReadOnly
		{
			get { return false; }
		}

		public static uint UserNameArrayCount
		{
			get { return 0; }
		}

		public static string UserNameDescription
		{
			get { return "UserName will set the SNMP user name."; }
		}

		public static uint UserNamePropertyID
		{
			get { return 353; }
		}
		// DotOneXAuthType

		public static byte DotOneXAuthTypeMax
		{
			// Equals the byte maximum, so the setter clamp leaves every byte unchanged and
			// IsValidDotOneXAuthType accepts all 256 values.
			get { return 255; }
		}

		public static byte DotOneXAuthTypeMin
		{
			get { return 0; }
		}

		public static byte DotOneXAuthTypeDefault
		{
			get { return 0; }
		}

		public static byte DotOneXAuthTypeIncrement
		{
			get { return 1; }
		}

		public static byte DotOneXAuthTypePrecision
		{
			get { return 1; }
		}

		public static bool DotOneXAuthTypeReadOnly
		{
			get { return false; }
		}

		public static uint DotOneXAuthTypeArrayCount
		{
			get { return 0; }
		}

		public static string DotOneXAuthTypeDescription
		{
			get { return "DotOneXAuthType is the authorization type used for 802.1X authentication. 0=EAP-MD5, 1=EAP-OTP, 2=EAP-TLS, 3=EAP-TTLS, 4=PEAP"; }
		}

		public static uint DotOneXAuthTypePropertyID
		{
			get { return 526; }
		}
		// PEAPVersion

		public static byte PEAPVersionMax
		{
			// Caps PEAPVersion at 1 for both the setter clamp and IsValidPEAPVersion, so only 0
			// and 1 are ever stored.
			get { return 1; }
		}

		public static byte PEAPVersionMin
		{
			get { return 0; }
		}

		public static byte PEAPVersionDefault
		{
			get { return 0; }
		}

		public static byte PEAPVersionIncrement
		{
			get { return 1; }
		}

		public static byte PEAPVersionPrecision
		{
			get { return 1; }
		}

		public static bool PEAPVersionReadOnly
		{
			get { return false; }
		}

		public static uint PEAPVersionArrayCount
		{
			get { return 0; }
		}

		public static string PEAPVersionDescription
		{
			get { return "PEAPVersion is the PEAP version that is wanted. 0=V0, 1=V1"; }
		}

		public static uint PEAPVersionPropertyID
		{
			get { return 532; }
		}
		// InnerAuthentication

		public static byte InnerAuthenticationMax
		{
			// Upper bound for both the InnerAuthentication clamp and its validator.
			get { return 5; }
		}

		public static byte InnerAuthenticationMin
		{
			get { return 0; }
		}

		public static byte InnerAuthenticationDefault
		{
			get { return 0; }
		}

		public static byte InnerAuthenticationIncrement
		{
			get { return 1; }
		}

		public static byte InnerAuthenticationPrecision
		{
			get { return 1; }
		}

		public static bool InnerAuthenticationReadOnly
		{
			get { return false; }
		}

		public static uint InnerAuthenticationArrayCount
		{
			get { return 0; }
		}

		public static string InnerAuthenticationDescription
		{
			get { return "InnerAuthentication is the type of authentication to use when 802.1x is set to PEAP or TTLS. 0=PAP, 1=MSCHAP, 2=MSCHAPv2, 3=CHAP, 4=MD5, 5=GTC"; }
		}

		public static uint InnerAuthenticationPropertyID
		{
			get { return 533; }
		}
		// AnonymousIdentity

		public static uint AnonymousIdentityMax
		{
			get { return 255; }
		}

		public static uint AnonymousIdentityMin
		{
			get { return 0; }
		}

		public static string AnonymousIdentityDefault
		{
			get { return "0"; }
		}

		public static uint AnonymousIdentityIncrement
		{
			get { return 1; }
		}

		public static byte AnonymousIdentityPrecision
		{
			get { return 1; }
		}

		public static bool AnonymousIdentityReadOnly
		{
			get { return false; }
		}

		public static uint AnonymousIdentityArrayCount
		{
			get { return 0; }
		}

		public static string AnonymousIdentityDescription
		{
			get { return "AnonymousIdentity will hold the string used to state the idendity is anonymous."; }
		}

		public static uint AnonymousIdentityPropertyID
		{
			get { return 534; }
		}
		// Identity

		public static uint IdentityMax
		{
			get { return 255; }
		}

		public static uint IdentityMin
		{
			get { return 0; }
		}

		public static string IdentityDefault
		{
			get { return "0"; }
		}

		public static uint IdentityIncrement
		{
			get { return 1; }
		}

		public static byte IdentityPrecision
		{
			get { return 1; }
		}

		public static bool IdentityReadOnly
		{
			get { return false; }
		}

		public static uint IdentityArrayCount
		{
			get { return 0; }
		}

		public static string IdentityDescription
		{
			get { return "Identity is the string used to identify credentials on an 802.1x network."; }
		}

		public static uint IdentityPropertyID
		{
			get { return 535; }
		}
		// PrivateKeyPassword

		public static uint PrivateKeyPasswordMax
		{
			// Length limit used by IsValidPrivateKeyPassword, the same as PasswordMax.
			get { return 256; }
		}

		public static uint PrivateKeyPasswordMin
		{
			get { return 0; }
		}

		public static string PrivateKeyPasswordDefault
		{
			get { return "1"; }
		}

		public static uint PrivateKeyPasswordIncrement
		{
			get { return 1; }
		}

		public static byte PrivateKeyPasswordPrecision
		{
			get { return 1; }
		}

		public static bool PrivateKeyPasswordReadOnly
		{
			get { return false; }
		}

		public static uint PrivateKeyPasswordArrayCount
		{
			get { return 0; }
		}

		public static string PrivateKeyPasswordDescription
		{
			get { return "PrivateKeyPasswordis the password for the private key."; }
		}

		public static uint PrivateKeyPasswordPropertyID
		{
			// 66370 likewise appears as a literal case label in all six property-id switches.
			get { return 66370; }
		}
#endregion
#region Public Methods
        // SetDefaultValues sets the current item to the default values
		public override void SetDefaultValues()
		{
			// Base defaults are applied first, then each property through its setter, so clamping,
			// validation and change notifications also apply to defaults.
			base.SetDefaultValues();
			Enable = EnableDefault;
			Password = PasswordDefault;
			UserName = UserNameDefault;
			DotOneXAuthType = DotOneXAuthTypeDefault;
			PEAPVersion = PEAPVersionDefault;
			InnerAuthentication = InnerAuthenticationDefault;
			AnonymousIdentity = "";
			Identity = "";
			PrivateKeyPassword = "";
			// Resets the existing StackLocationID in place rather than replacing it, so outside
			// references to it stay valid.
			StackLocationID.SetDefaultValues();

			// Call SetDefaultValues on each element of the array
			if (_Certificate[0] == null)
				_Certificate[0] = new CCertificate();
			// A null slot, which can appear after the Certificate setter stores a shorter array,
			// is refilled with a new certificate before its defaults are applied.
			_Certificate[0].SetDefaultValues();
			_Certificate[0].ObjectIndex = 0;

			if (_Certificate[1] == null)
				_Certificate[1] = new CCertificate();
			_Certificate[1].SetDefaultValues();
			_Certificate[1].ObjectIndex = 1;

			if (_Certificate[2] == null)
				_Certificate[2] = new CCertificate();
			_Certificate[2].SetDefaultValues();
			_Certificate[2].ObjectIndex = 2;
		}

		public override void SetValues(CBaseObject obj)
		{
			// Null or non-CDotOneX input is ignored silently, leaving every value unchanged.
			if (obj == null || obj as CDotOneX == null)
				return;
			CDotOneX valuesToUse = (CDotOneX)obj;
			// Base values come first, then each scalar goes through its setter, so the source's
			// values are clamped and validated again here.
			base.SetValues(valuesToUse);
			Enable = valuesToUse.Enable;
			Password = valuesToUse.Password;
			UserName = valuesToUse.UserName;
			DotOneXAuthType = valuesToUse.DotOneXAuthType;
			PEAPVersion = valuesToUse.PEAPVersion;
			InnerAuthentication = valuesToUse.InnerAuthentication;
			AnonymousIdentity = valuesToUse.AnonymousIdentity;
			Identity = valuesToUse.Identity;
			PrivateKeyPassword = valuesToUse.PrivateKeyPassword;
			// StackLocationID and the certificates are updated through their own SetValues, so
			// this object keeps its own instances rather than taking the source's.
			StackLocationID.SetValues(valuesToUse.StackLocationID);
            Certificate[0].SetValues(valuesToUse.Certificate[0]);
            Certificate[1].SetValues(valuesToUse.Certificate[1]);
            Certificate[2].SetValues(valuesToUse.Certificate[2]);
        }

        public override bool Equals(object other)
		{
			// Compares base state, every scalar property (strings with ordinal ==),
			// StackLocationID, and the three certificates by position, so the same certificate in
			// a different slot makes the objects unequal.
			if (other == null || !(other is CDotOneX))
			{
				return false;
			}
			CDotOneX objToComp = other as CDotOneX;
			return base.Equals(other)
			  && Enable == objToComp.Enable
			  && Password == objToComp.Password
			  && UserName == objToComp.UserName
			  && DotOneXAuthType == objToComp.DotOneXAuthType
			  && PEAPVersion == objToComp.PEAPVersion
			  && InnerAuthentication == objToComp.InnerAuthentication
			  && AnonymousIdentity == objToComp.AnonymousIdentity
			  && Identity == objToComp.Identity
			  && PrivateKeyPassword == objToComp.PrivateKeyPassword
			  && StackLocationID.Equals(objToComp.StackLocationID)
			  && Certificate[0].Equals(objToComp.Certificate[0])
			  && Certificate[1].Equals(objToComp.Certificate[1])
			  && Certificate[2].Equals(objToComp.Certificate[2])
			  ;
		}

		public override int GetHashCode()
		{
			// Only base state feeds the hash. Any two objects equal under Equals also satisfy
			// base.Equals, so they hash alike as long as the base hash follows base equality.
			return base.GetHashCode();
		}

		public override bool IsValid()
		{
			return base.IsValid()
				|| IsValidEnable(Enable)
				|| IsValidPassword(Password)
				|| IsValidUserName(UserName)
				|| IsValidDotOneXAuthType(DotOneXAuthType)
				|| IsValidPEAPVersion(PEAPVersion)
				|| IsValidInnerAuthentication(InnerAuthentication)
				|| IsValidAnonymousIdentity(AnonymousIdentity)
				|| IsValidIdentity(Identity)
				|| IsValidPrivateKeyPassword(PrivateKeyPassword)
				;
		}
#endregion
#region GetObject
        // GetObject gets the current instance of the item linked to the locationid
		public override CBaseObject GetObject(CLocationID locationid)
		{
			// Searches only the children through GetObjectFromChild: StackLocationID first, then
			// the certificates in slot order.
			return GetObjectFromChild(locationid);
		}
#endregion
#region SetObject
        // SetObject sets the current instance of the item linked to the locationid
		public override bool SetObject(CLocationID locationid, CBaseObject obj)
		{
			bool bRetVal = false;
			if (locationid == null)
				return false;

			// The target must already exist. A location that resolves to nothing returns false,
			// and no object is added.
			CBaseObject currentObj = GetObject(locationid);
			// Check to see if there is already a valid current object
			if (currentObj != null)
			{
				// Values are copied into the found object; obj itself is not inserted into the
				// tree.
				currentObj.SetValues(obj);
				bRetVal = true;
			}
			return bRetVal;
		}
#endregion
#region SetRoomObject
        // SetRoomObject sets the current instance of the item linked to the locationid
		public override bool SetRoomObject(CLocationID roomlocationid, CBaseObject obj)
		{
			bool bRetVal = false;
			if (roomlocationid == null)
				return false;
			return bRetVal;
		}
#endregion
#region GetValue
        // GetValue gets the propertyid property value of the passed in locationid
		public override dynamic GetValue(CLocationID locationid, uint propertyid)
		{
			dynamic objValue = null;

			// Resolved through GetObject, which searches StackLocationID and then the
			// certificates.
			dynamic currentObj = GetObject(locationid);
			// Check to see if there is already a valid current object
			if (currentObj != null)
			{
				if (currentObj is CDotOneX)
				{
					// Case labels mirror the *PropertyID statics. An id not listed leaves objValue
					// null, with no fallback to the base class, unlike SetValue.
					switch (propertyid)
					{
						case 178:
						  objValue = Enable;
						  break;
						case 302:
						  objValue = Password;
						  break;
						case 353:
						  objValue = UserName;
						  break;
						case 526:
						  objValue = DotOneXAuthType;
						  break;
						case 532:
						  objValue = PEAPVersion;
						  break;
						case 533:
						  objValue = InnerAuthentication;
						  break;
						case 534:
						  objValue = AnonymousIdentity;
						  break;
						case 535:
						  objValue = Identity;
						  break;
						case 66370:
						  objValue = PrivateKeyPassword;
						  break;
						default:
						  break;
					}
				}
				else
				{
					// Any other found type resolves the id itself; dynamic dispatch chooses its
					// runtime override of GetValue.
					objValue = currentObj.GetValue(locationid, propertyid);
				}
			}
			return objValue;
		}
#endregion
#region GetRoomValue
        // GetRoomValue gets the propertyid property value of the passed in roomlocationid
		public override dynamic GetRoomValue(CLocationID roomlocationid, uint propertyid)
		{
			dynamic objValue = null;

			// Room lookups go through GetRoomObject, which searches only the certificate slots.
			dynamic currentObj = GetRoomObject(roomlocationid);
			// Check to see if there is already a valid current object
			if (currentObj != null)
			{
				if (currentObj is CDotOneX)
				{
					switch (propertyid)
					{
						case 178:
						  objValue = Enable;
						  break;
						case 302:
						  objValue = Password;
						  break;
						case 353:
						  objValue = UserName;
						  break;
						case 526:
						  objValue = DotOneXAuthType;
						  break;
						case 532:
						  objValue = PEAPVersion;
						  break;
						case 533:
						  objValue = InnerAuthentication;
						  break;
						case 534:
						  objValue = AnonymousIdentity;
						  break;
						case 535:
						  objValue = Identity;
						  break;
						case 66370:
						  objValue = PrivateKeyPassword;
						  break;
						default:
						  break;
					}
				}
				else
				{
					// Non-CDotOneX results answer the room query themselves through their own
					// GetRoomValue.
					objValue = currentObj.GetRoomValue(roomlocationid, propertyid);
				}
			}
			return objValue;
		}
#endregion
#region GetStackValue
        // GetStackValue gets the propertyid property value of the passed in stacklocationid
		public override dynamic GetStackValue(CLocationID stacklocationid, uint propertyid)
		{
			dynamic objValue = null;

			// Get an object based on the stacklocation passed
			dynamic stackObj = GetStackObject(stacklocationid);
			// Check to see if the stack item was found
			if (stackObj != null)
			{
				// GetStackObject returns this object when stacklocationid equals StackLocationID,
				// so a matching stack location reaches the switch below.
				if (stackObj is CDotOneX)
				{
					switch (propertyid)
					{
						case 178:
						  objValue = Enable;
						  break;
						case 302:
						  objValue = Password;
						  break;
						case 353:
						  objValue = UserName;
						  break;
						case 526:
						  objValue = DotOneXAuthType;
						  break;
						case 532:
						  objValue = PEAPVersion;
						  break;
						case 533:
						  objValue = InnerAuthentication;
						  break;
						case 534:
						  objValue = AnonymousIdentity;
						  break;
						case 535:
						  objValue = Identity;
						  break;
						case 66370:
						  objValue = PrivateKeyPassword;
						  break;
						default:
						  break;
					}
				}
				else
				{
					// A certificate or deeper descendant found by the stack search resolves the id
					// itself.
					objValue = stackObj.GetStackValue(stacklocationid, propertyid);
				}
			}
			return objValue;
		}
#endregion
#region SetValue
        // SetValue sets the propertyid property with an input value of the passed in locationid
		public override bool SetValue(CLocationID locationid, uint propertyid, dynamic value)
		{
			bool bRetVal = false;

			// The target must already exist; an unresolved location returns false without writing
			// anything.
			dynamic currentObj = GetObject(locationid);
			// Check to see if there is already a valid current object
			if (currentObj != null)
			{
				if (currentObj is CDotOneX)
				{
					switch (propertyid)
					{
						case 178:
						  // Convert.ToByte with en-US culture parses strings such as "2" and
						  // converts numbers. An input above 255, such as 300, throws
						  // OverflowException before the setter runs, while 5 converts and the
						  // setter then clamps it to 2.
						  Enable = Convert.ToByte(value, new CultureInfo("en-US"));
						  // true only means the id was recognised; the setter may still have
						  // clamped or refused the value.
						  bRetVal = true;
						  break;
						case 302:
						  Password = Convert.ToString(value, new CultureInfo("en-US"));
						  bRetVal = true;
						  break;
						case 353:
						  UserName = Convert.ToString(value, new CultureInfo("en-US"));
						  bRetVal = true;
						  break;
						case 526:
						  DotOneXAuthType = Convert.ToByte(value, new CultureInfo("en-US"));
						  bRetVal = true;
						  break;
						case 532:
						  PEAPVersion = Convert.ToByte(value, new CultureInfo("en-US"));
						  bRetVal = true;
						  break;
						case 533:
						  InnerAuthentication = Convert.ToByte(value, new CultureInfo("en-US"));
						  bRetVal = true;
						  break;
						case 534:
						  AnonymousIdentity = Convert.ToString(value, new CultureInfo("en-US"));
						  bRetVal = true;
						  break;
						case 535:
						  Identity = Convert.ToString(value, new CultureInfo("en-US"));
						  bRetVal = true;
						  break;
						case 66370:
						  PrivateKeyPassword = Convert.ToString(value, new CultureInfo("en-US"));
						  bRetVal = true;
						  break;
						default:
						  // Ids this class does not own go to the base implementation, whose
						  // result becomes the return value.
						  bRetVal = base.SetValue(locationid, propertyid, (object)value);
						  break;
					}
				}
				else
				{
					// A non-CDotOneX target, such as a certificate, performs the write through its
					// own SetValue.
					bRetVal = currentObj.SetValue(locationid, propertyid, value);
				}
			}
			return bRetVal;
		}
#endregion
#region SetRoomValue
        // SetRoomValue sets the propertyid property with an input value of the passed in roomlocationid
		public override bool SetRoomValue(CLocationID roomlocationid, uint propertyid, dynamic value)
		{
			bool bRetVal = false;

			// Resolved through GetRoomObject, so only targets found under the certificates can be
			// reached.
			dynamic currentObj = GetRoomObject(roomlocationid);
			// Check to see if there is already a valid current object in the room
			if (currentObj != null)
			{
				if (currentObj is CDotOneX)
				{
					switch (propertyid)
					{
						case 178:
						  Enable = Convert.ToByte(value, new CultureInfo("en-US"));
						  bRetVal = true;
						  break;
						case 302:
						  Password = Convert.ToString(value, new CultureInfo("en-US"));
						  bRetVal = true;
						  break;
						case 353:
						  UserName = Convert.ToString(value, new CultureInfo("en-US"));
						  bRetVal = true;
						  break;
						case 526:
						  DotOneXAuthType = Convert.ToByte(value, new CultureInfo("en-US"));
						  bRetVal = true;
						  break;
						case 532:
						  PEAPVersion = Convert.ToByte(value, new CultureInfo("en-US"));
						  bRetVal = true;
						  break;
						case 533:
						  InnerAuthentication = Convert.ToByte(value, new CultureInfo("en-US"));
						  bRetVal = true;
						  break;
						case 534:
						  AnonymousIdentity = Convert.ToString(value, new CultureInfo("en-US"));
						  bRetVal = true;
						  break;
						case 535:
						  Identity = Convert.ToString(value, new CultureInfo("en-US"));
						  bRetVal = true;
						  break;
						case 66370:
						  PrivateKeyPassword = Convert.ToString(value, new CultureInfo("en-US"));
						  bRetVal = true;
						  break;
						default:
						  // Unrecognised ids fall back to the base room setter.
						  bRetVal = base.SetRoomValue(roomlocationid, propertyid, (object)value);
						  break;
					}
				}
				else
				{
					bRetVal = currentObj.SetRoomValue(roomlocationid, propertyid, value);
				}
			}
			return bRetVal;
		}
#endregion
#region SetStackValue
        // SetStackValue sets the propertyid property with an input value of the passed in stacklocationid
		public override bool SetStackValue(CLocationID stacklocationid, uint propertyid, dynamic value)
		{
			bool bRetVal = false;

			// Get an object based on the stacklocation passed
			dynamic stackObj = GetStackObject(stacklocationid);
			// Check to see if the stack item was found
			if (stackObj != null)
			{
				// A match on this object's own StackLocationID lands here, because GetStackObject
				// checks that before any child.
				if (stackObj is CDotOneX)
				{
					switch (propertyid)
					{
						case 178:
						  Enable = Convert.ToByte(value, new CultureInfo("en-US"));
						  bRetVal = true;
						  break;
						case 302:
						  Password = Convert.ToString(value, new CultureInfo("en-US"));
						  bRetVal = true;
						  break;
						case 353:
						  UserName = Convert.ToString(value, new CultureInfo("en-US"));
						  bRetVal = true;
						  break;
						case 526:
						  DotOneXAuthType = Convert.ToByte(value, new CultureInfo("en-US"));
						  bRetVal = true;
						  break;
						case 532:
						  PEAPVersion = Convert.ToByte(value, new CultureInfo("en-US"));
						  bRetVal = true;
						  break;
						case 533:
						  InnerAuthentication = Convert.ToByte(value, new CultureInfo("en-US"));
						  bRetVal = true;
						  break;
						case 534:
						  AnonymousIdentity = Convert.ToString(value, new CultureInfo("en-US"));
						  bRetVal = true;
						  break;
						case 535:
						  Identity = Convert.ToString(value, new CultureInfo("en-US"));
						  bRetVal = true;
						  break;
						case 66370:
						  PrivateKeyPassword = Convert.ToString(value, new CultureInfo("en-US"));
						  bRetVal = true;
						  break;
						default:
						  // Ids outside this class go to the base stack setter.
						  bRetVal = base.SetStackValue(stacklocationid, propertyid, (object)value);
						  break;
					}
				}
				else
				{
					bRetVal = stackObj.SetStackValue(stacklocationid, propertyid, value);
				}
			}
			return bRetVal;
		}
#endregion
#region Clone
        // Clone creates a deep copy of the current object
		public override CBaseObject Clone()
		{
			// Goes through the copy constructor, so the clone gets its own three certificates and
			// its own StackLocationID with the values copied in.
			return new CDotOneX(this);
		}
#endregion
#region GetRoomObject
        // GetRoomObject gets the object that is at the roomlocationid
		public override CBaseObject GetRoomObject(CLocationID locationid)
		{
			CBaseObject foundChild = null;

			// Certificates are searched in slot order and the first non-null result wins. The
			// result is null when no certificate matches.
			if (foundChild == null)
				foreach (CCertificate item in _Certificate)
				{
						foundChild = item.GetRoomObject(locationid);
						if (foundChild != null)
							break;
				}

			return foundChild;
		}
        #endregion
#region SetRoomObjectByParent
        // SetRoomObjectByParent
		public override bool SetRoomObjectByParent(CLocationID parentlocationid, CBaseObject obj)
		{
			bool bRetVal = false;

			if (obj == null)
				return false;

			// Offers obj to each certificate in slot order and stops at the first that accepts it,
			// so at most one certificate receives it.
			if (!bRetVal)
				foreach (CCertificate item in _Certificate)
				{
						bRetVal = item.SetRoomObjectByParent(parentlocationid, obj);
						if (bRetVal)
							break;
				}

			return bRetVal;
		}
#endregion
#region RemoveRoomObject
        // RemoveRoomObject
		public override bool RemoveRoomObject(CLocationID parentlocationid, CLocationID rmlocationid)
		{
			bool bRetVal = false;

			// The certificates are tried only if StackLocationID reported no removal.
			bRetVal = StackLocationID.RemoveRoomObject(parentlocationid, rmlocationid);

			foreach (CCertificate item in _Certificate)
			{
					// When StackLocationID already reported a removal, the short-circuit skips the
					// call and the loop breaks at once. Otherwise the loop stops at the first
					// certificate that reports a removal, and later certificates are not asked.
					bRetVal = bRetVal || item.RemoveRoomObject(parentlocationid, rmlocationid);
					if (bRetVal)
						break;
			}

			return bRetVal;
		}
#endregion
#region SetRoomLocationNodes
		// SetRoomLocationNodes sets the room location of the object and its children with
		// the parent location node array that is passed in.  The addNode flag is used to
		// determine if the current nodes id should be added to the node array.
		public override void SetRoomLocationNodes(CIDNode[] nodes, bool addNode = true, bool addParentNode = false)
		{
			// A null path leaves every certificate's room location unchanged.
			if (nodes == null)
				return;

			CIDNode[] nodestouse = nodes;
			if (addNode)
			{
				// Builds a new list, so the caller's array is untouched. Two incoming nodes become
				// three, and the last one carries this object's ObjectIndex and DataType.
				nodestouse = new List<CIDNode>(nodes) { new CIDNode { ObjectID = ObjectIndex, Type = (uint)DataType } }.ToArray();
			}

			foreach (CCertificate item in _Certificate)
			{
					if (item != null)
						item.SetRoomLocationNodes(nodestouse, true, true);
			}
		}
#endregion
#region SetStackLocationNodes
		// SetStackLocationNodes sets the stack location of the object and its children with
		// the parent location node array that is passed in.  The addNode flag is used to
		// determine if the current nodes id should be added to the node array.
		public override void SetStackLocationNodes(CIDNode[] nodes, bool addNode = true)
		{
			if (nodes == null)
				return;

			if (addNode)
			{
				// The copy loop plus the extra last slot turns a 2-node path into a 3-node path
				// ending in this object's node. That path becomes StackLocationID.IDNode.
				CIDNode newNode = new CIDNode { ObjectID = ObjectIndex, Type = (uint)Constants.EDataType.DotOneX };
				CIDNode[] newNodes = new CIDNode[nodes.Length + 1];

				for (int i = 0; i < nodes.Length; i++)
				{
					newNodes[i] = nodes[i];
				}
				newNodes[newNodes.Length - 1] = newNode;
				StackLocationID.IDNode = newNodes;
			}

			// Children receive StackLocationID.IDNode rather than nodes, so with addNode false
			// they inherit whatever path this object already holds.
			foreach (CCertificate item in _Certificate)
			{
					if (item != null)
						item.SetStackLocationNodes(StackLocationID.IDNode);
			}
		}
#endregion
#region GetStackObject
		// GetStackObject gets the object that is at the stacklocationid
		public override CBaseObject GetStackObject(CLocationID locationid)
		{
			CBaseObject foundChild = null;
			// An exact StackLocationID match returns this object before any child is searched.
			if (StackLocationID.Equals(locationid))
				foundChild = this;

			// Otherwise the certificates are searched in slot order. The first non-null result
			// wins, and null means nothing matched.
			if (foundChild == null)
				foreach (CCertificate item in _Certificate)
				{
						foundChild = item.GetStackObject(locationid);
						if (foundChild != null)
							break;
				}

			return foundChild;
		}
#endregion
#region SetStackObject
        // SetStackObject
		public override bool SetStackObject(CLocationID stacklocationid, CBaseObject obj)
		{
			bool bRetVal = false;

			if (stacklocationid == null)
				return false;

			// A match on this object copies obj's values into it through SetValues, which ignores
			// input that is not a CDotOneX.
			if (StackLocationID.Equals(stacklocationid))
			{
				SetValues(obj);
				bRetVal = true;
			}
			else
			{
				// Any other location must resolve to an existing child, which receives obj's
				// values; unresolved locations return false.
				CBaseObject currentObj = GetStackObject(stacklocationid);
				// Check to see if there is already a valid current object
				if (currentObj != null)
				{
					currentObj.SetValues(obj);
					bRetVal = true;
				}
			}

			return bRetVal;
		}
#endregion
#region RemoveObjectAndChildren
		// RemoveObjectAndChildren
		public override void RemoveObjectAndChildren(CLocationID locationid, bool exactMatch = false)
		{
			if (locationid == null)
				return;

			// Base removal runs first. Then StackLocationID is replaced with a new empty instance
			// if it equals the removed location, and finally each certificate removes matching
			// descendants.
			base.RemoveObjectAndChildren(locationid, exactMatch);

			if (StackLocationID.Equals(locationid))
				StackLocationID = new CLocationID();

			bool removeChild = false;
			for (int i = 0; i < Certificate.Length; i++)
			{
					Certificate[i].RemoveObjectAndChildren(locationid, exactMatch);
			}
			if (removeChild)
				Certificate = Certificate.Where(x => x != null).ToArray();
		}
#endregion
#region SetObjectProperty
        // SetObjectProperty
		public override bool SetObjectProperty(string name, dynamic obj)
		{
			// Set the object property based on the name
			// Output True for success and False for fail
			bool bRetVal = true;
			// Names must match the property names exactly, case included. A known name always
			// returns true, even when the setter clamps or refuses the value; a value of the wrong
			// type makes the cast throw.
			switch (name)
			{
				case "Enable":
				  Enable = (byte)obj;
				  break;
				case "Password":
				  Password = (string)obj;
				  break;
				case "UserName":
				  UserName = (string)obj;
				  break;
				case "DotOneXAuthType":
				  DotOneXAuthType = (byte)obj;
				  break;
				case "PEAPVersion":
				  PEAPVersion = (byte)obj;
				  break;
				case "InnerAuthentication":
				  InnerAuthentication = (byte)obj;
				  break;
				case "AnonymousIdentity":
				  AnonymousIdentity = (string)obj;
				  break;
				case "Identity":
				  Identity = (string)obj;
				  break;
				case "PrivateKeyPassword":
				  PrivateKeyPassword = (string)obj;
				  break;
				case "StackLocationID":
				  // StackLocationID is replaced by reference here, unlike SetValues, which copies
				  // into the existing instance. Certificate goes through its setter, which copies
				  // element references into a new array.
				  StackLocationID = (CLocationID)obj;
				  break;
				case "Certificate":
				  Certificate = (CCertificate[])obj;
				  break;
				default:
				  bRetVal = base.SetObjectProperty(name, (object)obj);
				  break;
			}
			return bRetVal;
		}
#endregion
#region GetObjectProperty
        // GetObjectProperty
		public override dynamic GetObjectProperty(string name)
		{
			// Get the object property based on the name
			switch (name)
			{
				// The switch returns each property's current value; unknown names fall through to
				// the base.
				case "Enable":
				  return Enable;
				case "Password":
				  return Password;
				case "UserName":
				  return UserName;
				case "DotOneXAuthType":
				  return DotOneXAuthType;
				case "PEAPVersion":
				  return PEAPVersion;
				case "InnerAuthentication":
				  return InnerAuthentication;
				case "AnonymousIdentity":
				  return AnonymousIdentity;
				case "Identity":
				  return Identity;
				case "PrivateKeyPassword":
				  return PrivateKeyPassword;
				// Returns the live StackLocationID and certificate array, so callers who modify
				// them change this object.
				case "StackLocationID":
				  return StackLocationID;
				case "Certificate":
				  return Certificate;
				default:
				  return base.GetObjectProperty(name);
			}
		}
#endregion
#region ToXml
		// ToXml
		public override bool ToXml(ref XElement rootNode, string name = "", uint index = 0)
		{
			if (rootNode == null)
				return false;

			bool bRetVal;
			try
			{
				// Create current property node
				XElement thisNode = new XElement(string.IsNullOrEmpty(name) ? "DotOneX" : name + "_DotOneX");
				// The element is named "DotOneX", or for name "Net" it is "Net_DotOneX". The index
				// is written so a parent's FromXml can route the element back into the right slot.
				thisNode.SetAttributeValue("XmlArrayIndex", index);

				// Call base ToXml
				bRetVal = base.ToXml(ref thisNode);
				// thisNode is attached to rootNode only at the end, so any early false return
				// leaves rootNode untouched.
				if (bRetVal == false)
					return bRetVal;

				// Scalars are written as attributes. SetAttributeValue replaces any attribute of
				// the same name that base.ToXml may already have set.
				thisNode.SetAttributeValue("Enable", Enable);
				thisNode.SetAttributeValue("Password", Password);
				thisNode.SetAttributeValue("UserName", UserName);
				thisNode.SetAttributeValue("DotOneXAuthType", DotOneXAuthType);
				thisNode.SetAttributeValue("PEAPVersion", PEAPVersion);
				thisNode.SetAttributeValue("InnerAuthentication", InnerAuthentication);
				thisNode.SetAttributeValue("AnonymousIdentity", AnonymousIdentity);
				thisNode.SetAttributeValue("Identity", Identity);
				thisNode.SetAttributeValue("PrivateKeyPassword", PrivateKeyPassword);

                // Attributes that FromXml did not recognise are written back after the known ones,
                // so unknown data survives a read-write cycle.
                foreach (XAttribute att in _UnknownAttributes)
                    thisNode.SetAttributeValue(att.Name, att.Value);

                if (StackLocationID != null)
				{
					bRetVal = StackLocationID.ToXml(ref thisNode, "StackLocationID");
					if (bRetVal == false)
						return bRetVal;
				}

				if (Certificate[0] != null)
				{
					// Slot 0 relies on the default index 0, while slots 1 and 2 pass their index
					// explicitly; FromXml reads XmlArrayIndex back to choose the slot.
					bRetVal = Certificate[0].ToXml(ref thisNode, "Certificate");
					if (bRetVal == false)
						return bRetVal;
				}
				if (Certificate[1] != null)
				{
					bRetVal = Certificate[1].ToXml(ref thisNode, "Certificate", 1);
					if (bRetVal == false)
						return bRetVal;
				}
				if (Certificate[2] != null)
				{
					bRetVal = Certificate[2].ToXml(ref thisNode, "Certificate", 2);
					if (bRetVal == false)
						return bRetVal;
				}

                // Unrecognised child elements collected by FromXml are appended last. They still
                // belong to the parsed document, so Add attaches copies of them.
                foreach (XElement xNode in _UnknownNodes)
                    thisNode.Add(xNode);

                rootNode.Add(thisNode);
			}
			catch (ArgumentException)
			{
				// The rootnode has not been changed
				bRetVal = false;
			}

			return bRetVal;
		}
#endregion
#region FromXml
        // FromXml
		public override bool FromXml(XElement rootNode, string name = "", bool isCopy = false, bool sendNotifications = true)
		{
			Constants.InitPropertyTypeMapping();

			if (rootNode == null)
				return false;

			bool bRetVal = true;
			uint parseIndex = 0;

			// Cleared first so that a repeated parse does not accumulate unknown items from
			// earlier documents.
			_UnknownAttributes.Clear();
			_UnknownNodes.Clear();
			// Turning off notifications when parsing from xml
			if (!sendNotifications)
				_SendNotification = false;

			// Attributes go through the setters, so clamping and validation apply: Enable="9"
			// stores 2, and a UserName longer than 32 characters is ignored.
			foreach (XAttribute att in rootNode.Attributes())
			{
				switch (att.Name.LocalName)
				{
					case "Enable":
					  // Blank or whitespace-only values are skipped, leaving the current value in
					  // place. Convert.ToByte throws FormatException for "x" and OverflowException
					  // for "300", and neither is caught here.
					  if (string.IsNullOrEmpty(att.Value) || string.IsNullOrWhiteSpace(att.Value))
						break;
					  Enable = Convert.ToByte(att.Value, new CultureInfo("en-US"));
					  break;
					case "Password":
					  if (string.IsNullOrEmpty(att.Value) || string.IsNullOrWhiteSpace(att.Value))
						break;
					  Password = Convert.ToString(att.Value, new CultureInfo("en-US"));
					  break;
					case "UserName":
					  if (string.IsNullOrEmpty(att.Value) || string.IsNullOrWhiteSpace(att.Value))
						break;
					  UserName = Convert.ToString(att.Value, new CultureInfo("en-US"));
					  break;
					case "DotOneXAuthType":
					  if (string.IsNullOrEmpty(att.Value) || string.IsNullOrWhiteSpace(att.Value))
						break;
					  DotOneXAuthType = Convert.ToByte(att.Value, new CultureInfo("en-US"));
					  break;
					case "PEAPVersion":
					  if (string.IsNullOrEmpty(att.Value) || string.IsNullOrWhiteSpace(att.Value))
						break;
					  PEAPVersion = Convert.ToByte(att.Value, new CultureInfo("en-US"));
					  break;
					case "InnerAuthentication":
					  if (string.IsNullOrEmpty(att.Value) || string.IsNullOrWhiteSpace(att.Value))
						break;
					  InnerAuthentication = Convert.ToByte(att.Value, new CultureInfo("en-US"));
					  break;
					case "AnonymousIdentity":
					  if (string.IsNullOrEmpty(att.Value) || string.IsNullOrWhiteSpace(att.Value))
						break;
					  AnonymousIdentity = Convert.ToString(att.Value, new CultureInfo("en-US"));
					  break;
					case "Identity":
					  if (string.IsNullOrEmpty(att.Value) || string.IsNullOrWhiteSpace(att.Value))
						break;
					  Identity = Convert.ToString(att.Value, new CultureInfo("en-US"));
					  break;
					case "PrivateKeyPassword":
					  if (string.IsNullOrEmpty(att.Value) || string.IsNullOrWhiteSpace(att.Value))
						break;
					  PrivateKeyPassword = Convert.ToString(att.Value, new CultureInfo("en-US"));
					  break;
					case "XmlArrayIndex":
					  if (string.IsNullOrEmpty(att.Value) || string.IsNullOrWhiteSpace(att.Value))
						break;
					  parseIndex = Convert.ToUInt32(att.Value, new CultureInfo("en-US"));
					  break;
					default:
                      // Kept so ToXml can write them back unchanged.
                      _UnknownAttributes.Add(att);
					  break;

				}
			}

			foreach (XElement xNode in rootNode.Elements())
			{
				switch (xNode.Name.LocalName)
				{
					// Both the bare and the prefixed element names are accepted; the prefixed form
					// is what a named ToXml call produces, as with name + "_DotOneX" here.
					case "BaseObject":
					case "BaseObject_BaseObject":
						{
							// A failing child stops the parse at once and returns false;
							// attributes already applied stay applied.
							bRetVal = base.FromXml(xNode, "", isCopy, sendNotifications);
							if (bRetVal == false)
								return bRetVal;
							break;
						}
					case "StackLocationID":
					case "StackLocationID_LocationID":
						{
							bRetVal = StackLocationID.FromXml(xNode, "", isCopy, sendNotifications);
							if (bRetVal == false)
								return bRetVal;
							break;
						}
					case "Certificate":
					case "Certificate_Certificate":
						{
							// Each certificate element must carry XmlArrayIndex 0, 1 or 2. A
							// missing attribute makes FirstOrDefault return null and throws, and 3
							// or more falls outside the array. Element order does not matter,
							// since the index picks the slot.
							parseIndex = Convert.ToUInt32(xNode.Attributes("XmlArrayIndex").FirstOrDefault().Value, new CultureInfo("en-US"));
							bRetVal = Certificate[parseIndex].FromXml(xNode, "", isCopy, sendNotifications);
							if (bRetVal == false)
								return bRetVal;
							break;
						}
					default:
                        // Unrecognised elements are kept for ToXml to append after the known
                        // children.
                        _UnknownNodes.Add(xNode);
						break;
				}
			}

			// Back to normal notifications
			if (!sendNotifications)
			{
				// A single "CDotOneX" notification stands in for the per-property ones that were
				// held back during the parse.
				_SendNotification = true;
				OnPropertyChanged("CDotOneX");
			}

			return bRetVal;
		}
#endregion
#region ClearExtraNodes
		// ClearExtraNodes
		public override void ClearExtraNodes()
		{
            // Clears unknown attributes and elements here and in StackLocationID and all three
            // certificates, so a later ToXml writes only recognised data.
            _UnknownNodes.Clear();
            _UnknownAttributes.Clear();
            StackLocationID.ClearExtraNodes();
            Certificate[0].ClearExtraNodes();
            Certificate[1].ClearExtraNodes();
            Certificate[2].ClearExtraNodes();
		}
#endregion

#region Protected Methods
		protected static bool IsValidEnable(byte enable)
		{
			bool bRetVal = true;

			// The range check matters only for direct callers, because the setter has already
			// clamped. With EnableIncrement 1, value % 1 is 0 for every byte, so the increment
			// test never rejects.
			if (enable < EnableMin || enable > EnableMax)
			{
				bRetVal = false;
			}
			else if (enable % EnableIncrement != 0 && enable != EnableMax)
			{
				bRetVal = false;
			}
			return bRetVal;
		}


		protected static bool IsValidPassword(string password)
		{
			bool bRetVal = true;
			// Null is invalid. Length is counted in UTF-16 characters, and the Min of 0 admits the
			// empty string.
			if (password == null || password.Length < PasswordMin || password.Length > PasswordMax)
			{
				bRetVal = false;
			}
			return bRetVal;
		}


		protected static bool IsValidUserName(string username)
		{
			bool bRetVal = true;
			if (username == null || username.Length < UserNameMin || username.Length > UserNameMax)
			{
				bRetVal = false;
			}
			return bRetVal;
		}


		protected static bool IsValidDotOneXAuthType(byte dotonexauthtype)
		{
			bool bRetVal = true;

			// Accepts every byte, since Min 0 and Max 255 span the whole type.
			if (dotonexauthtype < DotOneXAuthTypeMin || dotonexauthtype > DotOneXAuthTypeMax)
			{
				bRetVal = false;
			}
			else if (dotonexauthtype % DotOneXAuthTypeIncrement != 0 && dotonexauthtype != DotOneXAuthTypeMax)
			{
				bRetVal = false;
			}
			return bRetVal;
		}


		protected static bool IsValidPEAPVersion(byte peapversion)
		{
			bool bRetVal = true;

			// Only 0 and 1 pass.
			if (peapversion < PEAPVersionMin || peapversion > PEAPVersionMax)
			{
				bRetVal = false;
			}
			else if (peapversion % PEAPVersionIncrement != 0 && peapversion != PEAPVersionMax)
			{
				bRetVal = false;
			}
			return bRetVal;
		}


		protected static bool IsValidInnerAuthentication(byte innerauthentication)
		{
			bool bRetVal = true;

			// Values 0 through 5 pass and 6 fails.
			if (innerauthentication < InnerAuthenticationMin || innerauthentication > InnerAuthenticationMax)
			{
				bRetVal = false;
			}
			else if (innerauthentication % InnerAuthenticationIncrement != 0 && innerauthentication != InnerAuthenticationMax)
			{
				bRetVal = false;
			}
			return bRetVal;
		}


		protected static bool IsValidAnonymousIdentity(string anonymousidentity)
		{
			bool bRetVal = true;
			// Null fails; lengths 0..255 pass.
			if (anonymousidentity == null || anonymousidentity.Length < AnonymousIdentityMin || anonymousidentity.Length > AnonymousIdentityMax)
			{
				bRetVal = false;
			}
			return bRetVal;
		}


		protected static bool IsValidIdentity(string identity)
		{
			bool bRetVal = true;
			if (identity == null || identity.Length < IdentityMin || identity.Length > IdentityMax)
			{
				bRetVal = false;
			}
			return bRetVal;
		}


		protected static bool IsValidPrivateKeyPassword(string privatekeypassword)
		{
			bool bRetVal = true;
			if (privatekeypassword == null || privatekeypassword.Length < PrivateKeyPasswordMin || privatekeypassword.Length > PrivateKeyPasswordMax)
			{
				bRetVal = false;
			}
			return bRetVal;
		}

        public bool StackLocationIDEquals(CLocationID other)
        {
            return StackLocationID.Equals(other);
        }

        public bool CertificateEquals(CCertificate[] other)
        {
            bool bRetVal = true;
            // A null array, or one whose length differs from this object's slot count, is unequal.
            // Otherwise slots are compared pairwise, and the first mismatch ends the loop with
            // false.
            if (other == null
                || Certificate.Length != other.Length)
                return false;

            for (int i = 0; i < other.Length; i++)
            {
                bRetVal = Certificate[i].Equals(other[i]);
                if (!bRetVal)
                    break;
            }
            return bRetVal;
        }

		protected override CBaseObject GetObjectFromChild(CLocationID locationid)
		{
			CBaseObject foundChild = null;
			// StackLocationID is asked first, then the certificates in slot order. The first
			// non-null result wins, so a match in slot 0 hides any match in slots 1 and 2.
			if (foundChild == null)
				foundChild = StackLocationID.GetObject(locationid);

			if (foundChild == null)
				for (int i = 0; i < _Certificate.Length; i++)
				{
						// Get object from all the children
						foundChild = Certificate[i].GetObject(locationid);
						if (foundChild != null)
							break;
				}

			return foundChild;
		}

		protected override dynamic GetRoomObjectFromChild(CLocationID roomlocationid)
		{
			dynamic foundChild = null;
			// Same search order as GetObjectFromChild, but through each child's room lookup.
			if (foundChild == null)
				foundChild = StackLocationID.GetRoomObject(roomlocationid);

			if (foundChild == null)
				for (int i = 0; i < _Certificate.Length; i++)
				{
						// Get object from all the children
						foundChild = Certificate[i].GetRoomObject(roomlocationid);
						if (foundChild != null)
							break;
				}

			return foundChild;
		}

#endregion
	}
}
