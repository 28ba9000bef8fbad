/*
 * Holds state for a hover-dimming user control: an opacity level, an expanded flag and a pair of
 * offsets. When the control loads, this finds the control's window and listens to its moves, and
 * to the application main window's activation and state. On unload it disposes and detaches.
 * Losing focus or minimising collapses the control, and regaining focus or restoring reopens it if
 * it was open. Window moves and layout passes nudge the offsets.
 */
using CommonUI.Helpers;
using CommonUI.Views;

using ViewModelSupport;

using System;
using System.Windows;
using System.Windows.Input;
using CommonUI.Comparers;
using CommonUI.Enumerations;
using Common;

namespace CommonUI.ViewModels
{
    public class HoverDimmingVM : ViewModelBase
    {
        /// <summary>
        /// The opacity the canvas gives what a hovered node dims; 1 dims nothing.
        /// </summary>
        public double OpacityLevel { get; set; } = 1;

        public bool AreSelectedObjectsAndRoutesDimmed { get; set; }

        /// <summary>
        /// Each command is built on first read and cached, so the view gets the same instance every
        /// time.
        /// </summary>
        private ICommand _hoverDimmingUC_OnLoadedCommand;
        public ICommand HoverDimmingUC_OnLoadedCommand
        {
            get
            {
                if (_hoverDimmingUC_OnLoadedCommand == null)
                {
                    _hoverDimmingUC_OnLoadedCommand = new RelayCommand((param) =>
                    {
                        HoverDimmingUC_OnLoaded(param as RoutedEventArgs);
                    });
                }

                return _hoverDimmingUC_OnLoadedCommand;
            }
        }

        private ICommand _hoverDimmingUC_OnLayoutUpdatedCommand;
        public ICommand HoverDimmingUC_OnLayoutUpdatedCommand
        {
            get
            {
                if (_hoverDimmingUC_OnLayoutUpdatedCommand == null)
                {
                    _hoverDimmingUC_OnLayoutUpdatedCommand = new RelayCommand((param) =>
                    {
                        HoverDimmingUC_OnLayoutUpdated();
                    });
                }

                return _hoverDimmingUC_OnLayoutUpdatedCommand;
            }
        }

        private ICommand _hoverDimmingUC_UnLoadedCommand;
        public ICommand HoverDimmingUC_UnLoadedCommand
        {
            get
            {
                if (_hoverDimmingUC_UnLoadedCommand == null)
                {
                    _hoverDimmingUC_UnLoadedCommand = new RelayCommand((param) =>
                    {
                        HoverDimmingUC_UnLoaded(param);
                    });
                }

                return _hoverDimmingUC_UnLoadedCommand;
            }
        }

        /// <summary>
        /// The window containing the control. It is set on load and is null when the control had no
        /// window or after unload; subscribe and unsubscribe both read it to decide whether there
        /// is anything to do.
        /// </summary>
        private Window _window;

        private double _horizontalOffset;

        private bool _isExpanded;
        public bool IsExpanded
        {
            get
            {
                return _isExpanded;
            }
            set
            {
                _isExpanded = value;
                RaisePropertyChanged(nameof(IsExpanded));
            }
        }

        /// <summary>
        /// The vertical offset starts at 6 and the horizontal one at 0; UpdateOffsets always
        /// restores whatever value they hold.
        /// </summary>
        private double _verticalOffset = 6;
        public double VerticalOffset
        {
            get
            {
                return _verticalOffset;
            }
            set
            {
                _verticalOffset = value;
                RaisePropertyChanged(nameof(VerticalOffset));
            }
        }

        public double HorizontalOffset
        {
            get
            {
                return _horizontalOffset;
            }
            set
            {
                _horizontalOffset = value;
                RaisePropertyChanged(nameof(HorizontalOffset));
            }
        }

        public HoverDimmingVM() { }  // For Binding

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }

        private void HoverDimmingUC_OnLoaded(RoutedEventArgs param)
        {
            // The control must arrive as the event's OriginalSource; if no window contains it,
            // nothing is subscribed and UnSubcribleEvents later returns at once.
            var source = param.OriginalSource as HoverDimmingUC;
            _window = Window.GetWindow(source);
            if (_window == null)
            {
                return;
            }

            SubcribleEvents();
        }

        /// <summary>
        /// Null means nothing is saved. Deactivation or minimising stores the state unless one is
        /// already saved (minimising also deactivates), and the next activation or restore
        /// consumes it once.
        /// </summary>
        bool? _savedExpansionState = null;

        private void MainWindow_Activated(object sender, EventArgs e)
        {
            if (_savedExpansionState != null)
            {
                IsExpanded = _savedExpansionState.Value;
                _savedExpansionState = null;
            }

        }

        private void MainWindow_Deactivated(object sender, EventArgs e)
        {
            // The null check keeps the earliest state: if this collapses an open control and
            // minimising follows, the Minimized branch finds true already saved and does not
            // replace it with the false just set.
            if (_savedExpansionState == null) _savedExpansionState = IsExpanded;
            IsExpanded = false;
        }

        private void MainWindow_StateChanged(object sender, EventArgs e)
        {
            switch (Application.Current.MainWindow.WindowState)
            {
                case WindowState.Minimized:
                    if (_savedExpansionState == null) _savedExpansionState = IsExpanded;
                    IsExpanded = false;
                    break;

                case WindowState.Maximized:
                case WindowState.Normal:
                    // Restoring to Normal or Maximized reopens the control once; an Activated call
                    // that follows finds nothing saved and changes nothing.
                    if (_savedExpansionState != null)
                    {
                        IsExpanded = _savedExpansionState.Value;
                        _savedExpansionState = null;
                    }
                    break;

            }
        }

        private void Window_LocationChanged(object sender, EventArgs e)
        {
            UpdateOffsets();
        }

        private void HoverDimmingUC_UnLoaded(object param)
        {
            // Dispose runs before the handlers are detached; the Dispose override here only calls
            // the base one.
            Dispose();
            UnSubcribleEvents();
        }

        private void SubcribleEvents()
        {
            if (_window == null)
            {
                return;
            }

            _window.LocationChanged += Window_LocationChanged;
            // Location is tracked on the control's own window, but activation and state on the
            // application's main window, which may be a different one.
            Application.Current.MainWindow.StateChanged += MainWindow_StateChanged;
            Application.Current.MainWindow.Deactivated += MainWindow_Deactivated;
            Application.Current.MainWindow.Activated += MainWindow_Activated;
        }

        private void UnSubcribleEvents()
        {
            if (_window == null) 
            {
                return;
            }

            _window.LocationChanged -= Window_LocationChanged;
            _window = null;

            // With no current Application, the main window handlers are left as they are and only
            // the window reference is cleared.
            if(Application.Current == null) 
            {
                return;
            }    

            Application.Current.MainWindow.StateChanged -= MainWindow_StateChanged;
            Application.Current.MainWindow.Deactivated -= MainWindow_Deactivated;
            Application.Current.MainWindow.Activated -= MainWindow_Activated;
        }

        private void HoverDimmingUC_OnLayoutUpdated()
        {
            UpdateOffsets();
        }
        /// <summary>
        /// Each offset moves by 0.001 and back, giving the bound target two real changes. Assigning
        /// the unchanged value alone would leave a dependency property reporting no change.
        /// </summary>
        private void UpdateOffsets()
        {
            var hOffset = HorizontalOffset;
            HorizontalOffset = hOffset + 0.001;
            HorizontalOffset = hOffset;

            var vOffset = VerticalOffset;
            VerticalOffset = vOffset + 0.001;
            VerticalOffset = vOffset;
        }
    }
}
