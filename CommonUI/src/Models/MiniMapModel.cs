/*
 * Holds bindable state for a minimap. It stores where the content and the visible viewport lie,
 * each as a position plus a size, and a fixed 244 by 244 map size. It also holds scale limits and
 * a visibility switch. Each setter stores the value and raises a change. Positions below zero are
 * clamped to zero, while sizes are stored as given.
 */
namespace CommonUI.Models;

using Helpers;
using ViewModelSupport;

public class MiniMapModel : ViewModelBase
{
    #region FIELD / PROPERTIES

    private double _contentX;
    private double _contentY;
    private double _contentWidth;

    private double _contentHeight;

    private double _viewportX;

    private double _viewportY;

    private double _viewportWidth;

    private double _viewportHeight;

    /// <summary>
    /// The minimap is shown by default.
    /// </summary>
    private bool _showMiniMap = true;
    #endregion FIELD / PROPERTIES

    #region EXPOSED INTERFACE METHODS

    /// <summary>
    /// The wrapper is 2 larger than the map in each direction, so 246 for a 244 map.
    /// </summary>
    public double WrapperWidth => Width + 2;

    public double WrapperHeight => Height + 2;

    public double Width => 244;

    public double Height => 244;

    public double ContentWidth
    {
        set
        {
            _contentWidth = value;
            RaisePropertyChanged(nameof(ContentWidth));
        }
        get => _contentWidth;
    }

    public double ContentHeight
    {
        set
        {
            _contentHeight = value;
            RaisePropertyChanged(nameof(ContentHeight));
        }
        get => _contentHeight;
    }

    public double ContentX
    {
        set
        {
            // Only negative values are clamped, so -15 becomes 0; there is no upper limit.
            _contentX = value < 0 ? 0 : value;
            RaisePropertyChanged(nameof(ContentX));
        }
        get => _contentX;
    }

    public double ContentY
    {
        set
        {
            _contentY = value < 0 ? 0 : value;
            RaisePropertyChanged(nameof(ContentY));
        }
        get => _contentY;
    }

    public double ViewportWidth
    {
        set
        {
            _viewportWidth = value;
            RaisePropertyChanged(nameof(ViewportWidth));
        }
        get => _viewportWidth;
    }

    public double ViewportHeight
    {
        set
        {
            _viewportHeight = value;
            RaisePropertyChanged(nameof(ViewportHeight));
        }

        get => _viewportHeight;
    }

    public double ViewportX
    {
        set
        {
            _viewportX = value < 0 ? 0 : value;
            RaisePropertyChanged(nameof(ViewportX));
        }

        get => _viewportX;
    }

    public double ViewportY
    {
        set
        {
            _viewportY = value < 0 ? 0 : value;
            RaisePropertyChanged(nameof(ViewportY));
        }

        get => _viewportY;
    }

    /// <summary>
    /// The limits are 3 and 0.1 divided by RATIO_CANVAS_MINIMAP. With a ratio of 10 they would be
    /// 0.3 and 0.01.
    /// </summary>
    public double MaxScale => 3d / FlowViewUIConstants.RATIO_CANVAS_MINIMAP;

    public double MinScale => 0.1 / FlowViewUIConstants.RATIO_CANVAS_MINIMAP;

    public bool ShowMiniMap
    {
        set
        {
            _showMiniMap = value;
            RaisePropertyChanged(nameof(ShowMiniMap));
        }
        get => _showMiniMap;
    }

    public MiniMapModel()
    {
    }

    protected override void Dispose(bool disposing)
    {
        base.Dispose(disposing);
    }


    #endregion EXPOSED INTERFACE METHODS
}
