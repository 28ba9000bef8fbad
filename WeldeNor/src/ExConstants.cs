/*
 * Holds, in one static class, the fixed strings and numbers that the rest of the program shares:
 * update and download settings, folder and registry paths, firmware file prefixes, extensions and
 * internal names, firmware versions to reject, device and group display headers, group base names,
 * a default dial plan, subroom symbols and camera limits. Nothing is computed; almost every getter
 * returns a literal, and a few return another member instead. Most members are read-only.
 * WEBSITELOGIN, WEBSITEPASSWORD and WEBSITEURL have setters, and TEMPLATE_EXT, SubroomSymbols,
 * PARTITION_BASE_NAME_SEED and the camera limits are plain static fields, so they form
 * process-wide state that any caller can change. The const members are copied into calling code
 * when that code is compiled, whereas properties and fields are read when they run.
 */
namespace WeldeNor
{
    /// <summary>
    /// Lists all the constants used between platforms
    /// </summary>
    public static class ExConstants
    {
        /// <summary>
        /// Is the name of the Update File
        /// </summary>
        public const string UPDATE_FILE_NAME = "cai-info.xml";

        /// <summary>
        /// Is the name of the Update File for testing
        /// </summary>
        public const string UPDATE_FILE_NAME_TEST = "cai-info-test.xml";

        /// <summary>
        /// Constant that indicates the Version of the installer
        /// </summary>
        public const string INSTALLERVERSION_REGKEYVALUE = "InstallerVersion";

        /// <summary>
        /// Constant that indicates the Package Name of the installer
        /// </summary>
        public const string INSTALLERPACKAGENAME_REGKEYVALUE = "PackageName";

        /// <summary>
        /// BaseNameSubroom is "Part" with no separator, while PARTITION_BASE_NAME_SEED further down
        /// is "Part_". They are separate members, so editing one leaves the other unchanged.
        /// </summary>
        public const string BaseNameSubroom = "Part";

        public const string BaseNameSignalGenerator = "SignalGenerator";

        public const string BaseNameCamera = "Camera";

        /// <summary>
        /// Default names for a new physical room and a new system room. Unlike the WEBSITE settings
        /// these are const, so each caller keeps the value that was in force when the caller was
        /// compiled.
        /// </summary>
        public const string PhysicalRoomDefaultName = "MyRoom";

        public const string SystemRoomDefaultName = "IRZ";

        /// <summary>
        /// The DEFAULT properties return a fresh literal on each read and cannot be changed. The
        /// settable WEBSITELOGIN, WEBSITEPASSWORD and WEBSITEURL take their first values from them
        /// when the class is initialised, so restoring the defaults means assigning these values
        /// back.
        /// </summary>
        public static string WEBSITELOGINDEFAULT
        {
            get { return "anonymous@downloads.example"; }
        }

        public static string WEBSITEPASSWORDDEFAULT
        {
            get { return ""; }
        }

        /// <summary>
        /// WEBSITEPRODUCTFAMILY has no setter and simply returns this value, so unlike the login or
        /// the URL it cannot be overridden at run time.
        /// </summary>
        public static string WEBSITEPRODUCTFAMILYDEFAULT
        {
            get { return "Converge Pro Console 2"; }
        }

        /// <summary>
        /// The default download location ends in a slash. WEBSITEURL starts from it and may be
        /// reassigned, but this getter still returns the original value afterwards.
        /// </summary>
        public static string WEBSITEURLDEFAULT
        {
            get { return "ftp://downloads.example/"; }
        }

        /// <summary>
        /// This default file name differs from UPDATE_FILE_NAME, UPDATE_FILE_NAME_TEST and
        /// LOCAL_UPDATE_FILE_NAME, so the class holds four distinct update-related file names.
        /// </summary>
        public static string WEBSITEDOWNLOADFILEDEFAULT
        {
            get { return "info.xml"; }
        }

        /// <summary>
        /// These category labels are all lowercase, and two of them (the technical reference and
        /// help file labels) contain a space, so they must be matched as whole strings rather than
        /// split on whitespace.
        /// </summary>
        public static string WEBSITETYPESOFTWARE
        {
            get { return "software"; }
        }

        public static string WEBSITETYPEFIRMWARE
        {
            get { return "firmware"; }
        }

        public static string WEBSITETYPEEQUIPMENT
        {
            get { return "equipment"; }
        }

        public static string WEBSITETYPEUPDATES
        {
            get { return "updates"; }
        }

        public static string WEBSITETYPETECHNICALREFERENCE
        {
            get { return "technical reference"; }
        }

        public static string WEBSITETYPEHELPFILE
        {
            get { return "help file"; }
        }

        public static string WEBSITETEMPLATE
        {
            get { return "template"; }
        }

        /// <summary>
        /// Of the software and device names below, only WEBSITESOFTWARENAME uses mixed case; the
        /// rest are lowercase.
        /// </summary>
        public static string WEBSITESOFTWARENAME
        {
            get { return "ProConsole"; }
        }

        public static string WEBSITETOUCHPANEL
        {
            get { return "touchpanel"; }
        }

        public static string WEBSITEHUDDLE
        {
            get { return "huddle"; }
        }

        public static string WEBSITETRANSMITTER
        {
            get { return "transmitter"; }
        }

        /// <summary>
        /// Both product strings are lowercase and contain spaces, so an exact, case-sensitive
        /// comparison needs text in the same form.
        /// </summary>
        public static string WEBSITEPRODUCTHUDDLE
        {
            get { return "converge huddle"; }
        }

        public static string WEBSITEPRODUCTTIMP
        {
            get { return "converge pro 2"; }
        }

        /// <summary>
        /// At 15 characters, this default device name fits within MAX_DEVICE_NAME_LENGTH, which is
        /// 40.
        /// </summary>
        public static string HUDDLE_DEFAULT_DEVICE_NAME
        {
            get { return "CONVERGE_Huddle"; }
        }

        /// <summary>
        /// Each of these starts as its DEFAULT counterpart. Callers should use these, so a
        /// different source can be swapped in at one place: the site address, login and password
        /// can be set.
        /// </summary>
        public static string WEBSITELOGIN { get; set; } = WEBSITELOGINDEFAULT;

        /// <summary>
        /// This value is settable and shared by the whole process: whatever is assigned here is
        /// seen by every later reader until it is set again.
        /// </summary>
        public static string WEBSITEPASSWORD { get; set; } = WEBSITEPASSWORDDEFAULT;

        public static string WEBSITEPRODUCTFAMILY
        {
            get
            {
                return WEBSITEPRODUCTFAMILYDEFAULT;
            }
        }

        /// <summary>
        /// WEBSITEURL starts as WEBSITEURLDEFAULT, and code that reads WEBSITEURLDEFAULT directly
        /// never sees a reassigned value.
        /// </summary>
        public static string WEBSITEURL { get; set; } = WEBSITEURLDEFAULT;

        /// <summary>
        /// This property has no setter and returns WEBSITEDOWNLOADFILEDEFAULT, so the downloaded
        /// file name stays fixed even when WEBSITEURL is changed.
        /// </summary>
        public static string WEBSITEDOWNLOADFILE
        {
            get
            {
                return WEBSITEDOWNLOADFILEDEFAULT;
            }
        }

        /// <summary>
        /// BMA360DanteName has the same text as BMA360DANTEFIRMWARETYPENAME, and BmaCthName the
        /// same text as BMACTHFIRMWARETYPENAME. They are separate members, so they must be edited
        /// together if they are to stay equal.
        /// </summary>
        public static string VersaUsbName
        {
            get
            {
                return "COLLABORATE Versa USB";
            }
        }

        public static string BMA360DanteName
        {
            get
            {
                return "BMA 360D";
            }
        }

        public static string BmaCthName
        {
            get
            {
                return "BMA CTH";
            }
        }

        public static string BluetoothExpanderName
        {
            get
            {
                return "Bluetooth Expander";
            }
        }

        /// <summary>
        /// The default credentials are fixed literals with no setter, so every caller reads the
        /// same value.
        /// </summary>
        public static string DefaultUsername
        {
            get { return "lornedex"; }
        }

        public static string DefaultPassword
        {
            get { return "<DEFAULT_PASSWORD>"; }
        }

        /// <summary>
        /// The name given to a new project when none is chosen.
        /// </summary>
        public static string DefaultProjectName
        {
            get { return "MyProject"; }
        }

        /// <summary>
        /// DefaultTimeServer1 names a host in the public NTP pool.
        /// </summary>
        public static string DefaultTimeServer1
        {
            get { return "pool.ntp.org"; }
        }

        public static string DefaultTimeServer2
        {
            get { return ""; }
        }

        /// <summary>
        /// Unlike the other folder constants, this path begins with a backslash and has a different
        /// first folder. Path.Combine treats an argument that starts with a backslash as rooted, so
        /// passing it as a later argument would discard the earlier parts; it fits plain string
        /// concatenation instead.
        /// </summary>
        public static string ALL_DATAPATH
        {
            get
            {
                return @"\ClearOne\ConsoleAILite\";
            }
        }

        /// <summary>
        /// This path is relative, with no leading separator and a trailing backslash. Path.Combine
        /// therefore keeps the base folder it is joined onto, and a file name can be appended right
        /// after the backslash.
        /// </summary>
        public static string ALL_PROJECT_PATH
        {
            get
            {
                return @"LorneDex\ConsoleAILite\Projects\";
            }
        }

        /// <summary>
        /// The logs, updates and touch panel folders use the same relative, backslash-terminated
        /// form and share the same two leading folders as ALL_PROJECT_PATH.
        /// </summary>
        public static string ALL_LOGS_PATH
        {
            get
            {
                return @"LorneDex\ConsoleAILite\Logs\";
            }
        }

        public static string ALL_SOFTWAREUPDATE_PATH
        {
            get
            {
                return @"LorneDex\ConsoleAILite\Updates\";
            }
        }

        public static string ALL_TOUCHPANEL_PATH
        {
            get
            {
                return @"LorneDex\ConsoleAILite\TouchPanel\";
            }
        }

        /// <summary>
        /// Both registry getters return the same key path, so the values named by
        /// INSTALLERVERSION_REGKEYVALUE and INSTALLERPACKAGENAME_REGKEYVALUE sit under one key. The
        /// path starts below a hive, and whoever opens the key chooses the hive.
        /// </summary>
        public static string ALL_INSTALLERVERSION_REGKEY
        {
            get { return @"Software\LorneDex\ConsoleAILite"; }
        }

        public static string ALL_INSTALLERPACKAGENAME_REGKEY
        {
            get { return @"Software\LorneDex\ConsoleAILite"; }
        }

        /// <summary>
        /// This is only a value name; no key path is paired with it in this class.
        /// </summary>
        public static string QUICKTIPNEXTTIP_REGKEYVALUE
        {
            get { return @"NextTipIndex"; }
        }

        /// <summary>
        /// The folder and the executable name are kept apart. Joining C1_DIALER_EXE after
        /// C1_DIALER_PATH, which already ends in a backslash, gives the full program path.
        /// </summary>
        public static string C1_DIALER_PATH
        {
            get { return @"LorneDex\CP2_Dialer\"; }
        }

        public static string C1_DIALER_EXE
        {
            get { return @"CP2_Dialer.exe"; }
        }

        public static string DANTE_CONTROLLER
        {
            get { return "Dante Controller"; }
        }

        /// <summary>
        /// Is the default path to Template Library
        /// </summary>
        public static string TEMPLATE_LIBRARY_PATH
        {
            get { return @"LorneDex\ConsoleAILite\Data\"; }
        }

        /// <summary>
        /// This is the base name of the library file, with no extension and no folder;
        /// TEMPLATE_LIBRARY_PATH supplies the folder separately.
        /// </summary>
        public static string TEMPLATE_LIBRARY_FILE
        {
            get { return "TemplateLibrary"; }
        }

        /// <summary>
        /// Unlike TEMPLATE_LIBRARY_PATH, this folder has no trailing backslash. A file name must be
        /// joined with a separator, for example through Path.Combine, rather than appended
        /// directly.
        /// </summary>
        public static string TEMPLATE_EXPORT_PATH
        {
            get { return @"LorneDex\ConsoleAILite\Templates"; }
        }

        /// <summary>
        /// "Template" here has no leading dot. It is a different value from the TEMPLATE_EXT field
        /// further down, which holds the dotted extension and, as a plain static field, can be
        /// reassigned.
        /// </summary>
        public static string TEMPLATE_EXT_NAME
        {
            get { return "Template"; }
        }

        /// <summary>
        /// Uses the same relative, backslash-terminated form as ALL_PROJECT_PATH.
        /// </summary>
        public static string FIRMWAREPATH
        {
            get
            {
                return @"LorneDex\ConsoleAILite\Firmware\";
            }
        }

        /// <summary>
        /// Like TEMPLATE_EXPORT_PATH, this folder lacks a trailing backslash, so a separator is
        /// needed before a file name.
        /// </summary>
        public static string DIALOG20_SCANS_PATH
        {
            get
            {
                return @"LorneDex\ConsoleAILite\Scans";
            }
        }

        /// <summary>
        /// Each *_FirmwareFilename value ends in "-v" and has no extension, so it is the leading
        /// part of a firmware file name rather than a whole one. A test against it must check how a
        /// name starts rather than compare for equality.
        /// </summary>
        public static string CP2_FirmwareFilename
        {
            get
            {
                return "convergepro2-v";
            }
        }

        public static string Huddle_FirmwareFilename
        {
            get
            {
                return "convergehuddle-v";
            }
        }

        public static string Beamformer_FirmwareFilename
        {
            get
            {
                return "beammicarray2-v";
            }
        }

        public static string CTBeamformer_FirmwareFilename
        {
            get
            {
                return "bma_ct-v";
            }
        }

        public static string CTHBeamformer_FirmwareFilename
        {
            get
            {
                return "bma_cth-v";
            }
        }

        public static string GPIOExp_FirmwareFilename
        {
            get
            {
                return "cp2_gpio-v";
            }
        }

        public static string USBExp_FirmwareFilename
        {
            get
            {
                return "cp2_usb-v";
            }
        }

        public static string Dialog20_FirmwareFilename
        {
            get
            {
                return "cp2_dialog-v";
            }
        }

        public static string TouchPanel_FirmwareFilename
        {
            get
            {
                return "touchpanel-v";
            }
        }

        public static string Bluetooth_FirmwareFilename
        {
            get
            {
                return "bt-v";
            }
        }

        public static string VersaUSB_FirmwareFilename
        {
            get
            {
                return "versa_usb-v";
            }
        }

        /// <summary>
        /// The value does not contain the property's own name, so any matching must use the string
        /// exactly as written.
        /// </summary>
        public static string Zalviro_FirmwareFilename
        {
            get
            {
                return "connect_one-v";
            }
        }

        public static string BMA360_FirmwareFilename
        {
            get
            {
                return "bma_360-v";
            }
        }

        /// <summary>
        /// Channel count bounds: a count n lies within range when 64 &lt;= n &lt;= 150. For
        /// example, 200 exceeds the maximum by 50, and 63 falls one below the minimum.
        /// </summary>
        public const int TIMP_MAX_CLINKCHANNELS = 150;
        public const int TIMP_MIN_CLINKCHANNELS = 64;
        public const int MAX_GPIOPIN_NAME_LEN = 64; // CCL::MAX_GPIOPIN_NAME_LEN
        /// <summary>
        /// Length limits for serial numbers (20) and device names (40).
        /// </summary>
        public const int MAX_SERIALNUMBERLENGTH = 20;
        public const int SUBROOM_DEFAULT_WIDTH = 50;
        public const int MAX_DEVICE_NAME_LENGTH = 40;
        /// <summary>
        /// Because this ID equals 0, a uint left at its default value already compares equal to
        /// NO_ITEM_ID.
        /// </summary>
        public const uint NO_ITEM_ID = 0x0;

        /// <summary>
        /// This local file name is distinct from both UPDATE_FILE_NAME and WEBSITEDOWNLOADFILE.
        /// </summary>
        public static string LOCAL_UPDATE_FILE_NAME
        {
            get { return "updateinfo.xml"; }
        }

        /// <summary>
        /// Every *_InternalName from BMA360_InternalName through BT_InternalName ends in this
        /// extension.
        /// </summary>
        public static string MONDOEXT
        {
            get
            {
                return ".mdo";
            }
        }

        /// <summary>
        /// Zalviro_FW_EXT and BMA360VDX_FW_EXT return the same text, so a file's extension alone
        /// cannot tell which of the two the file belongs to.
        /// </summary>
        public static string Zalviro_FW_EXT
        {
            get
            {
                return ".vdxfw";
            }
        }

        public static string BMA360VDX_FW_EXT
        {
            get
            {
                return ".vdxfw";
            }
        }

        /// <summary>
        /// CP2_FW_EXT and HUDDLE_FW_EXT each match the ending of the corresponding internal name,
        /// CP2_InternalName or Huddle_InternalName.
        /// </summary>
        public static string CP2_FW_EXT
        {
            get
            {
                return ".cp2fw";
            }
        }

        public static string HUDDLE_FW_EXT
        {
            get
            {
                return ".hdlfw";
            }
        }

        /// <summary>
        /// These are four alternative internal names. The first ends in Zalviro_FW_EXT; the other
        /// three end in ".cnofw", which no extension constant in this class holds, so an extension
        /// check against Zalviro_FW_EXT matches only the first.
        /// </summary>
        public static string Zalviro_InternalName
        {
            get
            {
                return "bma_360vdx.vdxfw";
            }
        }

        public static string Zalviro_InternalName2
        {
            get
            {
                return "connect_one.cnofw";
            }
        }

        public static string Zalviro_InternalName3
        {
            get
            {
                return "bma_360vdx.cnofw";
            }
        }

        public static string Zalviro_InternalName4
        {
            get
            {
                return "connectone.cnofw";
            }
        }

        /// <summary>
        /// This name differs from Zalviro_InternalName only by an underscore, so an exact ordinal
        /// comparison treats the two as different names.
        /// </summary>
        public static string BMA360VDX_InternalName
        {
            get
            {
                return "bma360vdx.vdxfw";
            }
        }

        public static string CP2_InternalName
        {
            get
            {
                return "convergepro2.cp2fw";
            }
        }

        public static string Huddle_InternalName
        {
            get
            {
                return "convergehuddle.hdlfw";
            }
        }

        /// <summary>
        /// The module internal names do not always repeat the matching *_FirmwareFilename prefix.
        /// For example, BMA360_InternalName lacks the underscore that BMA360_FirmwareFilename has.
        /// </summary>
        public static string BMA360_InternalName
        {
            get
            {
                return "bma360.mdo";
            }
        }

        public static string USB_InternalName
        {
            get
            {
                return "cp2_usb.mdo";
            }
        }

        public static string GPIO_InternalName
        {
            get
            {
                return "cp2_gpio.mdo";
            }
        }

        public static string DIALOG20_InternalName
        {
            get
            {
                return "dialog.mdo";
            }
        }

        public static string BMACT_InternalName
        {
            get
            {
                return "ct_mic.mdo";
            }
        }

        public static string BMA2_InternalName
        {
            get
            {
                return "bf_mic.mdo";
            }
        }

        public static string VersaUSB_InternalName
        {
            get
            {
                return "versa_usb.mdo";
            }
        }

        /// <summary>
        /// BMA360Dante_InternalName is separate from BMA360_InternalName: both begin with the same
        /// text but name different files.
        /// </summary>
        public static string BMA360Dante_InternalName
        {
            get
            {
                return "bma360_4.mdo";
            }
        }

        public static string BMACTH_InternalName
        {
            get
            {
                return "bma_cth.mdo";
            }
        }

        /// <summary>
        /// These two combined names differ by a single letter h, so an exact comparison against one
        /// never matches the other.
        /// </summary>
        public static string BMACTH__Griffin_InternalName
        {
            get
            {
                return "bma_cth_combined.mdo";
            }
        }

        public static string BMACTH__Griffin_InternalName2
        {
            get
            {
                return "bma_ct_combined.mdo";
            }
        }

        public static string BT_InternalName
        {
            get
            {
                return "cp2_bt.mdo";
            }
        }

        public static readonly string[] BadFirmwareVersion =
        {
            "0.0.0.0", // Invalid
            "1.0.30.0", // Incorrect BMA360
            "2.0.4.0", // Incorrect BMA360
            "2.0.10.0", // Incorrect BMA CT-360
            "3.4.43.0", // Incorrect Huddle
            "3.4.42.0", // Incorrect Huddle
            "3.4.40.0", // incorrect bma 360
            "3.4.39.0", // incorrect bma 360
            "3.4.30.0" // CP2
        };

        /// <summary>
        /// The firmware type names are display text with spaces and mixed case. Several repeat text
        /// held by other members, such as BMACTFIRMWARETYPENAME and GroupHeaderBMACTMicrophone, yet
        /// each is its own property.
        /// </summary>
        public static string VERSAUSBFIRMWARETYPENAME
        {
            get { return "Versa USB"; }
        }

        public static string BMACTHFIRMWARETYPENAME
        {
            get { return "BMA CTH"; }
        }

        public static string BTFIRMWARETYPENAME
        {
            get { return "BT"; }
        }

        public static string CP2FIRMWARETYPENAME
        {
            get { return "Converge Pro 2"; }
        }

        public static string HUDDLEFIRMWARETYPENAME
        {
            get { return "Huddle"; }
        }

        public static string HEBERFIRMWARETYPENAME
        {
            get { return "BMA 360VDX"; }
        }

        public static string BMA2FIRMWARETYPENAME
        {
            get { return "Beamforming Mic Array"; }
        }

        public static string BMA360FIRMWARETYPENAME
        {
            get { return "BMA 360"; }
        }

        public static string BMA360DANTEFIRMWARETYPENAME
        {
            get { return "BMA 360D"; }
        }

        public static string BMACTFIRMWARETYPENAME
        {
            get { return "BMA CT"; }
        }

        public static string D20FIRMWARETYPENAME
        {
            get { return "Dialog 20"; }
        }

        public static string GPIOExpFIRMWARETYPENAME
        {
            get { return "GPIO Expander"; }
        }

        public static string USBExpFIRMWARETYPENAME
        {
            get { return "USB Expander"; }
        }

        /// <summary>
        /// Like MONDOEXT and the firmware extensions, this extension includes its leading dot.
        /// </summary>
        public static string INSTALLERSETUPEXT
        {
            get
            {
                return ".exe";
            }
        }

        #region Groups' Base Names

        #region Groups' Header

        /// <summary>
        /// Headers are display text, not keys, and several share a value: GroupHeaderMicrophone
        /// equals GroupHeaderHuddleMicrophone, and GroupHeaderProcBlock, GroupHeaderHuddleProcBlock
        /// and GroupHeaderZalviroProcBlock are identical. A header alone therefore cannot identify
        /// its group kind.
        /// </summary>
        public static string GroupHeaderBMA2Microphone
        {
            get { return "Beamforming Mic"; }
        }

        public static string GroupHeaderBMACTMicrophone
        {
            get { return "BMA CT"; }
        }

        /// <summary>
        /// The K headers carry a parenthesised prefix, which keeps them apart from
        /// GroupHeaderBMACTHMicrophone and the other unprefixed headers.
        /// </summary>
        public static string GroupHeaderBMACTKMicrophone
        {
            get { return "(Versa) BMA CTH"; }
        }

        public static string GroupHeaderCTDBeamFormingMicrophone
        {
            get { return "BMA CTD"; }
        }

        public static string GroupHeaderBMACTHMicrophone
        {
            get { return "BMA CTH"; }
        }

        public static string GroupHeaderBMA360Microphone
        {
            get { return "BMA 360 Microphone"; }
        }

        /// <summary>
        /// Receive and transmit headers share a stem and end in Rx or Tx, as GroupHeaderDanteInput
        /// and GroupHeaderDanteOutput do.
        /// </summary>
        public static string GroupHeaderDanteInput
        {
            get { return "Dante Rx"; }
        }

        public static string GroupHeaderDanteOutput
        {
            get { return "Dante Tx"; }
        }

        public static string GroupHeaderVoiceLift
        {
            get { return "BMA 360 VL"; }
        }

        public static string GroupHeaderD20Microphone
        {
            get { return "Dialog Microphone"; }
        }

        public static string GroupHeaderBMA360DanteMicrophone
        {
            get { return "360 Dante Microphone"; }
        }

        public static string GroupHeaderBMA360DanteSpeakerOutput
        {
            get { return "360 Dante Speaker"; }
        }

        public static string GroupHeaderBMA360DAECReference
        {
            get { return "360 Dante AEC Reference"; }
        }

        public static string GroupHeaderFader
        {
            get { return "Fader"; }
        }

        public static string GroupHeaderGatingGroup
        {
            get { return "Gating Group"; }
        }

        public static string GroupHeaderOutput
        {
            get { return "Mic/Line Output"; }
        }

        /// <summary>
        /// GroupHeaderMicrophone ends in AEC, while GroupHeaderStandardMicrophone holds the same
        /// text without that ending.
        /// </summary>
        public static string GroupHeaderMicrophone
        {
            get { return "Mic/Line Input AEC"; }
        }

        public static string GroupHeaderProcBlock
        {
            get { return "Processing Block"; }
        }

        public static string GroupHeaderSpeakerOutput
        {
            get { return "Speaker"; }
        }

        public static string GroupHeaderBMACTSpeakerOutput
        {
            get { return "BMA CT Speaker"; }
        }

        public static string GroupHeaderBMACTKSpeakerOutput
        {
            get { return "(Versa) BMA CTH Speaker"; }
        }

        public static string GroupHeaderBMACTHSpeakerOutput
        {
            get { return "BMA CTH Speaker"; }
        }

        public static string GroupHeaderBMA360SpeakerOutput
        {
            get { return "BMA 360 Speaker"; }
        }

        public static string GroupHeaderStandardMicrophone
        {
            get { return "Mic/Line Input"; }
        }

        public static string GroupHeaderTelco
        {
            get { return "Telco"; }
        }

        public static string GroupHeaderTelcoReceive
        {
            get { return "Telco Rx"; }
        }

        public static string GroupHeaderTelcoTransmit
        {
            get { return "Telco Tx"; }
        }

        public static string GroupHeaderUsb
        {
            get { return "USB"; }
        }

        /// <summary>
        /// The lowercase x prefix is all that separates GroupHeaderxUsb, GroupHeaderUsbReceiveExp
        /// and GroupHeaderUsbTransmitExp from GroupHeaderUsb, GroupHeaderUsbReceive and
        /// GroupHeaderUsbTransmit.
        /// </summary>
        public static string GroupHeaderxUsb
        {
            get { return "xUSB"; }
        }

        public static string GroupHeaderUsbReceive
        {
            get { return "USB Rx"; }
        }

        public static string GroupHeaderUsbReceiveExp
        {
            get { return "xUSB Rx"; }
        }

        public static string GroupHeaderUsbTransmit
        {
            get { return "USB Tx"; }
        }

        public static string GroupHeaderUsbTransmitExp
        {
            get { return "xUSB Tx"; }
        }

        public static string GroupHeaderKUsbReceive
        {
            get { return "(Versa) USB Rx"; }
        }

        public static string GroupHeaderKUsbTransmit
        {
            get { return "(Versa) USB Tx"; }
        }

        public static string GroupHeaderVoip
        {
            get { return "VoIP"; }
        }

        public static string GroupHeaderVoipReceive
        {
            get { return "VoIP Rx"; }
        }

        public static string GroupHeaderVoipTransmit
        {
            get { return "VoIP Tx"; }
        }

        /// <summary>
        /// The displayed Aux header text does not contain the word Aux, so searching the shown text
        /// for the member name finds nothing.
        /// </summary>
        public static string GroupHeaderAux
        {
            get { return "Mobile Phone"; }
        }

        public static string GroupHeaderAuxReceive
        {
            get { return "Mobile Phone Rx"; }
        }

        public static string GroupHeaderAuxTransmit
        {
            get { return "Mobile Phone Tx"; }
        }

        public static string GroupHeaderBluetooth
        {
            get { return "Bluetooth"; }
        }

        public static string GroupHeaderBluetoothReceive
        {
            get { return "Bluetooth Rx"; }
        }

        /// <summary>
        /// The two K Bluetooth template headers are the text of GroupHeaderBluetoothReceive and
        /// GroupHeaderBluetoothTransmit with a parenthesised prefix in front.
        /// </summary>
        public static string GroupHeaderKBluetoothReceiveTemplate
        {
            get { return "(Versa) Bluetooth Rx"; }
        }
        public static string GroupHeaderKBluetoothTransmitTemplate
        {
            get { return "(Versa) Bluetooth Tx"; }
        }

        public static string GroupHeaderBluetoothTransmit
        {
            get { return "Bluetooth Tx"; }
        }

        public static string GroupHeaderHuddleLineInput
        {
            get { return "Line Input"; }
        }

        public static string GroupHeaderHuddleMicrophone
        {
            get { return "Mic/Line Input AEC"; }
        }

        public static string GroupHeaderHuddleOutput
        {
            get { return "Output"; }
        }

        public static string GroupHeaderHuddleProcBlock
        {
            get { return "Processing Block"; }
        }

        public static string GroupHeaderHuddleSpeakerOutput
        {
            get { return "Speaker"; }
        }

        public static string GroupHeaderCustomReference
        {
            get { return "Custom Reference"; }
        }

        /// <summary>
        /// Each Template header is its plain counterpart preceded by a parenthesised tag; for
        /// example, GroupHeaderHuddleOutputTemplate is GroupHeaderHuddleOutput's text with the tag
        /// in front. The tag keeps template groups apart where the plain headers collide.
        /// </summary>
        public static string GroupHeaderAuxReceiveTemplate
        {
            get { return "(Huddle) Mobile Phone Rx"; }
        }

        public static string GroupHeaderAuxTransmitTemplate
        {
            get { return "(Huddle) Mobile Phone Tx"; }
        }

        public static string GroupHeaderHuddleLineInputTemplate
        {
            get { return "(Huddle) Line Input"; }
        }

        public static string GroupHeaderHuddleMicrophoneTemplate
        {
            get { return "(Huddle) Mic/Line Input AEC"; }
        }

        public static string GroupHeaderHuddleOutputTemplate
        {
            get { return "(Huddle) Output"; }
        }

        public static string GroupHeaderHuddleProcBlockTemplate
        {
            get { return "(Huddle) Processing Block"; }
        }

        public static string GroupHeaderHuddleSpeakerOutputTemplate
        {
            get { return "(Huddle) Speaker"; }
        }

        public static string GroupHeaderHDMIExpInput
        {
            get { return "HDMI Input"; }
        }

        public static string GroupHeaderHDMIExpOutput
        {
            get { return "HDMI Output"; }
        }

        public static string GroupHeaderAnalogIO
        {
            get { return "Analog Input/Output"; }
        }

        /// <summary>
        /// The preset header for the CP2 stack is plural, while the Huddle and Zalviro ones are
        /// singular.
        /// </summary>
        public static string GroupHeaderTimpConfig
        {
            get { return "Presets (CP2)"; }
        }

        public static string GroupHeaderHuddleConfig
        {
            get { return "Preset (Huddle)"; }
        }

        public static string GroupHeaderZalviroConfig
        {
            get { return "Preset (Zalviro)"; }
        }

        /// <summary>
        /// Returns BaseNameCamera rather than a literal of its own, so changing that const changes
        /// this header too.
        /// </summary>
        public static string GroupHeaderCamera
        {
            get { return BaseNameCamera; }
        }

        public static string GroupHeaderAECBlock   //Obsolete
        {
            get { return "AEC Processing Block"; }
        }

        public static string GroupHeaderOutputProcBlock
        {
            get { return "Output Processing Block"; }
        }

        public static string GroupHeaderZalviroProcBlock
        {
            get { return "Processing Block"; }
        }

        /// <summary>
        /// Applies the same prefix pattern as the Huddle templates to GroupHeaderZalviroProcBlock.
        /// </summary>
        public static string GroupHeaderZalviroProcBlockTemplate
        {
            get { return "(BMA 360VDX) Processing Block"; }
        }

        public static string GroupHeaderPlainMicrophone
        {
            get { return "Microphone"; }
        }

        public static string GroupHeaderMixerBlock
        {
            get { return "Mixer Block"; }
        }

        public static string GroupHeaderDante
        {
            get { return "Dante"; }
        }

        public static string GroupHeaderHDMI
        {
            get { return "HDMI"; }
        }

        public static string GroupHeaderHuddleAux
        {
            get { return "(Huddle) Aux"; }
        }

        public static string GroupHeaderSignalGenerator
        {
            get { return "Signal Generator"; }
        }

        /// <summary>
        /// The easy-mode headers use plural nouns, unlike the singular group headers above.
        /// </summary>
        public static string EasyModeBMA360MicsHeader
        {
            get { return "BMA 360 Microphones"; }
        }

        public static string EasyModeD20MicsHeader
        {
            get { return "Dialog 20 Microphones"; }
        }

        public static string EasyModeBMA360SpeakersHeader
        {
            get { return "BMA 360 Speakers"; }
        }

        public static string EasyModeHdmiInputsHeader
        {
            get { return "HDMI Inputs"; }
        }

        public static string EasyModeHdmiOutputsHeader
        {
            get { return "HDMI Outputs"; }
        }

        public static string EasyModeUsbReceivesExpHeader
        {
            get { return "USB Expander Inputs"; }
        }

        public static string EasyModeUsbTransmitsExpHeader
        {
            get { return "USB Expander Outputs"; }
        }

        public static string EasyModeUsbReceivesHeader
        {
            get { return "USB Inputs"; }
        }

        public static string EasyModeUsbTransmitsHeader
        {
            get { return "USB Outputs"; }
        }

        public static string EasyModeAnalogInputsHeader
        {
            get { return "Analog Inputs"; }
        }

        public static string EasyModeAnalogOutputsHeader
        {
            get { return "Analog Outputs"; }
        }

        public static string EasyModeBluetoothReceivesHeader
        {
            get { return "Bluetooth Inputs"; }
        }

        public static string EasyModeBluetoothTransmitsHeader
        {
            get { return "Bluetooth Outputs"; }
        }
        #endregion

        #region Groups' Base Name
        /// <summary>
        /// Base names contain no spaces and join words with underscores. Many repeat: every
        /// beamformer microphone base name is "Beamformer", and several speaker outputs are
        /// "Speaker", so a base name does not by itself identify the group kind.
        /// </summary>
        public static string BaseNameAnalogIO
        {
            get { return "AnalogIO"; }
        }

        public static string BaseNameAuxReceive
        {
            get { return "Mobile_Rx"; }
        }

        public static string BaseNameAuxTransmit
        {
            get { return "Mobile_Tx"; }
        }

        public static string BaseNameBluetoothReceive
        {
            get { return "Bluetooth_Rx"; }
        }

        public static string BaseNameBluetoothTransmit
        {
            get { return "Bluetooth_Tx"; }
        }

        public static string BaseNameBMA2Microphone
        {
            get { return "Beamformer"; }
        }

        public static string BaseNameBMA360Microphone
        {
            get { return "Beamformer"; }
        }

        public static string BaseNameBMA360SpeakerOutput
        {
            get { return "Speaker"; }
        }

        public static string BaseNameBMACTHMicrophone
        {
            get { return "Beamformer"; }
        }

        public static string BaseNameBMACTHSpeakerOutput
        {
            get { return "Speaker"; }
        }

        public static string BaseNameBMACTMicrophone
        {
            get { return "Beamformer"; }
        }

        public static string BaseNameBMACTSpeakerOutput
        {
            get { return "Speaker"; }
        }

        public static string BaseNameBMACTKMicrophone
        {
            get { return "Beamformer"; }
        }

        public static string BaseNameBMACTKSpeakerOutput
        {
            get { return "Speaker"; }
        }

        public static string BaseNameD20Microphone
        {
            get { return "Dialog20"; }
        }

        public static string BaseNameBMA360DanteMicrophone
        {
            get { return "Beamformer"; }
        }

        public static string BaseNameBMA360DanteSpeakerOutput
        {
            get { return "Speaker"; }
        }

        public static string BaseNameBMA360DAECReference
        {
            get { return "AECReference"; }
        }

        public static string BaseNameFader
        {
            get { return "Fader"; }
        }

        public static string BaseNameHDMIExpInput
        {
            get { return "HDMI_In"; }
        }

        public static string BaseNameHDMIExpOutput
        {
            get { return "HDMI_Out"; }
        }

        public static string BaseNameHuddleLineInput
        {
            get { return "LineInput"; }
        }

        public static string BaseNameHuddleMicrophone
        {
            get { return "MicAEC"; }
        }

        public static string BaseNameHuddleOutput
        {
            get { return "Output"; }
        }

        public static string BaseNameHuddleProcBlock
        {
            get { return "ProcBlock"; }
        }

        public static string BaseNameHuddleSpeakerOutput
        {
            get { return "Speaker"; }
        }

        public static string BaseNameKBluetoothReceive
        {
            get { return "Bluetooth_Rx"; }
        }

        public static string BaseNameKBluetoothTransmit
        {
            get { return "Bluetooth_Tx"; }
        }

        /// <summary>
        /// BaseNameKUsbReceive, BaseNameUsbReceive and BaseNameUsbReceiveExp are all "USB_Rx", and
        /// the three transmit names are all "USB_Tx"; only the headers tell them apart.
        /// </summary>
        public static string BaseNameKUsbReceive
        {
            get { return "USB_Rx"; }
        }

        public static string BaseNameKUsbTransmit
        {
            get { return "USB_Tx"; }
        }

        /// <summary>
        /// BaseNameMicrophone and BaseNameHuddleMicrophone both return "MicAEC".
        /// </summary>
        public static string BaseNameMicrophone
        {
            get { return "MicAEC"; }
        }

        public static string BaseNameOutput
        {
            get { return "Output"; }
        }

        public static string BaseNameProcBlock
        {
            get { return "ProcBlock"; }
        }

        public static string BaseNameOutputProcBlock
        {
            get { return "OutputProcBlock"; }
        }

        /// <summary>
        /// BaseNameZalviroProcBlock returns the same text as BaseNameProcBlock and
        /// BaseNameHuddleProcBlock.
        /// </summary>
        public static string BaseNameZalviroProcBlock
        {
            get { return "ProcBlock"; }
        }

        public static string BaseNameAECBlock //Obsolete
        {
            get { return "AECBlock"; }
        }

        /// <summary>
        /// BaseNameSpeakerOutput is "SpeakerOutput", unlike the device speaker base names, which
        /// are just "Speaker".
        /// </summary>
        public static string BaseNameSpeakerOutput
        {
            get { return "SpeakerOutput"; }
        }

        public static string BaseNameStandardMicrophone
        {
            get { return "MicLineInput"; }
        }

        public static string BaseNameTelcoReceive
        {
            get { return "Telco_Rx"; }
        }

        public static string BaseNameTelcoTransmit
        {
            get { return "Telco_Tx"; }
        }

        public static string BaseNameUsbReceive
        {
            get { return "USB_Rx"; }
        }

        public static string BaseNameUsbTransmit
        {
            get { return "USB_Tx"; }
        }

        public static string BaseNameUsbReceiveExp
        {
            get { return "USB_Rx"; }
        }

        public static string BaseNameUsbTransmitExp
        {
            get { return "USB_Tx"; }
        }

        public static string BaseNameVoiceLift
        {
            get { return "VoiceLift"; }
        }

        public static string BaseNameVoipReceive
        {
            get { return "VoIP_Rx"; }
        }

        public static string BaseNameVoipTransmit
        {
            get { return "VoIP_Tx"; }
        }

        /// <summary>
        /// This base name is singular, whereas the CP2 preset header is plural.
        /// </summary>
        public static string BaseNameConfig
        {
            get { return "Preset"; }
        }
        #endregion
        #endregion

        #region Dialer
        /// <summary>
        /// Six patterns are held in one string, separated by a vertical bar with a space on each
        /// side. The text is returned as is, so any splitting or parsing happens in the code that
        /// reads it.
        /// </summary>
        public static string DefaultDialPlan
        {
            get { return "911 | 0 | [1-7]xxx | 8xxxxxxx | 91xxxxxxxxxx | 9011x.L"; }
        }
        #endregion

        /// <summary>
        /// Template Extension
        /// </summary>
        public static string TEMPLATE_EXT = ".LTMPL";

        /// <summary>
        /// A public static List shared by the whole process, holding eight letters, A through H.
        /// Any caller that adds, removes or reorders entries changes them for every other user, and
        /// indexing past 7 throws ArgumentOutOfRangeException.
        /// </summary>
        public static System.Collections.Generic.List<string> SubroomSymbols =
            new System.Collections.Generic.List<string> { "A", "B", "C", "D", "E", "F", "G", "H" };

        /// <summary>
        /// This is a plain static field, so it can be reassigned at run time. Its trailing
        /// underscore sets it apart from the const BaseNameSubroom.
        /// </summary>
        public static string PARTITION_BASE_NAME_SEED = "Part_";

        #region Camera limits

        /// <summary>
        /// The camera limits are mutable static ints, not consts, so they can change while the
        /// program runs. MaxCamerasAllowedPerHuddleStack and MaxCamerasAllowedPerVersaStack are 0
        /// and allow no cameras; the CP2 stack allows up to 8 and the Zalviro stack 1.
        /// </summary>
        public static int MaxCamerasAllowedPerCP2Stack = 8;

        public static int MaxCamerasAllowedPerZalviroStack = 1;

        public static int MaxCamerasAllowedPerHuddleStack = 0;

        public static int MaxCamerasAllowedPerVersaStack = 0;
        #endregion
    }
}
