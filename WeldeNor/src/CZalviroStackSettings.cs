/*
 * Holds one stack's settings: time zone, time servers, credentials, family and virtual DID
 * strings, a channel-count flag and a mute flag. It also owns four gating groups and five child
 * objects, and passes location-based reads, writes, lookups and removals down to them. Each scalar
 * setter ignores an unchanged value, clamps or validates a new one, keeps the old value when
 * validation fails, and still raises a change notification. The numeric property IDs from the
 * static accessors are the keys of the switches in GetValue, SetValue and their room and stack
 * variants. ToXml and FromXml map the object to one XML element, keeping unrecognised attributes
 * and elements so they are written back out.
 */
using System;
using System.Xml.Linq;
using System.ComponentModel;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace WeldeNor
{
    /// <summary>
    /// Derives from CBaseObject and overrides its defaulting, copying, comparison, validation,
    /// location lookup and XML methods. Several of these overrides run the base version first, so
    /// base-owned state is handled before this type's own values.
    /// </summary>
    public class CZalviroStackSettings : CBaseObject, INotifyPropertyChanged, IStackSettings
    {
        #region Fields
        /// <summary>
        /// Starts as null but is set to string.Empty in the constructor. Afterwards it holds only
        /// strings that IsValidTimeZone accepted, so it is non-null and at most 1024 characters
        /// long.
        /// </summary>
        private string _TimeZone;
        /// <summary>
        /// Holds only 0 or 1, because the setter clamps any larger byte to 1 before storing it.
        /// </summary>
        private byte _SafetyMute;
        /// <summary>
        /// Non-null and at most 256 characters after construction, the bound that IsValidFamilyID
        /// enforces.
        /// </summary>
        private string _FamilyID;
        /// <summary>
        /// Non-null and at most 11 characters after construction, the tightest string limit in this
        /// class.
        /// </summary>
        private string _VirtualDID;
        /// <summary>
        /// Holds 0 or 1 after clamping in the setter. SetDefaultValues sets it to 1.
        /// </summary>
        private byte _HighChannelCLinkCount;
        /// <summary>
        /// Non-null and at most 256 characters; the default is an empty string.
        /// </summary>
        private string _Password;
        private bool _UseDaylightSavings;
        /// <summary>
        /// Non-null and at most 32 characters after construction, as IsValidUserName requires.
        /// </summary>
        private string _UserName;
        private bool _UseNetworkTime;
        /// <summary>
        /// Both time-server fields share a 128-character limit and are validated separately, so
        /// either one can be empty while the other is set.
        /// </summary>
        private string _NTPServer1;
        private string _NTPServer2;
        private bool _UseSMTP;
        /// <summary>
        /// The initializer creates four null slots, and the constructor fills them with new
        /// CGatingGroup instances. SetValues, Equals, ToXml and ClearExtraNodes address indices 0
        /// to 3 directly, and the GatingGroups setter keeps the array length at four.
        /// </summary>
        private CGatingGroup[] _GatingGroups = new CGatingGroup[4];
        /// <summary>
        /// The child objects are created here, before any constructor body runs, so
        /// SetDefaultValues and SetValues can call into them at once. Their setters can later swap
        /// in any instance the caller supplies.
        /// </summary>
        private CSNMPSettings _SNMPSettings = new CSNMPSettings();
        /// <summary>
        /// The location path that GetStackObject and SetStackObject compare against to recognise
        /// this object itself. SetStackLocationNodes fills it when addNode is true.
        /// </summary>
        private CLocationID _StackLocationID = new CLocationID();
        private CVoipSettings _VoipSettings = new CVoipSettings();
        private CDotOneX _DotOneX = new CDotOneX();
        /// <summary>
        /// A stored location that is written to and read from XML, searched by GetObjectFromChild
        /// and reset by RemoveObjectAndChildren on a match. SetStackLocationNodes does not change
        /// it.
        /// </summary>
        private CLocationID _NtpClockMasterLocationID = new CLocationID();
        #endregion

        /// <summary>
        /// The strings are moved off null first, and the four gating-group slots are filled before
        /// SetDefaultValues runs. SetDefaultValues then resets each group, tags it with ObjectIndex
        /// 0 to 3, and resets every child object.
        /// </summary>
        public CZalviroStackSettings()
        {
            // Goes through the setter: the field starts as null, so string.Empty counts as a
            // change, passes validation, is stored and raises a notification.
            TimeZone = string.Empty;
            FamilyID = string.Empty;
            VirtualDID = string.Empty;
            Password = string.Empty;
            UserName = string.Empty;
            NTPServer1 = string.Empty;
            NTPServer2 = string.Empty;
            GatingGroups[0] = new CGatingGroup();
            GatingGroups[1] = new CGatingGroup();
            GatingGroups[2] = new CGatingGroup();
            GatingGroups[3] = new CGatingGroup();
            // Applies the same values the static Default accessors report, for example
            // HighChannelCLinkCount 1, UseDaylightSavings true and UseSMTP false.
            SetDefaultValues();
            ExtInitializer();
        }
        /// <summary>
        /// Builds a fully defaulted instance through this(), then copies the source's scalars
        /// through the setters. The source's children are copied into this instance's own child
        /// objects, so the copy shares no child instance with the source. A null source leaves the
        /// defaults in place, because SetValues returns early.
        /// </summary>
        public CZalviroStackSettings(CZalviroStackSettings heberstacksettings)
            : this()
        {
            SetValues(heberstacksettings);
            ExtInitializer();
        }
        /// <summary>
        /// Starts from defaults, then lets FromXml overwrite whatever attributes and child elements
        /// rootNode carries. Attributes that are absent or blank keep their default values. The
        /// boolean that FromXml returns is not checked here.
        /// </summary>
        public CZalviroStackSettings(ref XElement rootNode, string name="")
            : this()
        {
            FromXml(rootNode, name);
        }

        #region Base Object Property Overrides
        /// <summary>
        /// Identifies this type. SetRoomLocationNodes casts it to uint as the Type of the node it
        /// appends for this object.
        /// </summary>
        public override Constants.EDataType DataType 
        {
            get 
            {
                return Constants.EDataType.ZalviroStackSettings;
            }
        }
        #endregion

        #region Properties
        [PropertyType(PropertyTypes.ePropTypeNormal, Constants.EDataType.UTF8_String, "TimeZone", "TimeZone will set the time zone from UTC.")]
        public virtual string TimeZone
        {
            get { return _TimeZone; }
            // Every scalar setter works the same way: an unchanged value returns with no
            // notification. Otherwise the value is checked by its IsValid method and stored only
            // if it passes, but OnPropertyChanged is raised either way. For example, assigning
            // null or a 1025-character string leaves _TimeZone unchanged yet still notifies
            // listeners of TimeZone.
            set
            {
                if (value == _TimeZone)
                {
                    return;
                }

                string tempTimeZone = value;

                if (IsValidTimeZone(tempTimeZone))
                {
                    _TimeZone = tempTimeZone;
                }

                OnPropertyChanged("TimeZone");
            }
        }

        [PropertyType(PropertyTypes.ePropTypeNormal, Constants.EDataType.UInt_8, "SafetyMute", "SafetyMute will get/set the safety mute for a device.")]
        public virtual byte SafetyMute
        {
            get { return _SafetyMute; }
            set
            {
                // The equality test uses the raw value, before clamping. With _SafetyMute at 1,
                // assigning 5 passes this test, is clamped to 1, is stored again unchanged and
                // still raises a notification.
                if (value == _SafetyMute)
                {
                    return;
                }

                byte tempSafetyMute = value;

                // Clamps to the range 0 to 1 declared by SafetyMuteMin and SafetyMuteMax. For
                // example, 200 becomes 1 and 0 stays 0.
                if (tempSafetyMute > 1)
                {
                    tempSafetyMute = 1;
                }
                if (tempSafetyMute < 0)
                {
                    tempSafetyMute = 0;
                }

                // After clamping, the value lies in 0 to 1, and IsValidSafetyMute accepts every
                // such value, so this assignment takes place whenever the raw value differed.
                if (IsValidSafetyMute(tempSafetyMute))
                {
                    _SafetyMute = tempSafetyMute;
                }

                OnPropertyChanged("SafetyMute");
            }
        }

        [PropertyType(PropertyTypes.ePropTypeNormal, Constants.EDataType.UTF8_String, "FamilyID", "The familyID is used to group devices together into a physical/logical association.")]
        public virtual string FamilyID
        {
            get { return _FamilyID; }
            set
            {
                if (value == _FamilyID)
                {
                    return;
                }

                string tempFamilyID = value;

                // Accepts any non-null string of up to 256 characters, the same bound that
                // FamilyIDMax reports. An empty string is accepted and is the default.
                if (IsValidFamilyID(tempFamilyID))
                {
                    _FamilyID = tempFamilyID;
                }

                OnPropertyChanged("FamilyID");
            }
        }

        [PropertyType(PropertyTypes.ePropTypeNormal, Constants.EDataType.UTF8_String, "VirtualDID", "Virtual DID")]
        public virtual string VirtualDID
        {
            get { return _VirtualDID; }
            set
            {
                if (value == _VirtualDID)
                {
                    return;
                }

                string tempVirtualDID = value;

                // A 12-character value fails the 11-character limit and is dropped, leaving the
                // previous VirtualDID in place, though a notification is still raised.
                if (IsValidVirtualDID(tempVirtualDID))
                {
                    _VirtualDID = tempVirtualDID;
                }

                OnPropertyChanged("VirtualDID");
            }
        }

        [PropertyType(PropertyTypes.ePropTypeNormal, Constants.EDataType.UInt_8, "HighChannelCLinkCount", "HighChannelCLinkCount will state whether or not the stack will have 66 CLink channels or 150 CLink Channels")]
        public virtual byte HighChannelCLinkCount
        {
            get { return _HighChannelCLinkCount; }
            set
            {
                if (value == _HighChannelCLinkCount)
                {
                    return;
                }

                byte tempHighChannelCLinkCount = value;

                // Clamped like SafetyMute, so anything above 1 is stored as 1. Example: assigning
                // 150 while the field is 0 stores 1 and notifies.
                if (tempHighChannelCLinkCount > 1)
                {
                    tempHighChannelCLinkCount = 1;
                }
                if (tempHighChannelCLinkCount < 0)
                {
                    tempHighChannelCLinkCount = 0;
                }

                if (IsValidHighChannelCLinkCount(tempHighChannelCLinkCount))
                {
                    _HighChannelCLinkCount = tempHighChannelCLinkCount;
                }

                OnPropertyChanged("HighChannelCLinkCount");
            }
        }

        [PropertyType(PropertyTypes.ePropTypeNormal, Constants.EDataType.UTF8_String, "Password", "Password will contain the authentication string used to establish a connection to a system.")]
        public virtual string Password
        {
            get { return _Password; }
            set
            {
                if (value == _Password)
                {
                    return;
                }

                string tempPassword = value;

                // Accepts up to 256 characters. The empty string is valid and is the default.
                if (IsValidPassword(tempPassword))
                {
                    _Password = tempPassword;
                }

                OnPropertyChanged("Password");
            }
        }

        [PropertyType(PropertyTypes.ePropTypeNormal, Constants.EDataType.Boolean, "UseDaylightSavings", "UseDaylightSavings will set whether or not to adjust the time for daylight savings.")]
        public virtual bool UseDaylightSavings
        {
            get { return _UseDaylightSavings; }
            set
            {
                if (value == _UseDaylightSavings)
                {
                    return;
                }

                bool tempUseDaylightSavings = value;

                // IsValidUseDaylightSavings accepts both true and false, as do the validators for
                // UseNetworkTime and UseSMTP. So each of the three bool setters stores any changed
                // value.
                if (IsValidUseDaylightSavings(tempUseDaylightSavings))
                {
                    _UseDaylightSavings = tempUseDaylightSavings;
                }

                OnPropertyChanged("UseDaylightSavings");
            }
        }

        [PropertyType(PropertyTypes.ePropTypeNormal, Constants.EDataType.UTF8_String, "UserName", "UserName will set the SNMP user name.")]
        public virtual string UserName
        {
            get { return _UserName; }
            set
            {
                if (value == _UserName)
                {
                    return;
                }

                string tempUserName = value;

                // Limited to 32 characters by IsValidUserName, the same number UserNameMax
                // reports.
                if (IsValidUserName(tempUserName))
                {
                    _UserName = tempUserName;
                }

                OnPropertyChanged("UserName");
            }
        }

        [PropertyType(PropertyTypes.ePropTypeNormal, Constants.EDataType.Boolean, "UseNetworkTime", "Use network time")]
        public virtual bool UseNetworkTime
        {
            get { return _UseNetworkTime; }
            set
            {
                if (value == _UseNetworkTime)
                {
                    return;
                }

                bool tempUseNetworkTime = value;

                if (IsValidUseNetworkTime(tempUseNetworkTime))
                {
                    _UseNetworkTime = tempUseNetworkTime;
                }

                OnPropertyChanged("UseNetworkTime");
            }
        }

        [PropertyType(PropertyTypes.ePropTypeNormal, Constants.EDataType.UTF8_String, "NTPServer1", "Network Time Protocol Server 1")]
        public virtual string NTPServer1
        {
            get { return _NTPServer1; }
            set
            {
                if (value == _NTPServer1)
                {
                    return;
                }

                string tempNTPServer1 = value;

                // Non-null strings of up to 128 characters pass. The same limit applies to
                // NTPServer2 below.
                if (IsValidNTPServer1(tempNTPServer1))
                {
                    _NTPServer1 = tempNTPServer1;
                }

                OnPropertyChanged("NTPServer1");
            }
        }

        [PropertyType(PropertyTypes.ePropTypeNormal, Constants.EDataType.UTF8_String, "NTPServer2", "Network Time Protocol Server 1")]
        public virtual string NTPServer2
        {
            get { return _NTPServer2; }
            set
            {
                if (value == _NTPServer2)
                {
                    return;
                }

                string tempNTPServer2 = value;

                if (IsValidNTPServer2(tempNTPServer2))
                {
                    _NTPServer2 = tempNTPServer2;
                }

                OnPropertyChanged("NTPServer2");
            }
        }

        [PropertyType(PropertyTypes.ePropTypeNormal, Constants.EDataType.Boolean, "UseSMTP", "Use SMTP or not")]
        public virtual bool UseSMTP
        {
            get { return _UseSMTP; }
            set
            {
                if (value == _UseSMTP)
                {
                    return;
                }

                bool tempUseSMTP = value;

                if (IsValidUseSMTP(tempUseSMTP))
                {
                    _UseSMTP = tempUseSMTP;
                }

                OnPropertyChanged("UseSMTP");
            }
        }

        [PropertyType(PropertyTypes.ePropTypeNormal, Constants.EDataType.GatingGroup, "GatingGroups", "All  floor/wing GatingGroups")]
        public CGatingGroup[] GatingGroups
        {
            get { return _GatingGroups; }
            set
            {
                // A null array is ignored and raises no notification, so the backing array is
                // never replaced by null through this setter.
                if (value == null)
                {
                    return;
                }

                // A fresh array of the current length (four after construction) receives the
                // references from value. Later changes to the caller's array do not reach this
                // one, although the CGatingGroup objects themselves are shared. A shorter source
                // leaves the trailing slots null; a longer one makes CopyTo throw
                // ArgumentException.
                _GatingGroups = new CGatingGroup[_GatingGroups.Length];
                value.CopyTo(_GatingGroups, 0);

                OnPropertyChanged("GatingGroups");
            }
        }

        [PropertyType(PropertyTypes.ePropTypeChildObject, Constants.EDataType.SNMPSettings, "SNMPSettings", "calendar management system setup")]
        public CSNMPSettings SNMPSettings
        {
            get { return _SNMPSettings; }
            set
            {
                // The child setters store the reference as given, with no null check or copy.
                // Defaults, copies, lookups and XML output then go to the supplied object.
                _SNMPSettings = value;
                OnPropertyChanged("SNMPSettings");
            }
        }

        [PropertyType(PropertyTypes.ePropTypeChildObject, Constants.EDataType.LocationID, "StackLocationID", "location ID of the room on the stack")]
        public CLocationID StackLocationID
        {
            get { return _StackLocationID; }
            set
            {
                // Replacing this changes which location GetStackObject and SetStackObject treat as
                // this object itself.
                _StackLocationID = value;
                OnPropertyChanged("StackLocationID");
            }
        }

        [PropertyType(PropertyTypes.ePropTypeChildObject, Constants.EDataType.VoipSettings, "VoipSettings", "All VOIP settings for the stack")]
        public CVoipSettings VoipSettings
        {
            get { return _VoipSettings; }
            set
            {
                _VoipSettings = value;
                OnPropertyChanged("VoipSettings");
            }
        }

        [PropertyType(PropertyTypes.ePropTypeChildObject, Constants.EDataType.DotOneX, "DotOneX", "Settings for 802.1X authentication on this stack.")]
        public CDotOneX DotOneX
        {
            get { return _DotOneX; }
            set
            {
                _DotOneX = value;
                OnPropertyChanged("DotOneX");
            }
        }

        [PropertyType(PropertyTypes.ePropTypeChildObject, Constants.EDataType.LocationID, "NtpClockMasterLocationID")]
        public CLocationID NtpClockMasterLocationID
        {
            get { return _NtpClockMasterLocationID; }
            set
            {
                // RemoveObjectAndChildren replaces this with a new CLocationID when it equals the
                // location being removed.
                _NtpClockMasterLocationID = value;
                OnPropertyChanged("NtpClockMasterLocationID");
            }
        }

        #region Static Property Accessors
        /// <summary>
        /// The static accessors describe each property's limits. For strings, Max is the length
        /// bound that the matching IsValid method enforces (1024 for TimeZone), while Min,
        /// Increment and Precision are 0, 1 and 1.
        /// </summary>
        public static UInt32 TimeZoneMax
        {
            get
            {
                return 1024;
            }
        }
        public static UInt32 TimeZoneMin
        {
            get
            {
                return 0;
            }
        }
        /// <summary>
        /// Each Default accessor mirrors what SetDefaultValues assigns. Changing one without the
        /// other makes a freshly defaulted object disagree with its declared default.
        /// </summary>
        public static string TimeZoneDefault
        {
            get
            {
                return "";
            }
        }
        public static UInt32 TimeZoneIncrement
        {
            get
            {
                return 1;
            }
        }
        public static byte TimeZonePrecision
        {
            get
            {
                return 1;
            }
        }
        public static bool TimeZoneReadOnly
        {
            get
            {
                return false;
            }
        }
        public static UInt32 TimeZoneArrayCount
        {
            get
            {
                return 0;
            }
        }
        public static string TimeZoneDescription
        {
            get
            {
                return "TimeZone will set the time zone from UTC.";
            }
        }
        /// <summary>
        /// A PropertyID is the case label used in the six value switches (GetValue, GetRoomValue,
        /// GetStackValue, SetValue, SetRoomValue and SetStackValue); 114 selects TimeZone in each
        /// of them. A new property needs a matching case in all six.
        /// </summary>
        public static UInt32 TimeZonePropertyID
        {
            get
            {
                return 114;
            }
        }
        /// <summary>
        /// These bounds match the clamping range hard-coded in the SafetyMute setter and in
        /// IsValidSafetyMute.
        /// </summary>
        public static byte SafetyMuteMax
        {
            get
            {
                return 1;
            }
        }
        public static byte SafetyMuteMin
        {
            get
            {
                return 0;
            }
        }
        public static byte SafetyMuteDefault
        {
            get
            {
                return 0;
            }
        }
        public static byte SafetyMuteIncrement
        {
            get
            {
                return 1;
            }
        }
        public static byte SafetyMutePrecision
        {
            get
            {
                return 1;
            }
        }
        public static bool SafetyMuteReadOnly
        {
            get
            {
                return false;
            }
        }
        public static UInt32 SafetyMuteArrayCount
        {
            get
            {
                return 0;
            }
        }
        public static string SafetyMuteDescription
        {
            get
            {
                return "SafetyMute will get/set the safety mute for a device.";
            }
        }
        /// <summary>
        /// 177 is the key under which the value switches read and write SafetyMute.
        /// </summary>
        public static UInt32 SafetyMutePropertyID
        {
            get
            {
                return 177;
            }
        }
        public static UInt32 FamilyIDMax
        {
            get
            {
                return 256;
            }
        }
        public static UInt32 FamilyIDMin
        {
            get
            {
                return 0;
            }
        }
        public static string FamilyIDDefault
        {
            get
            {
                return "";
            }
        }
        public static UInt32 FamilyIDIncrement
        {
            get
            {
                return 1;
            }
        }
        public static byte FamilyIDPrecision
        {
            get
            {
                return 1;
            }
        }
        public static bool FamilyIDReadOnly
        {
            get
            {
                return false;
            }
        }
        public static UInt32 FamilyIDArrayCount
        {
            get
            {
                return 0;
            }
        }
        public static string FamilyIDDescription
        {
            get
            {
                return "The familyID is used to group devices together into a physical/logical association.";
            }
        }
        public static UInt32 FamilyIDPropertyID
        {
            get
            {
                return 202;
            }
        }
        /// <summary>
        /// 11 is the length limit that IsValidVirtualDID enforces.
        /// </summary>
        public static UInt32 VirtualDIDMax
        {
            get
            {
                return 11;
            }
        }
        public static UInt32 VirtualDIDMin
        {
            get
            {
                return 0;
            }
        }
        public static string VirtualDIDDefault
        {
            get
            {
                return "";
            }
        }
        public static UInt32 VirtualDIDIncrement
        {
            get
            {
                return 1;
            }
        }
        public static byte VirtualDIDPrecision
        {
            get
            {
                return 1;
            }
        }
        public static bool VirtualDIDReadOnly
        {
            get
            {
                return false;
            }
        }
        public static UInt32 VirtualDIDArrayCount
        {
            get
            {
                return 0;
            }
        }
        public static string VirtualDIDDescription
        {
            get
            {
                return "Virtual DID";
            }
        }
        public static UInt32 VirtualDIDPropertyID
        {
            get
            {
                return 245;
            }
        }
        public static byte HighChannelCLinkCountMax
        {
            get
            {
                return 1;
            }
        }
        public static byte HighChannelCLinkCountMin
        {
            get
            {
                return 0;
            }
        }
        /// <summary>
        /// Default 1 matches the value SetDefaultValues assigns to HighChannelCLinkCount.
        /// </summary>
        public static byte HighChannelCLinkCountDefault
        {
            get
            {
                return 1;
            }
        }
        public static byte HighChannelCLinkCountIncrement
        {
            get
            {
                return 1;
            }
        }
        public static byte HighChannelCLinkCountPrecision
        {
            get
            {
                return 1;
            }
        }
        public static bool HighChannelCLinkCountReadOnly
        {
            get
            {
                return false;
            }
        }
        public static UInt32 HighChannelCLinkCountArrayCount
        {
            get
            {
                return 0;
            }
        }
        public static string HighChannelCLinkCountDescription
        {
            get
            {
                return "HighChannelCLinkCount will state whether or not the stack will have 66 CLink channels or 150 CLink Channels";
            }
        }
        /// <summary>
        /// 253 is the case label that reads and writes HighChannelCLinkCount in the value switches.
        /// </summary>
        public static UInt32 HighChannelCLinkCountPropertyID
        {
            get
            {
                return 253;
            }
        }
        public static UInt32 PasswordMax
        {
            get
            {
                return 256;
            }
        }
        public static UInt32 PasswordMin
        {
            get
            {
                return 0;
            }
        }
        public static string PasswordDefault
        {
            get
            {
                return "";
            }
        }
        public static UInt32 PasswordIncrement
        {
            get
            {
                return 1;
            }
        }
        public static byte PasswordPrecision
        {
            get
            {
                return 1;
            }
        }
        public static bool PasswordReadOnly
        {
            get
            {
                return false;
            }
        }
        public static UInt32 PasswordArrayCount
        {
            get
            {
                return 0;
            }
        }
        public static string PasswordDescription
        {
            get
            {
                return "Password will contain the authentication string used to establish a connection to a system.";
            }
        }
        public static UInt32 PasswordPropertyID
        {
            get
            {
                return 302;
            }
        }
        /// <summary>
        /// For bool properties, Max and Min are just true and false, and Increment is true.
        /// UseDaylightSavings defaults to true, matching SetDefaultValues.
        /// </summary>
        public static bool UseDaylightSavingsMax
        {
            get
            {
                return true;
            }
        }
        public static bool UseDaylightSavingsMin
        {
            get
            {
                return false;
            }
        }
        public static bool UseDaylightSavingsDefault
        {
            get
            {
                return true;
            }
        }
        public static bool UseDaylightSavingsIncrement
        {
            get
            {
                return true;
            }
        }
        public static byte UseDaylightSavingsPrecision
        {
            get
            {
                return 1;
            }
        }
        public static bool UseDaylightSavingsReadOnly
        {
            get
            {
                return false;
            }
        }
        public static UInt32 UseDaylightSavingsArrayCount
        {
            get
            {
                return 0;
            }
        }
        public static string UseDaylightSavingsDescription
        {
            get
            {
                return "UseDaylightSavings will set whether or not to adjust the time for daylight savings.";
            }
        }
        public static UInt32 UseDaylightSavingsPropertyID
        {
            get
            {
                return 306;
            }
        }
        /// <summary>
        /// 32 is the UserName length bound checked by IsValidUserName.
        /// </summary>
        public static UInt32 UserNameMax
        {
            get
            {
                return 32;
            }
        }
        public static UInt32 UserNameMin
        {
            get
            {
                return 0;
            }
        }
        public static string UserNameDefault
        {
            get
            {
                return "";
            }
        }
        public static UInt32 UserNameIncrement
        {
            get
            {
                return 1;
            }
        }
        public static byte UserNamePrecision
        {
            get
            {
                return 1;
            }
        }
        public static bool UserNameReadOnly
        {
            get
            {
                return false;
            }
        }
        public static UInt32 UserNameArrayCount
        {
            get
            {
                return 0;
            }
        }
        public static string UserNameDescription
        {
            get
            {
                return "UserName will set the SNMP user name.";
            }
        }
        public static UInt32 UserNamePropertyID
        {
            get
            {
                return 353;
            }
        }
        public static bool UseNetworkTimeMax
        {
            get
            {
                return true;
            }
        }
        public static bool UseNetworkTimeMin
        {
            get
            {
                return false;
            }
        }
        /// <summary>
        /// UseNetworkTime defaults to true, matching SetDefaultValues.
        /// </summary>
        public static bool UseNetworkTimeDefault
        {
            get
            {
                return true;
            }
        }
        public static bool UseNetworkTimeIncrement
        {
            get
            {
                return true;
            }
        }
        public static byte UseNetworkTimePrecision
        {
            get
            {
                return 1;
            }
        }
        public static bool UseNetworkTimeReadOnly
        {
            get
            {
                return false;
            }
        }
        public static UInt32 UseNetworkTimeArrayCount
        {
            get
            {
                return 0;
            }
        }
        public static string UseNetworkTimeDescription
        {
            get
            {
                return "Use network time";
            }
        }
        public static UInt32 UseNetworkTimePropertyID
        {
            get
            {
                return 367;
            }
        }
        /// <summary>
        /// 128 is the length bound shared by both NTP server strings.
        /// </summary>
        public static UInt32 NTPServer1Max
        {
            get
            {
                return 128;
            }
        }
        public static UInt32 NTPServer1Min
        {
            get
            {
                return 0;
            }
        }
        public static string NTPServer1Default
        {
            get
            {
                return "";
            }
        }
        public static UInt32 NTPServer1Increment
        {
            get
            {
                return 1;
            }
        }
        public static byte NTPServer1Precision
        {
            get
            {
                return 1;
            }
        }
        public static bool NTPServer1ReadOnly
        {
            get
            {
                return false;
            }
        }
        public static UInt32 NTPServer1ArrayCount
        {
            get
            {
                return 0;
            }
        }
        public static string NTPServer1Description
        {
            get
            {
                return "Network Time Protocol Server 1";
            }
        }
        public static UInt32 NTPServer1PropertyID
        {
            get
            {
                return 368;
            }
        }
        public static UInt32 NTPServer2Max
        {
            get
            {
                return 128;
            }
        }
        public static UInt32 NTPServer2Min
        {
            get
            {
                return 0;
            }
        }
        public static string NTPServer2Default
        {
            get
            {
                return "";
            }
        }
        public static UInt32 NTPServer2Increment
        {
            get
            {
                return 1;
            }
        }
        public static byte NTPServer2Precision
        {
            get
            {
                return 1;
            }
        }
        public static bool NTPServer2ReadOnly
        {
            get
            {
                return false;
            }
        }
        public static UInt32 NTPServer2ArrayCount
        {
            get
            {
                return 0;
            }
        }
        public static string NTPServer2Description
        {
            get
            {
                return "Network Time Protocol Server 1";
            }
        }
        public static UInt32 NTPServer2PropertyID
        {
            get
            {
                return 369;
            }
        }
        public static bool UseSMTPMax
        {
            get
            {
                return true;
            }
        }
        public static bool UseSMTPMin
        {
            get
            {
                return false;
            }
        }
        /// <summary>
        /// UseSMTP defaults to false, matching the value SetDefaultValues assigns.
        /// </summary>
        public static bool UseSMTPDefault
        {
            get
            {
                return false;
            }
        }
        public static bool UseSMTPIncrement
        {
            get
            {
                return true;
            }
        }
        public static byte UseSMTPPrecision
        {
            get
            {
                return 1;
            }
        }
        public static bool UseSMTPReadOnly
        {
            get
            {
                return false;
            }
        }
        public static UInt32 UseSMTPArrayCount
        {
            get
            {
                return 0;
            }
        }
        public static string UseSMTPDescription
        {
            get
            {
                return "Use SMTP or not";
            }
        }
        /// <summary>
        /// 513 is the highest ID used here. The switches match IDs exactly, so values between the
        /// listed IDs hit the default branch.
        /// </summary>
        public static UInt32 UseSMTPPropertyID
        {
            get
            {
                return 513;
            }
        }
        #endregion
        #endregion

        #region CBaseObject Overrides
        
        #region Overridden Methods
        /// <summary>
        /// Sets all members to the default values.
        /// </summary>
        public override void SetDefaultValues()
        {
            // Runs the base reset before this type's own values are reset.
            base.SetDefaultValues();
            // These go through the setters, so values that already match return early without
            // notification and changed ones notify. On a new object, HighChannelCLinkCount,
            // UseDaylightSavings and UseNetworkTime change from their field defaults here.
            TimeZone = "";
            SafetyMute = 0;
            FamilyID = "";
            VirtualDID = "";
            HighChannelCLinkCount = 1;
            Password = "";
            UseDaylightSavings = true;
            UserName = "";
            UseNetworkTime = true;
            NTPServer1 = "";
            NTPServer2 = "";
            UseSMTP = false;
            // A slot left null, for instance after GatingGroups was assigned a shorter array, is
            // recreated before being reset. Each group's ObjectIndex is then set to its slot
            // number 0 to 3.
            if (_GatingGroups[0] == null)
            {
                _GatingGroups[0] = new CGatingGroup();
            }
            _GatingGroups[0].SetDefaultValues();
            _GatingGroups[0].ObjectIndex = 0;
            if (_GatingGroups[1] == null)
            {
                _GatingGroups[1] = new CGatingGroup();
            }
            _GatingGroups[1].SetDefaultValues();
            _GatingGroups[1].ObjectIndex = 1;
            if (_GatingGroups[2] == null)
            {
                _GatingGroups[2] = new CGatingGroup();
            }
            _GatingGroups[2].SetDefaultValues();
            _GatingGroups[2].ObjectIndex = 2;
            if (_GatingGroups[3] == null)
            {
                _GatingGroups[3] = new CGatingGroup();
            }
            _GatingGroups[3].SetDefaultValues();
            _GatingGroups[3].ObjectIndex = 3;
            // Children reset themselves in place. Their references are kept, so anyone holding a
            // child sees the reset values.
            SNMPSettings.SetDefaultValues();
            StackLocationID.SetDefaultValues();
            VoipSettings.SetDefaultValues();
            DotOneX.SetDefaultValues();
            NtpClockMasterLocationID.SetDefaultValues();
        }

        /// <summary>
        /// Sets all members to the values of the supplied object. 
        /// </summary>
        /// <param name="obj">CBaseObject object to use for values.</param>
        public override void SetValues(CBaseObject obj)
        {
            // Anything that is not a CZalviroStackSettings, including null, is ignored with no
            // change and no exception.
            if ((obj == null) || !(obj is CZalviroStackSettings))
            {
                return;
            }
            CZalviroStackSettings tempZalviroStackSettings = (CZalviroStackSettings)obj;
            base.SetValues(tempZalviroStackSettings);
            // Scalars are copied through the setters, so the source values are validated again and
            // only properties that actually change raise notifications.
            TimeZone = tempZalviroStackSettings.TimeZone;
            SafetyMute = tempZalviroStackSettings.SafetyMute;
            FamilyID = tempZalviroStackSettings.FamilyID;
            VirtualDID = tempZalviroStackSettings.VirtualDID;
            HighChannelCLinkCount = tempZalviroStackSettings.HighChannelCLinkCount;
            Password = tempZalviroStackSettings.Password;
            UseDaylightSavings = tempZalviroStackSettings.UseDaylightSavings;
            UserName = tempZalviroStackSettings.UserName;
            UseNetworkTime = tempZalviroStackSettings.UseNetworkTime;
            NTPServer1 = tempZalviroStackSettings.NTPServer1;
            NTPServer2 = tempZalviroStackSettings.NTPServer2;
            UseSMTP = tempZalviroStackSettings.UseSMTP;
            // Gating groups and children are filled in place through their own SetValues rather
            // than by copying references, so this object keeps its own instances.
            GatingGroups[0].SetValues(tempZalviroStackSettings.GatingGroups[0]);
            GatingGroups[1].SetValues(tempZalviroStackSettings.GatingGroups[1]);
            GatingGroups[2].SetValues(tempZalviroStackSettings.GatingGroups[2]);
            GatingGroups[3].SetValues(tempZalviroStackSettings.GatingGroups[3]);
            SNMPSettings.SetValues(tempZalviroStackSettings.SNMPSettings);
            StackLocationID.SetValues(tempZalviroStackSettings.StackLocationID);
            VoipSettings.SetValues(tempZalviroStackSettings.VoipSettings);
            DotOneX.SetValues(tempZalviroStackSettings.DotOneX);
            NtpClockMasterLocationID.SetValues(tempZalviroStackSettings.NtpClockMasterLocationID);
        }

        /// <summary>
        /// Checks whether values are the same as another CZalviroStackSettings object.
        /// </summary>
        /// <param name="other">Other </param>
        /// <returns>True - Object values are the same <br/>False - Object values are not the same</returns>
        public override bool Equals(Object other)
        {
            // Compares base state, every scalar, the four gating groups by index and the five
            // children. The && chain stops at the first difference. A null or other-typed argument
            // gives false before any field is read.
            CZalviroStackSettings otherZalviroStackSettings = other as CZalviroStackSettings;
            if (otherZalviroStackSettings == null)
            {
                return false;
            }
            if ((base.Equals(other)) && (TimeZone == otherZalviroStackSettings.TimeZone) && (SafetyMute == otherZalviroStackSettings.SafetyMute) && (FamilyID == otherZalviroStackSettings.FamilyID) && (VirtualDID == otherZalviroStackSettings.VirtualDID) && (HighChannelCLinkCount == otherZalviroStackSettings.HighChannelCLinkCount) && (Password == otherZalviroStackSettings.Password) && (UseDaylightSavings == otherZalviroStackSettings.UseDaylightSavings) && (UserName == otherZalviroStackSettings.UserName) && (UseNetworkTime == otherZalviroStackSettings.UseNetworkTime) && (NTPServer1 == otherZalviroStackSettings.NTPServer1) && (NTPServer2 == otherZalviroStackSettings.NTPServer2) && (UseSMTP == otherZalviroStackSettings.UseSMTP) && GatingGroups[0].Equals(otherZalviroStackSettings.GatingGroups[0]) && GatingGroups[1].Equals(otherZalviroStackSettings.GatingGroups[1]) && GatingGroups[2].Equals(otherZalviroStackSettings.GatingGroups[2]) && GatingGroups[3].Equals(otherZalviroStackSettings.GatingGroups[3]) && SNMPSettings.Equals(otherZalviroStackSettings.SNMPSettings) && StackLocationID.Equals(otherZalviroStackSettings.StackLocationID) && VoipSettings.Equals(otherZalviroStackSettings.VoipSettings) && DotOneX.Equals(otherZalviroStackSettings.DotOneX) && NtpClockMasterLocationID.Equals(otherZalviroStackSettings.NtpClockMasterLocationID))
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// Determines whether the object's current values are valid.
        /// </summary>
        /// <returns> True - current values are valid <br/> False - current values are not valid</returns>
        public override bool IsValid()
        {
            // Checks base validity and the twelve scalar properties with the same IsValid methods
            // the setters use. The gating groups and child objects are not checked.
            return (base.IsValid() && IsValidTimeZone(TimeZone) && IsValidSafetyMute(SafetyMute) && IsValidFamilyID(FamilyID) && IsValidVirtualDID(VirtualDID) && IsValidHighChannelCLinkCount(HighChannelCLinkCount) && IsValidPassword(Password) && IsValidUseDaylightSavings(UseDaylightSavings) && IsValidUserName(UserName) && IsValidUseNetworkTime(UseNetworkTime) && IsValidNTPServer1(NTPServer1) && IsValidNTPServer2(NTPServer2) && IsValidUseSMTP(UseSMTP));
        }

        /// <summary>
        /// Returns only what a child finds; this object itself is never the result. The search
        /// order is the one GetObjectFromChild uses.
        /// </summary>
        public override CBaseObject GetObject(CLocationID locationid)
        {
            return GetObjectFromChild(locationid);
        }

        /// <summary>
        /// Copies obj into whatever child GetObject finds for locationid, using that child's own
        /// SetValues. Returns true only when such a child was found; a null locationid returns
        /// false at once.
        /// </summary>
        public override bool SetObject(CLocationID locationid, CBaseObject obj)
        {
            bool rtn = false;

            if (locationid == null)
            {
                return false;
            }

            CBaseObject tempObj = GetObject(locationid);
            if (tempObj != null)
            {
                tempObj.SetValues(obj);
                rtn = true;
            }
            return rtn;
        }

        public override bool SetRoomObject(CLocationID roomlocationid, CBaseObject obj)
        {
            bool rtn = false;
            if (roomlocationid == null)
            {
                return false;
            }

            return rtn;
        }

        /// <summary>
        /// Looks up the object at locationid among the children. If the found object is itself a
        /// CZalviroStackSettings, the property ID is answered from this instance's own properties,
        /// boxed. Otherwise the request is forwarded to the found object. A location that matches
        /// nothing yields null.
        /// </summary>
        public override object GetValue(CLocationID locationid, UInt32 propertyid)
        {
            object value = null;
            var foundObj = GetObject(locationid);
            if (foundObj != null)
            {
                if (foundObj is CZalviroStackSettings)
                {
                    // IDs that are not listed leave value null; unlike SetValue, there is no
                    // fallback to the base class. Example: 177 returns SafetyMute as a boxed byte.
                    switch (propertyid)
                    {
                        case 114:
                            value = TimeZone;
                            break;
                        case 177:
                            value = SafetyMute;
                            break;
                        case 202:
                            value = FamilyID;
                            break;
                        case 245:
                            value = VirtualDID;
                            break;
                        case 253:
                            value = HighChannelCLinkCount;
                            break;
                        case 302:
                            value = Password;
                            break;
                        case 306:
                            value = UseDaylightSavings;
                            break;
                        case 353:
                            value = UserName;
                            break;
                        case 367:
                            value = UseNetworkTime;
                            break;
                        case 368:
                            value = NTPServer1;
                            break;
                        case 369:
                            value = NTPServer2;
                            break;
                        case 513:
                            value = UseSMTP;
                            break;
                        default:
                            break;
                    }
                }
                else
                {
                    // The found child answers the property ID itself.
                    value = foundObj.GetValue(locationid, propertyid);
                }
            }
            return value;
        }

        /// <summary>
        /// Same dispatch as GetValue, but the lookup goes through GetRoomObject, which searches the
        /// gating groups, SNMPSettings, VoipSettings and DotOneX in that order.
        /// </summary>
        public override object GetRoomValue(CLocationID roomlocationid, UInt32 propertyid)
        {
            object value = null;
            var foundObj = GetRoomObject(roomlocationid);
            if (foundObj != null)
            {
                if (foundObj is CZalviroStackSettings)
                {
                    switch (propertyid)
                    {
                        case 114:
                            value = TimeZone;
                            break;
                        case 177:
                            value = SafetyMute;
                            break;
                        case 202:
                            value = FamilyID;
                            break;
                        case 245:
                            value = VirtualDID;
                            break;
                        case 253:
                            value = HighChannelCLinkCount;
                            break;
                        case 302:
                            value = Password;
                            break;
                        case 306:
                            value = UseDaylightSavings;
                            break;
                        case 353:
                            value = UserName;
                            break;
                        case 367:
                            value = UseNetworkTime;
                            break;
                        case 368:
                            value = NTPServer1;
                            break;
                        case 369:
                            value = NTPServer2;
                            break;
                        case 513:
                            value = UseSMTP;
                            break;
                        default:
                            break;
                    }
                }
                else
                {
                    value = foundObj.GetRoomValue(roomlocationid, propertyid);
                }
            }
            return value;
        }

        /// <summary>
        /// GetStackObject returns this instance when stacklocationid equals StackLocationID, so the
        /// switch is reached for this object's own stack location. Example: on a defaulted object,
        /// an ID equal to StackLocationID with propertyid 253 returns a boxed byte 1.
        /// </summary>
        public override object GetStackValue(CLocationID stacklocationid, UInt32 propertyid)
        {
            object value = null;
            var foundObj = GetStackObject(stacklocationid);
            if (foundObj != null)
            {
                if (foundObj is CZalviroStackSettings)
                {
                    switch (propertyid)
                    {
                        case 114:
                            value = TimeZone;
                            break;
                        case 177:
                            value = SafetyMute;
                            break;
                        case 202:
                            value = FamilyID;
                            break;
                        case 245:
                            value = VirtualDID;
                            break;
                        case 253:
                            value = HighChannelCLinkCount;
                            break;
                        case 302:
                            value = Password;
                            break;
                        case 306:
                            value = UseDaylightSavings;
                            break;
                        case 353:
                            value = UserName;
                            break;
                        case 367:
                            value = UseNetworkTime;
                            break;
                        case 368:
                            value = NTPServer1;
                            break;
                        case 369:
                            value = NTPServer2;
                            break;
                        case 513:
                            value = UseSMTP;
                            break;
                        default:
                            break;
                    }
                }
                else
                {
                    value = foundObj.GetStackValue(stacklocationid, propertyid);
                }
            }
            return value;
        }

        /// <summary>
        /// foundObj is dynamic, so the forwarding call in the else branch binds at run time to the
        /// found object's SetValue. Values are converted with en-US culture and then pass through
        /// the setters, so clamping and validation still apply. rtn becomes true once conversion
        /// succeeds, even if validation then keeps the old value.
        /// </summary>
        public override bool SetValue(CLocationID locationid, UInt32 propertyid, object value)
        {
            bool rtn = false;
            dynamic foundObj = GetObject(locationid);
            if (foundObj != null)
            {
                if (foundObj is CZalviroStackSettings)
                {
                    switch (propertyid)
                    {
                        case 114:
                            // Convert.ToString returns an empty string for a null object, so a
                            // null value clears TimeZone rather than being rejected.
                            TimeZone = Convert.ToString(value, CultureInfo.CreateSpecificCulture("en-US"));
                            rtn = true;
                            break;
                        case 177:
                            // Convert.ToByte throws OverflowException for numbers outside 0 to
                            // 255, such as 300, and FormatException for non-numeric strings. A
                            // null value converts to 0. In-range values from 2 to 255 are then
                            // clamped to 1 by the setter.
                            SafetyMute = Convert.ToByte(value, CultureInfo.CreateSpecificCulture("en-US"));
                            rtn = true;
                            break;
                        case 202:
                            FamilyID = Convert.ToString(value, CultureInfo.CreateSpecificCulture("en-US"));
                            rtn = true;
                            break;
                        case 245:
                            VirtualDID = Convert.ToString(value, CultureInfo.CreateSpecificCulture("en-US"));
                            rtn = true;
                            break;
                        case 253:
                            HighChannelCLinkCount = Convert.ToByte(value, CultureInfo.CreateSpecificCulture("en-US"));
                            rtn = true;
                            break;
                        case 302:
                            Password = Convert.ToString(value, CultureInfo.CreateSpecificCulture("en-US"));
                            rtn = true;
                            break;
                        case 306:
                            // Convert.ToBoolean accepts bools, numbers (non-zero means true) and
                            // the strings true or false in any letter case. A string such as "1"
                            // throws FormatException, and null gives false.
                            UseDaylightSavings = Convert.ToBoolean(value, CultureInfo.CreateSpecificCulture("en-US"));
                            rtn = true;
                            break;
                        case 353:
                            UserName = Convert.ToString(value, CultureInfo.CreateSpecificCulture("en-US"));
                            rtn = true;
                            break;
                        case 367:
                            UseNetworkTime = Convert.ToBoolean(value, CultureInfo.CreateSpecificCulture("en-US"));
                            rtn = true;
                            break;
                        case 368:
                            NTPServer1 = Convert.ToString(value, CultureInfo.CreateSpecificCulture("en-US"));
                            rtn = true;
                            break;
                        case 369:
                            NTPServer2 = Convert.ToString(value, CultureInfo.CreateSpecificCulture("en-US"));
                            rtn = true;
                            break;
                        case 513:
                            UseSMTP = Convert.ToBoolean(value, CultureInfo.CreateSpecificCulture("en-US"));
                            rtn = true;
                            break;
                        default:
                            // Unknown IDs go to the base class, and rtn carries whatever
                            // base.SetValue reports.
                            rtn = base.SetValue(locationid, propertyid, value);
                            break;
                    }
                }
                else
                {
                    rtn = foundObj.SetValue(locationid, propertyid, value);
                }
            }
            return rtn;
        }

        /// <summary>
        /// Same conversions and dispatch as SetValue, with the target found by GetRoomObject.
        /// Unknown IDs go to base.SetRoomValue.
        /// </summary>
        public override bool SetRoomValue(CLocationID roomlocationid, UInt32 propertyid, object value)
        {
            bool rtn = false;
            dynamic foundObj = GetRoomObject(roomlocationid);
            if (foundObj != null)
            {
                if (foundObj is CZalviroStackSettings)
                {
                    switch (propertyid)
                    {
                        case 114:
                            TimeZone = Convert.ToString(value, CultureInfo.CreateSpecificCulture("en-US"));
                            rtn = true;
                            break;
                        case 177:
                            SafetyMute = Convert.ToByte(value, CultureInfo.CreateSpecificCulture("en-US"));
                            rtn = true;
                            break;
                        case 202:
                            FamilyID = Convert.ToString(value, CultureInfo.CreateSpecificCulture("en-US"));
                            rtn = true;
                            break;
                        case 245:
                            VirtualDID = Convert.ToString(value, CultureInfo.CreateSpecificCulture("en-US"));
                            rtn = true;
                            break;
                        case 253:
                            HighChannelCLinkCount = Convert.ToByte(value, CultureInfo.CreateSpecificCulture("en-US"));
                            rtn = true;
                            break;
                        case 302:
                            Password = Convert.ToString(value, CultureInfo.CreateSpecificCulture("en-US"));
                            rtn = true;
                            break;
                        case 306:
                            UseDaylightSavings = Convert.ToBoolean(value, CultureInfo.CreateSpecificCulture("en-US"));
                            rtn = true;
                            break;
                        case 353:
                            UserName = Convert.ToString(value, CultureInfo.CreateSpecificCulture("en-US"));
                            rtn = true;
                            break;
                        case 367:
                            UseNetworkTime = Convert.ToBoolean(value, CultureInfo.CreateSpecificCulture("en-US"));
                            rtn = true;
                            break;
                        case 368:
                            NTPServer1 = Convert.ToString(value, CultureInfo.CreateSpecificCulture("en-US"));
                            rtn = true;
                            break;
                        case 369:
                            NTPServer2 = Convert.ToString(value, CultureInfo.CreateSpecificCulture("en-US"));
                            rtn = true;
                            break;
                        case 513:
                            UseSMTP = Convert.ToBoolean(value, CultureInfo.CreateSpecificCulture("en-US"));
                            rtn = true;
                            break;
                        default:
                            rtn = base.SetRoomValue(roomlocationid, propertyid, value);
                            break;
                    }
                }
                else
                {
                    rtn = foundObj.SetRoomValue(roomlocationid, propertyid, value);
                }
            }
            return rtn;
        }

        /// <summary>
        /// GetStackObject returns this when stacklocationid equals StackLocationID, so this is the
        /// path that writes this object's own properties by stack location. Any other match is
        /// forwarded through the dynamic call, and unknown IDs go to base.SetStackValue.
        /// </summary>
        public override bool SetStackValue(CLocationID stacklocationid, UInt32 propertyid, object value)
        {
            bool rtn = false;
            dynamic foundObj = GetStackObject(stacklocationid);
            if (foundObj != null)
            {
                if (foundObj is CZalviroStackSettings)
                {
                    switch (propertyid)
                    {
                        case 114:
                            TimeZone = Convert.ToString(value, CultureInfo.CreateSpecificCulture("en-US"));
                            rtn = true;
                            break;
                        case 177:
                            SafetyMute = Convert.ToByte(value, CultureInfo.CreateSpecificCulture("en-US"));
                            rtn = true;
                            break;
                        case 202:
                            FamilyID = Convert.ToString(value, CultureInfo.CreateSpecificCulture("en-US"));
                            rtn = true;
                            break;
                        case 245:
                            VirtualDID = Convert.ToString(value, CultureInfo.CreateSpecificCulture("en-US"));
                            rtn = true;
                            break;
                        case 253:
                            HighChannelCLinkCount = Convert.ToByte(value, CultureInfo.CreateSpecificCulture("en-US"));
                            rtn = true;
                            break;
                        case 302:
                            Password = Convert.ToString(value, CultureInfo.CreateSpecificCulture("en-US"));
                            rtn = true;
                            break;
                        case 306:
                            UseDaylightSavings = Convert.ToBoolean(value, CultureInfo.CreateSpecificCulture("en-US"));
                            rtn = true;
                            break;
                        case 353:
                            UserName = Convert.ToString(value, CultureInfo.CreateSpecificCulture("en-US"));
                            rtn = true;
                            break;
                        case 367:
                            UseNetworkTime = Convert.ToBoolean(value, CultureInfo.CreateSpecificCulture("en-US"));
                            rtn = true;
                            break;
                        case 368:
                            NTPServer1 = Convert.ToString(value, CultureInfo.CreateSpecificCulture("en-US"));
                            rtn = true;
                            break;
                        case 369:
                            NTPServer2 = Convert.ToString(value, CultureInfo.CreateSpecificCulture("en-US"));
                            rtn = true;
                            break;
                        case 513:
                            UseSMTP = Convert.ToBoolean(value, CultureInfo.CreateSpecificCulture("en-US"));
                            rtn = true;
                            break;
                        default:
                            rtn = base.SetStackValue(stacklocationid, propertyid, value);
                            break;
                    }
                }
                else
                {
                    rtn = foundObj.SetStackValue(stacklocationid, propertyid, value);
                }
            }
            return rtn;
        }

        /// <summary>
        /// Builds an independent instance through the copy constructor: the scalars are copied, and
        /// the children's values are copied into new instances rather than shared.
        /// </summary>
        public override CBaseObject Clone()
        {
            return new CZalviroStackSettings(this);
        }

        /// <summary>
        /// Searches the four gating groups in order, then SNMPSettings, VoipSettings and DotOneX,
        /// and returns the first non-null match. This object is never returned, and the two
        /// CLocationID children are not searched here, unlike in GetRoomObjectFromChild.
        /// </summary>
        public override CBaseObject GetRoomObject(CLocationID locationid)
        {
            CBaseObject rtn = null;
            if (rtn == null)
            {
                foreach (CGatingGroup gatinggroup in _GatingGroups)
                {
                    rtn = gatinggroup.GetRoomObject(locationid);
                    if (rtn != null)
                        break;
                }
            }

            if (rtn == null)
            {
                rtn = SNMPSettings.GetRoomObject(locationid);
            }

            if (rtn == null)
            {
                rtn = VoipSettings.GetRoomObject(locationid);
            }

            if (rtn == null)
            {
                rtn = DotOneX.GetRoomObject(locationid);
            }

            return rtn;
        }

        /// <summary>
        /// Offers obj to each gating group in turn, then to SNMPSettings, VoipSettings and DotOneX,
        /// stopping at the first that reports success. A null obj returns false before any child is
        /// asked.
        /// </summary>
        public override bool SetRoomObjectByParent(CLocationID parentlocationid, CBaseObject obj)
        {
            bool rtn = false;

            if (obj == null)
            {
                return false;
            }

            if (!rtn)
            {
                foreach (CGatingGroup gatinggroup in _GatingGroups)
                {
                    rtn = gatinggroup.SetRoomObjectByParent(parentlocationid, obj);
                    if (rtn)
                        break;
                }
            }

            if (!rtn)
            {
                rtn = SNMPSettings.SetRoomObjectByParent(parentlocationid, obj);
            }

            if (!rtn)
            {
                rtn = VoipSettings.SetRoomObjectByParent(parentlocationid, obj);
            }

            if (!rtn)
            {
                rtn = DotOneX.SetRoomObjectByParent(parentlocationid, obj);
            }

            return rtn;

        }

        /// <summary>
        /// The gating-group loop stops at the first group that reports a removal, but every other
        /// child is asked regardless. The result is only what
        /// NtpClockMasterLocationID.RemoveRoomObject reports.
        /// </summary>
        public override bool RemoveRoomObject(CLocationID parentlocationid, CLocationID rmlocationid)
        {
            foreach (CGatingGroup gatinggroup in _GatingGroups)
            {
                if (gatinggroup.RemoveRoomObject(parentlocationid, rmlocationid))
                    break;
            }

            SNMPSettings.RemoveRoomObject(parentlocationid, rmlocationid);

            StackLocationID.RemoveRoomObject(parentlocationid, rmlocationid);

            VoipSettings.RemoveRoomObject(parentlocationid, rmlocationid);

            DotOneX.RemoveRoomObject(parentlocationid, rmlocationid);

            return NtpClockMasterLocationID.RemoveRoomObject(parentlocationid, rmlocationid);
        }

        /// <summary>
        /// Passes a location path down the tree. With addNode true, a copy of nodes is made with
        /// one extra node for this object (ObjectID = ObjectIndex, Type = DataType); a path [P, Q]
        /// becomes [P, Q, this]. Concat builds a new array, so the caller's array is not changed.
        /// </summary>
        public override void SetRoomLocationNodes(CIDNode[] nodes, bool addNode = true, bool addParentNode=false)
        {
            if (nodes == null)
            {
                return;
            }

            CIDNode[] newNodes = nodes;

            if (addNode == true)
            {
                newNodes = nodes.Concat(
                    new CIDNode[]{ 
                        new CIDNode(){ ObjectID=ObjectIndex, Type=(uint)DataType }
                    }
                ).ToArray();
            }

            foreach (CGatingGroup gatinggroup in _GatingGroups)
            {
                if (gatinggroup != null)
                {
                    // Gating groups receive addParentNode true, while the other three children
                    // receive false. Every child call passes the extended path with addNode true.
                    gatinggroup.SetRoomLocationNodes(newNodes, true, true);
                }
            }

            SNMPSettings.SetRoomLocationNodes(newNodes, true, false);

            VoipSettings.SetRoomLocationNodes(newNodes, true, false);

            DotOneX.SetRoomLocationNodes(newNodes, true, false);
        }

        /// <summary>
        /// With addNode true, the caller's path plus a node for this object becomes
        /// StackLocationID.IDNode, and that stored path is what every child receives. With addNode
        /// false, nodes is only tested for null, and the children receive the IDNode already
        /// stored.
        /// </summary>
        public override void SetStackLocationNodes(CIDNode[] nodes, bool addNode = true)
        {
            if (nodes == null)
            {
                return;
            }
            if (addNode == true)
            {
                // The node Type is the same ZalviroStackSettings value that DataType returns;
                // ObjectID is this object's ObjectIndex.
                CIDNode addnode = new CIDNode() { ObjectID = ObjectIndex, Type = (uint)Constants.EDataType.ZalviroStackSettings };
                CIDNode[] newNodes = new CIDNode[nodes.Length + 1];
                for (int a = 0; a < nodes.Length; a++)
                {
                    newNodes[a] = nodes[a];
                }
                // The new node goes in the last position, after the parent path copied in the loop
                // above.
                newNodes[newNodes.Length - 1] = addnode;
                StackLocationID.IDNode = newNodes;
            }

            foreach (CGatingGroup gatinggroup in _GatingGroups)
            {
                if (gatinggroup != null)
                {
                    gatinggroup.SetStackLocationNodes(StackLocationID.IDNode);
                }
            }

            SNMPSettings.SetStackLocationNodes(StackLocationID.IDNode);

            VoipSettings.SetStackLocationNodes(StackLocationID.IDNode);
            DotOneX.SetStackLocationNodes(StackLocationID.IDNode);
        }

        /// <summary>
        /// Checks this object's own StackLocationID first, then the gating groups, SNMPSettings,
        /// VoipSettings and DotOneX. The first match wins, so a child whose stack location equals
        /// this one's is never reached.
        /// </summary>
        public override CBaseObject GetStackObject(CLocationID locationid)
        {
            CBaseObject rtn = null;
            if (StackLocationID.Equals(locationid))
            {
                rtn = this;
            }

            if (rtn == null)
            {
                foreach (CGatingGroup GatingGroup in _GatingGroups)
                {
                    rtn = GatingGroup.GetStackObject(locationid);
                    if (rtn != null)
                        break;
                }
            }

            if (rtn == null)
            {
                rtn = SNMPSettings.GetStackObject(locationid);
            }

            if (rtn == null)
            {
                rtn = VoipSettings.GetStackObject(locationid);
            }

            if (rtn == null)
            {
                rtn = DotOneX.GetStackObject(locationid);
            }

            return rtn;
        }

        /// <summary>
        /// When stacklocationid equals this object's own StackLocationID, obj is copied into this
        /// object through SetValues and true is returned. Otherwise the object that GetStackObject
        /// finds copies obj through its own SetValues. A null ID returns false.
        /// </summary>
        public override bool SetStackObject(CLocationID stacklocationid, CBaseObject obj)
        {
            bool rtn = false;
            if (stacklocationid == null)
            {
                return false;
            }
            if (StackLocationID.Equals(stacklocationid))
            {
                SetValues(obj);
                rtn = true;
            }
            else
            {
                CBaseObject tempObj = GetStackObject(stacklocationid);
                if (tempObj != null)
                {
                    tempObj.SetValues(obj);
                    rtn = true;
                }
            }


            return rtn;
        }

        /// <summary>
        /// A null location returns before anything is touched. The base runs first, then every
        /// gating group and the SNMP, VoIP and 802.1X children, each with the same exactMatch flag.
        /// </summary>
        public override void RemoveObjectAndChildren(CLocationID locationid, bool exactMatch = false)
        {
            if (locationid == null)
            {
                return;
            }

            base.RemoveObjectAndChildren(locationid, exactMatch);

            for (int j = 0; j < GatingGroups.Length; j++)
            {
                GatingGroups[j].RemoveObjectAndChildren(locationid, exactMatch);
            }

            SNMPSettings.RemoveObjectAndChildren(locationid, exactMatch);

            if (StackLocationID.Equals(locationid))
            {
                // Assigned through the setter, so listeners are told that StackLocationID changed.
                StackLocationID = new CLocationID();
            }

            VoipSettings.RemoveObjectAndChildren(locationid, exactMatch);
            DotOneX.RemoveObjectAndChildren(locationid, exactMatch);

            // Compared with Equals, not exactMatch. On a match, it is reset to an empty
            // CLocationID through its setter.
            if (NtpClockMasterLocationID.Equals(locationid))
            {
                NtpClockMasterLocationID = new CLocationID();
            }
        }

        /// <summary>
        /// Assigns by property name using direct casts. A value of the wrong type throws
        /// InvalidCastException, and null for a byte or bool property throws NullReferenceException
        /// when unboxed. Child objects are stored by reference, while GatingGroups is copied into a
        /// new array by its setter. Names not listed go to the base class, whose answer becomes the
        /// result.
        /// </summary>
        public override bool SetObjectProperty(string name, object obj)
        {
            bool rtn = true;
            switch (name)
            {
                case "TimeZone":
                    TimeZone = (string)obj;
                    break;
                case "SafetyMute":
                    SafetyMute = (Byte)obj;
                    break;
                case "FamilyID":
                    FamilyID = (string)obj;
                    break;
                case "VirtualDID":
                    VirtualDID = (string)obj;
                    break;
                case "HighChannelCLinkCount":
                    HighChannelCLinkCount = (Byte)obj;
                    break;
                case "Password":
                    Password = (string)obj;
                    break;
                case "UseDaylightSavings":
                    UseDaylightSavings = (bool)obj;
                    break;
                case "UserName":
                    UserName = (string)obj;
                    break;
                case "UseNetworkTime":
                    UseNetworkTime = (bool)obj;
                    break;
                case "NTPServer1":
                    NTPServer1 = (string)obj;
                    break;
                case "NTPServer2":
                    NTPServer2 = (string)obj;
                    break;
                case "UseSMTP":
                    UseSMTP = (bool)obj;
                    break;
                case "GatingGroups":
                    GatingGroups = (CGatingGroup[])obj;
                    break;
                case "SNMPSettings":
                    SNMPSettings = (CSNMPSettings)obj;
                    break;
                case "StackLocationID":
                    StackLocationID = (CLocationID)obj;
                    break;
                case "VoipSettings":
                    VoipSettings = (CVoipSettings)obj;
                    break;
                case "DotOneX":
                    DotOneX = (CDotOneX)obj;
                    break;
                case "NtpClockMasterLocationID":
                    NtpClockMasterLocationID = (CLocationID)obj;
                    break;
                default:
                    rtn = base.SetObjectProperty(name, obj);
                    break;
            }

            return rtn;
        }

        /// <summary>
        /// Returns live references for GatingGroups and the child objects, so changes made through
        /// them alter this object directly. Scalar values come back boxed.
        /// </summary>
        public override object GetObjectProperty(string name)
        {
            switch (name)
            {
                case "TimeZone":
                    return TimeZone;
                case "SafetyMute":
                    return SafetyMute;
                case "FamilyID":
                    return FamilyID;
                case "VirtualDID":
                    return VirtualDID;
                case "HighChannelCLinkCount":
                    return HighChannelCLinkCount;
                case "Password":
                    return Password;
                case "UseDaylightSavings":
                    return UseDaylightSavings;
                case "UserName":
                    return UserName;
                case "UseNetworkTime":
                    return UseNetworkTime;
                case "NTPServer1":
                    return NTPServer1;
                case "NTPServer2":
                    return NTPServer2;
                case "UseSMTP":
                    return UseSMTP;
                case "GatingGroups":
                    return GatingGroups;
                case "SNMPSettings":
                    return SNMPSettings;
                case "StackLocationID":
                    return StackLocationID;
                case "VoipSettings":
                    return VoipSettings;
                case "DotOneX":
                    return DotOneX;
                case "NtpClockMasterLocationID":
                    return NtpClockMasterLocationID;
                default:
                    return base.GetObjectProperty(name);
            }

        }

        /// <summary>
        /// Writes settings to an XML node.
        /// </summary>
        /// <param name="rootNode">Reference to node</param>
        /// <param name="name">Name of node.</param>
        /// <returns></returns>
        public override bool ToXml(ref XElement rootNode, string name = "", UInt32 index = 0)
        {
            // A null rootNode returns false with no output. The element is built in full and added
            // to rootNode only at the end, so a failure along the way leaves rootNode unchanged.
            if (rootNode == null)
            {
                return false;
            }
            bool rtn = false;
            try
            {
                // The element is named "ZalviroStackSettings", or "<name>_ZalviroStackSettings"
                // when a name is given. For example, name "Stack" gives
                // "Stack_ZalviroStackSettings".
                XElement rootElement = new XElement((string.IsNullOrEmpty(name)) ? "ZalviroStackSettings" : name + "_ZalviroStackSettings");
                // The index is written as XmlArrayIndex. The gating groups below are written with
                // indices 0 to 3, which FromXml uses to put each one back in its slot.
                rootElement.SetAttributeValue("XmlArrayIndex", index);
                // Base state is written into the new element first. A false result stops before
                // any of this type's attributes are added.
                rtn = base.ToXml(ref rootElement);
                if (rtn == false)
                {
                    return rtn;
                }
                // LINQ to XML writes bools as true or false and bytes as plain digits. FromXml's
                // Convert calls read both back.
                rootElement.SetAttributeValue("TimeZone", TimeZone);
                rootElement.SetAttributeValue("SafetyMute", SafetyMute);
                rootElement.SetAttributeValue("FamilyID", FamilyID);
                rootElement.SetAttributeValue("VirtualDID", VirtualDID);
                rootElement.SetAttributeValue("HighChannelCLinkCount", HighChannelCLinkCount);
                rootElement.SetAttributeValue("Password", Password);
                rootElement.SetAttributeValue("UseDaylightSavings", UseDaylightSavings);
                rootElement.SetAttributeValue("UserName", UserName);
                rootElement.SetAttributeValue("UseNetworkTime", UseNetworkTime);
                rootElement.SetAttributeValue("NTPServer1", NTPServer1);
                rootElement.SetAttributeValue("NTPServer2", NTPServer2);
                rootElement.SetAttributeValue("UseSMTP", UseSMTP);

                // Attributes that the last FromXml did not recognise are written back, so a
                // read-write cycle keeps data this class does not interpret.
                foreach (XAttribute xat in _UnknownAttributes)
                {
                    rootElement.SetAttributeValue(xat.Name, xat.Value);
                }
                // Each gating group is written under the name GatingGroups with its slot number as
                // the index. A null slot is skipped, and FromXml then leaves that slot as it is.
                if (GatingGroups[0] != null)
                {
                    rtn = GatingGroups[0].ToXml(ref rootElement, "GatingGroups", 0);
                    if (rtn == false)
                    {
                        return rtn;
                    }
                }
                if (GatingGroups[1] != null)
                {
                    rtn = GatingGroups[1].ToXml(ref rootElement, "GatingGroups", 1);
                    if (rtn == false)
                    {
                        return rtn;
                    }
                }
                if (GatingGroups[2] != null)
                {
                    rtn = GatingGroups[2].ToXml(ref rootElement, "GatingGroups", 2);
                    if (rtn == false)
                    {
                        return rtn;
                    }
                }
                if (GatingGroups[3] != null)
                {
                    rtn = GatingGroups[3].ToXml(ref rootElement, "GatingGroups", 3);
                    if (rtn == false)
                    {
                        return rtn;
                    }
                }
                // Children are written in a fixed order, and the first one that fails ends
                // serialisation with false.
                if (SNMPSettings != null)
                {
                    rtn = SNMPSettings.ToXml(ref rootElement, "SNMPSettings");
                    if (rtn == false)
                    {
                        return rtn;
                    }
                }
                // The two location-ID children are written as ordinary child elements, so the
                // paths set by SetStackLocationNodes survive a write and read.
                if (StackLocationID != null)
                {
                    rtn = StackLocationID.ToXml(ref rootElement, "StackLocationID");
                    if (rtn == false)
                    {
                        return rtn;
                    }
                }
                if (VoipSettings != null)
                {
                    rtn = VoipSettings.ToXml(ref rootElement, "VoipSettings");
                    if (rtn == false)
                    {
                        return rtn;
                    }
                }
                if (DotOneX != null)
                {
                    rtn = DotOneX.ToXml(ref rootElement, "DotOneX");
                    if (rtn == false)
                    {
                        return rtn;
                    }
                }
                if (NtpClockMasterLocationID != null)
                {
                    rtn = NtpClockMasterLocationID.ToXml(ref rootElement, "NtpClockMasterLocationID");
                    if (rtn == false)
                    {
                        return rtn;
                    }
                }
                // Unrecognised elements go after the known ones. XContainer.Add copies an element
                // that already has a parent, so the preserved nodes are not moved out of their
                // source document.
                foreach (XElement xele in _UnknownNodes)
                {
                    rootElement.Add(xele);
                }
                // Reached only after every part has succeeded.
                rootNode.Add(rootElement);

            }
            catch (System.ArgumentException)
            {
                // Only ArgumentException and types derived from it are turned into false; other
                // exceptions propagate.
                rtn = false;
            }

            return rtn;
        }


        /// <summary>
        /// Reads settings from an XML node.
        /// </summary>
        /// <param Name="rootNode">Reference to node</param> 
        /// <param Name="Name">Name of node.</param> 
        /// <returns></returns> 
        public override bool FromXml(XElement rootNode, string name = "", bool isCopy = false, bool sendNotifications = true)
        {
            // Called before anything else, even when rootNode is null.
            Constants.InitPropertyTypeMapping();

            if (rootNode == null)
            {
                return false;
            }

            UInt32 index = 0;

            bool rtn = true;
            // Unknown content from any earlier load is discarded, so ToXml writes back only what
            // the most recent XML contained.
            _UnknownAttributes.Clear();
            _UnknownNodes.Clear();

            // With sendNotifications false, _SendNotification is cleared for the load. Every
            // failure return below sets it back to true, and a completed load also raises one
            // combined notification at the end.
            if (sendNotifications == false)
            {
                _SendNotification = false;
            }

            IEnumerable<XAttribute> attributes = rootNode.Attributes();
            IEnumerable<XElement> nodes = rootNode.Elements();
            foreach (XAttribute attrib in attributes)
            {
                switch (attrib.Name.LocalName)
                {
                    case "TimeZone":
                        // Blank or whitespace-only attributes are skipped and keep the current
                        // value, so an empty TimeZone attribute does not reset TimeZone.
                        if (!(string.IsNullOrEmpty(attrib.Value) || string.IsNullOrWhiteSpace(attrib.Value)))
                        {
                            TimeZone = Convert.ToString(attrib.Value, CultureInfo.CreateSpecificCulture("en-US"));
                        }
                        break;
                    case "SafetyMute":
                        if (!(string.IsNullOrEmpty(attrib.Value) || string.IsNullOrWhiteSpace(attrib.Value)))
                        {
                            // Parsed with en-US culture. "3" is clamped to 1 by the setter, while
                            // "300" or "abc" throws and is not caught here.
                            SafetyMute = Convert.ToByte(attrib.Value, CultureInfo.CreateSpecificCulture("en-US"));
                        }
                        break;
                    case "FamilyID":
                        if (!(string.IsNullOrEmpty(attrib.Value) || string.IsNullOrWhiteSpace(attrib.Value)))
                        {
                            FamilyID = Convert.ToString(attrib.Value, CultureInfo.CreateSpecificCulture("en-US"));
                        }
                        break;
                    case "VirtualDID":
                        if (!(string.IsNullOrEmpty(attrib.Value) || string.IsNullOrWhiteSpace(attrib.Value)))
                        {
                            VirtualDID = Convert.ToString(attrib.Value, CultureInfo.CreateSpecificCulture("en-US"));
                        }
                        break;
                    case "HighChannelCLinkCount":
                        if (!(string.IsNullOrEmpty(attrib.Value) || string.IsNullOrWhiteSpace(attrib.Value)))
                        {
                            HighChannelCLinkCount = Convert.ToByte(attrib.Value, CultureInfo.CreateSpecificCulture("en-US"));
                        }
                        break;
                    case "Password":
                        if (!(string.IsNullOrEmpty(attrib.Value) || string.IsNullOrWhiteSpace(attrib.Value)))
                        {
                            Password = Convert.ToString(attrib.Value, CultureInfo.CreateSpecificCulture("en-US"));
                        }
                        break;
                    case "UseDaylightSavings":
                        if (!(string.IsNullOrEmpty(attrib.Value) || string.IsNullOrWhiteSpace(attrib.Value)))
                        {
                            // Convert.ToBoolean on a string accepts only true or false, in any
                            // letter case, which matches what ToXml writes.
                            UseDaylightSavings = Convert.ToBoolean(attrib.Value, CultureInfo.CreateSpecificCulture("en-US"));
                        }
                        break;
                    case "UserName":
                        if (!(string.IsNullOrEmpty(attrib.Value) || string.IsNullOrWhiteSpace(attrib.Value)))
                        {
                            UserName = Convert.ToString(attrib.Value, CultureInfo.CreateSpecificCulture("en-US"));
                        }
                        break;
                    case "UseNetworkTime":
                        if (!(string.IsNullOrEmpty(attrib.Value) || string.IsNullOrWhiteSpace(attrib.Value)))
                        {
                            UseNetworkTime = Convert.ToBoolean(attrib.Value, CultureInfo.CreateSpecificCulture("en-US"));
                        }
                        break;
                    case "NTPServer1":
                        if (!(string.IsNullOrEmpty(attrib.Value) || string.IsNullOrWhiteSpace(attrib.Value)))
                        {
                            NTPServer1 = Convert.ToString(attrib.Value, CultureInfo.CreateSpecificCulture("en-US"));
                        }
                        break;
                    case "NTPServer2":
                        if (!(string.IsNullOrEmpty(attrib.Value) || string.IsNullOrWhiteSpace(attrib.Value)))
                        {
                            NTPServer2 = Convert.ToString(attrib.Value, CultureInfo.CreateSpecificCulture("en-US"));
                        }
                        break;
                    case "UseSMTP":
                        if (!(string.IsNullOrEmpty(attrib.Value) || string.IsNullOrWhiteSpace(attrib.Value)))
                        {
                            UseSMTP = Convert.ToBoolean(attrib.Value, CultureInfo.CreateSpecificCulture("en-US"));
                        }
                        break;
                    case "XmlArrayIndex":
                        if (!(string.IsNullOrEmpty(attrib.Value) || string.IsNullOrWhiteSpace(attrib.Value)))
                        {
                            // The root's own XmlArrayIndex goes only into the local index, which
                            // the GatingGroups case below overwrites. It is not stored on this
                            // object.
                            index = Convert.ToUInt32(attrib.Value, CultureInfo.CreateSpecificCulture("en-US"));
                        }
                        break;
                    default:
                        // Unrecognised attributes are kept in document order for ToXml to write
                        // back.
                        _UnknownAttributes.Add(attrib);
                        break;
                }
            }
            foreach (XElement node in nodes)
            {
                switch (node.Name.LocalName)
                {
                    case "BaseObject":
                    case "BaseObject_BaseObject":

                        // The base element is read with an empty name. If it fails, the load ends
                        // immediately after notifications are restored.
                        rtn = base.FromXml(node, "", isCopy, sendNotifications);
                        if (!rtn)
                        {
                            if (sendNotifications == false) _SendNotification = true;
                            return rtn;
                        }
                        break;
                    case "GatingGroups":
                    case "GatingGroups_GatingGroup":

                        // Each GatingGroups element must carry an XmlArrayIndex attribute from 0
                        // to 3, which picks the slot to load into. Example: XmlArrayIndex="2"
                        // loads GatingGroups[2]. Without the attribute, FirstOrDefault yields null
                        // and reading Value throws; 4 or more falls outside the four-element
                        // array.
                        index = Convert.ToUInt32((node.Attributes("XmlArrayIndex").FirstOrDefault()).Value, CultureInfo.CreateSpecificCulture("en-US"));
                        rtn = GatingGroups[index].FromXml(node, "", isCopy, sendNotifications);
                        if (!rtn)
                        {
                            if (sendNotifications == false) _SendNotification = true;
                            return rtn;
                        }
                        break;
                    case "SNMPSettings":
                    case "SNMPSettings_SNMPSettings":

                        // Children are loaded in place into the existing instances, in the order
                        // their elements appear. Each case accepts either the bare element name or
                        // the name with a type suffix.
                        rtn = SNMPSettings.FromXml(node, "", isCopy, sendNotifications);
                        if (!rtn)
                        {
                            if (sendNotifications == false) _SendNotification = true;
                            return rtn;
                        }
                        break;
                    case "StackLocationID":
                    case "StackLocationID_LocationID":

                        rtn = StackLocationID.FromXml(node, "", isCopy, sendNotifications);
                        if (!rtn)
                        {
                            if (sendNotifications == false) _SendNotification = true;
                            return rtn;
                        }
                        break;
                    case "VoipSettings":
                    case "VoipSettings_VoipSettings":

                        rtn = VoipSettings.FromXml(node, "", isCopy, sendNotifications);
                        if (!rtn)
                        {
                            if (sendNotifications == false) _SendNotification = true;
                            return rtn;
                        }
                        break;
                    case "DotOneX_DotOneX":
                    case "DotOneX":

                        rtn = DotOneX.FromXml(node, "", isCopy, sendNotifications);
                        if (!rtn)
                        {
                            if (sendNotifications == false) _SendNotification = true;
                            return rtn;
                        }
                        break;
                    case "NtpClockMasterLocationID":
                    case "NtpClockMasterLocationID_LocationID":

                        rtn = NtpClockMasterLocationID.FromXml(node, "", isCopy, sendNotifications);
                        if (!rtn)
                        {
                            if (sendNotifications == false) _SendNotification = true;
                            return rtn;
                        }
                        break;
                    default:
                        // Unrecognised elements are kept for ToXml to write back.
                        _UnknownNodes.Add(node);
                        break;
                }
            }

            // Only the suspended case raises a notification here: a single one named after the
            // class, because _SendNotification was false while the properties were loaded.
            if (sendNotifications == false)
            {
                _SendNotification = true;
                OnPropertyChanged("CZalviroStackSettings");
            }
            // rtn is only set by the child loads, and every failed child load has already
            // returned, so a load that reaches this point returns true.
            return rtn;

        }

        /// <summary>
        /// Drops preserved unknown XML here and in every gating group and child, so the next ToXml
        /// writes only the known content.
        /// </summary>
        public override void ClearExtraNodes()
        {
            _UnknownNodes.Clear();
            _UnknownAttributes.Clear();
            GatingGroups[0].ClearExtraNodes();
            GatingGroups[1].ClearExtraNodes();
            GatingGroups[2].ClearExtraNodes();
            GatingGroups[3].ClearExtraNodes();
            SNMPSettings.ClearExtraNodes();
            StackLocationID.ClearExtraNodes();
            VoipSettings.ClearExtraNodes();
            DotOneX.ClearExtraNodes();
            NtpClockMasterLocationID.ClearExtraNodes();
        }
        #endregion
        #endregion
        #region Private & Protected Methods
        #region Static Methods to check valid values
        /// <summary>
        /// Rejects null and strings longer than 1024 characters. The empty string passes.
        /// </summary>
        protected static bool IsValidTimeZone(string timezone)
        {
            bool rtn = true;
            if (timezone == null || timezone.Length < 0 || timezone.Length > 1024)
            {
                rtn = false;
            }
            return rtn;
        }
        /// <summary>
        /// Accepts only 0 and 1; every other byte is rejected.
        /// </summary>
        protected static bool IsValidSafetyMute(byte safetymute)
        {
            bool rtn = true;
            if (safetymute < 0 || safetymute > 1)
            {
                rtn = false;
            }
            else if (safetymute % 1 != 0 && safetymute != 1)
            {
                rtn = false;
            }
            return rtn;
        }
        /// <summary>
        /// Rejects null and strings longer than 256 characters.
        /// </summary>
        protected static bool IsValidFamilyID(string familyid)
        {
            bool rtn = true;
            if (familyid == null || familyid.Length < 0 || familyid.Length > 256)
            {
                rtn = false;
            }
            return rtn;
        }
        /// <summary>
        /// Rejects null and strings longer than 11 characters; for example, "12345678901" passes
        /// and "123456789012" fails.
        /// </summary>
        protected static bool IsValidVirtualDID(string virtualdid)
        {
            bool rtn = true;
            if (virtualdid == null || virtualdid.Length < 0 || virtualdid.Length > 11)
            {
                rtn = false;
            }
            return rtn;
        }
        /// <summary>
        /// Accepts only 0 and 1, the range the setter clamps to.
        /// </summary>
        protected static bool IsValidHighChannelCLinkCount(byte highchannelclinkcount)
        {
            bool rtn = true;
            if (highchannelclinkcount < 0 || highchannelclinkcount > 1)
            {
                rtn = false;
            }
            else if (highchannelclinkcount % 1 != 0 && highchannelclinkcount != 1)
            {
                rtn = false;
            }
            return rtn;
        }
        protected static bool IsValidPassword(string password)
        {
            bool rtn = true;
            if (password == null || password.Length < 0 || password.Length > 256)
            {
                rtn = false;
            }
            return rtn;
        }
        /// <summary>
        /// Returns true for both inputs.
        /// </summary>
        protected static bool IsValidUseDaylightSavings(bool usedaylightsavings)
        {
            bool rtn = true;
            if (!usedaylightsavings)
            {
                if (usedaylightsavings)
                {
                    rtn = false;
                }
            }
            return rtn;
        }
        /// <summary>
        /// Rejects null and strings longer than 32 characters.
        /// </summary>
        protected static bool IsValidUserName(string username)
        {
            bool rtn = true;
            if (username == null || username.Length < 0 || username.Length > 32)
            {
                rtn = false;
            }
            return rtn;
        }
        protected static bool IsValidUseNetworkTime(bool usenetworktime)
        {
            bool rtn = true;
            if (!usenetworktime)
            {
                if (usenetworktime)
                {
                    rtn = false;
                }
            }
            return rtn;
        }
        /// <summary>
        /// Rejects null and strings longer than 128 characters; NTPServer2 uses the same rule
        /// below.
        /// </summary>
        protected static bool IsValidNTPServer1(string ntpserver1)
        {
            bool rtn = true;
            if (ntpserver1 == null || ntpserver1.Length < 0 || ntpserver1.Length > 128)
            {
                rtn = false;
            }
            return rtn;
        }
        protected static bool IsValidNTPServer2(string ntpserver2)
        {
            bool rtn = true;
            if (ntpserver2 == null || ntpserver2.Length < 0 || ntpserver2.Length > 128)
            {
                rtn = false;
            }
            return rtn;
        }
        protected static bool IsValidUseSMTP(bool usesmtp)
        {
            bool rtn = true;
            if (!usesmtp)
            {
                if (usesmtp)
                {
                    rtn = false;
                }
            }
            return rtn;
        }
        #endregion

        #region Equals
        /// <summary>
        /// Checks the length first, so null or an array of another length is unequal without any
        /// element being compared; for example, a three-element array against the four slots
        /// returns false. The loop then stops at the first mismatching slot. Equals does not call
        /// this method; it compares the four slots directly.
        /// </summary>
        public bool GatingGroupsEquals(CGatingGroup[] other)
        {
            bool rtn = true;

            if (other == null || GatingGroups.Length != other.Length)
            {
                return false;
            }

            for (int a = 0; a < other.Length; a++)
            {
                rtn = GatingGroups[a].Equals(other[a]);
                if (!rtn)
                {
                    break;
                }
            }
            return rtn;
        }

        /// <summary>
        /// Each of these helpers compares the current child object with another instance using the
        /// child's own Equals.
        /// </summary>
        public bool SNMPSettingsEquals(CSNMPSettings other)
        {
            return SNMPSettings.Equals(other);
        }

        public bool StackLocationIDEquals(CLocationID other)
        {
            return StackLocationID.Equals(other);
        }

        public bool VoipSettingsEquals(CVoipSettings other)
        {
            return VoipSettings.Equals(other);
        }

        public bool DotOneXEquals(CDotOneX other)
        {
            return DotOneX.Equals(other);
        }

        public bool NtpClockMasterLocationIDEquals(CLocationID other)
        {
            return NtpClockMasterLocationID.Equals(other);
        }
        #endregion

        #region Get Object from children
        /// <summary>
        /// Searches in a fixed order: gating groups 0 to 3, then SNMPSettings, StackLocationID,
        /// VoipSettings, DotOneX and NtpClockMasterLocationID. The first non-null result is
        /// returned, so if two children answer for the same location, the earlier one wins.
        /// </summary>
        protected override CBaseObject GetObjectFromChild(CLocationID locationid)
        {
            CBaseObject rtn = null;
            if (rtn == null)
            {
                for (int i = 0; i < _GatingGroups.Length; i++)
                {
                    rtn = GatingGroups[i].GetObject(locationid);
                    if (rtn != null)
                        break;
                }
            }

            if (rtn == null)
            {
                rtn = SNMPSettings.GetObject(locationid);
            }

            if (rtn == null)
            {
                rtn = StackLocationID.GetObject(locationid);
            }

            if (rtn == null)
            {
                rtn = VoipSettings.GetObject(locationid);
            }

            if (rtn == null)
            {
                rtn = DotOneX.GetObject(locationid);
            }

            if (rtn == null)
            {
                rtn = NtpClockMasterLocationID.GetObject(locationid);
            }

            return rtn;
        }
        #endregion

        #region Get Object from child room location ids

        /// <summary>
        /// Same search order as GetObjectFromChild, but it calls GetRoomObject and returns object.
        /// Unlike the public GetRoomObject override, it also covers both location-ID children.
        /// </summary>
        protected override object GetRoomObjectFromChild(CLocationID roomlocationid)
        {
            object rtn = null;
            if (rtn == null)
            {
                for (int i = 0; i < _GatingGroups.Length; i++)
                {
                    rtn = GatingGroups[i].GetRoomObject(roomlocationid);
                    if (rtn != null)
                        break;
                }
            }

            if (rtn == null)
            {
                rtn = SNMPSettings.GetRoomObject(roomlocationid);
            }

            if (rtn == null)
            {
                rtn = StackLocationID.GetRoomObject(roomlocationid);
            }

            if (rtn == null)
            {
                rtn = VoipSettings.GetRoomObject(roomlocationid);
            }

            if (rtn == null)
            {
                rtn = DotOneX.GetRoomObject(roomlocationid);
            }

            if (rtn == null)
            {
                rtn = NtpClockMasterLocationID.GetRoomObject(roomlocationid);
            }

            return rtn;
        }
        #endregion
        #endregion

        #region Ext
        public void ExtInitializer()
        {
        }
        #endregion
    }
}
