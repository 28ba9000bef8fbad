/*
 * Value type recording which visual parts a data type has, fixed when it is built from extension
 * methods on the type. It also holds the sizes of each part, which start at zero and are set by
 * other code.
 */
namespace CommonUI.Models;

using System.Windows;
using CommonUI.Helpers;
using Constants = WeldeNor.Constants;

public struct ObjectSize
{
    /// <summary>
    /// A static field that can be changed, shared by every instance; it starts at zero by zero.
    /// </summary>
    public static Size Margin = new(0, 0);

    #region ---Constructors---

    public ObjectSize(Constants.EDataType routableType)
    {
        HasInputConnector = routableType.HasInputConnector();
        HasLeftContent = routableType.HasLeftContent();
        SupportGatingGroup = routableType.IsGatingGroupSupported();
        SupportMicReference = routableType.IsMicReferenceTagSupported();
        HasRightContent = routableType.HasRightContent();
        HasOutputConnector = routableType.HasOutputConnector();
        // Every auto-property is assigned before the constructor returns, so all sizes start at 0
        // by 0.
        BodySize = default;
        Size = default;
        MarginSize = default;
        LeftConnectorSize = default;
        RightConnectorSize = default;
        LeftContentSize = default;
        RightContentSize = default;
    }

    #endregion ---Constructors---
    /// <summary>
    /// The flags have private setters, so only the constructor sets them. A default(ObjectSize) has
    /// every flag false.
    /// </summary>
    public bool HasInputConnector { get; private set; }

    public bool HasLeftContent { get; private set; }

    public bool SupportGatingGroup { get; private set; }

    public bool SupportMicReference { get; private set; }

    public bool HasRightContent { get; private set; }

    public bool HasOutputConnector { get; private set; }

    public Size LeftContentSize { get; set; }
    public Size RightContentSize { get; set; }
    public Size LeftConnectorSize { get; set; }
    public Size RightConnectorSize { get; set; }
    public Size BodySize { get; set; }
    public Size Size { get; set; }
    public Size MarginSize { get; set; }
}
