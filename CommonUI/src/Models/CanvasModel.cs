/*
 * Holds the view state of the zoomable canvas: the zoom ratio, the grid and pin flags, the node
 * and route-line collections, and the scroll offset and viewport size. The offset and viewport
 * setters also push each value into the owned MiniMap, so the minimap follows the canvas without a
 * subscription of its own. The viewport size setters pull the matching offset back, so that
 * setting a size never leaves the visible area ending past 12000 units.
 */
using CommonUI.Interfaces;
using System.Collections.ObjectModel;
using ViewModelSupport;

namespace CommonUI.Models
{
    public class CanvasModel : SimpleViewModelBase
    {
        private double _ratio;
        private bool _showGrid;
        private bool _pinAll;
        private double _contentOffsetX;
        private double _contentOffsetY;
        private double _contentViewportWidth;
        private double _contentViewportHeight;
        private ObservableCollection<IFVLazyObject> _nodes = new ObservableCollection<IFVLazyObject>();
        private ObservableCollection<System.Windows.Shapes.Line> _lines = new ObservableCollection<System.Windows.Shapes.Line>();

        /// <summary>
        /// Default canvas extent. The viewport clamps below use the literal 12000 and do not read
        /// these properties, so the two agree only while these keep their default.
        /// </summary>
        public double Width { get; set; } = 12000;
        public double Height { get; set; } = 12000;
        public CanvasModel()
        {
            // MiniMap is get-only and is built here, before any offset or viewport value can be
            // set, because those setters write straight into it.
            MiniMap = new MiniMapModel();
            SetDefaultValues();
        }

        private void SetDefaultValues()
        {
            Ratio = 1;
            // The grid flag is set through its field, so no ShowGrid change is raised. Ratio goes
            // through its setter and does raise one.
            _showGrid = true;
        }

        public MiniMapModel MiniMap { get; }

        /// <summary>
        /// 300%
        /// </summary>
        public double Canvas_MaxScale => 3;

        /// <summary>
        /// 10%
        /// </summary>
        public double Canvas_MinScale => 0.1;

        public double Ratio
        {
            get => _ratio;
            // Stores any value. Nothing here clamps it to Canvas_MinScale or Canvas_MaxScale, and
            // every set raises a change even when the value is the same.
            set
            {
                _ratio = value;
                RaisePropertyChanged(nameof(Ratio));
            }
        }

        public bool ShowGrid
        {
            get => _showGrid;
            set
            {
                _showGrid = value;
                RaisePropertyChanged(nameof(ShowGrid));
            }
        }

        public bool PinAll
        {
            get => _pinAll;
            set
            {
                _pinAll = value;
                RaisePropertyChanged(nameof(PinAll));
            }
        }

        public ObservableCollection<IFVLazyObject> Nodes
        {
            get => _nodes;
            // StartUpManager swaps in the loaded collection after the canvas view is bound, so the
            // swap is announced.
            set
            {
                _nodes = value;
                RaisePropertyChanged(nameof(Nodes));
            }
        }

        /// <summary>
        /// The drawn routes, one line per line of the project (CanvasVM.RefreshLines).
        /// </summary>
        public ObservableCollection<System.Windows.Shapes.Line> Lines
        {
            get => _lines;
            set
            {
                _lines = value;
                RaisePropertyChanged(nameof(Lines));
            }
        }

        public double ContentOffsetX
        {
            get => _contentOffsetX;
            // Offsets are not clamped here; only the viewport size setters adjust them.
            set
            {
                _contentOffsetX = value;
                MiniMap.ViewportX = value;
                RaisePropertyChanged(nameof(ContentOffsetX));
            }
        }

        public double ContentOffsetY
        {
            get => _contentOffsetY;
            set
            {
                _contentOffsetY = value;
                MiniMap.ViewportY = value;
                RaisePropertyChanged(nameof(ContentOffsetY));
            }
        }

        public double ContentViewportWidth
        {
            get => _contentViewportWidth;
            set
            {
                // Example: an offset of 11500 with a new width of 800 reaches 12300, so the offset
                // is moved to 11200. This goes through the offset setter, which updates the
                // minimap and raises its own change before the width is stored.
                if(ContentOffsetX + value > 12000)
                {
                    ContentOffsetX = 12000 - value;
                }
                _contentViewportWidth = value;
                MiniMap.ViewportWidth = value;
                RaisePropertyChanged(nameof(ContentViewportWidth));
            }
        }

        public double ContentViewportHeight
        {
            get => _contentViewportHeight;
           set
            {
                // The same clamp as the width, on the vertical axis.
                if(ContentOffsetY + value > 12000)
                {
                    ContentOffsetY = 12000 - value;
                }
                _contentViewportHeight = value;
                MiniMap.ViewportHeight = value;
                RaisePropertyChanged(nameof(ContentViewportHeight));
            }
        }
    }
}
