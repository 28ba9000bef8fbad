using System;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;

namespace WeldeNor;

/// <summary>
/// VoipPhone object and methods.
/// </summary>
public class CVoipPhone : CBaseObject, INotifyPropertyChanged
{


    #region Attributes

    private string _Name;
    private byte _AutoAnswerEnable;
    private byte _RegistrationStatus;
    private string _Password;
    private string _RegistrationMessage;
    private string _UserName;
    private bool _UAEnable;
    private string _DisplayName;
    private byte _ActiveRingtone;
    private byte _PrimaryTransportType;
    private string _SecondaryUserName;
    private string _SecondaryPassword;
    private byte _SecondaryTransportType;
    private CLocationID _LocationID = new CLocationID();

    #endregion


    #region Constructors

    /// <summary>
    /// CVoipPhone - Default constructor that will set the object to its default
    ///                 values.
    /// </summary>
    public CVoipPhone()
    {
        // The strings are set to empty before SetDefaultValues runs. The defaults path then
        // compares against these values, so the setters see a non-null starting point.
        Name = string.Empty;
        Password = string.Empty;
        RegistrationMessage = string.Empty;
        UserName = string.Empty;
        DisplayName = string.Empty;
        SecondaryUserName = string.Empty;
        SecondaryPassword = string.Empty;
        // SecondaryUserNameDefault and SecondaryPasswordDefault are "0", but SetDefaultValues
        // writes "" to both, so a fresh instance holds empty strings.
        SetDefaultValues();
        ExtInitializer();
    }

    /// <summary>
    /// CVoipPhone - Copy constructor that will create an instance of an object and set
    ///                    its values to the values of the passed in object.
    /// </summary>
    /// <param name="voipphone"></param>
    public CVoipPhone(CVoipPhone voipphone)
    :this()
    {
        // this() has already applied the defaults. SetValues then overwrites them, and
        // ExtInitializer runs a second time on the copy.
        SetValues(voipphone);
        ExtInitializer();
    }

    /// <summary>
    /// CVoipPhone - This constructor will create a new instance of a CVoipPhone and
    ///                 add its xml representation to the passed in xml element.
    /// </summary>
    /// <param name="rootNode"></param>
	public CVoipPhone(ref XElement rootNode, string name = "")
    :this()
    {
        // Unlike the copy constructor, this one does not read from rootNode. It writes the
        // defaults as a new child element of rootNode.
        ToXml(ref rootNode, name);
    }

    #endregion


    #region Properties

    [System.Xml.Serialization.XmlIgnore]
    public override Constants.EDataType DataType => Constants.EDataType.VoipPhone;


    /// <summary>
    /// Name - Name is the user defined name that will be given to an object.
    /// </summary>

    [System.Xml.Serialization.XmlAttribute(nameof(Name))]
    public virtual string Name
    {
        get => _Name;
        set
        {
            // An equal value returns early, so no change notification is raised. A rejected value
            // still raises one, even though the field is unchanged.
            if (value == _Name)
                return;
            string v = value;
            // A null or a string over 64 characters is dropped, and the previous name stays in
            // place.
            if (IsValidName(v) == true)
                _Name = v;
            OnPropertyChanged();
        }
    }

    /// <summary>
    /// NameMax - The maximum value of Name.
    /// </summary>
    [System.Xml.Serialization.XmlIgnore]
    public static uint NameMax => 64;

    /// <summary>
    /// NameMin - The minimum value of Name.
    /// </summary>
    [System.Xml.Serialization.XmlIgnore]
    public static uint NameMin => 0;

    /// <summary>
    /// NameDefault - The default value of Name.
    /// </summary>
    [System.Xml.Serialization.XmlIgnore]
    public static string NameDefault => "";

    /// <summary>
    /// NameIncrement - The increment value of Name.
    /// </summary>
    [System.Xml.Serialization.XmlIgnore]
    public static uint NameIncrement => 1;

    /// <summary>
    /// NamePrecision - The precision of Name.
    /// </summary>
    [System.Xml.Serialization.XmlIgnore]
    public static byte NamePrecision => 1;

    /// <summary>
    /// NameReadOnly - Whether the value of Name is read only.
    /// </summary>
    [System.Xml.Serialization.XmlIgnore]
    public static bool NameReadOnly => false;

    /// <summary>
    /// NameArrayCount - The array count of Name.
    /// </summary>
    [System.Xml.Serialization.XmlIgnore]
    public static uint NameArrayCount => 0;

    /// <summary>
    /// NameDescription - The description of Name.
    /// </summary>
    [System.Xml.Serialization.XmlIgnore]
    public static string NameDescription => "Name is the user defined name that will be given to an object.";

    /// <summary>
    /// NamePropertyID - The property ID of Name.
    /// </summary>
    [System.Xml.Serialization.XmlIgnore]
    public static uint NamePropertyID => 0;

    /// <summary>
    /// AutoAnswerEnable - AutoAnswerEnable will turn on or off the auto answer feature.
    /// </summary>

    [System.Xml.Serialization.XmlAttribute(nameof(AutoAnswerEnable))]
    public virtual byte AutoAnswerEnable
    {
        get => _AutoAnswerEnable;
        set
        {
            if (value == _AutoAnswerEnable)
                return;
            byte v = value;
            // Values above 2 are clamped to 2 instead of rejected, so 7 is stored as 2. The lower
            // clamp never applies to a byte.
            if (v > 2)
                v = 2;
            if (v < 0)
                v = 0;
            if (IsValidAutoAnswerEnable(v) == true)
                _AutoAnswerEnable = v;
            OnPropertyChanged();
        }
    }

    /// <summary>
    /// AutoAnswerEnableMax - The maximum value of AutoAnswerEnable.
    /// </summary>
    [System.Xml.Serialization.XmlIgnore]
    public static byte AutoAnswerEnableMax => 2;

    /// <summary>
    /// AutoAnswerEnableMin - The minimum value of AutoAnswerEnable.
    /// </summary>
    [System.Xml.Serialization.XmlIgnore]
    public static byte AutoAnswerEnableMin => 0;

    /// <summary>
    /// AutoAnswerEnableDefault - The default value of AutoAnswerEnable.
    /// </summary>
    [System.Xml.Serialization.XmlIgnore]
    public static byte AutoAnswerEnableDefault => 0;

    /// <summary>
    /// AutoAnswerEnableIncrement - The increment value of AutoAnswerEnable.
    /// </summary>
    [System.Xml.Serialization.XmlIgnore]
    public static byte AutoAnswerEnableIncrement => 1;

    /// <summary>
    /// AutoAnswerEnablePrecision - The precision of AutoAnswerEnable.
    /// </summary>
    [System.Xml.Serialization.XmlIgnore]
    public static byte AutoAnswerEnablePrecision => 1;

    /// <summary>
    /// AutoAnswerEnableReadOnly - Whether the value of AutoAnswerEnable is read only.
    /// </summary>
    [System.Xml.Serialization.XmlIgnore]
    public static bool AutoAnswerEnableReadOnly => false;

    /// <summary>
    /// AutoAnswerEnableArrayCount - The array count of AutoAnswerEnable.
    /// </summary>
    [System.Xml.Serialization.XmlIgnore]
    public static uint AutoAnswerEnableArrayCount => 0;

    /// <summary>
    /// AutoAnswerEnableDescription - The description of AutoAnswerEnable.
    /// </summary>
    [System.Xml.Serialization.XmlIgnore]
    public static string AutoAnswerEnableDescription => "AutoAnswerEnable will turn on or off the auto answer feature.";

    /// <summary>
    /// AutoAnswerEnablePropertyID - The property ID of AutoAnswerEnable.
    /// </summary>
    [System.Xml.Serialization.XmlIgnore]
    public static uint AutoAnswerEnablePropertyID => 234;

    /// <summary>
    /// RegistrationStatus - RegistrationStatus is an enumeration that will state the status of the registration of VoIP or SFB. 0 = Not Registered, 1 = Registered, 2 = Registered via secondary.
    /// </summary>

    [System.Xml.Serialization.XmlAttribute(nameof(RegistrationStatus))]
    public virtual byte RegistrationStatus
    {
        get => _RegistrationStatus;
        set
        {
            if (value == _RegistrationStatus)
                return;
            byte v = value;
            // A byte can never exceed 255 or be below 0, so these two clamps have no effect and
            // any byte is stored.
            if (v > 255)
                v = 255;
            if (v < 0)
                v = 0;
            if (IsValidRegistrationStatus(v) == true)
                _RegistrationStatus = v;
            OnPropertyChanged();
        }
    }

    /// <summary>
    /// RegistrationStatusMax - The maximum value of RegistrationStatus.
    /// </summary>
    [System.Xml.Serialization.XmlIgnore]
    public static byte RegistrationStatusMax => 255;

    /// <summary>
    /// RegistrationStatusMin - The minimum value of RegistrationStatus.
    /// </summary>
    [System.Xml.Serialization.XmlIgnore]
    public static byte RegistrationStatusMin => 0;

    /// <summary>
    /// RegistrationStatusDefault - The default value of RegistrationStatus.
    /// </summary>
    [System.Xml.Serialization.XmlIgnore]
    public static byte RegistrationStatusDefault => 0;

    /// <summary>
    /// RegistrationStatusIncrement - The increment value of RegistrationStatus.
    /// </summary>
    [System.Xml.Serialization.XmlIgnore]
    public static byte RegistrationStatusIncrement => 1;

    /// <summary>
    /// RegistrationStatusPrecision - The precision of RegistrationStatus.
    /// </summary>
    [System.Xml.Serialization.XmlIgnore]
    public static byte RegistrationStatusPrecision => 1;

    /// <summary>
    /// RegistrationStatusReadOnly - Whether the value of RegistrationStatus is read only.
    /// </summary>
    [System.Xml.Serialization.XmlIgnore]
    public static bool RegistrationStatusReadOnly => false;

    /// <summary>
    /// RegistrationStatusArrayCount - The array count of RegistrationStatus.
    /// </summary>
    [System.Xml.Serialization.XmlIgnore]
    public static uint RegistrationStatusArrayCount => 0;

    /// <summary>
    /// RegistrationStatusDescription - The description of RegistrationStatus.
    /// </summary>
    [System.Xml.Serialization.XmlIgnore]
    public static string RegistrationStatusDescription => "RegistrationStatus is an enumeration that will state the status of the registration of VoIP or SFB. 0 = Not Registered, 1 = Registered, 2 = Registered via secondary.";

    /// <summary>
    /// RegistrationStatusPropertyID - The property ID of RegistrationStatus.
    /// </summary>
    [System.Xml.Serialization.XmlIgnore]
    public static uint RegistrationStatusPropertyID => 281;

    /// <summary>
    /// Password - Password will contain the authentication string used to establish a connection to a system.
    /// </summary>
    [System.Xml.Serialization.XmlAttribute(nameof(Password))]
    public virtual string Password
    {
        get => _Password;
        set
        {
            if (value == _Password)
                return;
            string v = value;
            // A null or a string over 256 characters is ignored, leaving the old password.
            if (IsValidPassword(v) == true)
                _Password = v;
            OnPropertyChanged();
        }
    }

    /// <summary>
    /// PasswordMax - The maximum value of Password.
    /// </summary>
    [System.Xml.Serialization.XmlIgnore]
    public static uint PasswordMax => 256;

    /// <summary>
    /// PasswordMin - The minimum value of Password.
    /// </summary>
    [System.Xml.Serialization.XmlIgnore]
    public static uint PasswordMin => 0;

    /// <summary>
    /// PasswordDefault - The default value of Password.
    /// </summary>
    [System.Xml.Serialization.XmlIgnore]
    public static string PasswordDefault => "";

    /// <summary>
    /// PasswordIncrement - The increment value of Password.
    /// </summary>
    [System.Xml.Serialization.XmlIgnore]
    public static uint PasswordIncrement => 1;

    /// <summary>
    /// PasswordPrecision - The precision of Password.
    /// </summary>
    [System.Xml.Serialization.XmlIgnore]
    public static byte PasswordPrecision => 1;

    /// <summary>
    /// PasswordReadOnly - Whether the value of Password is read only.
    /// </summary>
    [System.Xml.Serialization.XmlIgnore]
    public static bool PasswordReadOnly => false;

    /// <summary>
    /// PasswordArrayCount - The array count of Password.
    /// </summary>
    [System.Xml.Serialization.XmlIgnore]
    public static uint PasswordArrayCount => 0;

    /// <summary>
    /// PasswordDescription - The description of Password.
    /// </summary>
    [System.Xml.Serialization.XmlIgnore]
    public static string PasswordDescription => "Password will contain the authentication string used to establish a connection to a system.";

    /// <summary>
    /// PasswordPropertyID - The property ID of Password.
    /// </summary>
    [System.Xml.Serialization.XmlIgnore]
    public static uint PasswordPropertyID => 302;

    /// <summary>
    /// RegistrationMessage - RegistrationMessage will contain the success or failure message of the last sip registration status message from a device.
    /// </summary>
    [System.Xml.Serialization.XmlAttribute(nameof(RegistrationMessage))]
    public virtual string RegistrationMessage
    {
        get => _RegistrationMessage;
        set
        {
            if (value == _RegistrationMessage)
                return;
            string v = value;
            if (IsValidRegistrationMessage(v) == true)
                _RegistrationMessage = v;
            OnPropertyChanged();
        }
    }

    /// <summary>
    /// RegistrationMessageMax - The maximum value of RegistrationMessage.
    /// </summary>
    [System.Xml.Serialization.XmlIgnore]
    public static uint RegistrationMessageMax => 256;

    /// <summary>
    /// RegistrationMessageMin - The minimum value of RegistrationMessage.
    /// </summary>
    [System.Xml.Serialization.XmlIgnore]
    public static uint RegistrationMessageMin => 0;

    /// <summary>
    /// RegistrationMessageDefault - The default value of RegistrationMessage.
    /// </summary>
    [System.Xml.Serialization.XmlIgnore]
    public static string RegistrationMessageDefault => "";

    /// <summary>
    /// RegistrationMessageIncrement - The increment value of RegistrationMessage.
    /// </summary>
    [System.Xml.Serialization.XmlIgnore]
    public static uint RegistrationMessageIncrement => 1;

    /// <summary>
    /// RegistrationMessagePrecision - The precision of RegistrationMessage.
    /// </summary>
    [System.Xml.Serialization.XmlIgnore]
    public static byte RegistrationMessagePrecision => 1;

    /// <summary>
    /// RegistrationMessageReadOnly - Whether the value of RegistrationMessage is read only.
    /// </summary>
    [System.Xml.Serialization.XmlIgnore]
    public static bool RegistrationMessageReadOnly => false;

    /// <summary>
    /// RegistrationMessageArrayCount - The array count of RegistrationMessage.
    /// </summary>
    [System.Xml.Serialization.XmlIgnore]
    public static uint RegistrationMessageArrayCount => 0;

    /// <summary>
    /// RegistrationMessageDescription - The description of RegistrationMessage.
    /// </summary>
    [System.Xml.Serialization.XmlIgnore]
    public static string RegistrationMessageDescription => "RegistrationMessage will contain the success or failure message of the last sip registration status message from a device.";

    /// <summary>
    /// RegistrationMessagePropertyID - The property ID of RegistrationMessage.
    /// </summary>
    [System.Xml.Serialization.XmlIgnore]
    public static uint RegistrationMessagePropertyID => 312;

    /// <summary>
    /// UserName - UserName will set the SNMP user name.
    /// </summary>

    [System.Xml.Serialization.XmlAttribute(nameof(UserName))]
    public virtual string UserName
    {
        get => _UserName;
        set
        {
            if (value == _UserName)
                return;
            string v = value;
            // Names longer than 32 characters are ignored, not truncated.
            if (IsValidUserName(v) == true)
                _UserName = v;
            OnPropertyChanged();
        }
    }

    /// <summary>
    /// UserNameMax - The maximum value of UserName.
    /// </summary>
    [System.Xml.Serialization.XmlIgnore]
    public static uint UserNameMax => 32;

    /// <summary>
    /// UserNameMin - The minimum value of UserName.
    /// </summary>
    [System.Xml.Serialization.XmlIgnore]
    public static uint UserNameMin => 0;

    /// <summary>
    /// UserNameDefault - The default value of UserName.
    /// </summary>
    [System.Xml.Serialization.XmlIgnore]
    public static string UserNameDefault => "";

    /// <summary>
    /// UserNameIncrement - The increment value of UserName.
    /// </summary>
    [System.Xml.Serialization.XmlIgnore]
    public static uint UserNameIncrement => 1;

    /// <summary>
    /// UserNamePrecision - The precision of UserName.
    /// </summary>
    [System.Xml.Serialization.XmlIgnore]
    public static byte UserNamePrecision => 1;

    /// <summary>
    /// UserNameReadOnly - Whether the value of UserName is read only.
    /// </summary>
    [System.Xml.Serialization.XmlIgnore]
    public static bool UserNameReadOnly => false;

    /// <summary>
    /// UserNameArrayCount - The array count of UserName.
    /// </summary>
    [System.Xml.Serialization.XmlIgnore]
    public static uint UserNameArrayCount => 0;

    /// <summary>
    /// UserNameDescription - The description of UserName.
    /// </summary>
    [System.Xml.Serialization.XmlIgnore]
    public static string UserNameDescription => "UserName will set the SNMP user name.";

    /// <summary>
    /// UserNamePropertyID - The property ID of UserName.
    /// </summary>
    [System.Xml.Serialization.XmlIgnore]
    public static uint UserNamePropertyID => 353;

    /// <summary>
    /// UAEnable - Show the phone number
    /// </summary>
    [System.Xml.Serialization.XmlAttribute(nameof(UAEnable))]
    public virtual bool UAEnable
    {
        get => _UAEnable;
        set
        {
            if (value == _UAEnable)
                return;
            bool v = value;
            if (IsValidUAEnable(v) == true)
                _UAEnable = v;
            OnPropertyChanged();
        }
    }

    /// <summary>
    /// UAEnableMax - The maximum value of UAEnable.
    /// </summary>
    [System.Xml.Serialization.XmlIgnore]
    public static bool UAEnableMax => true;

    /// <summary>
    /// UAEnableMin - The minimum value of UAEnable.
    /// </summary>
    [System.Xml.Serialization.XmlIgnore]
    public static bool UAEnableMin => false;

    /// <summary>
    /// UAEnableDefault - The default value of UAEnable.
    /// </summary>
    [System.Xml.Serialization.XmlIgnore]
    public static bool UAEnableDefault => true;

    /// <summary>
    /// UAEnableIncrement - The increment value of UAEnable.
    /// </summary>
    [System.Xml.Serialization.XmlIgnore]
    public static bool UAEnableIncrement => true;

    /// <summary>
    /// UAEnablePrecision - The precision of UAEnable.
    /// </summary>
    [System.Xml.Serialization.XmlIgnore]
    public static byte UAEnablePrecision => 1;

    /// <summary>
    /// UAEnableReadOnly - Whether the value of UAEnable is read only.
    /// </summary>
    [System.Xml.Serialization.XmlIgnore]
    public static bool UAEnableReadOnly => false;

    /// <summary>
    /// UAEnableArrayCount - The array count of UAEnable.
    /// </summary>
    [System.Xml.Serialization.XmlIgnore]
    public static uint UAEnableArrayCount => 0;

    /// <summary>
    /// UAEnableDescription - The description of UAEnable.
    /// </summary>
    [System.Xml.Serialization.XmlIgnore]
    public static string UAEnableDescription => "Show the phone number";

    /// <summary>
    /// UAEnablePropertyID - The property ID of UAEnable.
    /// </summary>
    [System.Xml.Serialization.XmlIgnore]
    public static uint UAEnablePropertyID => 373;

    /// <summary>
    /// DisplayName - Display Name
    /// </summary>
    [System.Xml.Serialization.XmlAttribute(nameof(DisplayName))]
    public virtual string DisplayName
    {
        get => _DisplayName;
        set
        {
            if (value == _DisplayName)
                return;
            string v = value;
            if (IsValidDisplayName(v) == true)
                _DisplayName = v;
            OnPropertyChanged();
        }
    }

    /// <summary>
    /// DisplayNameMax - The maximum value of DisplayName.
    /// </summary>
    [System.Xml.Serialization.XmlIgnore]
    public static uint DisplayNameMax => 256;

    /// <summary>
    /// DisplayNameMin - The minimum value of DisplayName.
    /// </summary>
    [System.Xml.Serialization.XmlIgnore]
    public static uint DisplayNameMin => 0;

    /// <summary>
    /// DisplayNameDefault - The default value of DisplayName.
    /// </summary>
    [System.Xml.Serialization.XmlIgnore]
    public static string DisplayNameDefault => "";

    /// <summary>
    /// DisplayNameIncrement - The increment value of DisplayName.
    /// </summary>
    [System.Xml.Serialization.XmlIgnore]
    public static uint DisplayNameIncrement => 1;

    /// <summary>
    /// DisplayNamePrecision - The precision of DisplayName.
    /// </summary>
    [System.Xml.Serialization.XmlIgnore]
    public static byte DisplayNamePrecision => 1;

    /// <summary>
    /// DisplayNameReadOnly - Whether the value of DisplayName is read only.
    /// </summary>
    [System.Xml.Serialization.XmlIgnore]
    public static bool DisplayNameReadOnly => false;

    /// <summary>
    /// DisplayNameArrayCount - The array count of DisplayName.
    /// </summary>
    [System.Xml.Serialization.XmlIgnore]
    public static uint DisplayNameArrayCount => 0;

    /// <summary>
    /// DisplayNameDescription - The description of DisplayName.
    /// </summary>
    [System.Xml.Serialization.XmlIgnore]
    public static string DisplayNameDescription => "Display Name";

    /// <summary>
    /// DisplayNamePropertyID - The property ID of DisplayName.
    /// </summary>
    [System.Xml.Serialization.XmlIgnore]
    public static uint DisplayNamePropertyID => 374;

    /// <summary>
    /// ActiveRingtone - Active Ring Tone range 1-5
    /// </summary>
    [System.Xml.Serialization.XmlAttribute(nameof(ActiveRingtone))]
    public virtual byte ActiveRingtone
    {
        get => _ActiveRingtone;
        set
        {
            if (value == _ActiveRingtone)
                return;
            byte v = value;
            // Ringtone is clamped into 1..5: 0 becomes 1 and 9 becomes 5, so the stored value is
            // always in range.
            if (v > 5)
                v = 5;
            if (v < 1)
                v = 1;
            if (IsValidActiveRingtone(v) == true)
                _ActiveRingtone = v;
            OnPropertyChanged();
        }
    }

    /// <summary>
    /// ActiveRingtoneMax - The maximum value of ActiveRingtone.
    /// </summary>
    [System.Xml.Serialization.XmlIgnore]
    public static byte ActiveRingtoneMax => 5;

    /// <summary>
    /// ActiveRingtoneMin - The minimum value of ActiveRingtone.
    /// </summary>
    [System.Xml.Serialization.XmlIgnore]
    public static byte ActiveRingtoneMin => 1;

    /// <summary>
    /// ActiveRingtoneDefault - The default value of ActiveRingtone.
    /// </summary>
    [System.Xml.Serialization.XmlIgnore]
    public static byte ActiveRingtoneDefault => 1;

    /// <summary>
    /// ActiveRingtoneIncrement - The increment value of ActiveRingtone.
    /// </summary>
    [System.Xml.Serialization.XmlIgnore]
    public static byte ActiveRingtoneIncrement => 1;

    /// <summary>
    /// ActiveRingtonePrecision - The precision of ActiveRingtone.
    /// </summary>
    [System.Xml.Serialization.XmlIgnore]
    public static byte ActiveRingtonePrecision => 1;

    /// <summary>
    /// ActiveRingtoneReadOnly - Whether the value of ActiveRingtone is read only.
    /// </summary>
    [System.Xml.Serialization.XmlIgnore]
    public static bool ActiveRingtoneReadOnly => false;

    /// <summary>
    /// ActiveRingtoneArrayCount - The array count of ActiveRingtone.
    /// </summary>
    [System.Xml.Serialization.XmlIgnore]
    public static uint ActiveRingtoneArrayCount => 0;

    /// <summary>
    /// ActiveRingtoneDescription - The description of ActiveRingtone.
    /// </summary>
    [System.Xml.Serialization.XmlIgnore]
    public static string ActiveRingtoneDescription => "Active Ring Tone range 1-5";

    /// <summary>
    /// ActiveRingtonePropertyID - The property ID of ActiveRingtone.
    /// </summary>
    [System.Xml.Serialization.XmlIgnore]
    public static uint ActiveRingtonePropertyID => 375;

    /// <summary>
    /// PrimaryTransportType - 0=UDP, 1 = TCP 
    /// </summary>
    [System.Xml.Serialization.XmlAttribute(nameof(PrimaryTransportType))]
    public virtual byte PrimaryTransportType
    {
        get => _PrimaryTransportType;
        set
        {
            if (value == _PrimaryTransportType)
                return;
            byte v = value;
            // Any value above 1 becomes 1, so 3 is stored as 1.
            if (v > 1)
                v = 1;
            if (v < 0)
                v = 0;
            if (IsValidPrimaryTransportType(v) == true)
                _PrimaryTransportType = v;
            OnPropertyChanged();
        }
    }

    /// <summary>
    /// PrimaryTransportTypeMax - The maximum value of PrimaryTransportType.
    /// </summary>
    [System.Xml.Serialization.XmlIgnore]
    public static byte PrimaryTransportTypeMax => 1;

    /// <summary>
    /// PrimaryTransportTypeMin - The minimum value of PrimaryTransportType.
    /// </summary>
    [System.Xml.Serialization.XmlIgnore]
    public static byte PrimaryTransportTypeMin => 0;

    /// <summary>
    /// PrimaryTransportTypeDefault - The default value of PrimaryTransportType.
    /// </summary>
    [System.Xml.Serialization.XmlIgnore]
    public static byte PrimaryTransportTypeDefault => 0;

    /// <summary>
    /// PrimaryTransportTypeIncrement - The increment value of PrimaryTransportType.
    /// </summary>
    [System.Xml.Serialization.XmlIgnore]
    public static byte PrimaryTransportTypeIncrement => 1;

    /// <summary>
    /// PrimaryTransportTypePrecision - The precision of PrimaryTransportType.
    /// </summary>
    [System.Xml.Serialization.XmlIgnore]
    public static byte PrimaryTransportTypePrecision => 1;

    /// <summary>
    /// PrimaryTransportTypeReadOnly - Whether the value of PrimaryTransportType is read only.
    /// </summary>
    [System.Xml.Serialization.XmlIgnore]
    public static bool PrimaryTransportTypeReadOnly => false;

    /// <summary>
    /// PrimaryTransportTypeArrayCount - The array count of PrimaryTransportType.
    /// </summary>
    [System.Xml.Serialization.XmlIgnore]
    public static uint PrimaryTransportTypeArrayCount => 0;

    /// <summary>
    /// PrimaryTransportTypeDescription - The description of PrimaryTransportType.
    /// </summary>
    [System.Xml.Serialization.XmlIgnore]
    public static string PrimaryTransportTypeDescription => "0=UDP, 1 = TCP ";

    /// <summary>
    /// PrimaryTransportTypePropertyID - The property ID of PrimaryTransportType.
    /// </summary>
    [System.Xml.Serialization.XmlIgnore]
    public static uint PrimaryTransportTypePropertyID => 376;

    /// <summary>
    /// SecondaryUserName - Secondary User Name
    /// </summary>

    [System.Xml.Serialization.XmlAttribute(nameof(SecondaryUserName))]
    public virtual string SecondaryUserName
    {
        get => _SecondaryUserName;
        set
        {
            if (value == _SecondaryUserName)
                return;
            string v = value;
            if (IsValidSecondaryUserName(v) == true)
                _SecondaryUserName = v;
            OnPropertyChanged();
        }
    }

    /// <summary>
    /// SecondaryUserNameMax - The maximum value of SecondaryUserName.
    /// </summary>
    [System.Xml.Serialization.XmlIgnore]
    public static uint SecondaryUserNameMax => 256;

    /// <summary>
    /// SecondaryUserNameMin - The minimum value of SecondaryUserName.
    /// </summary>
    [System.Xml.Serialization.XmlIgnore]
    public static uint SecondaryUserNameMin => 0;

    /// <summary>
    /// SecondaryUserNameDefault - The default value of SecondaryUserName.
    /// </summary>
    [System.Xml.Serialization.XmlIgnore]
    public static string SecondaryUserNameDefault => "0";

    /// <summary>
    /// SecondaryUserNameIncrement - The increment value of SecondaryUserName.
    /// </summary>
    [System.Xml.Serialization.XmlIgnore]
    public static uint SecondaryUserNameIncrement => 1;

    /// <summary>
    /// SecondaryUserNamePrecision - The precision of SecondaryUserName.
    /// </summary>
    [System.Xml.Serialization.XmlIgnore]
    public static byte SecondaryUserNamePrecision => 1;

    /// <summary>
    /// SecondaryUserNameReadOnly - Whether the value of SecondaryUserName is read only.
    /// </summary>
    [System.Xml.Serialization.XmlIgnore]
    public static bool SecondaryUserNameReadOnly => false;

    /// <summary>
    /// SecondaryUserNameArrayCount - The array count of SecondaryUserName.
    /// </summary>
    [System.Xml.Serialization.XmlIgnore]
    public static uint SecondaryUserNameArrayCount => 0;

    /// <summary>
    /// SecondaryUserNameDescription - The description of SecondaryUserName.
    /// </summary>
    [System.Xml.Serialization.XmlIgnore]
    public static string SecondaryUserNameDescription => "Secondary User Name";

    /// <summary>
    /// SecondaryUserNamePropertyID - The property ID of SecondaryUserName.
    /// </summary>
    [System.Xml.Serialization.XmlIgnore]
    public static uint SecondaryUserNamePropertyID => 66252;

    /// <summary>
    /// SecondaryPassword - Secondary Password
    /// </summary>

    [System.Xml.Serialization.XmlAttribute(nameof(SecondaryPassword))]
    public virtual string SecondaryPassword
    {
        get => _SecondaryPassword;
        set
        {
            if (value == _SecondaryPassword)
                return;
            string v = value;
            if (IsValidSecondaryPassword(v) == true)
                _SecondaryPassword = v;
            OnPropertyChanged();
        }
    }

    /// <summary>
    /// SecondaryPasswordMax - The maximum value of SecondaryPassword.
    /// </summary>
    [System.Xml.Serialization.XmlIgnore]
    public static uint SecondaryPasswordMax => 256;

    /// <summary>
    /// SecondaryPasswordMin - The minimum value of SecondaryPassword.
    /// </summary>
    [System.Xml.Serialization.XmlIgnore]
    public static uint SecondaryPasswordMin => 0;

    /// <summary>
    /// SecondaryPasswordDefault - The default value of SecondaryPassword.
    /// </summary>
    [System.Xml.Serialization.XmlIgnore]
    public static string SecondaryPasswordDefault => "0";

    /// <summary>
    /// SecondaryPasswordIncrement - The increment value of SecondaryPassword.
    /// </summary>
    [System.Xml.Serialization.XmlIgnore]
    public static uint SecondaryPasswordIncrement => 1;

    /// <summary>
    /// SecondaryPasswordPrecision - The precision of SecondaryPassword.
    /// </summary>
    [System.Xml.Serialization.XmlIgnore]
    public static byte SecondaryPasswordPrecision => 1;

    /// <summary>
    /// SecondaryPasswordReadOnly - Whether the value of SecondaryPassword is read only.
    /// </summary>
    [System.Xml.Serialization.XmlIgnore]
    public static bool SecondaryPasswordReadOnly => false;

    /// <summary>
    /// SecondaryPasswordArrayCount - The array count of SecondaryPassword.
    /// </summary>
    [System.Xml.Serialization.XmlIgnore]
    public static uint SecondaryPasswordArrayCount => 0;

    /// <summary>
    /// SecondaryPasswordDescription - The description of SecondaryPassword.
    /// </summary>
    [System.Xml.Serialization.XmlIgnore]
    public static string SecondaryPasswordDescription => "Secondary Password";

    /// <summary>
    /// SecondaryPasswordPropertyID - The property ID of SecondaryPassword.
    /// </summary>
    [System.Xml.Serialization.XmlIgnore]
    public static uint SecondaryPasswordPropertyID => 66253;

    /// <summary>
    /// SecondaryTransportType - 0=UDP, 1 = TCP
    /// </summary>

    [System.Xml.Serialization.XmlAttribute(nameof(SecondaryTransportType))]
    public virtual byte SecondaryTransportType
    {
        get => _SecondaryTransportType;
        set
        {
            if (value == _SecondaryTransportType)
                return;
            byte v = value;
            // Same clamp as the primary transport: values above 1 are stored as 1.
            if (v > 1)
                v = 1;
            if (v < 0)
                v = 0;
            if (IsValidSecondaryTransportType(v) == true)
                _SecondaryTransportType = v;
            OnPropertyChanged();
        }
    }

    /// <summary>
    /// SecondaryTransportTypeMax - The maximum value of SecondaryTransportType.
    /// </summary>
    [System.Xml.Serialization.XmlIgnore]
    public static byte SecondaryTransportTypeMax => 1;

    /// <summary>
    /// SecondaryTransportTypeMin - The minimum value of SecondaryTransportType.
    /// </summary>
    [System.Xml.Serialization.XmlIgnore]
    public static byte SecondaryTransportTypeMin => 0;

    /// <summary>
    /// SecondaryTransportTypeDefault - The default value of SecondaryTransportType.
    /// </summary>
    [System.Xml.Serialization.XmlIgnore]
    public static byte SecondaryTransportTypeDefault => 0;

    /// <summary>
    /// SecondaryTransportTypeIncrement - The increment value of SecondaryTransportType.
    /// </summary>
    [System.Xml.Serialization.XmlIgnore]
    public static byte SecondaryTransportTypeIncrement => 1;

    /// <summary>
    /// SecondaryTransportTypePrecision - The precision of SecondaryTransportType.
    /// </summary>
    [System.Xml.Serialization.XmlIgnore]
    public static byte SecondaryTransportTypePrecision => 1;

    /// <summary>
    /// SecondaryTransportTypeReadOnly - Whether the value of SecondaryTransportType is read only.
    /// </summary>
    [System.Xml.Serialization.XmlIgnore]
    public static bool SecondaryTransportTypeReadOnly => false;

    /// <summary>
    /// SecondaryTransportTypeArrayCount - The array count of SecondaryTransportType.
    /// </summary>
    [System.Xml.Serialization.XmlIgnore]
    public static uint SecondaryTransportTypeArrayCount => 0;

    /// <summary>
    /// SecondaryTransportTypeDescription - The description of SecondaryTransportType.
    /// </summary>
    [System.Xml.Serialization.XmlIgnore]
    public static string SecondaryTransportTypeDescription => "0=UDP, 1 = TCP";

    /// <summary>
    /// SecondaryTransportTypePropertyID - The property ID of SecondaryTransportType.
    /// </summary>
    [System.Xml.Serialization.XmlIgnore]
    public static uint SecondaryTransportTypePropertyID => 66254;

    /// <summary>
    /// LocationID - The location id of this object within the object hierarchy.
    /// </summary>
    public CLocationID LocationID
    {
        get => _LocationID;
        set
        {
            // No null check is made here. Many other members read LocationID directly and would
            // throw on a null.
            _LocationID = value;
            OnPropertyChanged();
        }
    }

    #endregion


    #region Methods

    #region Public Methods

    /// <summary>
    /// SetDefaultValues - This method sets this instance to the most default state.  This
    ///                         means, simple values are set to their defaults, strings are set to empty
    ///                         and complex objects have their SetDefaultValues method called.
    /// </summary>
    public override void SetDefaultValues()
    {
        base.SetDefaultValues();
        Name = "";
        AutoAnswerEnable = 0;
        RegistrationStatus = 0;
        Password = "";
        RegistrationMessage = "";
        UserName = "";
        // UAEnable defaults to true, unlike the other flags, which default to 0.
        UAEnable = true;
        DisplayName = "";
        ActiveRingtone = 1;
        PrimaryTransportType = 0;
        // Empty string is written here even though SecondaryUserNameDefault is "0".
        SecondaryUserName = "";
        SecondaryPassword = "";
        SecondaryTransportType = 0;
        LocationID.SetDefaultValues();
    }

    /// <summary>
    /// SetValues - This method will set this object to the values of the passed in object.
    ///                 However, only if the type of obj matches the type of this object.
    /// </summary>
    /// <param name="obj"></param>
    public override void SetValues(CBaseObject obj)
    {
        // A null or a different type leaves this instance untouched, and no error is raised.
        if (obj == null || obj is not CVoipPhone voipphone)
            return;
        base.SetValues(voipphone);
        // Each value goes back through the property setters, so clamping and validation apply
        // again and notifications fire for the fields that change.
        Name = voipphone.Name;
        AutoAnswerEnable = voipphone.AutoAnswerEnable;
        RegistrationStatus = voipphone.RegistrationStatus;
        Password = voipphone.Password;
        RegistrationMessage = voipphone.RegistrationMessage;
        UserName = voipphone.UserName;
        UAEnable = voipphone.UAEnable;
        DisplayName = voipphone.DisplayName;
        ActiveRingtone = voipphone.ActiveRingtone;
        PrimaryTransportType = voipphone.PrimaryTransportType;
        SecondaryUserName = voipphone.SecondaryUserName;
        SecondaryPassword = voipphone.SecondaryPassword;
        SecondaryTransportType = voipphone.SecondaryTransportType;
        // LocationID copies its values into the existing instance and does not share the source's
        // reference.
        LocationID.SetValues(voipphone.LocationID);
    }

    /// <summary>
    /// Equals - This method will perform a comparison on all potential attributes of the
    ///             objects for equality.
    /// </summary>
    /// <param name="other"></param>
    /// <returns></returns>
    public override bool Equals(object other)
    {
        CVoipPhone voipphone = other as CVoipPhone;
        // Strings are compared by value with ==, and LocationID through its own Equals.
        return voipphone != null
            && base.Equals(other)
            && Name == voipphone.Name
            && AutoAnswerEnable == voipphone.AutoAnswerEnable
            && RegistrationStatus == voipphone.RegistrationStatus
            && Password == voipphone.Password
            && RegistrationMessage == voipphone.RegistrationMessage
            && UserName == voipphone.UserName
            && UAEnable == voipphone.UAEnable
            && DisplayName == voipphone.DisplayName
            && ActiveRingtone == voipphone.ActiveRingtone
            && PrimaryTransportType == voipphone.PrimaryTransportType
            && SecondaryUserName == voipphone.SecondaryUserName
            && SecondaryPassword == voipphone.SecondaryPassword
            && SecondaryTransportType == voipphone.SecondaryTransportType
            && LocationID.Equals(voipphone.LocationID);
    }

    /// <summary>
    /// GetHashCode - This method will return the hash code result of this object.
    /// </summary>
    /// <returns></returns>
    public override int GetHashCode()
        => base.GetHashCode();

    /// <summary>
    /// IsValid - This method will test all attributes of this instance for validity.
    /// </summary>
    /// <returns></returns>
    public override bool IsValid()
    =>
        base.IsValid()
        && IsValidName(Name)
        && IsValidAutoAnswerEnable(AutoAnswerEnable)
        && IsValidRegistrationStatus(RegistrationStatus)
        && IsValidPassword(Password)
        && IsValidRegistrationMessage(RegistrationMessage)
        && IsValidUserName(UserName)
        && IsValidUAEnable(UAEnable)
        && IsValidDisplayName(DisplayName)
        && IsValidActiveRingtone(ActiveRingtone)
        && IsValidPrimaryTransportType(PrimaryTransportType)
        && IsValidSecondaryUserName(SecondaryUserName)
        && IsValidSecondaryPassword(SecondaryPassword)
        && IsValidSecondaryTransportType(SecondaryTransportType)
    ;

    /// <summary>
    /// ClearExtraNodes - This method clears all of the attributes and objects that are not
    ///                     contained by this object class.
    /// </summary>
    public override void ClearExtraNodes()
    {
        _UnknownNodes.Clear();
        _UnknownAttributes.Clear();
        LocationID.ClearExtraNodes();
   }

    #endregion

    #region Get and Set Value Methods


    /// <summary>
    /// IsValidName - This method will test the passed in value for validity.
    /// </summary>
    /// <param name="name"></param>
    /// <returns></returns>
    protected static bool IsValidName(string name)
    {
        bool ret = true;
        // String length is never negative; only null and the upper bound of 64 characters reject a
        // value.
        if (name == null || (name.Length < (long)0) || (name.Length > (long)64))
            ret = false;
        return ret;
    }

    /// <summary>
    /// IsValidAutoAnswerEnable - This method will test the passed in value for validity.
    /// </summary>
    /// <param name="autoanswerenable"></param>
    /// <returns></returns>
    protected static bool IsValidAutoAnswerEnable(byte autoanswerenable)
    {
        bool ret = true;
        // A byte is never negative, so only the upper bound can reject. Any integer % 1 is 0, so
        // the second branch never rejects either.
        if (autoanswerenable < 0 || autoanswerenable > 2)
            ret = false;
        else if (autoanswerenable % 1 != 0 && autoanswerenable != 2)
            ret = false;
        return ret;
    }

    /// <summary>
    /// IsValidRegistrationStatus - This method will test the passed in value for validity.
    /// </summary>
    /// <param name="registrationstatus"></param>
    /// <returns></returns>
    protected static bool IsValidRegistrationStatus(byte registrationstatus)
    {
        bool ret = true;
        // Every byte lies in 0..255, so any value passes.
        if (registrationstatus < 0 || registrationstatus > 255)
            ret = false;
        else if (registrationstatus % 1 != 0 && registrationstatus != 255)
            ret = false;
        return ret;
    }

    /// <summary>
    /// IsValidPassword - This method will test the passed in value for validity.
    /// </summary>
    /// <param name="password"></param>
    /// <returns></returns>
    protected static bool IsValidPassword(string password)
    {
        bool ret = true;
        if (password == null || (password.Length < (long)0) || (password.Length > (long)256))
            ret = false;
        return ret;
    }

    /// <summary>
    /// IsValidRegistrationMessage - This method will test the passed in value for validity.
    /// </summary>
    /// <param name="registrationmessage"></param>
    /// <returns></returns>
    protected static bool IsValidRegistrationMessage(string registrationmessage)
    {
        bool ret = true;
        if (registrationmessage == null || (registrationmessage.Length < (long)0) || (registrationmessage.Length > (long)256))
            ret = false;
        return ret;
    }

    /// <summary>
    /// IsValidUserName - This method will test the passed in value for validity.
    /// </summary>
    /// <param name="username"></param>
    /// <returns></returns>
    protected static bool IsValidUserName(string username)
    {
        bool ret = true;
        // The upper bound here is 32 characters, tighter than the 256 used for the other
        // credential strings.
        if (username == null || (username.Length < (long)0) || (username.Length > (long)32))
            ret = false;
        return ret;
    }

    /// <summary>
    /// IsValidUAEnable - This method will test the passed in value for validity.
    /// </summary>
    /// <param name="uaenable"></param>
    /// <returns></returns>
    protected static bool IsValidUAEnable(bool uaenable)
    {
        bool ret = true;
        // A bool cannot be false and true at once, so this condition never holds and every bool
        // value is accepted.
        if (uaenable == false && uaenable == true)
            ret = false;
        return ret;
    }

    /// <summary>
    /// IsValidDisplayName - This method will test the passed in value for validity.
    /// </summary>
    /// <param name="displayname"></param>
    /// <returns></returns>
    protected static bool IsValidDisplayName(string displayname)
    {
        bool ret = true;
        if (displayname == null || (displayname.Length < (long)0) || (displayname.Length > (long)256))
            ret = false;
        return ret;
    }

    /// <summary>
    /// IsValidActiveRingtone - This method will test the passed in value for validity.
    /// </summary>
    /// <param name="activeringtone"></param>
    /// <returns></returns>
    protected static bool IsValidActiveRingtone(byte activeringtone)
    {
        bool ret = true;
        if (activeringtone < 1 || activeringtone > 5)
            ret = false;
        else if ((activeringtone - 1) % 1 != 0 && activeringtone != 5)
            ret = false;
        return ret;
    }

    /// <summary>
    /// IsValidPrimaryTransportType - This method will test the passed in value for validity.
    /// </summary>
    /// <param name="primarytransporttype"></param>
    /// <returns></returns>
    protected static bool IsValidPrimaryTransportType(byte primarytransporttype)
    {
        bool ret = true;
        if (primarytransporttype < 0 || primarytransporttype > 1)
            ret = false;
        else if (primarytransporttype % 1 != 0 && primarytransporttype != 1)
            ret = false;
        return ret;
    }

    /// <summary>
    /// IsValidSecondaryUserName - This method will test the passed in value for validity.
    /// </summary>
    /// <param name="secondaryusername"></param>
    /// <returns></returns>
    protected static bool IsValidSecondaryUserName(string secondaryusername)
    {
        bool ret = true;
        if (secondaryusername == null || (secondaryusername.Length < (long)0) || (secondaryusername.Length > (long)256))
            ret = false;
        return ret;
    }

    /// <summary>
    /// IsValidSecondaryPassword - This method will test the passed in value for validity.
    /// </summary>
    /// <param name="secondarypassword"></param>
    /// <returns></returns>
    protected static bool IsValidSecondaryPassword(string secondarypassword)
    {
        bool ret = true;
        if (secondarypassword == null || (secondarypassword.Length < (long)0) || (secondarypassword.Length > (long)256))
            ret = false;
        return ret;
    }

    /// <summary>
    /// IsValidSecondaryTransportType - This method will test the passed in value for validity.
    /// </summary>
    /// <param name="secondarytransporttype"></param>
    /// <returns></returns>
    protected static bool IsValidSecondaryTransportType(byte secondarytransporttype)
    {
        bool ret = true;
        if (secondarytransporttype < 0 || secondarytransporttype > 1)
            ret = false;
        else if (secondarytransporttype % 1 != 0 && secondarytransporttype != 1)
            ret = false;
        return ret;
    }

    #endregion

    #region Get and Set Child Methods


    #endregion

    #region XML Methods

    /// <summary>
    /// ToXml - This method turns this instance into an XML string.
    /// </summary>
    /// <param name="rootNode"></param>
    /// <param name="name"></param>
    /// <param name="index"></param>
    /// <returns></returns>
    public override bool ToXml(ref XElement rootNode, string name = "", uint index = 0)
    {
        if (rootNode == null)
            return false;
        bool ret;
        try
        {
            // A non-empty name is prefixed: "LocationID" becomes "LocationID_VoipPhone". FromXml
            // accepts both the plain and the prefixed child form.
            XElement xmlvoipphone = new XElement(string.IsNullOrEmpty(name) ? "VoipPhone" : name + "_VoipPhone");
            xmlvoipphone.SetAttributeValue("XmlArrayIndex", index);
            // The base writes its data into the new element first. A failure returns before
            // anything is added to rootNode, so rootNode is only changed on full success.
            ret = base.ToXml(ref xmlvoipphone, "");
            if (ret != true)
                return ret;
            xmlvoipphone.SetAttributeValue("Name", Name);
            xmlvoipphone.SetAttributeValue("AutoAnswerEnable", AutoAnswerEnable);
            xmlvoipphone.SetAttributeValue("RegistrationStatus", RegistrationStatus);
            // Password and SecondaryPassword are written as plain attribute values.
            xmlvoipphone.SetAttributeValue("Password", Password);
            xmlvoipphone.SetAttributeValue("RegistrationMessage", RegistrationMessage);
            xmlvoipphone.SetAttributeValue("UserName", UserName);
            xmlvoipphone.SetAttributeValue("UAEnable", UAEnable);
            xmlvoipphone.SetAttributeValue("DisplayName", DisplayName);
            xmlvoipphone.SetAttributeValue("ActiveRingtone", ActiveRingtone);
            xmlvoipphone.SetAttributeValue("PrimaryTransportType", PrimaryTransportType);
            xmlvoipphone.SetAttributeValue("SecondaryUserName", SecondaryUserName);
            xmlvoipphone.SetAttributeValue("SecondaryPassword", SecondaryPassword);
            xmlvoipphone.SetAttributeValue("SecondaryTransportType", SecondaryTransportType);
            // Add all attributes not mapped to an object attribute.
            foreach (XAttribute node in _UnknownAttributes)
                xmlvoipphone.SetAttributeValue(node.Name, node.Value);

            // Add all child objects as separate XML elements
            if (LocationID != null)
            {
                ret = LocationID.ToXml(ref xmlvoipphone, "LocationID");
                if (ret != true)
                    return ret;
            }
            // Add all XML nodes not mapped to an object attribute or child object.
            foreach (XElement node in _UnknownNodes)
                xmlvoipphone.Add(node);
            // The element is attached to rootNode only after every child has been written without
            // error.
            rootNode.Add(xmlvoipphone);
        }
        catch (ArgumentException)
        {
            ret = false;
        }
        return ret;
    }

    /// <summary>
    /// FromXml - This method converts the given xml element into the values of this
    ///                     instance.
    /// </summary>
    /// <param name="rootNode"></param>
    /// <param name="name"></param>
    /// <param name="isCopy"></param>
    /// <returns></returns>
    public override bool FromXml(XElement rootNode, string name = "", bool isCopy = false, bool sendNotifications = true)
    {
        // Runs before the null check, so it runs even when the call then returns false.
        Constants.InitPropertyTypeMapping();

        if (rootNode == null)
            return false;
        bool ret = true;
        // Clear temporary variables, attributes, and nodes.
        _UnknownAttributes.Clear();
        _UnknownNodes.Clear();

        // With notifications off, the per-property events are muted while parsing. A single
        // OnPropertyChanged is raised at the end instead.
        if (sendNotifications == false)
            _SendNotification = false;

        try
        {

        // Process all attributes and child nodes of the rootNode.
        foreach (XAttribute attr in rootNode.Attributes())
        {
            switch(attr.Name.LocalName)
            {
                case "Name":
                {
                    // When copying, the Name attribute is skipped so the target keeps its own
                    // name. Blank or whitespace values are skipped for every property, so an empty
                    // XML value never clears a field.
                    if (isCopy == true || string.IsNullOrEmpty(attr.Value) || string.IsNullOrWhiteSpace(attr.Value))
                        break;
                    Name = Convert.ToString(attr.Value, new CultureInfo("en-US"));
                    break;
                }
                case "AutoAnswerEnable":
                {
                    if (string.IsNullOrEmpty(attr.Value) || string.IsNullOrWhiteSpace(attr.Value))
                        break;
                    // Convert.ToByte throws FormatException or OverflowException for text such as
                    // "abc" or "300". The exception is not caught here; notifications are
                    // restored on the way out.
                    AutoAnswerEnable = Convert.ToByte(attr.Value, new CultureInfo("en-US"));
                    break;
                }
                case "RegistrationStatus":
                {
                    if (string.IsNullOrEmpty(attr.Value) || string.IsNullOrWhiteSpace(attr.Value))
                        break;
                    RegistrationStatus = Convert.ToByte(attr.Value, new CultureInfo("en-US"));
                    break;
                }
                case "Password":
                {
                    if (string.IsNullOrEmpty(attr.Value) || string.IsNullOrWhiteSpace(attr.Value))
                        break;
                    Password = Convert.ToString(attr.Value, new CultureInfo("en-US"));
                    break;
                }
                case "RegistrationMessage":
                {
                    if (string.IsNullOrEmpty(attr.Value) || string.IsNullOrWhiteSpace(attr.Value))
                        break;
                    RegistrationMessage = Convert.ToString(attr.Value, new CultureInfo("en-US"));
                    break;
                }
                case "UserName":
                {
                    if (string.IsNullOrEmpty(attr.Value) || string.IsNullOrWhiteSpace(attr.Value))
                        break;
                    UserName = Convert.ToString(attr.Value, new CultureInfo("en-US"));
                    break;
                }
                case "UAEnable":
                {
                    if (string.IsNullOrEmpty(attr.Value) || string.IsNullOrWhiteSpace(attr.Value))
                        break;
                    UAEnable = Convert.ToBoolean(attr.Value, new CultureInfo("en-US"));
                    break;
                }
                case "DisplayName":
                {
                    if (string.IsNullOrEmpty(attr.Value) || string.IsNullOrWhiteSpace(attr.Value))
                        break;
                    DisplayName = Convert.ToString(attr.Value, new CultureInfo("en-US"));
                    break;
                }
                case "ActiveRingtone":
                {
                    if (string.IsNullOrEmpty(attr.Value) || string.IsNullOrWhiteSpace(attr.Value))
                        break;
                    ActiveRingtone = Convert.ToByte(attr.Value, new CultureInfo("en-US"));
                    break;
                }
                case "PrimaryTransportType":
                {
                    if (string.IsNullOrEmpty(attr.Value) || string.IsNullOrWhiteSpace(attr.Value))
                        break;
                    PrimaryTransportType = Convert.ToByte(attr.Value, new CultureInfo("en-US"));
                    break;
                }
                case "SecondaryUserName":
                {
                    if (string.IsNullOrEmpty(attr.Value) || string.IsNullOrWhiteSpace(attr.Value))
                        break;
                    SecondaryUserName = Convert.ToString(attr.Value, new CultureInfo("en-US"));
                    break;
                }
                case "SecondaryPassword":
                {
                    if (string.IsNullOrEmpty(attr.Value) || string.IsNullOrWhiteSpace(attr.Value))
                        break;
                    SecondaryPassword = Convert.ToString(attr.Value, new CultureInfo("en-US"));
                    break;
                }
                case "SecondaryTransportType":
                {
                    if (string.IsNullOrEmpty(attr.Value) || string.IsNullOrWhiteSpace(attr.Value))
                        break;
                    SecondaryTransportType = Convert.ToByte(attr.Value, new CultureInfo("en-US"));
                    break;
                }
                case "XmlArrayIndex":
                {
                    if (string.IsNullOrEmpty(attr.Value) || string.IsNullOrWhiteSpace(attr.Value))
                        break;
                    // The index is parsed only to check that it converts; the value is discarded.
                    _ = Convert.ToUInt32(attr.Value, new CultureInfo("en-US"));
                    break;
                }
                default:
                    // Unrecognized attributes are kept so that ToXml can write them back out
                    // unchanged.
                    _UnknownAttributes.Add(attr);
                    break;
           }
        }

        // Only child elements are read; text and comment nodes are skipped.
        foreach (XElement node in rootNode.Elements())
        {
            switch (node.Name.LocalName)
            {
                case "BaseObject":
                case "BaseObject_BaseObject":
                {
                    ret = base.FromXml(node, "", isCopy, sendNotifications);
                    if (ret != true)
                        return ret;
                    break;
                }
                case "LocationID":
                case "LocationID_LocationID":
                {
                    // When copying, the location is not read, so the target keeps its own position
                    // in the hierarchy.
                    if (isCopy == true)
                        break;
                    // On a child failure the method returns early; _SendNotification is still
                    // restored when sendNotifications was false.
                    ret = LocationID.FromXml(node, "", isCopy, sendNotifications);
                    if (ret != true)
                        return ret;
                    break;
                }
                default:
                    _UnknownNodes.Add(node);
                    break;
           }
		}
        }
        finally
        {
            if (sendNotifications == false)
                _SendNotification = true;
        }

        if (sendNotifications == false)
        {
            _SendNotification = true;
            OnPropertyChanged(nameof(CVoipPhone));
        }

        return ret;
    }

    #endregion

    #region Virtual Methods

    /// <summary>
    /// SetLocationNodes - This method sets the node collection within the LocationID.  Optionally,
    ///                    the node for this object can be appended to the end of the collection.
    ///                    The nodes are stored in top down order.
    /// </summary>
    /// <param name="nodes"></param>
    /// <param name="addNode"></param>
    public virtual void SetLocationNodes(CIDNode[] nodes, bool addNode = true)
    {
        if (nodes == null)
            return;
        if (addNode == true)
        {
            CIDNode node = new CIDNode
            {
                ObjectID = ObjectIndex,
                Type = (uint)Constants.EDataType.VoipPhone
            };
            // The new array is the given path plus one node for this object at the end, in
            // top-down order. Example: 3 given nodes give a 4-node LocationID.
            CIDNode[] nnodes = new CIDNode[nodes.Length + 1];
            for (int i = 0; i < nodes.Length; i++)
                nnodes[i] = nodes[i];
            // Add node to end of array.
            nnodes[nnodes.Length - 1] = node;
            LocationID.IDNode = nnodes;
        }
    }

    /// <summary>
    /// GetObject - This method will return the lowest level object within this object contained
    ///                 at the given location id.
    /// </summary>
    /// <param name="locationid"></param>
    /// <returns></returns>
    public override CBaseObject GetObject(CLocationID locationid)
    {
        CBaseObject ret = null;
        if (locationid == null)
            return ret;
        // If this locationid other similar to the locationid of the object.
        var currentLocationId = this.LocationID;
        // Prefix match: this object is found when its own IDNode path is no longer than the
        // requested one and every one of its nodes equals the node at the same position in the
        // request. Example: own path of 2 nodes, request of 3 nodes with the same first 2, so the
        // lookup goes to GetObjectFromChild.
        if (currentLocationId.IDNode.Length <= locationid.IDNode.Length)
        {
            // Compare the values of this object with the other.
            bool flag = true;
            ushort uIndex = 0;
            for (; uIndex < currentLocationId.IDNode.Length; uIndex++)
            {
                if (currentLocationId.IDNode[uIndex].Equals(locationid.IDNode[uIndex]) == false)
                {
                    flag = false;
                    break;
                }
            }
            // If this object is lower or at the same level as the other...
            if (flag)
            {
                // If this object is lower than the other, then...
                
                if (locationid.IDNode.Length > currentLocationId.IDNode.Length)
                {
                    // GetObjectFromChild always returns null for this class, so a deeper location
                    // id never resolves to an object below this one.
                    ret = GetObjectFromChild(locationid);
                }
                else
                {
                    // Equal length and equal nodes means the request addresses this object itself.
                    ret = this;
                }
            }
        }
        return ret;
    }

    /// <summary>
    /// SetObject - This method will attempt to insert the given incoming object into this
    ///                 object at the given location id.
    /// </summary>
    /// <param name="locationid"></param>
    /// <param name="obj"></param>
    /// <returns></returns>
    public override bool SetObject(CLocationID locationid, CBaseObject obj)
    {
        bool ret = false;
        if (locationid == null)
            return false;
        // If this locationid other similar to the locationid of the object.
        if (this.LocationID.Equals(locationid))
        {
            SetValues(obj);
            ret = true;
        }
        else 
        {
            CBaseObject value = GetObject(locationid);
            if (value != null)
            {
                value.SetValues(obj);
                ret = true;
            }
        }
        return ret;
    }

    /// <summary>
    /// SetRoomObject - This method will set the settings associated with the room
    ///                     within the scene.
    /// </summary>
    /// <param name="roomlocationid"></param>
    /// <param name="obj"></param>
    /// <returns></returns>
    public override bool SetRoomObject(CLocationID roomlocationid, CBaseObject obj)
    {
        bool ret = false;
        if (roomlocationid == null)
            return false;
        return ret;
    }

    /// <summary>
    /// GetValue - This method will return the given property of the object contained
    ///                 at the given location id.
    /// </summary>
    /// <param name="locationid"></param>
    /// <param name="propertyid"></param>
    /// <returns></returns>
    public override object GetValue(CLocationID locationid, uint propertyid)
    {
        object ret = null;
        // dynamic allows the else branch to call GetValue on a returned object that is not a
        // CVoipPhone. For this class, GetObject only ever returns this object or null.
        dynamic obj = GetObject(locationid);
        if (obj != null)
        {
            if (obj is CVoipPhone cvoipphone)
            {
                // The case labels are the *PropertyID values. An unknown ID returns null and is
                // not passed to the base, unlike SetValue.
                switch (propertyid)
                {
                    case 0:
                        ret = cvoipphone.Name;
                        break;
                    case 234:
                        ret = cvoipphone.AutoAnswerEnable;
                        break;
                    case 281:
                        ret = cvoipphone.RegistrationStatus;
                        break;
                    case 302:
                        ret = cvoipphone.Password;
                        break;
                    case 312:
                        ret = cvoipphone.RegistrationMessage;
                        break;
                    case 353:
                        ret = cvoipphone.UserName;
                        break;
                    case 373:
                        ret = cvoipphone.UAEnable;
                        break;
                    case 374:
                        ret = cvoipphone.DisplayName;
                        break;
                    case 375:
                        ret = cvoipphone.ActiveRingtone;
                        break;
                    case 376:
                        ret = cvoipphone.PrimaryTransportType;
                        break;
                    case 66252:
                        ret = cvoipphone.SecondaryUserName;
                        break;
                    case 66253:
                        ret = cvoipphone.SecondaryPassword;
                        break;
                    case 66254:
                        ret = cvoipphone.SecondaryTransportType;
                        break;
                    default:
                        break;
                }
            }
            else
            {
                ret = obj.GetValue(locationid, propertyid);
            }
        }
        return ret;
    }

    /// <summary>
    /// GetRoomValue - This method will return the given property of the object contained
    ///                 at the given room location id.
    /// </summary>
    /// <param name="roomlocationid"></param>
    /// <param name="propertyid"></param>
    /// <returns></returns>
    public override object GetRoomValue(CLocationID roomlocationid, uint propertyid)
    {
        object ret = null;
        // GetRoomObject always returns null here, so this method always returns null.
        dynamic obj = GetRoomObject(roomlocationid);
        if (obj != null)
        {
            if (obj is CVoipPhone cvoipphone)
            {
                switch (propertyid)
                {
                    case 0:
                        ret = cvoipphone.Name;
                        break;
                    case 234:
                        ret = cvoipphone.AutoAnswerEnable;
                        break;
                    case 281:
                        ret = cvoipphone.RegistrationStatus;
                        break;
                    case 302:
                        ret = cvoipphone.Password;
                        break;
                    case 312:
                        ret = cvoipphone.RegistrationMessage;
                        break;
                    case 353:
                        ret = cvoipphone.UserName;
                        break;
                    case 373:
                        ret = cvoipphone.UAEnable;
                        break;
                    case 374:
                        ret = cvoipphone.DisplayName;
                        break;
                    case 375:
                        ret = cvoipphone.ActiveRingtone;
                        break;
                    case 376:
                        ret = cvoipphone.PrimaryTransportType;
                        break;
                    case 66252:
                        ret = cvoipphone.SecondaryUserName;
                        break;
                    case 66253:
                        ret = cvoipphone.SecondaryPassword;
                        break;
                    case 66254:
                        ret = cvoipphone.SecondaryTransportType;
                        break;
                    default:
                        break;
                }
            }
            else
            {
                ret = obj.GetRoomValue(roomlocationid, propertyid);
            }
        }
        return ret;
    }

    /// <summary>
    /// GetStackValue - This method will return a value from a child based on the locationid. 
    /// </summary>
    /// <param name="stacklocationid"></param>
    /// <param name="propertyid"></param>
    /// <returns></returns>
    public override object GetStackValue(CLocationID stacklocationid, uint propertyid)
    {
        object ret = null;
        // GetStackObject always returns null here, so this method always returns null.
        dynamic obj = GetStackObject(stacklocationid);
        if (obj != null)
        {
            if (obj is CVoipPhone cvoipphone)
            {
                switch (propertyid)
                {
                    case 0:
                        ret = cvoipphone.Name;
                        break;
                    case 234:
                        ret = cvoipphone.AutoAnswerEnable;
                        break;
                    case 281:
                        ret = cvoipphone.RegistrationStatus;
                        break;
                    case 302:
                        ret = cvoipphone.Password;
                        break;
                    case 312:
                        ret = cvoipphone.RegistrationMessage;
                        break;
                    case 353:
                        ret = cvoipphone.UserName;
                        break;
                    case 373:
                        ret = cvoipphone.UAEnable;
                        break;
                    case 374:
                        ret = cvoipphone.DisplayName;
                        break;
                    case 375:
                        ret = cvoipphone.ActiveRingtone;
                        break;
                    case 376:
                        ret = cvoipphone.PrimaryTransportType;
                        break;
                    case 66252:
                        ret = cvoipphone.SecondaryUserName;
                        break;
                    case 66253:
                        ret = cvoipphone.SecondaryPassword;
                        break;
                    case 66254:
                        ret = cvoipphone.SecondaryTransportType;
                        break;
                    default:
                        break;
                }
            }
            else
            {
                ret = obj.GetStackValue(stacklocationid, propertyid);
            }
        }
        return ret;
    }

    /// <summary>
    /// SetValue - This method will set the property of the object contained at
    ///                 the given location id.
    /// </summary>
    /// <param name="locationid"></param>
    /// <param name="propertyid"></param>
    /// <param name="value"></param>
    /// <returns></returns>
    public override bool SetValue(CLocationID locationid, uint propertyid, object value)
    {
        bool ret = false;
        dynamic obj = GetObject(locationid);
        if (obj != null)
        {
            if (obj is CVoipPhone cvoipphone)
            {
                // Values pass through Convert with the en-US culture and then through the setters,
                // so out-of-range numbers are clamped. ret is true even when the setter rejects
                // the value. An unconvertible value throws.
                switch (propertyid)
                {
                    case 0:
                        cvoipphone.Name = Convert.ToString(value, new CultureInfo("en-US"));
                        ret = true;
                        break;
                    case 234:
                        cvoipphone.AutoAnswerEnable = Convert.ToByte(value, new CultureInfo("en-US"));
                        ret = true;
                        break;
                    case 281:
                        cvoipphone.RegistrationStatus = Convert.ToByte(value, new CultureInfo("en-US"));
                        ret = true;
                        break;
                    case 302:
                        cvoipphone.Password = Convert.ToString(value, new CultureInfo("en-US"));
                        ret = true;
                        break;
                    case 312:
                        cvoipphone.RegistrationMessage = Convert.ToString(value, new CultureInfo("en-US"));
                        ret = true;
                        break;
                    case 353:
                        cvoipphone.UserName = Convert.ToString(value, new CultureInfo("en-US"));
                        ret = true;
                        break;
                    case 373:
                        cvoipphone.UAEnable = Convert.ToBoolean(value, new CultureInfo("en-US"));
                        ret = true;
                        break;
                    case 374:
                        cvoipphone.DisplayName = Convert.ToString(value, new CultureInfo("en-US"));
                        ret = true;
                        break;
                    case 375:
                        cvoipphone.ActiveRingtone = Convert.ToByte(value, new CultureInfo("en-US"));
                        ret = true;
                        break;
                    case 376:
                        cvoipphone.PrimaryTransportType = Convert.ToByte(value, new CultureInfo("en-US"));
                        ret = true;
                        break;
                    case 66252:
                        cvoipphone.SecondaryUserName = Convert.ToString(value, new CultureInfo("en-US"));
                        ret = true;
                        break;
                    case 66253:
                        cvoipphone.SecondaryPassword = Convert.ToString(value, new CultureInfo("en-US"));
                        ret = true;
                        break;
                    case 66254:
                        cvoipphone.SecondaryTransportType = Convert.ToByte(value, new CultureInfo("en-US"));
                        ret = true;
                        break;
                    default:
                        // Unknown property IDs fall through to the base class.
                        ret = base.SetValue(locationid, propertyid, value);
                        break;
                }
            }
            else
            {
                ret = obj.SetValue(locationid, propertyid, value);
            }
        }
        return ret;
    }

    /// <summary>
    /// SetRoomValue - This method will set the given property of the object contained at
    ///                 the given room location id.
    /// </summary>
    /// <param name="roomlocationid"></param>
    /// <param name="propertyid"></param>
    /// <param name="value"></param>
    /// <returns></returns>
    public override bool SetRoomValue(CLocationID roomlocationid, uint propertyid, object value)
    {
        bool ret = false;
        // GetRoomObject returns null for this class, so this method returns false.
        dynamic obj = GetRoomObject(roomlocationid);
        if (obj != null)
        {
            if (obj is CVoipPhone cvoipphone)
            {
                switch (propertyid)
                {
                    case 0:
                        cvoipphone.Name = Convert.ToString(value, new CultureInfo("en-US"));
                        ret = true;
                        break;
                    case 234:
                        cvoipphone.AutoAnswerEnable = Convert.ToByte(value, new CultureInfo("en-US"));
                        ret = true;
                        break;
                    case 281:
                        cvoipphone.RegistrationStatus = Convert.ToByte(value, new CultureInfo("en-US"));
                        ret = true;
                        break;
                    case 302:
                        cvoipphone.Password = Convert.ToString(value, new CultureInfo("en-US"));
                        ret = true;
                        break;
                    case 312:
                        cvoipphone.RegistrationMessage = Convert.ToString(value, new CultureInfo("en-US"));
                        ret = true;
                        break;
                    case 353:
                        cvoipphone.UserName = Convert.ToString(value, new CultureInfo("en-US"));
                        ret = true;
                        break;
                    case 373:
                        cvoipphone.UAEnable = Convert.ToBoolean(value, new CultureInfo("en-US"));
                        ret = true;
                        break;
                    case 374:
                        cvoipphone.DisplayName = Convert.ToString(value, new CultureInfo("en-US"));
                        ret = true;
                        break;
                    case 375:
                        cvoipphone.ActiveRingtone = Convert.ToByte(value, new CultureInfo("en-US"));
                        ret = true;
                        break;
                    case 376:
                        cvoipphone.PrimaryTransportType = Convert.ToByte(value, new CultureInfo("en-US"));
                        ret = true;
                        break;
                    case 66252:
                        cvoipphone.SecondaryUserName = Convert.ToString(value, new CultureInfo("en-US"));
                        ret = true;
                        break;
                    case 66253:
                        cvoipphone.SecondaryPassword = Convert.ToString(value, new CultureInfo("en-US"));
                        ret = true;
                        break;
                    case 66254:
                        cvoipphone.SecondaryTransportType = Convert.ToByte(value, new CultureInfo("en-US"));
                        ret = true;
                        break;
                    default:
                        ret = base.SetRoomValue(roomlocationid, propertyid, value);
                        break;
                }
            }
            else
            {
                ret = obj.SetRoomValue(roomlocationid, propertyid, value);
            }
        }
        return ret;
    }

    /// <summary>
    /// SetStackValue - This method will set the value of an object within the object hierarchy.
    /// </summary>
    /// <param name="stacklocationid"></param>
    /// <param name="propertyid"></param>
    /// <param name="value"></param>
    /// <returns></returns>
    public override bool SetStackValue(CLocationID stacklocationid, uint propertyid, object value)
    {
        bool ret = false;
        // GetStackObject returns null for this class, so this method returns false.
        dynamic obj = GetStackObject(stacklocationid);
        if (obj != null)
        {
            if (obj is CVoipPhone cvoipphone)
            {
                switch (propertyid)
                {
                    case 0:
                        cvoipphone.Name = Convert.ToString(value, new CultureInfo("en-US"));
                        ret = true;
                        break;
                    case 234:
                        cvoipphone.AutoAnswerEnable = Convert.ToByte(value, new CultureInfo("en-US"));
                        ret = true;
                        break;
                    case 281:
                        cvoipphone.RegistrationStatus = Convert.ToByte(value, new CultureInfo("en-US"));
                        ret = true;
                        break;
                    case 302:
                        cvoipphone.Password = Convert.ToString(value, new CultureInfo("en-US"));
                        ret = true;
                        break;
                    case 312:
                        cvoipphone.RegistrationMessage = Convert.ToString(value, new CultureInfo("en-US"));
                        ret = true;
                        break;
                    case 353:
                        cvoipphone.UserName = Convert.ToString(value, new CultureInfo("en-US"));
                        ret = true;
                        break;
                    case 373:
                        cvoipphone.UAEnable = Convert.ToBoolean(value, new CultureInfo("en-US"));
                        ret = true;
                        break;
                    case 374:
                        cvoipphone.DisplayName = Convert.ToString(value, new CultureInfo("en-US"));
                        ret = true;
                        break;
                    case 375:
                        cvoipphone.ActiveRingtone = Convert.ToByte(value, new CultureInfo("en-US"));
                        ret = true;
                        break;
                    case 376:
                        cvoipphone.PrimaryTransportType = Convert.ToByte(value, new CultureInfo("en-US"));
                        ret = true;
                        break;
                    case 66252:
                        cvoipphone.SecondaryUserName = Convert.ToString(value, new CultureInfo("en-US"));
                        ret = true;
                        break;
                    case 66253:
                        cvoipphone.SecondaryPassword = Convert.ToString(value, new CultureInfo("en-US"));
                        ret = true;
                        break;
                    case 66254:
                        cvoipphone.SecondaryTransportType = Convert.ToByte(value, new CultureInfo("en-US"));
                        ret = true;
                        break;
                    default:
                        ret = base.SetStackValue(stacklocationid, propertyid, value);
                        break;
                }
            }
            else
            {
                ret = obj.SetStackValue(stacklocationid, propertyid, value);
            }
        }
        return ret;
    }


    /// <summary>
    /// Clone - This method will create an exact copy of this instance and return it.
    /// </summary>
    /// <returns></returns>
    public override CBaseObject Clone()
        => new CVoipPhone(this);

    /// <summary>
    /// GetRoomObject
    /// This object contains no room objects, so nothing is returned.
    /// </summary>
    /// <param name="locationid"></param>
    /// <returns></returns>
    public override CBaseObject GetRoomObject(CLocationID locationid)
    {
        return null;
    }

    /// <summary>
    /// This method sets a room object within this building.  The room location id
    /// will need to be based off this object.  And the room object specified will
    /// need to match the node path in the room location id.
    /// </summary>
    /// <param name="parentlocationid"></param>
    /// <param name="obj"></param>
    /// <returns></returns>
    public override bool SetRoomObjectByParent(CLocationID parentlocationid, CBaseObject obj)
    {
        bool ret = false;
        if (obj == null)
            return false;
        return ret;
    }

    /// <summary>
    /// This method removes the specified room object contained within this object at
    /// the room location id found stated by rmlocationid.  When the location id is removed,
    /// the object will dispose of itself.
    /// </summary>
    /// <param name="parentlocationid"></param>
    /// <param name="rmlocationid"></param>
    /// <returns></returns>
    public override bool RemoveRoomObject(CLocationID parentlocationid, CLocationID rmlocationid)
    => LocationID.RemoveRoomObject(parentlocationid, rmlocationid);

    /// <summary>
    /// This method sets the location ids for all objects within this scene.
    /// </summary>
    /// <param name="nodes"></param>
    /// <param name="addNode"></param>
    /// <param name="addParentNode"></param>
    public override void SetRoomLocationNodes(CIDNode[] nodes, bool addNode = true, bool addParentNode = false)
    {
        if (nodes == null)
            return;
        if (addNode == true)
        {
            // The appended array is discarded, so neither nodes nor LocationID changes; an empty
            // LocationID.IDNode would throw here because [^1] needs at least one element.
            _ = nodes.Append(LocationID.IDNode[^1]).ToArray();
        }
    }

    /// <summary>
    /// This method sets the location ids for all objects within this object.
    /// </summary>
    /// <param name="nodes"></param>
    /// <param name="addNode"></param>
    public override void SetStackLocationNodes(CIDNode[] nodes, bool addNode = true)
    {
    }

    /// <summary>
    /// GetStackObject - This method returns the sub object, contained within this object,
    ///                   specified by the value in locationid.  Unlike child location id's,
    ///                   stack location id's start with the lowest level nodes first.  The
    ///                   last one being the highest node.
    /// </summary>
    /// <param name="locationid"></param>
    /// <returns></returns>
    public override CBaseObject GetStackObject(CLocationID locationid)
    {
        return null;
    }

    /// <summary>
    /// SetStackObject - This method sets the sub object, contained within this object,
    ///                   specified by the value in locationid.  Unlike child location id's,
    ///                   stack location id's start with the lowest level nodes first.  The
    ///                   last one being the highest node.
    /// </summary>
    /// <param name="stacklocationid"></param>
    /// <param name="obj"></param>
    /// <returns></returns>
    public override bool SetStackObject(CLocationID stacklocationid, CBaseObject obj)
    {
        bool ret = false;
        if (stacklocationid == null)
            return false;
        return ret;
    }
    /// <summary>
    /// RemoveObjectAndChildren - This method will search the hierarchy and remove the
    ///                             object contained at the given location id.  All of
    ///                             the children of the object will be terminated and
    ///                             the object terminated too.
    /// 
    ///                             NOTE: If the location id ends up removing this object,
    ///                                     the Terminate method will be called within this
    ///                                     instance anyway.  It is essential that if this
    ///                                     method is to be called on this object that
    ///                                     the object is removed from its parent and then
    ///                                     terminated all children and self.
    /// </summary>
    /// <param name="locationid"></param>
    public override void RemoveObjectAndChildren(CLocationID locationid, bool exactMatch = false)
    {
        if (locationid == null)
            return;
        base.RemoveObjectAndChildren(locationid, exactMatch);
        if (this.LocationID.Equals(locationid))
            LocationID = new CLocationID();
    }


    /// <summary>
    /// Sets a property value contained object abstraction.
    /// </summary>
    /// <param name="name"></param>
    /// <param name="obj"></param>
    /// <returns></returns>
    public override bool SetObjectProperty(string name, object obj)
    {
        bool ret = true;
        switch (name)
        {
            case "Name":
                // Direct casts: a value of the wrong boxed type throws InvalidCastException, for
                // example an int passed for a byte property. Unlike SetValue, no conversion is
                // done.
                this.Name = (string)obj;
                break;
            case "AutoAnswerEnable":
                this.AutoAnswerEnable = (byte)obj;
                break;
            case "RegistrationStatus":
                this.RegistrationStatus = (byte)obj;
                break;
            case "Password":
                this.Password = (string)obj;
                break;
            case "RegistrationMessage":
                this.RegistrationMessage = (string)obj;
                break;
            case "UserName":
                this.UserName = (string)obj;
                break;
            case "UAEnable":
                this.UAEnable = (bool)obj;
                break;
            case "DisplayName":
                this.DisplayName = (string)obj;
                break;
            case "ActiveRingtone":
                this.ActiveRingtone = (byte)obj;
                break;
            case "PrimaryTransportType":
                this.PrimaryTransportType = (byte)obj;
                break;
            case "SecondaryUserName":
                this.SecondaryUserName = (string)obj;
                break;
            case "SecondaryPassword":
                this.SecondaryPassword = (string)obj;
                break;
            case "SecondaryTransportType":
                this.SecondaryTransportType = (byte)obj;
                break;
            case "LocationID":
                // The given CLocationID is assigned by reference, not copied as in SetValues.
                this.LocationID = (CLocationID)obj;
                break;
            default:
                ret = base.SetObjectProperty(name, obj);
                break;
        }

        return ret;
    }

    /// <summary>
    /// Gets a property value contained object abstraction.
    /// </summary>
    /// <param name="name"></param>
    /// <returns></returns>
    public override object GetObjectProperty(string name)
    {
        switch (name)
        {
            case "Name":
                return this.Name;
            case "AutoAnswerEnable":
                return this.AutoAnswerEnable;
            case "RegistrationStatus":
                return this.RegistrationStatus;
            case "Password":
                return this.Password;
            case "RegistrationMessage":
                return this.RegistrationMessage;
            case "UserName":
                return this.UserName;
            case "UAEnable":
                return this.UAEnable;
            case "DisplayName":
                return this.DisplayName;
            case "ActiveRingtone":
                return this.ActiveRingtone;
            case "PrimaryTransportType":
                return this.PrimaryTransportType;
            case "SecondaryUserName":
                return this.SecondaryUserName;
            case "SecondaryPassword":
                return this.SecondaryPassword;
            case "SecondaryTransportType":
                return this.SecondaryTransportType;
            case "LocationID":
                return this.LocationID;
            default:
            {
   
                // Names not listed here are resolved by the base class.
                return base.GetObjectProperty(name);
            }
        }
    }



    #endregion

    #region Friend Methods and Overrides

    #region Friend Methods
    /// <summary>
    /// LocationIDEquals - This method will compare the location id of this
    ///                     object with the given location id.  If they
    ///                     are similar, then true is returned.
    /// </summary>
    /// <param name="other"></param>
    /// <returns></returns>
    public bool LocationIDEquals(CLocationID other)
        => LocationID.Equals(other);

    #endregion

    #region Friend Method Overrides

    /// <summary>
    /// GetObjectFromChild - This method will return an object within the child
    ///                     object that is at the given locationid.  This object
    ///                     has no child objects, so nothing is returned.
    /// </summary>
    /// <param name="locationid"></param>
    /// <returns></returns>
    protected override CBaseObject GetObjectFromChild(CLocationID locationid)
    {
        return null;
    }

    /// <summary>
    /// GetRoomObjectFromChild - This method returns a child room object from
    ///                           this objects' child.  It is specified by
    ///                           its room location id.
    /// </summary>
    /// <param name="roomlocationid"></param>
    /// <returns></returns>
    protected override object GetRoomObjectFromChild(CLocationID roomlocationid)
    {
        object ret = null;
        if (ret == null)
            ret = LocationID.GetRoomObject(roomlocationid);
        return ret;
    }

    #endregion

    #endregion
   #region Extended Methods and Overrides

   public void ExtInitializer()
   {
   }
   #endregion


   #region Event Handlers

    #endregion

    #endregion
}
