/*
 * Exposes an AgcModel's gain, target, attack and threshold settings to a view, together with the
 * range, step, tick spacing and display format for each. Values pass straight through to the
 * model, and every PropertyChanged the model raises is re-raised under the same name so bindings
 * refresh. Each setting also has a lazily created command that calls the model's matching Sync
 * method. Dispose detaches the handler before disposing the model.
 */
using System;
using System.Windows.Input;
using WeldeNor;
using CommonUI.Helpers;
using CommonUI.Models;

namespace CommonUI.ViewModels
{
    public class AgcVM : ExtendedChannelVM
    {
        /// <summary>
        /// The handler is attached right after the model is created; every property below casts
        /// Model to AgcModel and relies on this assignment.
        /// </summary>
        public AgcVM()
        {
            Model = new AgcModel();
            Model.PropertyChanged += Model_PropertyChanged;
        }

        /// <summary>
        /// Unsubscribing first means any PropertyChanged the model raises while disposing is not
        /// forwarded; base.Dispose runs last.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            Model.PropertyChanged -= Model_PropertyChanged;
            Model.Dispose();
            base.Dispose(disposing);
        }

        #region Gain Properties

        /// <summary>
        /// Reads and writes go to the model and no notification is raised here; it arrives through
        /// Model_PropertyChanged when the model raises it.
        /// </summary>
        public Decimal Gain
        {
            get { return ((AgcModel)Model).Gain; }
            set { ((AgcModel)Model).Gain = value; }
        }
        /// <summary>
        /// Indeterminate flags also come from the model and refresh only when the model raises a
        /// change under this property's name.
        /// </summary>
        public Boolean GainIndeterminate { get { return ((AgcModel)Model).GainIndeterminate; } }
        /// <summary>
        /// Range and step come from CAGC, while tick spacing and the "F1" format, one decimal
        /// place, are fixed here.
        /// </summary>
        public Decimal GainMin { get { return CAGC.GainMin; } }
        public Decimal GainMax { get { return CAGC.GainMax; } }
        public Decimal GainIncrement { get { return CAGC.GainIncrement; } }
        public Decimal GainTickFrequency { get { return 2; } }
        public String GainFormatString { get { return "F1"; } }
        #endregion

        #region Target Properties

        public Decimal Target
        {
            get { return ((AgcModel)Model).Target; }
            set { ((AgcModel)Model).Target = value; }
        }
        public Boolean TargetIndeterminate { get { return ((AgcModel)Model).TargetIndeterminate; } }
        public Decimal TargetMin { get { return CAGC.TargetMin; } }
        public Decimal TargetMax { get { return CAGC.TargetMax; } }
        public Decimal TargetIncrement { get { return CAGC.TargetIncrement; } }
        public Decimal TargetTickFrequency { get { return 5; } }
        public String TargetFormatString { get { return "F1"; } }
        #endregion

        #region Attack Properties

        /// <summary>
        /// Attack is a UInt16, so values are whole numbers, which fits the "F0" format with no
        /// decimals; its increment of 10 is fixed here instead of coming from CAGC.
        /// </summary>
        public UInt16 Attack
        {
            get { return ((AgcModel)Model).Attack; }
            set { ((AgcModel)Model).Attack = value; }
        }
        public Boolean AttackIndeterminate { get { return ((AgcModel)Model).AttackIndeterminate; } }
        public Decimal AttackMin { get { return CAGC.AttackMin; } }
        public Decimal AttackMax { get { return CAGC.AttackMax; } }
        public Decimal AttackIncrement { get { return 10; } }
        public Decimal AttackTickFrequency { get { return 495.05M; } }
        public String AttackFormatString { get { return "F0"; } }
        #endregion

        #region Threshold Properties

        public Decimal Threshold
        {
            get { return ((AgcModel)Model).Threshold; }
            set { ((AgcModel)Model).Threshold = value; }
        }
        public Boolean ThresholdIndeterminate { get { return ((AgcModel)Model).ThresholdIndeterminate; } }
        public Decimal ThresholdMin { get { return CAGC.ThresholdMin; } }
        public Decimal ThresholdMax { get { return CAGC.ThresholdMax; } }
        public Decimal ThresholdIncrement { get { return CAGC.ThresholdIncrement; } }
        public Decimal ThresholdTickFrequency { get { return 5; } }
        public String ThresholdFormatString { get { return "F1"; } }
        #endregion

        /// <summary>
        /// Forwards the model's property name unchanged, so a property here refreshes only when its
        /// name matches the model's; a model change under any other name updates nothing bound
        /// here.
        /// </summary>
        void Model_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            RaisePropertyChanged(e.PropertyName);
        }

        #region Commands

        /// <summary>
        /// Each command is built on first access and cached; its can-execute predicate always
        /// returns true, so the command itself never disables the control bound to it.
        /// </summary>
        RelayCommand _SyncGainCommand;
        public ICommand SyncGainCommand
        {
            get
            {
                if (_SyncGainCommand == null)
                    _SyncGainCommand = new RelayCommand(param => ((AgcModel)Model).SyncGain(), param => true);
                return _SyncGainCommand;
            }
        }
        RelayCommand _SyncTargetCommand;
        public ICommand SyncTargetCommand
        {
            get
            {
                if (_SyncTargetCommand == null)
                    _SyncTargetCommand = new RelayCommand(param => ((AgcModel)Model).SyncTarget(), param => true);
                return _SyncTargetCommand;
            }
        }
        RelayCommand _SyncAttackCommand;
        public ICommand SyncAttackCommand
        {
            get
            {
                if (_SyncAttackCommand == null)
                    _SyncAttackCommand = new RelayCommand(param => ((AgcModel)Model).SyncAttack(), param => true);
                return _SyncAttackCommand;
            }
        }
        RelayCommand _SyncThresholdCommand;
        public ICommand SyncThresholdCommand
        {
            get
            {
                if (_SyncThresholdCommand == null)
                    _SyncThresholdCommand = new RelayCommand(param => ((AgcModel)Model).SyncThreshold(), param => true);
                return _SyncThresholdCommand;
            }
        }
        #endregion
    }
}
