/*
 * Holds one stack's configuration: scalar settings such as time zone, credentials, time-server
 * names and on/off flags, plus eight gating groups, a variable-length list of timed events and
 * several nested settings objects. Each scalar setter clamps or validates before storing and
 * raises PropertyChanged. The static Max, Min, Default and PropertyID members describe each
 * setting. Generic access by property id (GetValue, SetValue and their room and stack forms) first
 * resolves a location to an object by searching the children in a fixed order. It then either
 * switches on the id here or hands the call to the child it found. ToXml writes scalars as
 * attributes and children as nested elements; FromXml reads attributes before elements and keeps
 * anything it does not recognise so it can be written back out.
 */
namespace WeldeNor;

using System;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;

/// <summary>
/// Most methods below index the gating groups 0 to 7 directly and call into the nested settings
/// objects without null checks. They therefore rely on the constructor chain having filled all of
/// them.
/// </summary>
public class CStackSettings : CBaseObject, INotifyPropertyChanged, IStackSettings
{
    private string _TimeZone;

    private byte _SafetyMute;

    private string _FamilyID;

    private string _VirtualDID;

    private byte _HighChannelCLinkCount;

    private string _Password;

    private bool _UseDaylightSavings;

    private string _UserName;

    private bool _UseNetworkTime;

    private string _NTPServer1;

    private string _NTPServer2;

    private bool _UseSMTP;

    /// <summary>
    /// Kept in step with _TimedEventsCount: the TimedEvents setter and SetTimedEventsArray both
    /// size one from the other, and ToXml uses the count as its loop bound over this array.
    /// </summary>
    private CTimedEvent[] _TimedEvents;

    /// <summary>
    /// Written to XML as the _TimedEventsCount attribute and read back before any child elements,
    /// so FromXml can size the array before the events themselves arrive.
    /// </summary>
    private uint _TimedEventsCount;

    public CStackSettings()
    {
        // The backing fields start out null, and each setter returns early only when the new value
        // equals the old one, so these empty strings are really stored. SetDefaultValues then
        // assigns the same values, which the setters skip as unchanged without raising
        // notifications.
        TimeZone = string.Empty;
        FamilyID = string.Empty;
        VirtualDID = string.Empty;
        Password = string.Empty;
        UserName = string.Empty;
        NTPServer1 = string.Empty;
        NTPServer2 = string.Empty;
        // The _GatingGroups field initializer has already allocated the eight-slot array before
        // this body runs, so these assignments fill existing slots. SetDefaultValues would create
        // any missing slot too, but with them filled here it only resets and numbers them.
        GatingGroups[0] = new CGatingGroup();
        GatingGroups[1] = new CGatingGroup();
        GatingGroups[2] = new CGatingGroup();
        GatingGroups[3] = new CGatingGroup();
        GatingGroups[4] = new CGatingGroup();
        GatingGroups[5] = new CGatingGroup();
        GatingGroups[6] = new CGatingGroup();
        GatingGroups[7] = new CGatingGroup();
        // Count and array both start at zero length, and the TimedEvents setter derives the count
        // from the array length again, so they agree from the start.
        _TimedEventsCount = 0;
        TimedEvents = new CTimedEvent[_TimedEventsCount];
        // Resets the base state and every setting, numbers the gating groups 0 to 7 through
        // ObjectIndex and resets each nested object in place.
        SetDefaultValues();
        ExtInitializer();
    }

    /// <summary>
    /// this() first builds a fully defaulted object, then SetValues overwrites it from the source.
    /// ExtInitializer therefore runs twice on this path, once inside this() and once here. Gating
    /// groups and nested settings keep this instance's own objects and receive copied values, while
    /// timed events are rebuilt as new CTimedEvent copies.
    /// </summary>
    public CStackSettings(CStackSettings stacksettings)
        : this()
    {
        SetValues(stacksettings);
        ExtInitializer();
    }

    public CStackSettings(ref XElement rootNode, string name = "")
        : this()
    {
        ToXml(ref rootNode, name);
    }

    /// <summary>
    /// Becomes the Type of the path node this object appends in SetRoomLocationNodes;
    /// SetStackLocationNodes uses the same enum member directly.
    /// </summary>
    public override Constants.EDataType DataType => Constants.EDataType.StackSettings;

    /// <summary>
    /// An equal value returns without any notification. A value that fails IsValidTimeZone (null,
    /// or longer than 1024 characters) leaves the field as it was, but PropertyChanged is still
    /// raised. For example, a 2000-character string keeps the old zone and still fires the event.
    /// </summary>
    public virtual string TimeZone
    {
        get
        {
            return _TimeZone;
        }

        set
        {
            if (value == _TimeZone)
            {
                return;
            }

            var val = value;
            if (IsValidTimeZone(val))
            {
                _TimeZone = val;
            }

            OnPropertyChanged("TimeZone");
        }
    }

    /// <summary>
    /// For string settings Max is a length in characters and equals the bound inside
    /// IsValidTimeZone; change both together.
    /// </summary>
    public static uint TimeZoneMax { get; } = 1024;

    public static uint TimeZoneMin { get; } = 0;

    public static string TimeZoneDefault { get; } = "";

    public static uint TimeZoneIncrement { get; } = 1;

    public static byte TimeZonePrecision { get; } = 1;

    public static bool TimeZoneReadOnly { get; } = false;

    public static uint TimeZoneArrayCount { get; } = 0;

    public static string TimeZoneDescription { get; } = "TimeZone will set the time zone from UTC.";

    /// <summary>
    /// The same number is the TimeZone case label in GetValue, SetValue and their room and stack
    /// variants, so a change here has to be repeated in every one of those switches.
    /// </summary>
    public static uint TimeZonePropertyID { get; } = 114;

    /// <summary>
    /// Values above 1 are clamped to 1 rather than rejected, so assigning 5 stores 1. The equality
    /// check runs before the clamp. Assigning 5 while the field already holds 1 therefore passes
    /// that check, stores 1 again and still raises PropertyChanged.
    /// </summary>
    public virtual byte SafetyMute
    {
        get
        {
            return _SafetyMute;
        }

        set
        {
            if (value == _SafetyMute)
            {
                return;
            }

            var val = value;
            if (val > 1)
            {
                val = 1;
            }

            if (val < 0)
            {
                val = 0;
            }

            if (IsValidSafetyMute(val))
            {
                _SafetyMute = val;
            }

            OnPropertyChanged("SafetyMute");
        }
    }

    /// <summary>
    /// Max and Min give the range the setter clamps into, 0 to 1, and IsValidSafetyMute accepts
    /// exactly that range.
    /// </summary>
    public static byte SafetyMuteMax { get; } = 1;

    public static byte SafetyMuteMin { get; } = 0;

    public static byte SafetyMuteDefault { get; } = 0;

    public static byte SafetyMuteIncrement { get; } = 1;

    public static byte SafetyMutePrecision { get; } = 1;

    public static bool SafetyMuteReadOnly { get; } = false;

    public static uint SafetyMuteArrayCount { get; } = 0;

    public static string SafetyMuteDescription { get; } = "SafetyMute will get/set the safety mute for a device.";

    /// <summary>
    /// Case label 177 in every property-id switch in this class refers to SafetyMute.
    /// </summary>
    public static uint SafetyMutePropertyID { get; } = 177;

    /// <summary>
    /// Same validate-then-notify pattern as TimeZone, with a 256-character limit. Null is rejected
    /// and leaves the stored string in place, while the event still fires.
    /// </summary>
    public virtual string FamilyID
    {
        get
        {
            return _FamilyID;
        }

        set
        {
            if (value == _FamilyID)
            {
                return;
            }

            var val = value;
            if (IsValidFamilyID(val))
            {
                _FamilyID = val;
            }

            OnPropertyChanged("FamilyID");
        }
    }

    public static uint FamilyIDMax { get; } = 256;

    public static uint FamilyIDMin { get; } = 0;

    public static string FamilyIDDefault { get; } = "";

    public static uint FamilyIDIncrement { get; } = 1;

    public static byte FamilyIDPrecision { get; } = 1;

    public static bool FamilyIDReadOnly { get; } = false;

    public static uint FamilyIDArrayCount { get; } = 0;

    public static string FamilyIDDescription { get; } =
        "The familyID is used to group devices together into a physical/logical association.";

    /// <summary>
    /// Case label 202 in every property-id switch in this class refers to FamilyID.
    /// </summary>
    public static uint FamilyIDPropertyID { get; } = 202;

    /// <summary>
    /// Limit is 11 characters. An 11-character id is stored, while a 12-character one is ignored
    /// but still raises PropertyChanged.
    /// </summary>
    public virtual string VirtualDID
    {
        get
        {
            return _VirtualDID;
        }

        set
        {
            if (value == _VirtualDID)
            {
                return;
            }

            string val = value;
            if (IsValidVirtualDID(val))
            {
                _VirtualDID = val;
            }

            OnPropertyChanged("VirtualDID");
        }
    }

    public static uint VirtualDIDMax { get; } = 11;

    public static uint VirtualDIDMin { get; } = 0;

    public static string VirtualDIDDefault { get; } = "";

    public static uint VirtualDIDIncrement { get; } = 1;

    public static byte VirtualDIDPrecision { get; } = 1;

    public static bool VirtualDIDReadOnly { get; } = false;

    public static uint VirtualDIDArrayCount { get; } = 0;

    public static string VirtualDIDDescription { get; } = "Virtual DID";

    /// <summary>
    /// Case label 245 in every property-id switch in this class refers to VirtualDID.
    /// </summary>
    public static uint VirtualDIDPropertyID { get; } = 245;

    /// <summary>
    /// Clamped into 0 to 1 the same way as SafetyMute, so any byte above 1 is stored as 1.
    /// </summary>
    public virtual byte HighChannelCLinkCount
    {
        get
        {
            return _HighChannelCLinkCount;
        }

        set
        {
            if (value == _HighChannelCLinkCount)
            {
                return;
            }

            var val = value;
            if (val > 1)
            {
                val = 1;
            }

            if (val < 0)
            {
                val = 0;
            }

            if (IsValidHighChannelCLinkCount(val))
            {
                _HighChannelCLinkCount = val;
            }

            OnPropertyChanged("HighChannelCLinkCount");
        }
    }

    public static byte HighChannelCLinkCountMax { get; } = 1;

    public static byte HighChannelCLinkCountMin { get; } = 0;

    /// <summary>
    /// Default 1 is also the value SetDefaultValues assigns, so a fresh object starts with this
    /// setting at its maximum.
    /// </summary>
    public static byte HighChannelCLinkCountDefault { get; } = 1;

    public static byte HighChannelCLinkCountIncrement { get; } = 1;

    public static byte HighChannelCLinkCountPrecision { get; } = 1;

    public static bool HighChannelCLinkCountReadOnly { get; } = false;

    public static uint HighChannelCLinkCountArrayCount { get; } = 0;

    public static string HighChannelCLinkCountDescription { get; } =
        "HighChannelCLinkCount will state whether or not the stack will have 66 CLink channels or 150 CLink Channels";

    /// <summary>
    /// Case label 253 in every property-id switch in this class refers to HighChannelCLinkCount.
    /// </summary>
    public static uint HighChannelCLinkCountPropertyID { get; } = 253;

    /// <summary>
    /// Stored as given; validation only rejects null and strings longer than 256 characters, and a
    /// rejected value still raises PropertyChanged.
    /// </summary>
    public virtual string Password
    {
        get
        {
            return _Password;
        }

        set
        {
            if (value == _Password)
            {
                return;
            }

            var val = value;
            if (IsValidPassword(val))
            {
                _Password = val;
            }

            OnPropertyChanged("Password");
        }
    }

    public static uint PasswordMax { get; } = 256;

    public static uint PasswordMin { get; } = 0;

    public static string PasswordDefault { get; } = "";

    public static uint PasswordIncrement { get; } = 1;

    public static byte PasswordPrecision { get; } = 1;

    public static bool PasswordReadOnly { get; } = false;

    public static uint PasswordArrayCount { get; } = 0;

    public static string PasswordDescription { get; } =
        "Password will contain the authentication string used to establish a connection to a system.";

    /// <summary>
    /// Case label 302 in every property-id switch in this class refers to Password.
    /// </summary>
    public static uint PasswordPropertyID { get; } = 302;

    /// <summary>
    /// Bool settings follow the same shape: an unchanged value returns early, otherwise the
    /// validator is consulted and PropertyChanged is raised.
    /// </summary>
    public virtual bool UseDaylightSavings
    {
        get
        {
            return _UseDaylightSavings;
        }

        set
        {
            if (value == _UseDaylightSavings)
            {
                return;
            }

            var val = value;
            if (IsValidUseDaylightSavings(val))
            {
                _UseDaylightSavings = val;
            }

            OnPropertyChanged("UseDaylightSavings");
        }
    }

    /// <summary>
    /// For bool settings Max and Min are simply the two possible values; Default true matches what
    /// SetDefaultValues assigns.
    /// </summary>
    public static bool UseDaylightSavingsMax { get; } = true;

    public static bool UseDaylightSavingsMin { get; } = false;

    public static bool UseDaylightSavingsDefault { get; } = true;

    public static bool UseDaylightSavingsIncrement { get; } = true;

    public static byte UseDaylightSavingsPrecision { get; } = 1;

    public static bool UseDaylightSavingsReadOnly { get; } = false;

    public static uint UseDaylightSavingsArrayCount { get; } = 0;

    public static string UseDaylightSavingsDescription { get; } =
        "UseDaylightSavings will set whether or not to adjust the time for daylight savings.";

    /// <summary>
    /// Case label 306 in every property-id switch in this class refers to UseDaylightSavings.
    /// </summary>
    public static uint UseDaylightSavingsPropertyID { get; } = 306;

    /// <summary>
    /// Limit is 32 characters. A 33-character name is ignored while the event still fires.
    /// </summary>
    public virtual string UserName
    {
        get
        {
            return _UserName;
        }

        set
        {
            if (value == _UserName)
            {
                return;
            }

            var val = value;
            if (IsValidUserName(val))
            {
                _UserName = val;
            }

            OnPropertyChanged("UserName");
        }
    }

    public static uint UserNameMax { get; } = 32;

    public static uint UserNameMin { get; } = 0;

    public static string UserNameDefault { get; } = "";

    public static uint UserNameIncrement { get; } = 1;

    public static byte UserNamePrecision { get; } = 1;

    public static bool UserNameReadOnly { get; } = false;

    public static uint UserNameArrayCount { get; } = 0;

    public static string UserNameDescription { get; } = "UserName will set the SNMP user name.";

    /// <summary>
    /// Case label 353 in every property-id switch in this class refers to UserName.
    /// </summary>
    public static uint UserNamePropertyID { get; } = 353;

    /// <summary>
    /// Default true, the same value SetDefaultValues assigns.
    /// </summary>
    public virtual bool UseNetworkTime
    {
        get
        {
            return _UseNetworkTime;
        }

        set
        {
            if (value == _UseNetworkTime)
            {
                return;
            }

            var val = value;
            if (IsValidUseNetworkTime(val))
            {
                _UseNetworkTime = val;
            }

            OnPropertyChanged("UseNetworkTime");
        }
    }

    public static bool UseNetworkTimeMax { get; } = true;

    public static bool UseNetworkTimeMin { get; } = false;

    public static bool UseNetworkTimeDefault { get; } = true;

    public static bool UseNetworkTimeIncrement { get; } = true;

    public static byte UseNetworkTimePrecision { get; } = 1;

    public static bool UseNetworkTimeReadOnly { get; } = false;

    public static uint UseNetworkTimeArrayCount { get; } = 0;

    public static string UseNetworkTimeDescription { get; } = "Use network time";

    /// <summary>
    /// Case label 367 in every property-id switch in this class refers to UseNetworkTime.
    /// </summary>
    public static uint UseNetworkTimePropertyID { get; } = 367;

    /// <summary>
    /// Limit is 128 characters; null or longer strings leave the stored server name unchanged.
    /// </summary>
    public virtual string NTPServer1
    {
        get
        {
            return _NTPServer1;
        }

        set
        {
            if (value == _NTPServer1)
            {
                return;
            }

            var val = value;
            if (IsValidNTPServer1(val))
            {
                _NTPServer1 = val;
            }

            OnPropertyChanged("NTPServer1");
        }
    }

    public static uint NTPServer1Max { get; } = 128;

    public static uint NTPServer1Min { get; } = 0;

    public static string NTPServer1Default { get; } = "";

    public static uint NTPServer1Increment { get; } = 1;

    public static byte NTPServer1Precision { get; } = 1;

    public static bool NTPServer1ReadOnly { get; } = false;

    public static uint NTPServer1ArrayCount { get; } = 0;

    public static string NTPServer1Description { get; } = "Network Time Protocol Server 1";

    /// <summary>
    /// Case label 368 in every property-id switch in this class refers to NTPServer1.
    /// </summary>
    public static uint NTPServer1PropertyID { get; } = 368;

    /// <summary>
    /// Same 128-character rule as NTPServer1, checked by its own validator.
    /// </summary>
    public virtual string NTPServer2
    {
        get
        {
            return _NTPServer2;
        }

        set
        {
            if (value == _NTPServer2)
            {
                return;
            }

            var val = value;
            if (IsValidNTPServer2(val))
            {
                _NTPServer2 = val;
            }

            OnPropertyChanged("NTPServer2");
        }
    }

    public static uint NTPServer2Max { get; } = 128;

    public static uint NTPServer2Min { get; } = 0;

    public static string NTPServer2Default { get; } = "";

    public static uint NTPServer2Increment { get; } = 1;

    public static byte NTPServer2Precision { get; } = 1;

    public static bool NTPServer2ReadOnly { get; } = false;

    public static uint NTPServer2ArrayCount { get; } = 0;

    public static string NTPServer2Description { get; } = "Network Time Protocol Server 1";

    /// <summary>
    /// Case label 369 in every property-id switch in this class refers to NTPServer2.
    /// </summary>
    public static uint NTPServer2PropertyID { get; } = 369;

    /// <summary>
    /// Default false, matching SetDefaultValues.
    /// </summary>
    public virtual bool UseSMTP
    {
        get
        {
            return _UseSMTP;
        }

        set
        {
            if (value == _UseSMTP)
            {
                return;
            }

            var val = value;
            if (IsValidUseSMTP(val))
            {
                _UseSMTP = val;
            }

            OnPropertyChanged("UseSMTP");
        }
    }

    public static bool UseSMTPMax { get; } = true;

    public static bool UseSMTPMin { get; } = false;

    public static bool UseSMTPDefault { get; } = false;

    public static bool UseSMTPIncrement { get; } = true;

    public static byte UseSMTPPrecision { get; } = 1;

    public static bool UseSMTPReadOnly { get; } = false;

    public static uint UseSMTPArrayCount { get; } = 0;

    public static string UseSMTPDescription { get; } = "Use SMTP or not";

    /// <summary>
    /// Case label 513 in every property-id switch in this class refers to UseSMTP.
    /// </summary>
    public static uint UseSMTPPropertyID { get; } = 513;

    /// <summary>
    /// Fixed at eight slots. The setter below reallocates with this same length, and the
    /// constructor, SetValues, Equals, ToXml and ClearExtraNodes all address indexes 0 to 7
    /// directly.
    /// </summary>
    private CGatingGroup[] _GatingGroups = new CGatingGroup[8];

    /// <summary>
    /// The nested settings objects are created by field initializers, which run before any
    /// constructor body, so SetDefaultValues and SetValues can call into them straight away.
    /// </summary>
    private CSNMPSettings _SNMPSettings = new CSNMPSettings();

    private CLocationID _StackLocationID = new CLocationID();

    private CSMTP _SMTP = new CSMTP();

    private CVoipSettings _VoipSettings = new CVoipSettings();

    private CDotOneX _DotOneX = new CDotOneX();

    private CLocationID _NtpClockMasterLocationID = new CLocationID();

    /// <summary>
    /// A null assignment is ignored. Otherwise the elements are copied into a fresh array of the
    /// current length, so the caller's array object is not kept, although the element objects
    /// themselves are shared with it.
    /// </summary>
    public CGatingGroup[] GatingGroups
    {
        get
        {
            return _GatingGroups;
        }

        set
        {
            if (value == null)
            {
                return;
            }

            _GatingGroups = new CGatingGroup[_GatingGroups.Length]; 
            value.CopyTo(_GatingGroups, 0);
            OnPropertyChanged("GatingGroups");
        }
    }

    /// <summary>
    /// Unlike GatingGroups, the array is stored by reference, so later changes to the caller's
    /// array show up here. The count is taken from its length so ToXml's loop bound matches, and
    /// null is ignored.
    /// </summary>
    public CTimedEvent[] TimedEvents
    {
        get
        {
            return _TimedEvents;
        }

        set
        {
            if (value == null)
            {
                return;
            }

            _TimedEvents = value;
            _TimedEventsCount = (uint)value.Length;
            OnPropertyChanged("TimedEvents");
        }
    }

    /// <summary>
    /// These nested-object setters store the given reference as is and raise PropertyChanged
    /// without any equality check, so assigning the same object again still notifies.
    /// </summary>
    public CSNMPSettings SNMPSettings
    {
        get
        {
            return _SNMPSettings;
        }

        set
        {
            _SNMPSettings = value;
            OnPropertyChanged("SNMPSettings");
        }
    }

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

    public CSMTP SMTP
    {
        get
        {
            return _SMTP;
        }

        set
        {
            _SMTP = value;
            OnPropertyChanged("SMTP");
        }
    }

    public CVoipSettings VoipSettings
    {
        get
        {
            return _VoipSettings;
        }

        set
        {
            _VoipSettings = value;
            OnPropertyChanged("VoipSettings");
        }
    }

    public CDotOneX DotOneX
    {
        get
        {
            return _DotOneX;
        }

        set
        {
            _DotOneX = value;
            OnPropertyChanged("DotOneX");
        }
    }

    public CLocationID NtpClockMasterLocationID
    {
        get
        {
            return _NtpClockMasterLocationID;
        }

        set
        {
            _NtpClockMasterLocationID = value;
            OnPropertyChanged("NtpClockMasterLocationID");
        }
    }

    /// <summary>
    /// Scalars go through their setters, so any that already hold the default are skipped without
    /// notification. Each gating group is created if missing, reset and given an ObjectIndex equal
    /// to its slot, so slot 3 gets 3.
    /// </summary>
    public override void SetDefaultValues()
    {
        base.SetDefaultValues();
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
        if (_GatingGroups[4] == null)
        {
            _GatingGroups[4] = new CGatingGroup();
        }

        _GatingGroups[4].SetDefaultValues();
        _GatingGroups[4].ObjectIndex = 4;
        if (_GatingGroups[5] == null)
        {
            _GatingGroups[5] = new CGatingGroup();
        }

        _GatingGroups[5].SetDefaultValues();
        _GatingGroups[5].ObjectIndex = 5;
        if (_GatingGroups[6] == null)
        {
            _GatingGroups[6] = new CGatingGroup();
        }

        _GatingGroups[6].SetDefaultValues();
        _GatingGroups[6].ObjectIndex = 6;
        if (_GatingGroups[7] == null)
        {
            _GatingGroups[7] = new CGatingGroup();
        }

        _GatingGroups[7].SetDefaultValues();
        _GatingGroups[7].ObjectIndex = 7;
        // The count is zero here, so the loop below creates no events; it would only fill and
        // number slots if this count were raised.
        _TimedEventsCount = 0;
        TimedEvents = new CTimedEvent[_TimedEventsCount];
        for (int TimedEventsIndex = 0; TimedEventsIndex < TimedEvents.Length; TimedEventsIndex++)
        {
            TimedEvents[TimedEventsIndex] = new CTimedEvent();
            TimedEvents[TimedEventsIndex].SetDefaultValues();
            TimedEvents[TimedEventsIndex].ObjectIndex = (uint)TimedEventsIndex;
        }

        // Nested objects are reset in place rather than replaced, so other references to them keep
        // pointing at these same objects.
        SNMPSettings.SetDefaultValues();
        StackLocationID.SetDefaultValues();
        SMTP.SetDefaultValues();
        VoipSettings.SetDefaultValues();
        DotOneX.SetDefaultValues();
        NtpClockMasterLocationID.SetDefaultValues();
    }

    /// <summary>
    /// Both guards return on a null argument or one of another type, leaving this object untouched.
    /// Scalars are copied through their setters, so the usual validation, clamping and
    /// notifications apply.
    /// </summary>
    public override void SetValues(CBaseObject obj)
    {
        if (obj != null && obj is not CStackSettings)
        {
            return;
        }
        if (obj is not CStackSettings source)
        {
            return;
        }

        // Base state is copied first so the subclass fields copied afterwards sit on top of
        // matching base values.
        base.SetValues(source);
        TimeZone = source.TimeZone;
        SafetyMute = source.SafetyMute;
        FamilyID = source.FamilyID;
        VirtualDID = source.VirtualDID;
        HighChannelCLinkCount = source.HighChannelCLinkCount;
        Password = source.Password;
        UseDaylightSavings = source.UseDaylightSavings;
        UserName = source.UserName;
        UseNetworkTime = source.UseNetworkTime;
        NTPServer1 = source.NTPServer1;
        NTPServer2 = source.NTPServer2;
        UseSMTP = source.UseSMTP;
        // Gating groups copy values into this object's own instances rather than sharing the
        // source's, slot for slot.
        GatingGroups[0].SetValues(source.GatingGroups[0]);
        GatingGroups[1].SetValues(source.GatingGroups[1]);
        GatingGroups[2].SetValues(source.GatingGroups[2]);
        GatingGroups[3].SetValues(source.GatingGroups[3]);
        GatingGroups[4].SetValues(source.GatingGroups[4]);
        GatingGroups[5].SetValues(source.GatingGroups[5]);
        GatingGroups[6].SetValues(source.GatingGroups[6]);
        GatingGroups[7].SetValues(source.GatingGroups[7]);
        // Assigning through the setter also sets the count to the source length. For example, a
        // source with 3 events yields 3 new CTimedEvent copies filled by the loop.
        TimedEvents = new CTimedEvent[source.TimedEvents.Length];
        for (int TimedEventsIndex = 0; TimedEventsIndex < TimedEvents.Length; TimedEventsIndex++)
        {
            TimedEvents[TimedEventsIndex] = new CTimedEvent(source.TimedEvents[TimedEventsIndex]);
        }

        // Nested settings are copied into the existing objects, so this object never shares them
        // with the source.
        SNMPSettings.SetValues(source.SNMPSettings);
        StackLocationID.SetValues(source.StackLocationID);
        SMTP.SetValues(source.SMTP);
        VoipSettings.SetValues(source.VoipSettings);
        DotOneX.SetValues(source.DotOneX);
        NtpClockMasterLocationID.SetValues(source.NtpClockMasterLocationID);
    }

    /// <summary>
    /// Compares base state, every scalar, each gating group by slot, then the timed-event arrays
    /// through TimedEventsEquals (length, then element by element). After that it compares each
    /// nested object, and the &amp;&amp; chain stops at the first difference.
    /// </summary>
    public override bool Equals(object other)
    {
        return other is CStackSettings data && base.Equals(other) && TimeZone == data.TimeZone &&
               SafetyMute == data.SafetyMute && FamilyID == data.FamilyID && VirtualDID == data.VirtualDID &&
               HighChannelCLinkCount == data.HighChannelCLinkCount && Password == data.Password &&
               UseDaylightSavings == data.UseDaylightSavings && UserName == data.UserName &&
               UseNetworkTime == data.UseNetworkTime && NTPServer1 == data.NTPServer1 && NTPServer2 == data.NTPServer2 &&
               UseSMTP == data.UseSMTP && GatingGroups[0].Equals(data.GatingGroups[0]) &&
               GatingGroups[1].Equals(data.GatingGroups[1]) && GatingGroups[2].Equals(data.GatingGroups[2]) &&
               GatingGroups[3].Equals(data.GatingGroups[3]) && GatingGroups[4].Equals(data.GatingGroups[4]) &&
               GatingGroups[5].Equals(data.GatingGroups[5]) && GatingGroups[6].Equals(data.GatingGroups[6]) &&
               GatingGroups[7].Equals(data.GatingGroups[7]) && TimedEventsEquals(data._TimedEvents) &&
               SNMPSettings.Equals(data.SNMPSettings) && StackLocationID.Equals(data.StackLocationID) &&
               SMTP.Equals(data.SMTP) && VoipSettings.Equals(data.VoipSettings) && DotOneX.Equals(data.DotOneX) &&
               NtpClockMasterLocationID.Equals(data.NtpClockMasterLocationID);
    }

    /// <summary>
    /// Only base state feeds the hash, so two objects differing only in fields declared here share
    /// a hash code; Equals also requires base equality, so equal objects still hash alike.
    /// </summary>
    public override int GetHashCode()
    {
        return base.GetHashCode();
    }

    /// <summary>
    /// Checks the base state and each scalar against its validator; the gating groups, timed events
    /// and nested objects are not consulted here.
    /// </summary>
    public override bool IsValid()
    {
        return base.IsValid() && IsValidTimeZone(TimeZone) && IsValidSafetyMute(SafetyMute) &&
               IsValidFamilyID(FamilyID) && IsValidVirtualDID(VirtualDID) && IsValidHighChannelCLinkCount(HighChannelCLinkCount) &&
               IsValidPassword(Password) && IsValidUseDaylightSavings(UseDaylightSavings) && IsValidUserName(UserName) &&
               IsValidUseNetworkTime(UseNetworkTime) && IsValidNTPServer1(NTPServer1) && IsValidNTPServer2(NTPServer2) && IsValidUseSMTP(UseSMTP);
    }

    /// <summary>
    /// Lookup starts at the children; GetObjectFromChild defines the order in which they are asked.
    /// </summary>
    public override CBaseObject GetObject(CLocationID locationid)
    {
        return GetObjectFromChild(locationid);
    }

    /// <summary>
    /// Resolves the location through GetObject and copies obj's values into whatever object is
    /// found. It returns false for a null id or when no child matches. True only means a target was
    /// found, since the target's SetValues may still ignore an obj of the wrong type.
    /// </summary>
    public override bool SetObject(CLocationID locationid, CBaseObject obj)
    {
        var rc = false;
        if (locationid == null)
        {
            return false;
        }

        var _obj = GetObject(locationid);
        if (_obj != null)
        {
            _obj.SetValues(obj);
            rc = true;
        }

        return rc;
    }

    public override bool SetRoomObject(CLocationID roomlocationid, CBaseObject obj)
    {
        var rc = false;
        if (roomlocationid == null)
        {
            return false;
        }

        return rc;
    }

    /// <summary>
    /// Resolves the location through GetObject. If the result is a CStackSettings, the id selects
    /// one of the twelve scalar properties, returned boxed; for example, id 253 yields
    /// HighChannelCLinkCount as a byte. An unknown id gives null because this switch has no default
    /// branch, and any other object type answers the call itself.
    /// </summary>
    public override object GetValue(CLocationID locationid, uint propertyid)
    {
        object value = null;
        var obj = GetObject(locationid);
        if (obj != null)
        {
            if (obj is CStackSettings)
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
                }
            }
            else
            {
                value = obj.GetValue(locationid, propertyid);
            }
        }

        return value;
    }

    /// <summary>
    /// Same switch as GetValue, but the object is found through GetRoomObject and any other object
    /// type is asked through GetRoomValue.
    /// </summary>
    public override object GetRoomValue(CLocationID roomlocationid, uint propertyid)
    {
        object value = null;
        var obj = GetRoomObject(roomlocationid);
        if (obj != null)
        {
            if (obj is CStackSettings)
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
                }
            }
            else
            {
                value = obj.GetRoomValue(roomlocationid, propertyid);
            }
        }

        return value;
    }

    /// <summary>
    /// GetStackObject returns this instance itself when the id equals StackLocationID, so a stack
    /// id naming this object reaches the switch below; any other match is asked through
    /// GetStackValue.
    /// </summary>
    public override object GetStackValue(CLocationID stacklocationid, uint propertyid)
    {
        object value = null;
        var obj = GetStackObject(stacklocationid);
        if (obj != null)
        {
            if (obj is CStackSettings)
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
                }
            }
            else
            {
                value = obj.GetStackValue(stacklocationid, propertyid);
            }
        }

        return value;
    }

    /// <summary>
    /// Converts the incoming object with the en-US culture and assigns it through the property
    /// setter, so clamping and validation still apply. For example, SetValue with id 177 and "7"
    /// converts to byte 7, the setter clamps it to 1, and rc is true. rc reports that the id
    /// matched, not that the value was stored, and unknown ids fall through to the base
    /// implementation.
    /// </summary>
    public override bool SetValue(CLocationID locationid, uint propertyid, object value)
    {
        bool rc = false;
        var obj = GetObject(locationid);
        if (obj != null)
        {
            if (obj is CStackSettings)
            {
                switch (propertyid)
                {
                    case 114:
                        // Convert.ToString turns a null object into an empty string, so a null
                        // value clears TimeZone rather than being rejected by the validator.
                        TimeZone = Convert.ToString(value, new CultureInfo("en-US"));
                        rc = true;
                        break;

                    case 177:
                        // Convert.ToByte throws OverflowException for numbers outside 0 to 255 and
                        // FormatException for non-numeric text; neither is caught here, so the
                        // exception leaves SetValue.
                        SafetyMute = Convert.ToByte(value, new CultureInfo("en-US"));
                        rc = true;
                        break;

                    case 202:
                        FamilyID = Convert.ToString(value, new CultureInfo("en-US"));
                        rc = true;
                        break;

                    case 245:
                        VirtualDID = Convert.ToString(value, new CultureInfo("en-US"));
                        rc = true;
                        break;

                    case 253:
                        HighChannelCLinkCount = Convert.ToByte(value, new CultureInfo("en-US"));
                        rc = true;
                        break;

                    case 302:
                        Password = Convert.ToString(value, new CultureInfo("en-US"));
                        rc = true;
                        break;

                    case 306:
                        // Convert.ToBoolean accepts a bool, a number (non-zero is true) or the
                        // strings "true" and "false" in any case; a string such as "1" throws
                        // FormatException.
                        UseDaylightSavings = Convert.ToBoolean(value, new CultureInfo("en-US"));
                        rc = true;
                        break;

                    case 353:
                        UserName = Convert.ToString(value, new CultureInfo("en-US"));
                        rc = true;
                        break;

                    case 367:
                        UseNetworkTime = Convert.ToBoolean(value, new CultureInfo("en-US"));
                        rc = true;
                        break;

                    case 368:
                        NTPServer1 = Convert.ToString(value, new CultureInfo("en-US"));
                        rc = true;
                        break;

                    case 369:
                        NTPServer2 = Convert.ToString(value, new CultureInfo("en-US"));
                        rc = true;
                        break;

                    case 513:
                        UseSMTP = Convert.ToBoolean(value, new CultureInfo("en-US"));
                        rc = true;
                        break;

                    default:
                        rc = base.SetValue(locationid, propertyid, value);
                        break;
                }
            }
            else
            {
                rc = obj.SetValue(locationid, propertyid, value);
            }
        }

        return rc;
    }

    /// <summary>
    /// Same conversion and setter path as SetValue, but the target is found through GetRoomObject
    /// and unknown ids go to the base SetRoomValue.
    /// </summary>
    public override bool SetRoomValue(CLocationID roomlocationid, uint propertyid, object value)
    {
        bool rc = false;
        var obj = GetRoomObject(roomlocationid);
        if (obj != null)
        {
            if (obj is CStackSettings)
            {
                switch (propertyid)
                {
                    case 114:
                        TimeZone = Convert.ToString(value, new CultureInfo("en-US"));
                        rc = true;
                        break;

                    case 177:
                        SafetyMute = Convert.ToByte(value, new CultureInfo("en-US"));
                        rc = true;
                        break;

                    case 202:
                        FamilyID = Convert.ToString(value, new CultureInfo("en-US"));
                        rc = true;
                        break;

                    case 245:
                        VirtualDID = Convert.ToString(value, new CultureInfo("en-US"));
                        rc = true;
                        break;

                    case 253:
                        HighChannelCLinkCount = Convert.ToByte(value, new CultureInfo("en-US"));
                        rc = true;
                        break;

                    case 302:
                        Password = Convert.ToString(value, new CultureInfo("en-US"));
                        rc = true;
                        break;

                    case 306:
                        UseDaylightSavings = Convert.ToBoolean(value, new CultureInfo("en-US"));
                        rc = true;
                        break;

                    case 353:
                        UserName = Convert.ToString(value, new CultureInfo("en-US"));
                        rc = true;
                        break;

                    case 367:
                        UseNetworkTime = Convert.ToBoolean(value, new CultureInfo("en-US"));
                        rc = true;
                        break;

                    case 368:
                        NTPServer1 = Convert.ToString(value, new CultureInfo("en-US"));
                        rc = true;
                        break;

                    case 369:
                        NTPServer2 = Convert.ToString(value, new CultureInfo("en-US"));
                        rc = true;
                        break;

                    case 513:
                        UseSMTP = Convert.ToBoolean(value, new CultureInfo("en-US"));
                        rc = true;
                        break;

                    default:
                        rc = base.SetRoomValue(roomlocationid, propertyid, value);
                        break;
                }
            }
            else
            {
                rc = obj.SetRoomValue(roomlocationid, propertyid, value);
            }
        }

        return rc;
    }

    /// <summary>
    /// Same conversion and setter path as SetValue, but the target is found through GetStackObject,
    /// which yields this object when the id equals StackLocationID. Unknown ids go to the base
    /// SetStackValue.
    /// </summary>
    public override bool SetStackValue(CLocationID stacklocationid, uint propertyid, object value)
    {
        bool rc = false;
        var obj = GetStackObject(stacklocationid);
        if (obj != null)
        {
            if (obj is CStackSettings)
            {
                switch (propertyid)
                {
                    case 114:
                        TimeZone = Convert.ToString(value, new CultureInfo("en-US"));
                        rc = true;
                        break;

                    case 177:
                        SafetyMute = Convert.ToByte(value, new CultureInfo("en-US"));
                        rc = true;
                        break;

                    case 202:
                        FamilyID = Convert.ToString(value, new CultureInfo("en-US"));
                        rc = true;
                        break;

                    case 245:
                        VirtualDID = Convert.ToString(value, new CultureInfo("en-US"));
                        rc = true;
                        break;

                    case 253:
                        HighChannelCLinkCount = Convert.ToByte(value, new CultureInfo("en-US"));
                        rc = true;
                        break;

                    case 302:
                        Password = Convert.ToString(value, new CultureInfo("en-US"));
                        rc = true;
                        break;

                    case 306:
                        UseDaylightSavings = Convert.ToBoolean(value, new CultureInfo("en-US"));
                        rc = true;
                        break;

                    case 353:
                        UserName = Convert.ToString(value, new CultureInfo("en-US"));
                        rc = true;
                        break;

                    case 367:
                        UseNetworkTime = Convert.ToBoolean(value, new CultureInfo("en-US"));
                        rc = true;
                        break;

                    case 368:
                        NTPServer1 = Convert.ToString(value, new CultureInfo("en-US"));
                        rc = true;
                        break;

                    case 369:
                        NTPServer2 = Convert.ToString(value, new CultureInfo("en-US"));
                        rc = true;
                        break;

                    case 513:
                        UseSMTP = Convert.ToBoolean(value, new CultureInfo("en-US"));
                        rc = true;
                        break;

                    default:
                        rc = base.SetStackValue(stacklocationid, propertyid, value);
                        break;
                }
            }
            else
            {
                rc = obj.SetStackValue(stacklocationid, propertyid, value);
            }
        }

        return rc;
    }

    /// <summary>
    /// Uses the copy constructor, so the clone holds its own gating groups, timed events and nested
    /// objects carrying copied values.
    /// </summary>
    public override CBaseObject Clone()
    {
        return new CStackSettings(this);
    }

    /// <summary>
    /// Asks the children in order: the eight gating groups, the timed events, then SNMPSettings,
    /// SMTP, VoipSettings and DotOneX. The first non-null answer wins and null comes back when none
    /// match. StackLocationID and NtpClockMasterLocationID are not asked here, unlike in
    /// GetRoomObjectFromChild.
    /// </summary>
    public override CBaseObject GetRoomObject(CLocationID locationid)
    {
        CBaseObject retObj = null;
        // retObj was just set to null, so this block always runs; the guard keeps the same shape
        // as the later steps, which only run while nothing has matched.
        if (retObj == null)
        {
            foreach (CGatingGroup obj in _GatingGroups)
            {
                retObj = obj.GetRoomObject(locationid);
                if (retObj != null)
                {
                    break;
                }
            }
        }

        if (retObj == null)
        {
            foreach (CTimedEvent obj in _TimedEvents)
            {
                retObj = obj.GetRoomObject(locationid);
                if (retObj != null)
                {
                    break;
                }
            }
        }

        if (retObj == null)
        {
            retObj = SNMPSettings.GetRoomObject(locationid);
        }

        if (retObj == null)
        {
            retObj = SMTP.GetRoomObject(locationid);
        }

        if (retObj == null)
        {
            retObj = VoipSettings.GetRoomObject(locationid);
        }

        if (retObj == null)
        {
            retObj = DotOneX.GetRoomObject(locationid);
        }

        return retObj;
    }

    /// <summary>
    /// Offers obj to each child in the same order GetRoomObject uses and stops at the first that
    /// accepts it. It returns false for a null obj or when no child accepts.
    /// </summary>
    public override bool SetRoomObjectByParent(CLocationID parentlocationid, CBaseObject obj)
    {
        bool rc = false;
        if (obj == null)
        {
            return false;
        }

        if (!rc)
        {
            foreach (CGatingGroup _obj in _GatingGroups)
            {
                rc = _obj.SetRoomObjectByParent(parentlocationid, obj);
                if (rc)
                {
                    break;
                }
            }
        }

        if (!rc)
        {
            foreach (CTimedEvent _obj in _TimedEvents)
            {
                rc = _obj.SetRoomObjectByParent(parentlocationid, obj);
                if (rc)
                {
                    break;
                }
            }
        }

        if (!rc)
        {
            rc = SNMPSettings.SetRoomObjectByParent(parentlocationid, obj);
        }

        if (!rc)
        {
            rc = SMTP.SetRoomObjectByParent(parentlocationid, obj);
        }

        if (!rc)
        {
            rc = VoipSettings.SetRoomObjectByParent(parentlocationid, obj);
        }

        if (!rc)
        {
            rc = DotOneX.SetRoomObjectByParent(parentlocationid, obj);
        }

        return rc;
    }

    /// <summary>
    /// Within the gating groups, and separately within the timed events, the loop stops after the
    /// first child reporting a removal. The singletons are all called regardless. Only
    /// NtpClockMasterLocationID's result is returned, so a removal reported by any other child does
    /// not show in the return value.
    /// </summary>
    public override bool RemoveRoomObject(CLocationID parentlocationid, CLocationID rmlocationid)
    {
        foreach (CGatingGroup obj in _GatingGroups)
        {
            if (obj.RemoveRoomObject(parentlocationid, rmlocationid))
            {
                break;
            }
        }

        foreach (CTimedEvent obj in _TimedEvents)
        {
            if (obj.RemoveRoomObject(parentlocationid, rmlocationid))
            {
                break;
            }
        }

        SNMPSettings.RemoveRoomObject(parentlocationid, rmlocationid);
        StackLocationID.RemoveRoomObject(parentlocationid, rmlocationid);
        SMTP.RemoveRoomObject(parentlocationid, rmlocationid);
        VoipSettings.RemoveRoomObject(parentlocationid, rmlocationid);
        DotOneX.RemoveRoomObject(parentlocationid, rmlocationid);
        return NtpClockMasterLocationID.RemoveRoomObject(parentlocationid, rmlocationid);
    }

    /// <summary>
    /// With addNode, a node for this object (its ObjectIndex and DataType) is appended to a new
    /// array; Concat leaves the caller's array as it was. Gating groups and timed events get the
    /// extended path with addParentNode set, and null entries are skipped. Given a two-node path,
    /// each child receives three nodes, the last naming this object.
    /// </summary>
    public override void SetRoomLocationNodes(CIDNode[] nodes, bool addNode = true, bool addParentNode = false)
    {
        if (nodes == null)
        {
            return;
        }

        var _nodes = nodes;
        if (addNode)
        {
            _nodes = nodes.Concat(new[] { new CIDNode { ObjectID = ObjectIndex, Type = (uint)DataType } }).ToArray();
        }

        foreach (var obj in _GatingGroups)
        {
            obj?.SetRoomLocationNodes(_nodes, true, true);
        }

        foreach (var obj in _TimedEvents)
        {
            obj?.SetRoomLocationNodes(_nodes, true, true);
        }

        // The four nested settings objects get the same path with addNode set; the two location-id
        // members are not updated here.
        SNMPSettings.SetRoomLocationNodes(_nodes, true);
        SMTP.SetRoomLocationNodes(_nodes, true);
        VoipSettings.SetRoomLocationNodes(_nodes, true);
        DotOneX.SetRoomLocationNodes(_nodes, true);
    }

    /// <summary>
    /// With addNode, builds the incoming nodes plus a final node for this object and stores the
    /// result as StackLocationID.IDNode; every child then receives that stored path. For example,
    /// two incoming nodes give a three-node path ending with this StackSettings node. Without
    /// addNode the incoming nodes are not used, and children get whatever StackLocationID already
    /// holds.
    /// </summary>
    public override void SetStackLocationNodes(CIDNode[] nodes, bool addNode = true)
    {
        if (nodes == null)
        {
            return;
        }

        if (addNode)
        {
            var node = new CIDNode { ObjectID = ObjectIndex, Type = (uint)Constants.EDataType.StackSettings };
            var stackNodes = new CIDNode[nodes.Length + 1];
            for (int index = 0; index < nodes.Length; index++)
            {
                stackNodes[index] = nodes[index];
            }

            // ^1 is the last slot, index nodes.Length, which the copy loop above left empty for
            // this object's own node.
            stackNodes[^1] = node;

            StackLocationID.IDNode = stackNodes;
        }

        foreach (var obj in _GatingGroups)
        {
            obj?.SetStackLocationNodes(StackLocationID.IDNode);
        }

        foreach (var obj in _TimedEvents)
        {
            obj?.SetStackLocationNodes(StackLocationID.IDNode);
        }

        SNMPSettings.SetStackLocationNodes(StackLocationID.IDNode);
        SMTP.SetStackLocationNodes(StackLocationID.IDNode);
        VoipSettings.SetStackLocationNodes(StackLocationID.IDNode);
        DotOneX.SetStackLocationNodes(StackLocationID.IDNode);
    }

    /// <summary>
    /// Matches this object first when the id equals its StackLocationID; otherwise it searches the
    /// children in the GetRoomObject order and returns the first hit or null.
    /// </summary>
    public override CBaseObject GetStackObject(CLocationID locationid)
    {
        CBaseObject retObj = null;
        if (StackLocationID.Equals(locationid))
        {
            retObj = this;
        }
        else
        {
            if (retObj == null)
            {
                foreach (CGatingGroup obj in _GatingGroups)
                {
                    retObj = obj.GetStackObject(locationid);
                    if (retObj != null)
                    {
                        break;
                    }
                }
            }

            if (retObj == null)
            {
                foreach (CTimedEvent obj in _TimedEvents)
                {
                    retObj = obj.GetStackObject(locationid);
                    if (retObj != null)
                    {
                        break;
                    }
                }
            }

            if (retObj == null)
            {
                retObj = SNMPSettings.GetStackObject(locationid);
            }

            if (retObj == null)
            {
                retObj = SMTP.GetStackObject(locationid);
            }

            if (retObj == null)
            {
                retObj = VoipSettings.GetStackObject(locationid);
            }

            if (retObj == null)
            {
                retObj = DotOneX.GetStackObject(locationid);
            }
        }

        return retObj;
    }

    /// <summary>
    /// Copies obj's values into this object when the id is its own stack id, or into the matching
    /// child otherwise. True only means a target was found.
    /// </summary>
    public override bool SetStackObject(CLocationID stacklocationid, CBaseObject obj)
    {
        var rc = false;
        if (stacklocationid == null)
        {
            return false;
        }

        if (StackLocationID.Equals(stacklocationid))
        {
            SetValues(obj);
            rc = true;
        }
        else
        {
            var _obj = GetStackObject(stacklocationid);
            if (_obj != null)
            {
                _obj.SetValues(obj);
                rc = true;
            }
        }

        return rc;
    }

    /// <summary>
    /// Runs the base removal first, then removal in every gating group and timed event, then in the
    /// nested settings objects. The two location ids held as settings are not searched. They are
    /// replaced with fresh CLocationID instances when they equal the given id, which also raises
    /// PropertyChanged through their setters.
    /// </summary>
    public override void RemoveObjectAndChildren(CLocationID locationid, bool exactMatch = false)
    {
        if (locationid == null)
        {
            return;
        }

        base.RemoveObjectAndChildren(locationid, exactMatch);
        for (int GatingGroupsIndex = 0; GatingGroupsIndex < GatingGroups.Length; GatingGroupsIndex++)
        {
            GatingGroups[GatingGroupsIndex].RemoveObjectAndChildren(locationid, exactMatch);
        }

        for (int TimedEventsIndex = 0; TimedEventsIndex < TimedEvents.Length; TimedEventsIndex++)
        {
            TimedEvents[TimedEventsIndex].RemoveObjectAndChildren(locationid, exactMatch);
        }

        SNMPSettings.RemoveObjectAndChildren(locationid, exactMatch);

        if (StackLocationID.Equals(locationid))
        {
            StackLocationID = new CLocationID();
        }

        SMTP.RemoveObjectAndChildren(locationid, exactMatch);
        VoipSettings.RemoveObjectAndChildren(locationid, exactMatch);
        DotOneX.RemoveObjectAndChildren(locationid, exactMatch);

        if (NtpClockMasterLocationID.Equals(locationid))
        {
            NtpClockMasterLocationID = new CLocationID();
        }
    }

    /// <summary>
    /// Assigns by name using direct casts, so the value must already have the exact type: a boxed
    /// int for SafetyMute throws InvalidCastException rather than converting. Scalars still pass
    /// through setter clamping and validation, and GatingGroups still copies into its eight slots.
    /// Names handled here return true, and unknown names return the base result.
    /// </summary>
    public override bool SetObjectProperty(string name, object obj)
    {
        var rc = true;
        switch (name)
        {
            case "TimeZone":
                TimeZone = (string)obj;
                break;

            case "SafetyMute":
                SafetyMute = (byte)obj;
                break;

            case "FamilyID":
                FamilyID = (string)obj;
                break;

            case "VirtualDID":
                VirtualDID = (string)obj;
                break;

            case "HighChannelCLinkCount":
                HighChannelCLinkCount = (byte)obj;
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

            case "TimedEvents":
                TimedEvents = (CTimedEvent[])obj;
                break;

            case "SNMPSettings":
                SNMPSettings = (CSNMPSettings)obj;
                break;

            case "StackLocationID":
                StackLocationID = (CLocationID)obj;
                break;

            case "SMTP":
                SMTP = (CSMTP)obj;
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
                rc = base.SetObjectProperty(name, obj);
                break;
        }

        return rc;
    }

    /// <summary>
    /// Returns the live arrays and nested objects rather than copies, so a caller modifying them
    /// modifies this object. Unknown names fall through to the base.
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

            case "TimedEvents":
                return TimedEvents;

            case "SNMPSettings":
                return SNMPSettings;

            case "StackLocationID":
                return StackLocationID;

            case "SMTP":
                return SMTP;

            case "VoipSettings":
                return VoipSettings;

            case "DotOneX":
                return DotOneX;

            case "NtpClockMasterLocationID":
                return NtpClockMasterLocationID;
        }

        return base.GetObjectProperty(name);
    }

    /// <summary>
    /// Builds the whole element first and adds it to rootNode only at the very end, so a failing
    /// child or an ArgumentException returns false with rootNode unchanged. Base state is written
    /// first, then scalars as attributes, then child elements, and finally the unknown elements
    /// kept from the last FromXml.
    /// </summary>
    public override bool ToXml(ref XElement rootNode, string name = "", uint index = 0)
    {
        if (rootNode == null)
        {
            return false;
        }

        bool rc;
        try
        {
            // With no name the tag is StackSettings; with a name such as Main it becomes
            // Main_StackSettings.
            var node = new XElement(string.IsNullOrEmpty(name) ? "StackSettings" : name + "_StackSettings");
            node.SetAttributeValue("XmlArrayIndex", index);
            rc = base.ToXml(ref node);
            if (!rc)
            {
                return rc;
            }

            node.SetAttributeValue("TimeZone", TimeZone);
            node.SetAttributeValue("SafetyMute", SafetyMute);
            node.SetAttributeValue("FamilyID", FamilyID);
            node.SetAttributeValue("VirtualDID", VirtualDID);
            node.SetAttributeValue("HighChannelCLinkCount", HighChannelCLinkCount);
            node.SetAttributeValue("Password", Password);
            node.SetAttributeValue("UseDaylightSavings", UseDaylightSavings);
            node.SetAttributeValue("UserName", UserName);
            node.SetAttributeValue("UseNetworkTime", UseNetworkTime);
            node.SetAttributeValue("NTPServer1", NTPServer1);
            node.SetAttributeValue("NTPServer2", NTPServer2);
            node.SetAttributeValue("UseSMTP", UseSMTP);
            // Attributes FromXml did not recognise are written back out, so reading and then
            // writing a document keeps them.
            foreach (XAttribute attrib in _UnknownAttributes)
            {
                node.SetAttributeValue(attrib.Name, attrib.Value);
            }

            // Each group is written under the name GatingGroups with its slot as the index, slot 0
            // relying on the default index of 0. FromXml reads that index to put each group back
            // into the same slot.
            if (GatingGroups[0] != null)
            {
                rc = GatingGroups[0].ToXml(ref node, "GatingGroups");
                if (!rc)
                {
                    return rc;
                }
            }

            if (GatingGroups[1] != null)
            {
                rc = GatingGroups[1].ToXml(ref node, "GatingGroups", 1);
                if (!rc)
                {
                    return rc;
                }
            }

            if (GatingGroups[2] != null)
            {
                rc = GatingGroups[2].ToXml(ref node, "GatingGroups", 2);
                if (!rc)
                {
                    return rc;
                }
            }

            if (GatingGroups[3] != null)
            {
                rc = GatingGroups[3].ToXml(ref node, "GatingGroups", 3);
                if (!rc)
                {
                    return rc;
                }
            }

            if (GatingGroups[4] != null)
            {
                rc = GatingGroups[4].ToXml(ref node, "GatingGroups", 4);
                if (!rc)
                {
                    return rc;
                }
            }

            if (GatingGroups[5] != null)
            {
                rc = GatingGroups[5].ToXml(ref node, "GatingGroups", 5);
                if (!rc)
                {
                    return rc;
                }
            }

            if (GatingGroups[6] != null)
            {
                rc = GatingGroups[6].ToXml(ref node, "GatingGroups", 6);
                if (!rc)
                {
                    return rc;
                }
            }

            if (GatingGroups[7] != null)
            {
                rc = GatingGroups[7].ToXml(ref node, "GatingGroups", 7);
                if (!rc)
                {
                    return rc;
                }
            }

            // The count attribute is written even when it is zero; FromXml reads it before any
            // elements and sizes the array from it.
            node.SetAttributeValue("_TimedEventsCount", _TimedEventsCount);
            if (_TimedEventsCount > 0)
            {
                // All events go into one TimedEvents wrapper, each tagged with its loop index. The
                // wrapper is added only when the count is above zero, and null slots are skipped,
                // leaving gaps in the written indexes.
                var node2 = new XElement("TimedEvents");
                for (uint TimedEventsIndex = 0; TimedEventsIndex < _TimedEventsCount; TimedEventsIndex++)
                {
                    if (TimedEvents[TimedEventsIndex] != null)
                    {
                        rc = TimedEvents[TimedEventsIndex].ToXml(ref node2, "TimedEvents", TimedEventsIndex);
                        if (!rc)
                        {
                            return rc;
                        }
                    }
                }

                node.Add(node2);
            }

            // Nested objects are written in a fixed order, and the first one to fail stops the
            // write with rootNode untouched.
            if (SNMPSettings != null)
            {
                rc = SNMPSettings.ToXml(ref node, "SNMPSettings");
                if (!rc)
                {
                    return rc;
                }
            }

            if (StackLocationID != null)
            {
                rc = StackLocationID.ToXml(ref node, "StackLocationID");
                if (!rc)
                {
                    return rc;
                }
            }

            if (SMTP != null)
            {
                rc = SMTP.ToXml(ref node, "SMTP");
                if (!rc)
                {
                    return rc;
                }
            }

            if (VoipSettings != null)
            {
                rc = VoipSettings.ToXml(ref node, "VoipSettings");
                if (!rc)
                {
                    return rc;
                }
            }

            if (DotOneX != null)
            {
                rc = DotOneX.ToXml(ref node, "DotOneX");
                if (!rc)
                {
                    return rc;
                }
            }

            if (NtpClockMasterLocationID != null)
            {
                rc = NtpClockMasterLocationID.ToXml(ref node, "NtpClockMasterLocationID");
                if (!rc)
                {
                    return rc;
                }
            }

            // Elements FromXml could not place are appended after all known children.
            foreach (XElement el in _UnknownNodes)
            {
                node.Add(el);
            }

            rootNode.Add(node);
        }
        catch (ArgumentException)
        {
            // Only an ArgumentException raised while building the element is turned into false;
            // other exception types still propagate to the caller.
            rc = false;
        }

        return rc;
    }

    /// <summary>
    /// Reads attributes before child elements, which matters because _TimedEventsCount has to be
    /// set before the TimedEvents wrapper is parsed. Both unknown lists are cleared first, so only
    /// the latest read is preserved for ToXml. A child that fails to read makes the whole call
    /// return false at once.
    /// </summary>
    public override bool FromXml(XElement rootNode, string name = "", bool isCopy = false, bool sendNotifications = true)
    {
        Constants.InitPropertyTypeMapping();
        if (rootNode == null)
        {
            return false;
        }

        var rc = true;
        uint index = 0;
        _UnknownAttributes.Clear();
        _UnknownNodes.Clear();
        // With sendNotifications false, per-property notifications are switched off for the read
        // and one summary notification is raised at the end instead.
        if (!sendNotifications)
        {
            _SendNotification = false;
        }

        foreach (var attrib in rootNode.Attributes())
        {
            switch (attrib.Name.LocalName)
            {
                case "TimeZone":
                    // Empty or whitespace-only attribute values are skipped, so the current
                    // setting stays; every attribute case below uses the same guard.
                    if (!string.IsNullOrEmpty(attrib.Value) && !string.IsNullOrWhiteSpace(attrib.Value))
                    {
                        TimeZone = Convert.ToString(attrib.Value, new CultureInfo("en-US"));
                    }

                    break;

                case "SafetyMute":
                    if (!string.IsNullOrEmpty(attrib.Value) && !string.IsNullOrWhiteSpace(attrib.Value))
                    {
                        // Convert.ToByte parses the text, so "5" becomes 5 and the setter clamps
                        // it to 1, while text that is not a valid byte throws out of FromXml.
                        SafetyMute = Convert.ToByte(attrib.Value, new CultureInfo("en-US"));
                    }

                    break;

                case "FamilyID":
                    if (!string.IsNullOrEmpty(attrib.Value) && !string.IsNullOrWhiteSpace(attrib.Value))
                    {
                        FamilyID = Convert.ToString(attrib.Value, new CultureInfo("en-US"));
                    }

                    break;

                case "VirtualDID":
                    if (!string.IsNullOrEmpty(attrib.Value) && !string.IsNullOrWhiteSpace(attrib.Value))
                    {
                        VirtualDID = Convert.ToString(attrib.Value, new CultureInfo("en-US"));
                    }

                    break;

                case "HighChannelCLinkCount":
                    if (!string.IsNullOrEmpty(attrib.Value) && !string.IsNullOrWhiteSpace(attrib.Value))
                    {
                        HighChannelCLinkCount = Convert.ToByte(attrib.Value, new CultureInfo("en-US"));
                    }

                    break;

                case "Password":
                    if (!string.IsNullOrEmpty(attrib.Value) && !string.IsNullOrWhiteSpace(attrib.Value))
                    {
                        Password = Convert.ToString(attrib.Value, new CultureInfo("en-US"));
                    }

                    break;

                case "UseDaylightSavings":
                    if (!string.IsNullOrEmpty(attrib.Value) && !string.IsNullOrWhiteSpace(attrib.Value))
                    {
                        // ToXml writes bools as "true" and "false", which Convert.ToBoolean parses
                        // back in any case, so values round-trip.
                        UseDaylightSavings = Convert.ToBoolean(attrib.Value, new CultureInfo("en-US"));
                    }

                    break;

                case "UserName":
                    if (!string.IsNullOrEmpty(attrib.Value) && !string.IsNullOrWhiteSpace(attrib.Value))
                    {
                        UserName = Convert.ToString(attrib.Value, new CultureInfo("en-US"));
                    }

                    break;

                case "UseNetworkTime":
                    if (!string.IsNullOrEmpty(attrib.Value) && !string.IsNullOrWhiteSpace(attrib.Value))
                    {
                        UseNetworkTime = Convert.ToBoolean(attrib.Value, new CultureInfo("en-US"));
                    }

                    break;

                case "NTPServer1":
                    if (!string.IsNullOrEmpty(attrib.Value) && !string.IsNullOrWhiteSpace(attrib.Value))
                    {
                        NTPServer1 = Convert.ToString(attrib.Value, new CultureInfo("en-US"));
                    }

                    break;

                case "NTPServer2":
                    if (!string.IsNullOrEmpty(attrib.Value) && !string.IsNullOrWhiteSpace(attrib.Value))
                    {
                        NTPServer2 = Convert.ToString(attrib.Value, new CultureInfo("en-US"));
                    }

                    break;

                case "UseSMTP":
                    if (!string.IsNullOrEmpty(attrib.Value) && !string.IsNullOrWhiteSpace(attrib.Value))
                    {
                        UseSMTP = Convert.ToBoolean(attrib.Value, new CultureInfo("en-US"));
                    }

                    break;

                case "_TimedEventsCount":
                    if (!string.IsNullOrEmpty(attrib.Value) && !string.IsNullOrWhiteSpace(attrib.Value))
                    {
                        // When the stated count differs from the current array length, the array
                        // is rebuilt with that many default events; for example, "3" gives three
                        // new CTimedEvent objects. The field is replaced directly, so no
                        // notification is raised for it.
                        _TimedEventsCount = Convert.ToUInt32(attrib.Value, new CultureInfo("en-US"));
                        if (_TimedEvents.Length != _TimedEventsCount)
                        {
                            SetTimedEventsArray();
                        }
                    }

                    break;

                case "XmlArrayIndex":
                    if (!string.IsNullOrEmpty(attrib.Value) && !string.IsNullOrWhiteSpace(attrib.Value))
                    {
                        // This value is only held in the local variable; the array-element cases
                        // below overwrite index from each child's own attribute before using it.
                        index = Convert.ToUInt32(attrib.Value, new CultureInfo("en-US"));
                    }

                    break;

                default:
                    _UnknownAttributes.Add(attrib);
                    break;
            }
        }

        foreach (var el in rootNode.Elements())
        {
            var node = el;
            switch (node.Name.LocalName)
            {
                case "GatingGroups":
                case "GatingGroups_GatingGroup":
                    // The slot comes from the child's own XmlArrayIndex attribute, not from
                    // element order. An index of 8 or more is kept as an unknown node and written
                    // back unchanged.
                    index = Convert.ToUInt32(
                        node.Attributes("XmlArrayIndex").FirstOrDefault().Value, new CultureInfo("en-US"));
                    if (index >= GatingGroups.Length)
                    {
                        _UnknownNodes.Add(node);
                        break;
                    }

                    // Reads into the existing group object, so other references to that group stay
                    // attached to it.
                    rc = GatingGroups[index].FromXml(node, "", isCopy, sendNotifications);
                    if (!rc)
                    {
                        return rc;
                    }

                    break;

                case "TimedEvents":
                case "TimedEvents_TimedEvent":
                    // The number of inner elements caps the declared count: an attribute of 5 with
                    // 3 inner elements gives 3. If the array length then differs, the setter
                    // installs an array of nulls of that size and resets the count from its
                    // length. Inner elements whose index is at or past the length are skipped and
                    // not kept.
                    var timedEventsElementCount = (uint)node.Elements().Count();
                    if (_TimedEventsCount > timedEventsElementCount)
                    {
                        _TimedEventsCount = timedEventsElementCount;
                    }

                    if (TimedEvents.Length != _TimedEventsCount)
                    {
                        TimedEvents = new CTimedEvent[_TimedEventsCount];
                    }

                    foreach (var el2 in node.Elements())
                    {
                        var node2 = el2;
                        switch (node2.Name.LocalName)
                        {
                            case "TimedEvents":
                            case "TimedEvents_TimedEvent":
                                index = Convert.ToUInt32(
                                    node2.Attributes("XmlArrayIndex").FirstOrDefault().Value,
                                    new CultureInfo("en-US"));
                                if (index >= TimedEvents.Length)
                                {
                                    break;
                                }

                                // Slots may be null after the reallocation above, so a fresh event
                                // is created before reading into it.
                                if (TimedEvents[index] == null)
                                {
                                    TimedEvents[index] = new CTimedEvent();
                                }

                                rc = TimedEvents[index].FromXml(node2, "", isCopy, sendNotifications);
                                if (!rc)
                                {
                                    return rc;
                                }

                                break;

                            default:
                                // Only the unexpected inner element is kept as unknown, so
                                // the TimedEvents wrapper is written once.
                                _UnknownNodes.Add(el2);
                                break;
                        }
                    }

                    break;

                case "SNMPSettings":
                case "SNMPSettings_SNMPSettings":
                    // Each nested object reads into its existing instance and accepts either the
                    // plain tag or the Name_Type form of it.
                    rc = SNMPSettings.FromXml(node, "", isCopy, sendNotifications);
                    if (!rc)
                    {
                        return rc;
                    }

                    break;

                case "StackLocationID":
                case "StackLocationID_LocationID":
                    rc = StackLocationID.FromXml(node, "", isCopy, sendNotifications);
                    if (!rc)
                    {
                        return rc;
                    }

                    break;

                case "SMTP":
                case "SMTP_SMTP":
                    rc = SMTP.FromXml(node, "", isCopy, sendNotifications);
                    if (!rc)
                    {
                        return rc;
                    }

                    break;

                case "VoipSettings":
                case "VoipSettings_VoipSettings":
                    rc = VoipSettings.FromXml(node, "", isCopy, sendNotifications);
                    if (!rc)
                    {
                        return rc;
                    }

                    break;

                case "DotOneX":
                case "DotOneX_DotOneX":
                    rc = DotOneX.FromXml(node, "", isCopy, sendNotifications);
                    if (!rc)
                    {
                        return rc;
                    }

                    break;

                case "NtpClockMasterLocationID":
                case "NtpClockMasterLocationID_LocationID":
                    rc = NtpClockMasterLocationID.FromXml(node, "", isCopy, sendNotifications);
                    if (!rc)
                    {
                        return rc;
                    }

                    break;

                case "BaseObject":
                case "BaseObject_BaseObject":
                    // A BaseObject child carries the base-class state and is read in document
                    // order, like the other children.
                    rc = base.FromXml(node, "", isCopy, sendNotifications);
                    if (!rc)
                    {
                        return rc;
                    }

                    break;

                default:
                    // Anything else is kept in _UnknownNodes and written back by ToXml.
                    _UnknownNodes.Add(node);
                    break;
            }
        }

        // Notifications were only switched off when sendNotifications was false, so only that case
        // turns them back on and raises the single summary change named after the class.
        if (!sendNotifications)
        {
            _SendNotification = true;
            OnPropertyChanged(nameof(CStackSettings));
        }
        return rc;
    }

    /// <summary>
    /// Drops the preserved unknown attributes and elements here and in the gating groups and nested
    /// objects, so the next ToXml writes only data these objects understand.
    /// </summary>
    public override void ClearExtraNodes()
    {
        _UnknownNodes.Clear();
        _UnknownAttributes.Clear();
        GatingGroups[0].ClearExtraNodes();
        GatingGroups[1].ClearExtraNodes();
        GatingGroups[2].ClearExtraNodes();
        GatingGroups[3].ClearExtraNodes();
        GatingGroups[4].ClearExtraNodes();
        GatingGroups[5].ClearExtraNodes();
        GatingGroups[6].ClearExtraNodes();
        GatingGroups[7].ClearExtraNodes();
        SNMPSettings.ClearExtraNodes();
        StackLocationID.ClearExtraNodes();
        SMTP.ClearExtraNodes();
        VoipSettings.ClearExtraNodes();
        DotOneX.ClearExtraNodes();
        NtpClockMasterLocationID.ClearExtraNodes();
    }

    /// <summary>
    /// Effective rule: non-null and at most 1024 characters. The empty string, which is the
    /// default, passes.
    /// </summary>
    protected static bool IsValidTimeZone(string timezone)
    {
        var rc = true;
        if (timezone == null || timezone.Length < 0 || timezone.Length > 1024)
        {
            rc = false;
        }

        return rc;
    }

    /// <summary>
    /// Accepts exactly 0 and 1; any larger byte fails the first test.
    /// </summary>
    protected static bool IsValidSafetyMute(byte safetymute)
    {
        var rc = true;
        if (safetymute < 0 || safetymute > 1)
        {
            rc = false;
        }
        else if (safetymute % 1 != 0 && safetymute != 1)
        {
            rc = false;
        }

        return rc;
    }

    /// <summary>
    /// Non-null and at most 256 characters.
    /// </summary>
    protected static bool IsValidFamilyID(string familyid)
    {
        var rc = true;
        if (familyid == null || familyid.Length < 0 || familyid.Length > 256)
        {
            rc = false;
        }

        return rc;
    }

    /// <summary>
    /// Non-null and at most 11 characters: "ABCDEFGHIJK" passes and one more character fails.
    /// </summary>
    protected static bool IsValidVirtualDID(string virtualdid)
    {
        var rc = true;
        if (virtualdid == null || virtualdid.Length < 0 || virtualdid.Length > 11)
        {
            rc = false;
        }

        return rc;
    }

    /// <summary>
    /// Accepts exactly 0 and 1, the same range the setter clamps into.
    /// </summary>
    protected static bool IsValidHighChannelCLinkCount(byte highchannelclinkcount)
    {
        var rc = true;
        if (highchannelclinkcount < 0 || highchannelclinkcount > 1)
        {
            rc = false;
        }
        else if (highchannelclinkcount % 1 != 0 && highchannelclinkcount != 1)
        {
            rc = false;
        }

        return rc;
    }

    /// <summary>
    /// Non-null and at most 256 characters; the content itself is not inspected.
    /// </summary>
    protected static bool IsValidPassword(string password)
    {
        var rc = true;
        if (password == null || password.Length < 0 || password.Length > 256)
        {
            rc = false;
        }

        return rc;
    }

    protected static bool IsValidUseDaylightSavings(bool usedaylightsavings)
    {
        var rc = true;
        if (usedaylightsavings == false)
        {
            if (usedaylightsavings == true)
            {
                rc = false;
            }
        }

        return rc;
    }

    /// <summary>
    /// Non-null and at most 32 characters.
    /// </summary>
    protected static bool IsValidUserName(string username)
    {
        var rc = true;
        if (username == null || username.Length < 0 || username.Length > 32)
        {
            rc = false;
        }

        return rc;
    }

    protected static bool IsValidUseNetworkTime(bool usenetworktime)
    {
        var rc = true;
        if (usenetworktime == false)
        {
            if (usenetworktime == true)
            {
                rc = false;
            }
        }

        return rc;
    }

    /// <summary>
    /// Non-null and at most 128 characters; the text is not checked as a host name.
    /// </summary>
    protected static bool IsValidNTPServer1(string ntpserver1)
    {
        var rc = true;
        if (ntpserver1 == null || ntpserver1.Length < 0 || ntpserver1.Length > 128)
        {
            rc = false;
        }

        return rc;
    }

    /// <summary>
    /// Same 128-character rule as NTPServer1.
    /// </summary>
    protected static bool IsValidNTPServer2(string ntpserver2)
    {
        var rc = true;
        if (ntpserver2 == null || ntpserver2.Length < 0 || ntpserver2.Length > 128)
        {
            rc = false;
        }

        return rc;
    }

    protected static bool IsValidUseSMTP(bool usesmtp)
    {
        var rc = true;
        if (usesmtp == false)
        {
            if (usesmtp == true)
            {
                rc = false;
            }
        }

        return rc;
    }

    /// <summary>
    /// The caller must set _TimedEventsCount first. The array is rebuilt to that size with default
    /// events and assigned to the field directly, bypassing the setter and its notification, and
    /// any existing events are discarded.
    /// </summary>
    private void SetTimedEventsArray()
    {
        _TimedEvents = new CTimedEvent[_TimedEventsCount];
        for (int TimedEventsIndex = 0; TimedEventsIndex < _TimedEventsCount; TimedEventsIndex++)
        {
            _TimedEvents[TimedEventsIndex] = new CTimedEvent();
        }
    }

    /// <summary>
    /// Returns false for null or for any length other than this object's eight slots. Otherwise it
    /// compares slot by slot and stops at the first mismatch.
    /// </summary>
    public bool GatingGroupsEquals(CGatingGroup[] other)
    {
        bool rc = true;
        if (other == null || GatingGroups.Length != other.Length)
        {
            return false;
        }

        for (int GatingGroupsIndex = 0; GatingGroupsIndex < other.Length; GatingGroupsIndex++)
        {
            // Utilize the Equals method to check if the values are equal.
            rc = GatingGroups[GatingGroupsIndex].Equals(other[GatingGroupsIndex]);
            if (!rc)
            {
                break;
            }
        }

        return rc;
    }

    /// <summary>
    /// Returns false for null or a different length, compares element by element, and treats two
    /// empty arrays as equal, which is the state after SetDefaultValues.
    /// </summary>
    public bool TimedEventsEquals(CTimedEvent[] other)
    {
        bool rc = true;
        if (other == null || TimedEvents.Length != other.Length)
        {
            return false;
        }

        for (int TimedEventsIndex = 0; TimedEventsIndex < other.Length; TimedEventsIndex++)
        {
            // Utilize the Equals method to check if the values are equal.
            rc = TimedEvents[TimedEventsIndex].Equals(other[TimedEventsIndex]);
            if (!rc)
            {
                break;
            }
        }

        return rc;
    }

    /// <summary>
    /// These wrappers simply delegate to the nested object's own Equals.
    /// </summary>
    public bool SNMPSettingsEquals(CSNMPSettings other)
    {
        return SNMPSettings.Equals(other);
    }

    public bool StackLocationIDEquals(CLocationID other)
    {
        return StackLocationID.Equals(other);
    }

    public bool SMTPEquals(CSMTP other)
    {
        return SMTP.Equals(other);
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

    /// <summary>
    /// Search order is the gating groups by slot, the timed events by index, then SNMPSettings,
    /// StackLocationID, SMTP, VoipSettings, DotOneX and NtpClockMasterLocationID. The first
    /// non-null result wins and null is returned when nothing matches; this object itself is never
    /// the result here.
    /// </summary>
    protected override CBaseObject GetObjectFromChild(CLocationID locationid)
    {
        CBaseObject retObj = null;
        if (retObj == null)
        {
            for (int GatingGroupsIndex = 0; GatingGroupsIndex < _GatingGroups.Length; GatingGroupsIndex++)
            {
                retObj = GatingGroups[GatingGroupsIndex].GetObject(locationid);
                if (retObj != null)
                {
                    break;
                }
            }
        }

        if (retObj == null)
        {
            for (int TimedEventsIndex = 0; TimedEventsIndex < _TimedEvents.Length; TimedEventsIndex++)
            {
                retObj = TimedEvents[TimedEventsIndex].GetObject(locationid);
                if (retObj != null)
                {
                    break;
                }
            }
        }

        if (retObj == null)
        {
            retObj = SNMPSettings.GetObject(locationid);
        }

        if (retObj == null)
        {
            retObj = StackLocationID.GetObject(locationid);
        }

        if (retObj == null)
        {
            retObj = SMTP.GetObject(locationid);
        }

        if (retObj == null)
        {
            retObj = VoipSettings.GetObject(locationid);
        }

        if (retObj == null)
        {
            retObj = DotOneX.GetObject(locationid);
        }

        if (retObj == null)
        {
            retObj = NtpClockMasterLocationID.GetObject(locationid);
        }

        return retObj;
    }

    /// <summary>
    /// Same order as GetObjectFromChild but through GetRoomObject. Unlike the public GetRoomObject
    /// above, it also asks the two location-id members.
    /// </summary>
    protected override object GetRoomObjectFromChild(CLocationID roomlocationid)
    {
        object retObj = null;
        if (retObj == null)
        {
            for (int GatingGroupsIndex = 0; GatingGroupsIndex < _GatingGroups.Length; GatingGroupsIndex++)
            {
                retObj = GatingGroups[GatingGroupsIndex].GetRoomObject(roomlocationid);
                if (retObj != null)
                {
                    break;
                }
            }
        }

        if (retObj == null)
        {
            for (int TimedEventsIndex = 0; TimedEventsIndex < _TimedEvents.Length; TimedEventsIndex++)
            {
                retObj = TimedEvents[TimedEventsIndex].GetRoomObject(roomlocationid);
                if (retObj != null)
                {
                    break;
                }
            }
        }

        if (retObj == null)
        {
            retObj = SNMPSettings.GetRoomObject(roomlocationid);
        }

        if (retObj == null)
        {
            retObj = StackLocationID.GetRoomObject(roomlocationid);
        }

        if (retObj == null)
        {
            retObj = SMTP.GetRoomObject(roomlocationid);
        }

        if (retObj == null)
        {
            retObj = VoipSettings.GetRoomObject(roomlocationid);
        }

        if (retObj == null)
        {
            retObj = DotOneX.GetRoomObject(roomlocationid);
        }

        if (retObj == null)
        {
            retObj = NtpClockMasterLocationID.GetRoomObject(roomlocationid);
        }

        return retObj;
    }

    /// <summary>
    /// The body is empty. It runs at the end of the default constructor and again in the copy
    /// constructor after values are copied, so code placed here sees either defaults or copied
    /// values already in place.
    /// </summary>
    public void ExtInitializer()
    {
    }
}
