using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace CommonUI.Controls
{
    /// <summary>
    /// Vertical gain fader of a channel strip.
    /// </summary>
    public class GainControl : Slider
    {
    }

    /// <summary>
    /// Horizontal level slider of a property page.
    /// </summary>
    public class HorizontalGain : Slider
    {
    }

    /// <summary>
    /// Level meter of a channel strip; it spans the meters' level range (CMeter.LevelMin to
    /// LevelMax) unless its view binds another.
    /// </summary>
    public class PeakMeter : ProgressBar
    {
        public PeakMeter()
        {
            Minimum = (double)WeldeNor.CMeter.LevelMin;
            Maximum = (double)WeldeNor.CMeter.LevelMax;
        }
    }

    /// <summary>
    /// Level meter of the echo canceller pages (ERL, ERLE).
    /// </summary>
    public class PeakMeterColorStops : ProgressBar
    {
    }

    /// <summary>
    /// On/off switch with a lamp (mute, phantom power …).
    /// </summary>
    public class LedToggleButton : ToggleButton
    {
    }

    /// <summary>
    /// Shows whether a processing block (gate, delay, filter) is on.
    /// </summary>
    public class StatusButton : ToggleButton
    {
    }

    /// <summary>
    /// Numeric value editor of the gate page.
    /// </summary>
    public class TouchSpinner : Slider
    {
    }

    /// <summary>
    /// The main window's navigation bar (004 MainWindow.xaml).
    /// </summary>
    public class OverlayMenuBar : ListBox
    {
    }

    /// <summary>
    /// The balloon tip popup (004 BaloonUC.xaml).
    /// </summary>
    public class NonTopmostPopup : Popup
    {
    }
}
