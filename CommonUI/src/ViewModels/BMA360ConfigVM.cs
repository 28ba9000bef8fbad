/*
 * Exposes a BMA360 device model to WPF bindings, and adds beam-zone drawing and text-box error
 * tracking around it. Almost every property and Sync command forwards straight to the model. The
 * model's PropertyChanged events are re-raised under the same names, so the view learns of a
 * change only when the model reports it. Setting CurrentBMA360Reference computes the displayed
 * coverage dimensions from the ceiling height. Switching to tab 1 or 2 while connected rebuilds
 * BeamZoneShapeVMCollection from the lookup tables in _allGeneratedResources, after recomputing
 * the scalers in a fixed order.
 */
using CommonUI.Helpers;
using CommonUI.Models;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;
using static CommonUI.Models.BMA360ConfigModel;

namespace CommonUI.ViewModels
{
    /// <summary>
    /// BMA360 config View Model
    /// Contains each and every command for BMA360
    /// </summary>
    public class BMA360ConfigVM : ExtendedChannelVM, IDataErrorInfo
    {
        #region GETTERS AND SETTERS
        /// <summary>
        /// Three-way value for the bridge radio buttons; Null lets a binding write a value that
        /// leaves Bridge as it is.
        /// </summary>
        public enum ENullBridge
        {
            Null,
            Bridged,
            NotBridged
        };

        /// <summary>
        /// shorthand which returns the BMA360 Model so I don't have to constantly cast it when I want to use an
        /// Model method or variable that isn't inherited through PackInfoModel
        /// </summary>
        BMA360ConfigModel BMA360Model { get { return (BMA360ConfigModel)Model; } }

        // returns the bool value to determine whether or not to display the beam configuration menu
        public bool IsBeamConfigurationAvalable { get { return BMA360Model.IsBeamConfigurationAvalable; } }

        // indeterminates
        public bool MuteLedBlinkModeIndeterminate { get { return BMA360Model.MuteLedBlinkModeIndeterminate; } }
        /// <summary>
        /// These read-only flags report whatever the model holds when read and raise no change
        /// notice of their own; they refresh only when Model_PropertyChanged forwards the model's
        /// notice under the same name.
        /// </summary>
        public bool UnMuteLedBlinkModeIndeterminate { get { return BMA360Model.UnMuteLedBlinkModeIndeterminate; } }
        public bool MuteBrightnessIndeterminate { get { return BMA360Model.MuteBrightnessIndeterminate; } }
        public bool UnMuteBrightnessIndeterminate { get { return BMA360Model.UnMuteBrightnessIndeterminate; } }
        public bool MuteColorIndeterminate { get { return BMA360Model.MuteColorIndeterminate; } }
        public bool UnmuteColorIndeterminate { get { return BMA360Model.UnmuteColorIndeterminate; } }
        public bool PoeSwitchPositionIndeterminate { get { return BMA360Model.PoeSwitchPositionIndeterminate; } }
        public bool CoveragePatternIndeterminate { get { return BMA360Model.CoveragePatternIndeterminate; } }
        public bool CoverageSizeIndeterminate { get { return BMA360Model.CoverageSizeIndeterminate; } }
        public bool CeilingHeightIndeterminate { get { return BMA360Model.CeilingHeightIndeterminate; } }
        public bool BeamRotationIndeterminate { get { return BMA360Model.BeamRotationIndeterminate; } }
        public bool MeasurementUnitsIndeterminate { get { return BMA360Model.MeasurementUnitsIndeterminate; } }
        public bool BuzzCutIndeterminate { get { return BMA360Model.BuzzCutIndeterminate; } }
        public bool BridgeIndeterminate { get { return BMA360Model.BridgeIndeterminate; } }
        public bool SetHighPassIndeterminate { get { return BMA360Model.SetHighPassIndeterminate; } }
        public bool SetLowPassIndeterminate { get { return BMA360Model.SetLowPassIndeterminate; } }
        public bool SetHumFilterIndeterminate { get { return BMA360Model.SetHumFilterIndeterminate; } }
        public bool OffAttenuationIndeterminate { get { return BMA360Model.OffAttenuationIndeterminate; } }
        public bool SensitivityIndetermiante { get { return BMA360Model.SensitivityIndetermiante; } }
        public bool HoldTimeIndeterminate { get { return BMA360Model.HoldTimeIndeterminate; } }
        public bool IsBridgeAvailable { get { return BMA360Model.IsBridgeAvailable; } }
        public List<string> MuteLedBlinkModeList { get { return BMA360Model.MuteLedBlinkModeList; } }

        // Mute LED Blink Mode
        public byte MuteLedBlinkMode
        {
            // Like every forwarding setter here, this raises no PropertyChanged itself; the UI
            // refreshes only if the model raises MuteLedBlinkMode, which Model_PropertyChanged
            // then re-raises.
            get { return BMA360Model.MuteLedBlinkMode; }
            set
            {
                BMA360Model.MuteLedBlinkMode = value;
            }
        }

        // UnMute LED Blink Mode
        public byte UnMuteLedBlinkMode
        {
            get { return BMA360Model.UnMuteLedBlinkMode; }
            set
            {
                BMA360Model.UnMuteLedBlinkMode = value;
            }
        }

        public List<string> MuteBrightnessList { get { return BMA360Model.MuteBrightnessList; } }

        // Mute Brightness
        public byte MuteBrightness
        {
            get { return BMA360Model.MuteBrightness; }
            set
            {
                BMA360Model.MuteBrightness = value;
            }
        }

        // UnMute Brightness
        public byte UnMuteBrightness
        {
            get { return BMA360Model.UnMuteBrightness; }
            set
            {
                BMA360Model.UnMuteBrightness = value;
            }
        }

        // Mute Color
        public List<string> MuteColorList { get { return BMA360Model.MuteColorList; } }
        public byte MuteColor
        {
            get { return BMA360Model.MuteColor; }
            set
            {
                BMA360Model.MuteColor = value;
            }
        }

        public byte UnmuteColor
        {
            get { return BMA360Model.UnmuteColor; }
            set
            {
                BMA360Model.UnmuteColor = value;
            }
        }

        /// <summary>
        /// No setter, so the view can show the PoE switch position but never write it through this
        /// view model.
        /// </summary>
        public byte PoeSwitchPosition { get { return BMA360Model.PoeSwitchPosition; } }

        public ushort CoveragePattern
        {
            get { return BMA360Model.CoveragePattern; }
            set
            {
                BMA360Model.CoveragePattern = value;
            }
        }

        public List<string> CoveragePatternList { get { return BMA360Model.CoveragePatternList; } }

        public byte CoverageSize
        {
            get { return BMA360Model.CoverageSize; }
            set
            {
                BMA360Model.CoverageSize = value;
            }
        }

        public List<string> CoverageSizeList { get { return BMA360Model.CoverageSizeList; } }

        /// <summary>
        /// Changing the height here does not recompute DimensionX, DimensionY or DimensionValueX/Y;
        /// those are derived from it only when CurrentBMA360Reference is next set.
        /// </summary>
        public decimal CeilingHeight
        {
            get { return BMA360Model.CeilingHeight; }
            set
            {
                BMA360Model.CeilingHeight = value;
            }
        }

        /// <summary>
        /// The limits and step are read from the model as-is; the CeilingHeight setter above
        /// forwards values without clamping them to these bounds.
        /// </summary>
        public decimal CeilingHeightMin { get { return BMA360Model.CeilingHeightMin; } }

        public decimal CeilingHeightMax { get { return BMA360Model.CeilingHeightMax; } }

        public decimal CeilingHeightIncrement { get { return BMA360Model.CeilingHeightIncrement; } }

        public short BeamRotation
        {
            get { return BMA360Model.BeamRotation; }
            set
            {
                BMA360Model.BeamRotation = value;
            }
        }

        public short BeamRotationMin { get { return BMA360Model.BeamRotationMin; } }

        public short BeamRotationMax { get { return BMA360Model.BeamRotationMax; } }

        public short BeamRotationIncrement { get { return BMA360Model.BeamRotationIncrement; } }

        /// <summary>
        /// CalculateAxisXYByReference treats 0 as feet and any other value as meters when it
        /// formats DimensionValueX and DimensionValueY.
        /// </summary>
        public byte MeasurementUnits
        {
            get { return BMA360Model.MeasurementUnits; }
            set
            {
                BMA360Model.MeasurementUnits = value;
            }
        }

        public List<string> MeasurementUnitsList { get { return BMA360Model.MeasurementUnitsList; } }

        public byte BuzzCut
        {
            get { return BMA360Model.BuzzCut; }
            set
            {
                BMA360Model.BuzzCut = value;
            }
        }

        public bool Bridge
        {
            get { return BMA360Model.Bridge; }
            set
            {
                BMA360Model.Bridge = value;
            }
        }

        public ENullBridge BridgeRB
        {
            // The getter maps the model's bool onto the enum and never returns Null.
            get
            {
                if (this.Bridge == true)
                {
                    return ENullBridge.Bridged;
                }
                else
                {
                    return ENullBridge.NotBridged;
                }
            }
            set
            {
                // Null and any undefined enum value fall through without touching Bridge, so the
                // model keeps its current setting.
                switch (value)
                {
                    case ENullBridge.Null:
                        break;
                    case ENullBridge.Bridged:
                        // Assigning Bridge goes through the model; when the model reports Bridge,
                        // Model_PropertyChanged raises BridgeRB so the radio buttons refresh.
                        Bridge = true;
                        break;
                    case ENullBridge.NotBridged:
                        Bridge = false;
                        break;
                    default:
                        break;
                }
            }
        }

        public byte SetHighPass
        {
            get { return BMA360Model.SetHighPass; }
            set
            {
                BMA360Model.SetHighPass = value;
            }
        }

        public byte SetLowPass
        {
            get { return BMA360Model.SetLowPass; }
            set
            {
                BMA360Model.SetLowPass = value;
            }
        }

        public byte SetHumFilter
        {
            get { return BMA360Model.SetHumFilter; }
            set
            {
                BMA360Model.SetHumFilter = value;
            }
        }

        public decimal OffAttenuation
        {
            get { return BMA360Model.OffAttenuation; }
            set
            {
                BMA360Model.OffAttenuation = value;
            }
        }

        public decimal OffAttenuationMin { get { return BMA360Model.OffAttenuationMin; } }

        public decimal OffAttenuationMax { get { return BMA360Model.OffAttenuationMax; } }

        public decimal OffAttenuationIncrement { get { return BMA360Model.OffAttenuationIncrement; } }

        public byte Sensitivity
        {
            get { return BMA360Model.Sensitivity; }
            set
            {
                BMA360Model.Sensitivity = value;
            }
        }

        public ushort HoldTime
        {
            get { return BMA360Model.HoldTime; }
            set
            {
                BMA360Model.HoldTime = value;
            }
        }

        public bool PoeSwitchError { get { return BMA360Model.PoeSwitchError; } }

        public bool PoeInjectorError { get { return BMA360Model.PoeInjectorError; } }

        public byte PoeInjectorPower { get { return BMA360Model.PoeInjectorPower; } }

        public bool AreNameSerialAvailable { get { return BMA360Model.AreNameSerialAvailable; } }

        /// <summary>
        /// We have to handle the name in a special way because when our Device is 'NoDevice',
        /// trying to change the name results in one space constantly being entered endlessly, which would
        /// freeze the application. Instead we store the new value and check it's validity before
        /// changing the device's actual name.
        /// </summary>
        string _EditName = null;
        public string EditName
        {
            get
            {
                // Model_PropertyChanged resets _EditName to null whenever the model's Name
                // changes, which is what makes the model's name show again here.
                if (_EditName == null)
                {
                    return BMA360Model.Name;
                }
                return _EditName;
            }
            set
            {
                // The typed text is kept even when invalid, so the box shows what the user
                // entered. The model's name changes only for text that is not blank and differs
                // from it. Once anything has been typed, the getter returns this text rather than
                // the model's name, until the model's name next changes.
                _EditName = value;
                if (IsNameValid(value))
                {
                    // Comparing first avoids writing an unchanged name back to the model, for
                    // example when the box is set to the text it already shows.
                    if (BMA360Model.Name != value)
                    {
                        BMA360Model.Name = value;
                    }
                }
            }
        }

        // name needs to not be whitespace
        // adding more restrictions here, e.g. alphanumeric/underscores/dashes, length,
        // should go here.
        private bool IsNameValid(string name)
        {
            // Rejects null, empty and whitespace-only text. Text with surrounding spaces such as "
            // a " passes unchanged, because nothing is trimmed.
            return !(string.IsNullOrWhiteSpace(name));
        }

        public uint NameMax { get { return BMA360Model.NameMax; } }

        public string SerialNumber
        {
            get { return BMA360Model.SerialNumber; }
            set
            {
                // Unlike EditName, any value, blank or not, is written straight to the model
                // without being buffered or validated.
                BMA360Model.SerialNumber = value;
            }
        }

        public uint SerialNumberMax { get { return BMA360Model.SerialNumberMax; } }

        public uint LocateTimeout
        {
            get { return BMA360Model.LocateTimeout; }
            set
            {
                BMA360Model.LocateTimeout = value;
            }
        }

        public bool LocateTimeoutIndeterminate { get { return BMA360Model.LocateTimeoutIndeterminate; } }

        public uint LocateTimeoutMin { get { return BMA360Model.LocateTimeoutMin; } }

        public uint LocateTimeoutMax { get { return BMA360Model.LocateTimeoutMax; } }

        public uint LocateTimeoutIncrement { get { return BMA360Model.LocateTimeoutIncrement; } }

        public bool IsLocateTimeoutAvailable { get { return BMA360Model.IsLocateTimeoutAvailable; } }

        /// <summary>
        /// Does the pack have a template (parent group and all children in that group loaded)
        /// </summary>
        public bool IsTemplate { get { return BMA360Model.IsTemplate; } }

        /// <summary>
        /// Is the pack a group
        /// </summary>
        public bool IsGroup { get { return BMA360Model.IsGroup; } }

        /// <summary>
        /// Is the pack not a group
        /// </summary>
        public bool IsNotGroup { get { return !BMA360Model.IsGroup; } }

        int _currentTabIndex = 0;
        public int CurrentTabIndex
        {
            get
            {
                return _currentTabIndex;
            }
            set
            {
                // The index is stored even while disconnected, and no PropertyChanged is raised
                // for it. Shapes are rebuilt on every assignment of 1 or 2, including re-selecting
                // the same tab, using whatever CurrentBMA360Reference and graphic zone size hold
                // at that moment.
                _currentTabIndex = value;
                
                if (BMA360Model.IsConnected)
                {
                    // beam zone and location graphical
                    if (value == 1 || value == 2)
                    {
                        GenerateResourcesToDrawShape();
                    }
                }
            }
        }

        double _BMAIconX = 0;
        public double BMAIconX
        {
            get { return _BMAIconX; }
            set
            {
                // Written by GenerateResourcesToDrawShape: the centre beam's NumX for coverage
                // pattern 3, and 0 for any other pattern.
                _BMAIconX = value;
                RaisePropertyChanged("BMAIconX");
            }
        }

        double _BMAIconY = 0;
        public double BMAIconY
        {
            get { return _BMAIconY; }
            set
            {
                _BMAIconY = value;
                RaisePropertyChanged("BMAIconY");
            }
        }

        string _dimensionValueX;
        public string DimensionValueX
        {
            get { return _dimensionValueX; }
            set
            {
                // Holds the coverage width as text, already rounded and formatted with invariant
                // culture in feet or meters by CalculateAxisXYByReference.
                _dimensionValueX = value;
                RaisePropertyChanged("DimensionValueX");
            }
        }

        string _dimensionValueY;
        public string DimensionValueY
        {
            get { return _dimensionValueY; }
            set
            {
                _dimensionValueY = value;
                RaisePropertyChanged("DimensionValueY");
            }
        }

        /// <summary>
        /// These auto-properties raise no change notice. DimensionX and DimensionY are written both
        /// by CalculateAxisXYByReference, height-scaled, and by CalculateDimensionXYToDraw,
        /// unscaled, so they hold whichever ran last; the scalers below are derived from them.
        /// </summary>
        public double DimensionX { get; set; }
        public double DimensionY { get; set; }
        public double DimensionXDefault { get; set; }
        public double DimensionYDefault { get; set; }
        public double PixelScaler { get; set; }
        public double MaxLength { get; set; }
        public double RotationScaler { get; set; }
        public double HeightScaler { get; set; }

        /// <summary>
        /// Pixel size of the drawing area, set through GraphicZoneWidth and GraphicZoneHeight; each
        /// shape copies both so it can stay inside the canvas, and a radius of -1 becomes twice the
        /// width.
        /// </summary>
        double _graphicZoneWidth;
        double _graphicZoneHeight;

        /// <summary>
        /// Lookup tables keyed first by an allResources entry, then by a row key; each row is a
        /// list of strings parsed by position. allResources[1] selects per-reference rows and
        /// allResources[2] per-beam rows. Every reader falls back to zeros when a table or row is
        /// missing.
        /// </summary>
        readonly Dictionary<string, Dictionary<string, List<string>>> _allGeneratedResources = new Dictionary<string, Dictionary<string, List<string>>>();

        DispatcherTimer _heightValueChangeTimer = new DispatcherTimer();

        /// <summary>
        /// The default pixel dimension to use in conjunction with the coverage size in the dictionary
        /// </summary>
        public double MaxPixel
        {
            get
            {
                // The coverage diagonal is scaled to this many pixels, and half of it, 175, is the
                // origin used by ConvertXFeetToPixel and ConvertYFeetToPixel.
                return 350;
            }
        }

        /// <summary>
        /// The reference of the SOCAN which is used to calculate the max displayed dimension with the help of the coverage size of each SOCAN reference in the dictionary
        /// </summary>
        string _currentBMA360Reference = "";
        public string CurrentBMA360Reference
        {
            get { return _currentBMA360Reference; }
            set
            {
                _currentBMA360Reference = value;
                // Setting the reference recomputes HeightScaler and the displayed dimensions at
                // once; it does not rebuild the shapes, which happens only when CurrentTabIndex is
                // set to 1 or 2.
                CalculateAxisXYByReference(value);
            }
        }

        public double GraphicZoneWidth
        {
            get
            {
                return _graphicZoneWidth;
            }
            set
            {
                // The wrapper and overall sizes are computed from this value, so their notices are
                // raised here too; without them, bound elements would keep stale sizes.
                _graphicZoneWidth = value;
                RaisePropertyChanged("GraphicZoneWidth");
                RaisePropertyChanged("GraphicZoneWidthWrapper");
                RaisePropertyChanged("GraphicZoneWidthOverall");
            }
        }

        public double GraphicZoneHeight
        {
            get
            {
                return _graphicZoneHeight;
            }
            set
            {
                _graphicZoneHeight = value;
                RaisePropertyChanged("GraphicZoneHeight");
                RaisePropertyChanged("GraphicZoneHeightWrapper");
                RaisePropertyChanged("GraphicZoneHeightOverall");
            }
        }

        /// <summary>
        /// Some elements require total width/height to define their own. This returns GraphicZoneWidth - 5;
        /// </summary>
        public double GraphicZoneWidthWrapper
        {
            // For a 400-pixel zone this gives 395, and GraphicZoneWidthOverall gives 430; the
            // height pair works the same way.
            get { return this.GraphicZoneWidth - 5.0; }
        }

        public double GraphicZoneHeightWrapper
        {
            get { return this.GraphicZoneHeight - 5.0; }
        }

        /// <summary>
        /// Graphic zone's total width/height, adjusting for scroll bar. This returns GraphicZonwWidth + 30;
        /// </summary>
        public double GraphicZoneWidthOverall
        {
            get { return this.GraphicZoneWidth + 30.0; }
        }

        public double GraphicZoneHeightOverall
        {
            get { return this.GraphicZoneHeight + 30.0; }
        }

        /// <summary>
        /// The beam def is missing and we haven't asked the user if they would like to select which one to upload.
        /// </summary>
        public bool BeamDefinitionFileMissing { get { return BMA360Model.BeamDefinitionFileMissing; } }
        #endregion

        #region BeamZone
        // initialize the collection of beam zones
        readonly ObservableCollection<BeamZoneShapeVM> _beamZoneShapeVMCollection = new ObservableCollection<BeamZoneShapeVM>();
        /// <summary>
        /// GenerateResourcesToDrawShape clears and refills this same instance, so bindings to the
        /// collection stay attached across rebuilds.
        /// </summary>
        public ObservableCollection<BeamZoneShapeVM> BeamZoneShapeVMCollection { get { return _beamZoneShapeVMCollection; } }

        public bool IsBeamZoneEnableIndeterminate(uint beamNumber)
        {
            // The beam-zone accessors pass the beam number straight to the model;
            // GenerateResourcesToDrawShape reads each new shape's enable and indeterminate state
            // through them.
            return BMA360Model.IsBeamZoneEnableIndeterminate(beamNumber);
        }

        public bool IsBeamZoneMuteIndeterminate(uint beamNumber)
        {
            return BMA360Model.IsBeamZoneMuteIndeterminate(beamNumber);
        }

        public byte GetZoneMuted(uint beamNumber)
        {
            return BMA360Model.GetZoneMuted(beamNumber);
        }

        public void SetZoneMuted(uint beamNumber, byte muted)
        {
            BMA360Model.SetZoneMuted(beamNumber, muted);
        }

        public byte GetZoneEnable(uint beamNumber)
        {
            return BMA360Model.GetZoneEnable(beamNumber);
        }

        public void SetZoneEnable(uint beamNumber, byte enabled)
        {
            BMA360Model.SetZoneEnable(beamNumber, enabled);
        }
        #endregion

        #region Methods

        protected override void Dispose(bool disposing)
        {
            // Removing a freshly created delegate works because delegates compare equal by target
            // and method, so this detaches the handler added in the constructor. The disposing
            // flag is not checked: on either path the handler is removed and the model disposed
            // before the base class disposes.
            Model.PropertyChanged -= new PropertyChangedEventHandler(Model_PropertyChanged);
            Model.Dispose();
            base.Dispose(disposing);
        }

        private void Model_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Every model property name is re-raised unchanged, which is why the forwarding
            // properties share the model's names; a view-model property with a different name
            // would not refresh through this.
            RaisePropertyChanged(e.PropertyName);
            if (e.PropertyName == "Name")
            {
                // If the model raises Name, including for a change made through EditName, the
                // typed text is dropped so the editor shows the model's value again.
                _EditName = null;
                RaisePropertyChanged("EditName");
            }
            if (e.PropertyName == ("Bridge"))
            {
                // BridgeRB is derived from Bridge and has no model counterpart, so its notice has
                // to be raised here by hand.
                RaisePropertyChanged("BridgeRB");
            }
        }
        #endregion

        public BMA360ConfigVM()
        {
            // BMA360Model casts Model, so Model must stay a BMA360ConfigModel; any other type
            // makes every forwarding member throw InvalidCastException.
            this.Model = new CommonUI.Models.BMA360ConfigModel();
            Model.PropertyChanged += Model_PropertyChanged;
        }

        #region Mute and UnMute Commands

        RelayCommand _SyncLocateTimeoutCommand;
        public ICommand SyncLocateTimeoutCommand
        {
            get
            {
                // Every Sync command below follows this pattern: it is created on first read and
                // cached, ignores its parameter, and its CanExecute always returns true, so the
                // command itself never disables its button.
                if (_SyncLocateTimeoutCommand == null)
                {
                    _SyncLocateTimeoutCommand = new RelayCommand(
                    param => BMA360Model.SyncLocateTimeout(),
                    param => true);
                }
                return _SyncLocateTimeoutCommand;
            }
        }

        RelayCommand _SyncMuteBrightnessCommand;
        public ICommand SyncMuteBrightnessCommand
        {
            get
            {
                if (_SyncMuteBrightnessCommand == null)
                {
                    _SyncMuteBrightnessCommand = new RelayCommand(
                    param => BMA360Model.SyncMuteBrightness(),
                    param => true);
                }
                return _SyncMuteBrightnessCommand;
            }
        }

        RelayCommand _SyncUnMuteBrightnessCommand;
        public ICommand SyncUnMuteBrightnessCommand
        {
            get
            {
                if (_SyncUnMuteBrightnessCommand == null)
                {
                    _SyncUnMuteBrightnessCommand = new RelayCommand(
                    param => BMA360Model.SyncUnMuteBrightness(),
                    param => true);
                }
                return _SyncUnMuteBrightnessCommand;
            }
        }

        RelayCommand _SyncMuteLedBlinkModeCommand;
        public ICommand SyncMuteLedBlinkModeCommand
        {
            get
            {
                if (_SyncMuteLedBlinkModeCommand == null)
                {
                    _SyncMuteLedBlinkModeCommand = new RelayCommand(
                    param => BMA360Model.SyncMuteLedBlinkMode(),
                    param => true);
                }
                return _SyncMuteLedBlinkModeCommand;
            }
        }

        RelayCommand _SyncUnMuteLedBlinkModeCommand;
        public ICommand SyncUnMuteLedBlinkModeCommand
        {
            get
            {
                if (_SyncUnMuteLedBlinkModeCommand == null)
                {
                    _SyncUnMuteLedBlinkModeCommand = new RelayCommand(
                    param => BMA360Model.SyncUnMuteLedBlinkMode(),
                    param => true);
                }
                return _SyncUnMuteLedBlinkModeCommand;
            }
        }

        RelayCommand _SyncMuteColorCommand;
        public ICommand SyncMuteColorCommand
        {
            get
            {
                if (_SyncMuteColorCommand == null)
                {
                    _SyncMuteColorCommand = new RelayCommand(
                    param => BMA360Model.SyncMuteColor(),
                    param => true);
                }
                return _SyncMuteColorCommand;
            }
        }

        RelayCommand _SyncUnmuteColorCommand;
        public ICommand SyncUnmuteColorCommand
        {
            get
            {
                if (_SyncUnmuteColorCommand == null)
                {
                    _SyncUnmuteColorCommand = new RelayCommand(
                    param => BMA360Model.SyncUnmuteColor(),
                    param => true);
                }
                return _SyncUnmuteColorCommand;
            }
        }

        RelayCommand _SyncCoveragePatternCommand;
        public ICommand SyncCoveragePatternCommand
        {
            get
            {
                if (_SyncCoveragePatternCommand == null)
                {
                    _SyncCoveragePatternCommand = new RelayCommand(
                    param => BMA360Model.SyncCoveragePattern(),
                    param => true);
                }
                return _SyncCoveragePatternCommand;
            }
        }

        RelayCommand _SyncCoverageSizeCommand;
        public ICommand SyncCoverageSizeCommand
        {
            get
            {
                if (_SyncCoverageSizeCommand == null)
                {
                    _SyncCoverageSizeCommand = new RelayCommand(
                    param => BMA360Model.SyncCoverageSize(),
                    param => true);
                }
                return _SyncCoverageSizeCommand;
            }
        }

        RelayCommand _SyncCeilingHeightCommand;
        public ICommand SyncCeilingHeightCommand
        {
            get
            {
                if (_SyncCeilingHeightCommand == null)
                {
                    _SyncCeilingHeightCommand = new RelayCommand(
                    param => BMA360Model.SyncCeilingHeight(),
                    param => true);
                }
                return _SyncCeilingHeightCommand;
            }
        }

        RelayCommand _SyncBeamRotationCommand;
        public ICommand SyncBeamRotationCommand
        {
            get
            {
                if (_SyncBeamRotationCommand == null)
                {
                    _SyncBeamRotationCommand = new RelayCommand(
                    param => BMA360Model.SyncBeamRotation(),
                    param => true);
                }
                return _SyncBeamRotationCommand;
            }
        }

        RelayCommand _SyncMeasurementUnitsCommand;
        public ICommand SyncMeasurementUnitsCommand
        {
            get
            {
                if (_SyncMeasurementUnitsCommand == null)
                {
                    _SyncMeasurementUnitsCommand = new RelayCommand(
                    param => BMA360Model.SyncMeasurementUnits(),
                    param => true);
                }
                return _SyncMeasurementUnitsCommand;
            }
        }

        RelayCommand _SyncBuzzCutCommand;
        public ICommand SyncBuzzCutCommand
        {
            get
            {
                if (_SyncBuzzCutCommand == null)
                {
                    _SyncBuzzCutCommand = new RelayCommand(
                    param => BMA360Model.SyncBuzzCut(),
                    param => true);
                }
                return _SyncBuzzCutCommand;
            }
        }

        RelayCommand _SyncBridgeCommand;
        public ICommand SyncBridgeCommand
        {
            get
            {
                if (_SyncBridgeCommand == null)
                {
                    _SyncBridgeCommand = new RelayCommand(
                    param => BMA360Model.SyncBridge(),
                    param => true);
                }
                return _SyncBridgeCommand;
            }
        }

        RelayCommand _SyncSetHighPassCommand;
        public ICommand SyncSetHighPassCommand
        {
            get
            {
                if (_SyncSetHighPassCommand == null)
                {
                    _SyncSetHighPassCommand = new RelayCommand(
                    param => BMA360Model.SyncSetHighPass(),
                    param => true);
                }
                return _SyncSetHighPassCommand;
            }
        }

        RelayCommand _SyncSetLowPassCommand;
        public ICommand SyncSetLowPassCommand
        {
            get
            {
                if (_SyncSetLowPassCommand == null)
                {
                    _SyncSetLowPassCommand = new RelayCommand(
                    param => BMA360Model.SyncSetLowPass(),
                    param => true);
                }
                return _SyncSetLowPassCommand;
            }
        }

        RelayCommand _SyncSetHumFilterCommand;
        public ICommand SyncSetHumFilterCommand
        {
            get
            {
                if (_SyncSetHumFilterCommand == null)
                {
                    _SyncSetHumFilterCommand = new RelayCommand(
                    param => BMA360Model.SyncSetHumFilter(),
                    param => true);
                }
                return _SyncSetHumFilterCommand;
            }
        }

        RelayCommand _SyncOffAttenuationCommand;
        public ICommand SyncOffAttenuationCommand
        {
            get
            {
                if (_SyncOffAttenuationCommand == null)
                {
                    _SyncOffAttenuationCommand = new RelayCommand(
                    param => BMA360Model.SyncOffAttenuation(),
                    param => true);
                }
                return _SyncOffAttenuationCommand;
            }
        }

        RelayCommand _SyncSensitivityCommand;
        public ICommand SyncSensitivityCommand
        {
            get
            {
                if (_SyncSensitivityCommand == null)
                {
                    _SyncSensitivityCommand = new RelayCommand(
                    param => BMA360Model.SyncSensitivity(),
                    param => true);
                }
                return _SyncSensitivityCommand;
            }
        }

        RelayCommand _SyncHoldTimeCommand;
        public ICommand SyncHoldTimeCommand
        {
            get
            {
                if (_SyncHoldTimeCommand == null)
                {
                    _SyncHoldTimeCommand = new RelayCommand(
                    param => BMA360Model.SyncHoldTime(),
                    param => true);
                }
                return _SyncHoldTimeCommand;
            }
        }

        #endregion

        #region Graphic Beam Zone


        /// <summary>
        /// This method convert the X axis feet to pixel
        /// </summary>
        /// <param name="feetValue"></param>
        /// <returns></returns>
        private double ConvertXFeetToPixel(double feetValue)
        {
            // Maps a horizontal position in feet to a pixel column whose middle, 175, stands for
            // the reference's centre X. With centerX 20, 7 pixels per foot and 25 feet: 175 + (25
            // - 20) * 7 = 210. When the reference data is missing, the centre is 0.
            GetCenterXYOfReference(CurrentBMA360Reference, out double centerX, out double centerY);
            return (MaxPixel / 2) + (feetValue - centerX) * RotationScaler * PixelScaler;
        }

        /// <summary>
        /// This method convert the Y axis feet to pixel
        /// </summary>
        /// <param name="feetValue"></param>
        /// <returns></returns>
        private double ConvertYFeetToPixel(double feetValue)
        {
            // The out arguments are given in reverse order, so the local named centerX receives
            // the reference's Y centre, row item 10. The offset is subtracted because screen Y
            // grows downward: with Y centre 15, scale 7 and 18 feet, 175 - (18 - 15) * 7 = 154,
            // above the middle.
            GetCenterXYOfReference(CurrentBMA360Reference, out double centerY, out double centerX);
            return (MaxPixel / 2) - (feetValue - centerX) * RotationScaler * PixelScaler;
        }

        private double ConvertValueFeetToPixel(double value)
        {
            // PixelScaler * RotationScaler reduces to MaxPixel / MaxLength, so the coverage
            // diagonal spans 350 pixels. For example, 30 by 40 feet gives a diagonal of 50 and 7
            // pixels per foot, so 10 feet becomes 70. Math.Round rounds halves to even here, so
            // 2.5 becomes 2.
            return Math.Round(value * PixelScaler * RotationScaler, 0);
        }

        /// <summary>
        /// Get the center X and Y of a SOCAN reference which will be retrieved from _allGeneratedResources
        /// </summary>
        /// <param name="reference"></param>
        /// <param name="centerX"></param>
        /// <param name="centerY"></param>
        private void GetCenterXYOfReference(string reference, out double centerX, out double centerY)
        {
            // Row items 9 and 10 are parsed with invariant culture. A row shorter than 11 items
            // throws ArgumentOutOfRangeException, and non-numeric text throws FormatException; a
            // missing table or reference gives 0, 0 instead.
            if (_allGeneratedResources.TryGetValue(allResources[1], out var dicSocanReference)
                && dicSocanReference.TryGetValue(reference, out var listPatternSizeReferenceCenter))
            {
                centerX = Double.Parse(listPatternSizeReferenceCenter[9], CultureInfo.InvariantCulture);
                centerY = Double.Parse(listPatternSizeReferenceCenter[10], CultureInfo.InvariantCulture);
            }
            else
            {
                centerX = 0;
                centerY = 0;
            }
        }

        /// <summary>
        /// Calculate the RotationScaler = Max(DimensionX, DimensionY) / MaxLength
        /// </summary>
        private void CalculateRotationScaler()
        {
            // Must run after CalculateMaxLength, because it divides by MaxLength. With 30 by 40:
            // 40 / 50 = 0.8. When both dimensions are 0 this gives NaN, which then carries through
            // every pixel conversion.
            RotationScaler = Math.Max(DimensionX, DimensionY) / MaxLength;
        }

        /// <summary>
        /// Calculate the Max Length = Sqrt (DimensionX ^ 2 + DimensionY ^ 2)
        /// </summary>
        private void CalculateMaxLength()
        {
            // Diagonal of the coverage rectangle; for example, 30 by 40 gives 50.
            MaxLength = Math.Sqrt(DimensionX * DimensionX + DimensionY * DimensionY);
        }

        /// <summary>
        /// Calculate the PixelScaler = MaxPixel / Max(DimensionX, DimensionY)
        /// </summary>
        private void CalculatePixelScaler()
        {
            // For example, 350 / 40 = 8.75. If both dimensions are 0, this double division gives
            // positive infinity rather than throwing.
            PixelScaler = MaxPixel / Math.Max(DimensionX, DimensionY);
        }

        /// <summary>
        /// This method convert the feet to meters with the rounding of 2 digits after decimal point
        /// </summary>
        /// <param name="feet"></param>
        /// <returns></returns>
        private double ConvertFeetToMeters(double feet)
        {
            // 3.2808 is feet per meter; 16 feet gives 4.8768, rounded to 4.88.
            return Math.Round(feet / 3.2808, 2);
        }

        /// <summary>
        /// This method calculate the X and Y axis based on CurrentBMA360Reference
        /// </summary>
        private void CalculateAxisXYByReference(string reference)
        {
            // need to get the reference height to calculate the inital value when set new reference for display
            GetSizePatternResourcesByReference(reference, out string pattern, out int patternID, out string size, out int sizeID, out int beamCount, out double refHeight, out double coverageX, out double coverageY);
            // The formula adds 6 and divides by 6, so the factor is 1 at the reference height and
            // grows linearly above it. With ceiling 10 and reference height 8: (10 - 8 + 6) / 6 =
            // 1.333, so coverage 12 becomes DimensionX 16. An unknown reference gives zero
            // coverage, so both dimensions come out 0.
            HeightScaler = ((double)CeilingHeight - refHeight + 6) / (double)6;
            DimensionX = Math.Round(coverageX * HeightScaler, 2);
            DimensionY = Math.Round(coverageY * HeightScaler, 2);
            // MeasurementUnits 0 formats feet, and every other value is converted to meters, so
            // the 16-foot example shows as "4.88". Invariant culture keeps a dot as the decimal
            // separator whatever the user's locale.
            switch (MeasurementUnits)
            {
                // Feet
                case 0:
                    DimensionValueX = Math.Round(coverageX * HeightScaler, 2).ToString(CultureInfo.InvariantCulture);
                    DimensionValueY = Math.Round(coverageY * HeightScaler, 2).ToString(CultureInfo.InvariantCulture);
                    break;
                // Meter
                default:
                    DimensionValueX = ConvertFeetToMeters(Math.Round(coverageX * HeightScaler, 2)).ToString(CultureInfo.InvariantCulture);
                    DimensionValueY = ConvertFeetToMeters(Math.Round(coverageY * HeightScaler, 2)).ToString(CultureInfo.InvariantCulture);
                    break;
            }
        }

        /// <summary>
        /// This method gets the pattern and size value by CurrentBMA360Reference in dictionary
        /// </summary>
        /// <param name="reference"></param>
        /// <returns></returns>
        private void GetSizePatternResourcesByReference(string reference, out string pattern, out int patternID, out string size, out int sizeID, out int beamCount, out double refHeight, out double coverageX, out double coverageY)
        {
            // Reads a per-reference row by position: items 0 to 3 are pattern name, pattern ID,
            // size name and size ID; 5 is the beam count, 6 the reference height, and 7 and 8 the
            // coverage X and Y. Item 4 is skipped. The two callers here read only the height and
            // coverage values.
            if (_allGeneratedResources.TryGetValue(allResources[1], out var dicSocanReference)
                && dicSocanReference.TryGetValue(reference, out var listPatternSizeReferenceCenter))
            {
                pattern = listPatternSizeReferenceCenter[0];
                patternID = Int32.Parse(listPatternSizeReferenceCenter[1], CultureInfo.InvariantCulture);
                size = listPatternSizeReferenceCenter[2];
                sizeID = Int32.Parse(listPatternSizeReferenceCenter[3], CultureInfo.InvariantCulture);
                beamCount = Int32.Parse(listPatternSizeReferenceCenter[5], CultureInfo.InvariantCulture);
                refHeight = Double.Parse(listPatternSizeReferenceCenter[6], CultureInfo.InvariantCulture);
                coverageX = Double.Parse(listPatternSizeReferenceCenter[7], CultureInfo.InvariantCulture);
                coverageY = Double.Parse(listPatternSizeReferenceCenter[8], CultureInfo.InvariantCulture);
            }
            else
            {
                pattern = "";
                size = "";
                patternID = 0;
                sizeID = 0;
                beamCount = 0;
                refHeight = 0;
                coverageX = 0;
                coverageY = 0;
            }
        }

        private void CalculateDimensionXYToDraw(string reference)
        {
            GetSizePatternResourcesByReference(reference, out string pattern, out int patternID, out string size, out int sizeID, out int beamCount, out double refHeight, out double coverageX, out double coverageY);
            // Unlike CalculateAxisXYByReference, no HeightScaler is applied, so the drawing always
            // scales the unadjusted coverage and overwrites any height-scaled DimensionX and
            // DimensionY, while DimensionValueX/Y keep their height-scaled text.
            DimensionX = Math.Round(coverageX, 2);
            DimensionY = Math.Round(coverageY, 2);
        }

        /// <summary>
        /// This method generate the resources to color and draw everything in the graphic bounds
        /// </summary>
        private void GenerateResourcesToDrawShape()
        {
            // calculate x and y of SOCAN in view
            CalculateDimensionXYToDraw(CurrentBMA360Reference);
            // Order matters: the scalers read the DimensionX and DimensionY set just above, and
            // CalculateRotationScaler divides by the MaxLength computed before it. Swapping the
            // last two calls would use the previous MaxLength.
            CalculatePixelScaler();
            CalculateMaxLength();
            CalculateRotationScaler();
            // The collection is cleared even when the beam table is missing, which leaves nothing
            // drawn.
            BeamZoneShapeVMCollection.Clear();
            // generate resources for SHAPES
            if (_allGeneratedResources.TryGetValue(allResources[2], out var dicBeamPatternReference))
            {
                GetCenterXYOfReference(CurrentBMA360Reference, out double centerX, out double centerY);
                // Carries a radius from one beam to later beams in the loop, as used by the
                // CoverageSize 12 case below; it restarts at 0 on each rebuild.
                double innerRadiusTemp = 0;
                foreach (var beamPatternReference in dicBeamPatternReference)
                {
                    // Only rows for the current reference whose last item is "1" become shapes.
                    // Rows are taken in the dictionary's enumeration order, and several steps
                    // below depend on that order.
                    if (beamPatternReference.Value[0].Equals(CurrentBMA360Reference)
                        && beamPatternReference.Value.Last().Equals("1"))
                    {
                        // Items 5 to 9 are feet converted by ConvertValueFeetToPixel, and a radius
                        // of -1 is replaced by twice the zone width. numX and numY are offsets
                        // from the 175-pixel middle, and the segment locator places the reference
                        // centre relative to the middle of the graphic zone. Both colour arguments
                        // come from the same lookup by beam number, and this view model is passed
                        // last.
                        BeamZoneShapeVM temp = new BeamZoneShapeVM(
                            UInt32.Parse(beamPatternReference.Value[1], CultureInfo.InvariantCulture), // beamNumber
                            Int32.Parse(beamPatternReference.Value[2], CultureInfo.InvariantCulture), // diameter
                            Double.Parse(beamPatternReference.Value[3], CultureInfo.InvariantCulture), // offset
                            Double.Parse(beamPatternReference.Value[4], CultureInfo.InvariantCulture), // startAngle
                            Double.Parse(beamPatternReference.Value[5], CultureInfo.InvariantCulture) == -1 ? GraphicZoneWidth * 2 : ConvertValueFeetToPixel(Double.Parse(beamPatternReference.Value[5], CultureInfo.InvariantCulture)), // radius
                            ConvertValueFeetToPixel(Double.Parse(beamPatternReference.Value[6], CultureInfo.InvariantCulture)), // innerRadius
                            ConvertValueFeetToPixel(Double.Parse(beamPatternReference.Value[7], CultureInfo.InvariantCulture)), // beamWidth
                            ConvertValueFeetToPixel(Double.Parse(beamPatternReference.Value[8], CultureInfo.InvariantCulture)), // innerArcSizeX
                            ConvertValueFeetToPixel(Double.Parse(beamPatternReference.Value[9], CultureInfo.InvariantCulture)), // innerArcSizeY
                            ConvertXFeetToPixel(Double.Parse(beamPatternReference.Value[10], CultureInfo.InvariantCulture)) - MaxPixel / 2, // numX
                            ConvertYFeetToPixel(Double.Parse(beamPatternReference.Value[11], CultureInfo.InvariantCulture)) - MaxPixel / 2, // numY
                            GraphicZoneWidth / 2 - ConvertValueFeetToPixel(centerX), // segmentLocatorX 
                            GraphicZoneHeight / 2 + ConvertValueFeetToPixel(centerY), // segmentLocatorY
                            0,
                            PropertyHelpers.BMA360GetCorrespondingColorWithBeamNumber(UInt32.Parse(beamPatternReference.Value[1], CultureInfo.InvariantCulture)),
                            PropertyHelpers.BMA360GetCorrespondingColorWithBeamNumber(UInt32.Parse(beamPatternReference.Value[1], CultureInfo.InvariantCulture)),
                            this);
                        // Indeterminate and enable state are read from the model when the shape is
                        // built; this method does not push later model changes to shapes that
                        // already exist.
                        temp.IsIndeterminate = IsBeamZoneEnableIndeterminate(temp.BeamNumber);
                        //  prevent the beam pattern error that is over the canvas, keep max width and height
                        temp.GraphicZoneHeight = GraphicZoneHeight;
                        temp.GraphicZoneWidth = GraphicZoneWidth;
                        // set have rect
                        if ((Decimal.Parse(beamPatternReference.Value[6], CultureInfo.InvariantCulture) != Decimal.Zero)
                            || (Decimal.Parse(beamPatternReference.Value[7], CultureInfo.InvariantCulture) != Decimal.Zero)
                            || (Decimal.Parse(beamPatternReference.Value[8], CultureInfo.InvariantCulture) != Decimal.Zero)
                            || (Decimal.Parse(beamPatternReference.Value[9], CultureInfo.InvariantCulture) != Decimal.Zero))
                        {
                            // HaveRect is set when any of items 6 to 9 is non-zero; parsing them
                            // as decimal means text such as "0.0" also counts as zero.
                            temp.HaveRect = true;
                        }
                        // The rest of this block applies only to coverage pattern 3; for any other
                        // pattern the icon is reset to 0, 0 on every beam.
                        if (CoveragePattern == 3)
                        {
                            if (CoverageSize == 12)
                            {
                                // For size 12, beams 2 to 4 record their radius, and beams 6 to 10
                                // take the last recorded one as their inner radius. This relies on
                                // beams 2 to 4 being enumerated first; otherwise beams 6 to 10 get
                                // 0 or the radius of whichever of 2 to 4 came earlier.
                                if (temp.BeamNumber == 6 ||
                                    temp.BeamNumber == 7 ||
                                    temp.BeamNumber == 8 ||
                                    temp.BeamNumber == 9 ||
                                    temp.BeamNumber == 10)
                                {
                                    temp.InnerRadius = innerRadiusTemp;
                                }
                                else if (temp.BeamNumber == 2 ||
                                         temp.BeamNumber == 3 ||
                                         temp.BeamNumber == 4)
                                {
                                    innerRadiusTemp = temp.Radius;
                                }
                            }
                            // inner radius of beam 1-5 in coverage size 1', 2', 3'
                            if (CoverageSize == 1 || CoverageSize == 2 || CoverageSize == 3)
                            {
                                // Beam 6's radius becomes the inner radius of beams 1 to 5, but
                                // only of those already in the collection when beam 6 is reached;
                                // beams added later keep their own.
                                if (temp.BeamNumber == 6)
                                {
                                    foreach (var beam in BeamZoneShapeVMCollection.ToList())
                                    {
                                        if (beam.BeamNumber == 1 ||
                                            beam.BeamNumber == 2 ||
                                            beam.BeamNumber == 3 ||
                                            beam.BeamNumber == 4 ||
                                            beam.BeamNumber == 5)
                                        {
                                            beam.InnerRadius = temp.Radius;
                                        }
                                    }
                                }
                            }
                            // set is center beam
                            if (temp.BeamNumber == 6 ||
                                temp.BeamNumber == 11)
                            {
                                // The centre beam's offsets position the device icon. If both beam
                                // 6 and beam 11 are present, the one enumerated later wins,
                                // because IsCenterBeam is cleared on every earlier shape.
                                BMAIconX = temp.NumX;
                                BMAIconY = temp.NumY;
                                // make all beam zone is not center beam if they are
                                foreach (var beam in BeamZoneShapeVMCollection.ToList())
                                {
                                    beam.IsCenterBeam = false;
                                }
                                temp.IsCenterBeam = true;
                            }
                            // handle rect region
                            Size rectSize = new Size(Math.Abs(temp.RectX1 - temp.RectX2),
                                                     Math.Abs(temp.RectY1 - temp.RectY2));
                            temp.RectSize = rectSize;
                            temp.RectLocation = new Point(temp.RectX1, temp.RectY1);
                            Rect triggerZone = new Rect(temp.RectLocation, temp.RectSize);
                            temp.RectWidth = triggerZone.Width;
                            temp.RectHeight = triggerZone.Height;
                            // handle rect coordinate
                            if (temp.HaveRect)
                            {
                                // Items 6 and 7, passed to the constructor as inner radius and
                                // beam width, are reused here as the rectangle's first corner in
                                // pixels.
                                temp.RectX1 = ConvertValueFeetToPixel(Double.Parse(beamPatternReference.Value[6], CultureInfo.InvariantCulture));
                                temp.RectY1 = ConvertValueFeetToPixel(Double.Parse(beamPatternReference.Value[7], CultureInfo.InvariantCulture));
                            }
                        }
                        else
                        {
                            BMAIconX = 0;
                            BMAIconY = 0;
                        }
                        temp.IsEnable = GetZoneEnable(temp.BeamNumber);
                        // no live active..
                        temp.IsLiveActive = false;
                        // Adding at the end keeps enumeration order in the collection, which the
                        // beam 6 inner-radius step and the centre-beam step rely on when they scan
                        // earlier shapes.
                        BeamZoneShapeVMCollection.Add(temp);
                    }
                }
            }
        }
        #endregion

        #region IDataErrorInfo Members

        // Begin IDateErrorInfo extension
        /* Show error situations. The border around a textbox appears
         * red if the textbox has an error. Error text appears as the
         * tooltip when hovering over the textbox.
         * This functionality is handled by XML/XAML.
         */
        readonly Dictionary<string, List<string>> errors = new Dictionary<string, List<string>>();


        // This is literally just a string (textbox can't have more than one error), but keeping the list functionality if needed down the line
        public string Error { get { return ""; } }

        // The indexer for a textbox's error
        public string this[string propertyName]
        {
            // Returns null, which WPF treats as no error, when the property has no entries;
            // otherwise it returns all messages joined by newlines, errors first. The object-level
            // Error always returns an empty string.
            get
            {
                // if this property has errors, return it as a string
                return errors.ContainsKey(propertyName) ? string.Join(Environment.NewLine, errors[propertyName]) : null;
            }
        }

        // Add an error when a value is invalid; warnings go after the errors
        new public void AddError(string propertyName, string error, bool isWarning)
        {
            // If it's not in, add it
            if (!errors.ContainsKey(propertyName))
                errors[propertyName] = new List<string>();

            // If we didn't add it
            if (!errors[propertyName].Contains(error))
            {
                // is a warning
                if (isWarning)
                {
                    // Warnings are appended and errors are inserted at the front, so errors always
                    // come before warnings and the newest error comes first. Warning W, then error
                    // A, then error B gives B, A, W. A message already present is ignored, even if
                    // it was added with the other isWarning flag.
                    errors[propertyName].Add(error);
                }
                else
                {
                    errors[propertyName].Insert(0, error);
                }
            }
        }
        /// <summary>
        /// Because of the new modifier, a call through a base-typed reference binds to any base
        /// member of this name rather than to this method and its dictionary.
        /// </summary>
        new public void RemoveError(string propertyName, string error)
        {
            // if this property has this error in it, remove it
            if (errors.ContainsKey(propertyName) && errors[propertyName].Contains(error))
            {
                // Once a property's list is empty its key is removed, so the indexer returns null
                // rather than an empty string; a later AddError simply creates the list again.
                errors[propertyName].Remove(error);
                // if that was the last one, remove the property so it can't get any more errors
                if (errors[propertyName].Count == 0)
                    errors.Remove(propertyName);
            }
        }

        #endregion // Begin IDataErrorInfo handling
    }
}
