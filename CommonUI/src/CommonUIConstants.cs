/*
 * Shared constants for the user interface: CommonUIConstants holds culture names, update
 * notification timeouts, input-validation regular expressions, checklist XML tag names and an
 * order of channel settings, and FlowViewUIConstants holds sizes, margins, brushes, element names
 * and zoom limits for the signal flow view. Nearly all members are compile-time constants. The few
 * static and static readonly members are built once, when their class is first used. The two
 * registry key properties read through to ExConstants on every access.
 */
namespace CommonUI
{
    using System.Windows;

    using WeldeNor;

    /// <summary>
    /// Because these are const, each value is copied into any assembly that uses it at compile
    /// time, so changing one means rebuilding its callers.
    /// </summary>
    public static class CommonUIConstants
    {
        /// <summary>
        /// Culture name strings in language-region form, except zh-Hans, which names a script
        /// rather than a region.
        /// </summary>
        public const string Locale_fr_FR = "fr-FR";
        public const string Locale_es_ES = "es-ES";
        public const string Locale_en_US = "en-US";
        public const string Locale_ja_JP = "ja-jp";
        public const string Locale_zh_CHS = "zh-Hans";
        public const string Locale_de_LI = "de-LI";
        public const string Locale_ko_KR = "ko-KR";
        public const string Locale_ru_RU = "ru-RU";
        public const string Locale_ar_AE = "ar-AE";
        /// <summary>
        /// Both update notification timeouts evaluate to 30000.
        /// </summary>
        public const int SoftwareUpdateNotificationTimeout = 30 * 1000;
        public const int FirmwareUpdateNotificationTimeout = 30 * 1000;
        public const int MaxChannelBaseNameLength = 58;
        public const string RegExGenericName = @"^([a-zA-Z]|[\u0400-\u0481]|[\u048A-\u0527]|[\u4E00-\u9FFF])([a-zA-Z0-9_\-]|[\u0061-\u007A]|[\u0400-\u0481]|[\u048A-\u0527]|[\u4E00-\u9FFF])*$";
        /// <summary>
        /// Matches one or more ASCII letters, digits, hyphens or underscores. Spaces and the empty
        /// string fail.
        /// </summary>
        public const string RegExDeviceName = @"^[a-zA-Z0-9-_]+$";
        /// <summary>
        /// Same as the device name pattern, but without the underscore.
        /// </summary>
        public const string RegExSerialNumber = @"^[a-zA-Z0-9-]+$";
        public const string RegExTimeServer = @"^(https?:\/\/)?([\da-z\.-]+)\.([0-9a-z\.]{2,6})([\/\w\.-]*)*\/?$";
        /// <summary>
        /// Data format key for drag-and-drop: the drag source and the drop target must use this
        /// exact string to exchange data.
        /// </summary>
        public const string AllocatableResourceDragDropType = "IAllocatableResourceList";
        /// <summary>
        /// These are properties, not constants, so each read returns the current ExConstants value
        /// instead of a copy fixed at compile time.
        /// </summary>
        public static string RegKeyInstallerVersion { get { return ExConstants.ALL_INSTALLERVERSION_REGKEY; } }
        public static string RegKeyInstallerPackageName { get { return ExConstants.ALL_INSTALLERPACKAGENAME_REGKEY; } }
        
        #region Strings used for XMl List processing
        /// <summary>
        /// XML names are case-sensitive, so these must match the names in the checklist XML
        /// exactly.
        /// </summary>
        public const string CheckListNameTagIdentifier = "name";
        public const string CheckListDescriptionTagIdentifier = "descriptionid";
        public const string CheckListItemStateTagIdentifier = "state";
        public const string CheckListToggleTagTagIdentifier = "toggleallowed";
        public const string CheckListNavTagIdentifier = "navtag";
        public const string CheckListStageTagIdentifier = "stage";
        public const string CheckListItemIDTagIdentifier = "id";

        /// <summary>
        /// A relative path, so the file it points to depends on the base directory it is combined
        /// with, or on the current directory.
        /// </summary>
        public const string ConvergeProChecklistTemplateFilePath = @"Helpers\Checklist\Data\ConvergePro-CheckListTemplate.xml";
        
        #endregion

        #region Setting Channels Sag Order
        /// <summary>
        /// A setting's position in this array is its rank in the channel setting order. The array
        /// is one shared instance, so a change to its contents is seen by every reader.
        /// </summary>
        public static Constants.EDataType[] ChannelSortOrder = new Constants.EDataType[]
            {
                Constants.EDataType.REQ_CHANNEL_NAME,
                Constants.EDataType.VOLUME,
                Constants.EDataType.MUTE,

                Constants.EDataType.IN_AUDIO_GAIN,
                Constants.EDataType.IN_PHANTOM_POWER_ENABLE,
                Constants.EDataType.OUT_LIMIT_ENABLE,
                Constants.EDataType.OUT_LIMIT_THRESHOLD,

                Constants.EDataType.IN_AGC_ENABLE,
                Constants.EDataType.IN_HPF_ENABLE,
                Constants.EDataType.IN_HPF_FREQUENCY,
                Constants.EDataType.INLINE_SPEAKER_EQ,

                Constants.EDataType.GAIN_REDUCTION,

                Constants.EDataType.OUT_DELAY,
                Constants.EDataType.OUT_STEREO_MODE,
                Constants.EDataType.IN_PHANTOM_POWER_LEVEL,

                Constants.EDataType.PAN,
                Constants.EDataType.MIX_MUTE,
                Constants.EDataType.MIX_VOLUME,

                Constants.EDataType.SPEAKER_VOLUME,
                Constants.EDataType.SPEAKER_MUTE,
            
                Constants.EDataType.VOLUME_3_1,
                Constants.EDataType.VOLUME_3_2,
                Constants.EDataType.VOLUME_4_0,
                Constants.EDataType.VOLUME_5_1,
                Constants.EDataType.VOLUME_7_1,

                Constants.EDataType.MAX_SPEAKER_VOLUME,
            
                Constants.EDataType.ALLOCATED_RESOURCE_LIST,

                Constants.EDataType.DYN_RANGE,
                Constants.EDataType.COMPRESSION_RATIO,
                Constants.EDataType.RESPONSE_TIME,
                Constants.EDataType.GAT_THRESHOLD,
                Constants.EDataType.AGC_CURRENT_GAIN,
                Constants.EDataType.AGC_GAIN, 

                Constants.EDataType.OUT_USBC_TYPE_SPEAKER,
                Constants.EDataType.OUT_USBA_TYPE_SPEAKER,
                Constants.EDataType.OUT_DEVICE_TYPE_HDMI,
                Constants.EDataType.OUT_DEVICE_TYPE_QVSPEAKER,
                Constants.EDataType.OUT_DEVICE_TYPE_SPEAKER
            };
        #endregion



    }

    public static class FlowViewUIConstants
    {
        #region The content size of signal flow view 

        /// <summary>
        /// Side length of the flow view content; RATIO_CANVAS_MINIMAP below is derived from it.
        /// </summary>
        public const double MAIN_CONTENT_SIZE = 12000.0;
        #endregion

        #region Channel UI Constants

        #region Channel & Gating Group Constants
        public const double CHANNEL_DEFAULT_HEIGHT = 30.0;
        public const double CONNECTOR_WIDTH = 14.0;
        public const double CONNECTOR_WIDTH_UI = 15.0;
        public const double CONNECTOR_HEIGHT_UI = 15.0;
        public const double CHANNEL_BODY_WIDTH = 200.0;
        public const double CHANNEL_NAME_WIDTH = 160.0;
        public const double PENCIL_WIDTH = 10.0;
        public const double PENCIL_HEIGHT = 10.0;
        public const double REFERENCE_TAG_WIDTH_DEFAULT = 20.0;
        public const double REFERENCE_TAG_HEIGHT = 16.0;
        public const double GATING_GROUP_ICON_WIDTH = 20.0;
        public const double GATING_GROUP_ICON_HEIGHT = 16.0;
        public const double CHANNEL_CORNER_RADIUS = 3.0;
        public const double CELL_GRID = 20.0;
        public const double OBJECT_MARGIN = 0.0;
        public const double MARGIN_BOUNDARY_THICKNESS = 1.0;
        public const double OBJECT_MARGIN_WITHOUT_BORDER = -1.0;
        /// <summary>
        /// Negative zero compares equal to 0.0, so these ghosted margins act as zero.
        /// </summary>
        public const double GHOSTED_LEFT_MARGIN = -0.0;
        public const double GHOSTED_TOP_MARGIN = -0.0;
        public const double GHOSTED_RIGHT_MARGIN = -0.0;
        public const double GHOSTED_BOTTOM_MARGIN = -0.0;
        public const double GHOSTED_BORDER_THICKNESS = 2.0;
        public const double GHOSTED_BORDER_CORNER_RADIUS = 3.0;
        public const int NODE_QUANTUM = 100;
        /// <summary>
        /// Opacity runs from 0, fully transparent, to 1, fully opaque.
        /// </summary>
        public const double GHOSTED_OPACITY = 0.8;
        public const double MIC_REF_DEFAUT_WIDTH = 21.0;

        public const double  RIGHT_CONTENT_DEFAULT_WIDTH = 15;  // meter widh 

        public const double MARGIN = 2;

        public const double GATING_GROUP_WIDTH = 120;
        public const double GATING_GROUP_HEIGHT = 120;

        public const double DEFAULT_CONTROL_BORDERTHICKNESS_KEY = 0.0;

        /// <summary>
        /// GridLength(28) is a fixed pixel-unit length, not Auto or star sizing.
        /// </summary>
        public static readonly GridLength SQUARE_WIDTH = new GridLength(28);
        /// <summary>
        /// Each of these brushes is a single instance, shared by every element that uses it.
        /// </summary>
        public static readonly System.Windows.Media.Brush GHOSTED_COLOR = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Colors.Black);
        public static readonly System.Windows.Media.Brush GHOSTED_BACKGROUND = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Colors.Transparent);
        /// <summary>
        /// Built from DEFAULT_CONTROL_BORDERTHICKNESS_KEY, so it is 0 on all four sides. Thickness
        /// is a struct, which C# cannot declare const, so it has to be static readonly.
        /// </summary>
        public static readonly Thickness DEFAULT_CONTROL_BORDERTHICKNESS = new Thickness(DEFAULT_CONTROL_BORDERTHICKNESS_KEY);
        #endregion

        #region Gating Group UI Name Constants
        /// <summary>
        /// Each value equals its constant's own name, so a lookup by name only succeeds when the
        /// element carries exactly this string.
        /// </summary>
        public const string GatingGroup_Border_GroupBody = "GatingGroup_Border_GroupBody";
        public const string GatingGroup_TextBlock_GroupMemberCount = "GatingGroup_TextBlock_GroupMemberCount";
        public const string GatingGroup_Border_MiddleDivider = "GatingGroup_Border_MiddleDivider";
        public const string GatingGroup_TextBlock_GroupLabel = "GatingGroup_TextBlock_GroupLabel";
        public const string GatingGroup_Image_Icon = "GatingGroup_Image_Icon";
        #endregion

        #region Channel UI Name Constants
        public const string Channel_Grid_Body = "Channel_Grid_Body";
        public const string Channel_Ellipse_OutputConnector = "Channel_Ellipse_OutputConnector";
        public const string Channel_Ellipse_InputConnector = "Channel_Ellipse_InputConnector";
        public const string Channel_Border_LeftContent = "Channel_Border_LeftContent";
        public const string Channel_Border_RightContent = "Channel_Border_RightContent";
        public const string Channel_Border_MicRef = "Channel_Border_MicRef";
        public const string Channel_Image_GatingGroupIcon = "Channel_Image_GatingGroupIcon";
        public const string Channel_Border_OutputRef = "Channel_Border_OutputRef";
        public const string Channel_Image_EditPencil = "Channel_Image_EditPencil";
        public const string Channel_Border_CenterContent = "Channel_Border_CenterContent";
        public const string Channel_TextBlock_ChannelLabel = "Channel_TextBlock_ChannelLabel";
        #endregion

        #region Button Name Constants
        public const string Group_Button_ExpanderDown = "Group_Button_ExpanderDown";
        public const string Group_Button_ExpanderUp = "Group_Button_ExpanderUp";
        #endregion
        #endregion

        public const double MINIMAP_WINDOW_SIZE = 244;
        /// <summary>
        /// Scale bounds for the canvas: content can be shown from 10% up to 300%.
        /// </summary>
        public const double CANVAS_MAX_SCALE = 3.0;
        public const double CANVAS_MIN_SCALE = 0.1;        
        /// <summary>
        /// Computed once, when the class is initialized: (12000 / 10) / 244 = 4.918..., which
        /// rounds to 4.92. Changing MAIN_CONTENT_SIZE or MINIMAP_WINDOW_SIZE changes this ratio
        /// with it.
        /// </summary>
        public static readonly double RATIO_CANVAS_MINIMAP = System.Math.Round((MAIN_CONTENT_SIZE / 10.0) / MINIMAP_WINDOW_SIZE, 2);            
    }
}
