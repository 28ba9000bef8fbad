/*
 * Describes one beam zone shape for BMA360 configuration: geometry values from the constructor
 * feed DefiningGeometry, which draws an annular sector and clips it to the zone's area. Enable and
 * live states pick the fill and divider brushes, and hover brushes are brightened versions of
 * these. Mute reads and writes through the shared BMA360ConfigVM, indexed by beam number.
 */
#region Using

using CommonUI.Helpers;
using System;
using System.Windows;
using System.Windows.Media;
using ViewModelSupport;

#endregion

namespace CommonUI.ViewModels
{
    public class BeamZoneShapeVM : ViewModelBase
    {
        // Constructor
        public BeamZoneShapeVM(uint beamNumber, int zIndex, double startAngle, double centralAngle, double radius, double rectX1, double rectY1, double rectX2, double rectY2,
        double numX, double numY, double x, double y, double innerRadius, Brush zoneColor, Brush dividerColor, BMA360ConfigVM bma360ConfigVM)
        {
            BeamNumber = beamNumber;
            ZIndex = zIndex;
            CenterX = x;
            CenterY = y;
            StartAngle = startAngle;
            CentralAngle = centralAngle;
            Radius = radius;
            RectX1 = rectX1;
            RectY1 = rectY1;
            RectX2 = rectX2;
            RectY2 = rectY2;
            NumX = numX;
            NumY = numY;
            InnerRadius = innerRadius;
            ZoneColor = zoneColor;
            DividerColor = dividerColor;
            // The active colour depends only on the beam number and is what the enable and live
            // states fall back to.
            DefaultActiveColor = PropertyHelpers.BMA360GetCorrespondingColorWithBeamNumber(beamNumber);
            BMA360ConfigVM = bma360ConfigVM;
        }

        public bool HaveRect { get; set; }

        public uint BeamNumber { get; set; }

        public int ZIndex { get; set; }

        public double CenterX { get; set; }

        public double CenterY { get; set; }

        public double StartAngle { get; set; }

        public double CentralAngle { get; set; }

        public double Radius { get; set; }

        public double RectX1 { get; set; }

        public double RectY1 { get; set; }

        public double RectX2 { get; set; }

        public double RectY2 { get; set; }

        public double RectWidth { get; set; }

        public double RectHeight { get; set; }

        public Size RectSize { get; set; }

        public Point RectLocation { get; set; }

        public double GraphicZoneWidth { get; set; }

        public double GraphicZoneHeight { get; set; }

        public bool IsCenterBeam { get; set; }

        private double _numX = new double();
        public double NumX
        {
            get { return _numX; }
            set
            {
                _numX = value;
                RaisePropertyChanged("NumX");
            }
        }

        private double _numY = new double();
        public double NumY
        {
            get { return _numY; }
            set
            {
                _numY = value;
                RaisePropertyChanged("NumY");
            }
        }

        private double _innerRadius = new double();
        public double InnerRadius
        {
            get { return _innerRadius; }
            set
            {
                _innerRadius = value;
                RaisePropertyChanged("InnerRadius");
                // The inner radius shapes the sector, so the computed geometry is re-announced
                // too; the other geometry setters raise nothing.
                RaisePropertyChanged("DefiningGeometry");
            }
        }

        #region "Parameters for the beamzone phase tab"

        /// <summary>
        /// Fill used for a disabled centre beam, and the base of both hover brushes when the zone
        /// is not enabled.
        /// </summary>
        private readonly Brush DISABLE_BRUSH = Brushes.LightGray; 

        private Brush _dividerColor;
        public Brush DividerColor
        {
            get { return _dividerColor; }
            set
            {
                _dividerColor = value;
                RaisePropertyChanged("DividerColor");
                RaisePropertyChanged("HoverBorderColor"); ;
            }
        }

        private Brush _zoneColor;
        public Brush ZoneColor
        {
            get {  return _zoneColor; }
            set
            {
                _zoneColor = value;
                RaisePropertyChanged("ZoneColor");
                RaisePropertyChanged("HoverZoneColor");
            }
        }

        private Thickness _extraRectBorderThickness;
        public Thickness ExtraRectBorderThickness
        {
            get { return _extraRectBorderThickness; }
            set
            {
                _extraRectBorderThickness = value;
                RaisePropertyChanged("ExtraRectBorderThickness");
            }
        }

        public Brush HoverZoneColor
        {
            get
            {
                // Hover uses the zone colour only when IsEnable is exactly 1; any other value,
                // including nonzero ones the setter treats as enabled, brightens the disable brush
                // by 0.3.
                return IsEnable == 1 ? PropertyHelpers.ChangeBrushBrightness(ZoneColor, 0.3f) : PropertyHelpers.ChangeBrushBrightness(DISABLE_BRUSH, 0.3f);
            }
        }

        public Brush HoverBorderColor
        {
            get
            {
                return IsEnable == 1 ? PropertyHelpers.ChangeBrushBrightness(DividerColor, 0.3f) : PropertyHelpers.ChangeBrushBrightness(DISABLE_BRUSH, 0.3f); 
            }
        }

        private bool _isIndeterminate = false;
        public bool IsIndeterminate
        {
            get { return _isIndeterminate; }
            set
            {
                _isIndeterminate = value;
                RaisePropertyChanged("IsIndeterminate");
            }
        }

        public bool IsMuteIndeterminate
        {
            // Mute state lives in BMA360ConfigVM rather than here; indeterminate is asked for with
            // the beam number itself.
            get { return BMA360ConfigVM.IsBeamZoneMuteIndeterminate(BeamNumber); }
        }

        public byte Mute
        {
            // Beam numbers are 1-based while zone mute indices are 0-based, so beam 1 maps to zone
            // 0; BeamNumber 0 would wrap to uint.MaxValue.
            get  { return BMA360ConfigVM.GetZoneMuted(BeamNumber - 1); }
            set 
            {
                BMA360ConfigVM.SetZoneMuted(BeamNumber - 1, value);
                RaisePropertyChanged("Mute");
            }
        }

        public Brush DefaultActiveColor { get; set; }

        private byte _isEnable = 0;
        public byte IsEnable
        {
            get { return _isEnable; }
            set
            {
                _isEnable = value;
                RaisePropertyChanged("IsEnable");

                // Disabling also clears the live state, whose setter repaints the same way. A
                // disabled centre beam stays visible in light grey, others become transparent;
                // enabling restores the default colour unless the zone is live, whose brighter
                // fill takes precedence.
                if (value == 0)
                {
                    IsLiveActive = false;
                    if (IsCenterBeam)
                    {
                        ZoneColor = DISABLE_BRUSH;
                        DividerColor = DISABLE_BRUSH;
                    }
                    else
                    {
                        ZoneColor = Brushes.Transparent;
                        DividerColor = Brushes.Transparent;
                    }
                }
                else if (!IsLiveActive)
                {
                    ZoneColor = DefaultActiveColor;
                    DividerColor = DefaultActiveColor;
                }
            }
        }

        private bool _isLive = false;
        public bool IsLiveActive
        {
            get { return _isLive; }
            set
            {
                _isLive = value;

                // Live brightens only the fill by 0.2; the divider keeps its current brush.
                if (value)
                {
                    ZoneColor = PropertyHelpers.ChangeBrushBrightness(DefaultActiveColor, 0.2f);
                }
                else if (IsEnable == 0)
                {
                    if (IsCenterBeam)
                    {
                        ZoneColor = DISABLE_BRUSH;
                        DividerColor = DISABLE_BRUSH;
                    }
                    else
                    {
                        ZoneColor = Brushes.Transparent;
                        DividerColor = Brushes.Transparent;
                    }
                }
                else
                {
                    ZoneColor = DefaultActiveColor;
                    DividerColor = DefaultActiveColor;
                }
            }
        }

        public System.Windows.Media.Geometry DefiningGeometry
        {
            get
            {
                // The clip rectangle spans the whole zone area, GraphicZoneWidth by
                // GraphicZoneHeight, starting at the origin.
                RectangleGeometry rg = new RectangleGeometry();
                rg.Rect = new Rect(0, 0, GraphicZoneWidth, GraphicZoneHeight);
                rg.Freeze();

                RectangleGeometry rg2 = new RectangleGeometry();
                double absCenterX = Math.Abs(CenterX);
                double absCenterY = Math.Abs(CenterY);
                // The extra rectangle sits at the absolute centre offset by RectX1 across and
                // RectY1 up, plus 3 more up, sized RectWidth by RectHeight; these size fields are
                // not set by the constructor.
                Rect r = new Rect(absCenterX + RectX1, absCenterY - RectY1 - 3, RectWidth, RectHeight);
                rg2.Rect = r;
                rg2.Freeze();

                StreamGeometry sg = new StreamGeometry();
                // EvenOdd treats areas enclosed twice as outside.
                sg.FillRule = FillRule.EvenOdd;
                using (StreamGeometryContext context = sg.Open())
                {
                    DrawGeometry(context);
                }
                sg.Freeze();

                // The sector is cut to the zone rectangle, then joined with the extra rectangle;
                // all parts are frozen, and a new geometry is built on each read.
                CombinedGeometry cg = new CombinedGeometry(GeometryCombineMode.Intersect, rg, sg);
                CombinedGeometry cg2 = new CombinedGeometry(GeometryCombineMode.Union, cg, rg2);                
                cg2.Freeze();
                return cg2;
            }
        }

        /// <summary>
        /// Angles are in degrees and turned by 90 before conversion, so 90 gives (radius, 0) and 0
        /// gives (0, -radius), which is above the centre since screen y grows downward.
        /// </summary>
        private Point ComputeCartesianCoordinate(double angle, double radius)
        {
            // convert to radians
            double angleRad = (Math.PI / 180.0) * (angle - 90);

            double x = radius * Math.Cos(angleRad);
            double y = radius * Math.Sin(angleRad);

            return new Point(x, y);
        }

        private void DrawGeometry(StreamGeometryContext context)
        {
            // Passing 90 - StartAngle makes StartAngle 0 point right and larger angles turn toward
            // the top of the screen. Example: StartAngle 30 and CentralAngle 60 put the start at
            // (0.866r, -0.5r) and the end at (0, -r), relative to the centre.
            Point startInnerArcPoint = ComputeCartesianCoordinate(90 - StartAngle, InnerRadius);
            startInnerArcPoint.Offset(CenterX, CenterY);

            Point endInnerArcPoint = ComputeCartesianCoordinate(90 - StartAngle - CentralAngle, InnerRadius);
            endInnerArcPoint.Offset(CenterX, CenterY);

            Point startOuterArcPoint = ComputeCartesianCoordinate(90 - StartAngle, Radius);
            startOuterArcPoint.Offset(CenterX, CenterY);

            Point endOuterArcPoint = ComputeCartesianCoordinate(90 - StartAngle - CentralAngle, Radius);
            endOuterArcPoint.Offset(CenterX, CenterY);

            // A central angle over 180 degrees needs the large-arc flag, or ArcTo would take the
            // shorter way round.
            bool largeArc = CentralAngle > 180.0;

            Size outerArcSize = new Size(Radius, Radius);
            Size innerArcSize = new Size(InnerRadius, InnerRadius);

            // The closed figure runs from the inner start out to the outer arc, counterclockwise
            // along it to its end, in to the inner end, and clockwise back along the inner arc.
            context.BeginFigure(new Point(startInnerArcPoint.X, startInnerArcPoint.Y), true /* is filled */, true /* is closed */);
            context.LineTo(startOuterArcPoint, true /* is stroked */, true /* is smooth join */);
            context.ArcTo(endOuterArcPoint, outerArcSize, 0, largeArc, SweepDirection.Counterclockwise, true /* is stroked */, true /* is smooth join */);
            context.LineTo(endInnerArcPoint, true /* is stroked */, true /* is smooth join */);
            context.ArcTo(startInnerArcPoint, innerArcSize, 0, largeArc, SweepDirection.Clockwise, true /* is stroked */, true /* is smooth join */);
        }
        
        /// <summary>
        /// Shared configuration that owns mute state for all beams; passed in at construction and
        /// never replaced.
        /// </summary>
        public BMA360ConfigVM BMA360ConfigVM { get; }
        #endregion
    }
}
