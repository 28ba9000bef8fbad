using System.ComponentModel;

namespace Common.Enumerations
{
    /// <summary>
    /// State of the device connection shown by the main window.
    /// </summary>
    public enum EConnectionStatus
    {
        Disconnected,
        Connecting,
        Connected
    }

    /// <summary>
    /// The program's languages. The description is what the ActiveLanguage setting stores; its
    /// default "None" reads back as INVALID, which picks the system language.
    /// </summary>
    public enum ELanguage
    {
        [Description("None")]
        INVALID,
        [Description("en-US")]
        enUS,
        [Description("ja-JP")]
        ja,
        [Description("zh-Hans")]
        zhCN,
        [Description("fr-FR")]
        fr,
        [Description("de-LI")]
        de,
        [Description("ko-KR")]
        ko,
        [Description("ru-RU")]
        ru,
        [Description("es-ES")]
        es,
        [Description("ar-AE")]
        ar
    }
}
