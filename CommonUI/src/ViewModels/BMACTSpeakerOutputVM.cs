using CommonUI.Helpers;
using CommonUI.Models;
using CommonUI.Views;
using WeldeNor;
using System;
using System.ComponentModel;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;

namespace CommonUI.ViewModels
{
    /// <summary>
    /// View model for one speaker output strip. The constructor always sets Model to a
    /// BMACTSpeakerOutputModel, and every cast to that type in this class relies on it.
    /// </summary>
    public class BMACTSpeakerOutputVM : ChannelVM 
    {
        public BMACTSpeakerOutputVM()
        {
            this.Model = new BMACTSpeakerOutputModel();
            // Model changes are raised again under the same property name, so a property here must
            // keep the model's name or its binding will not update.
            this.Model.PropertyChanged += Model_PropertyChanged;
        }

        protected override void Dispose(bool disposing)
        {
            // This unsubscribes before the base call because the base Dispose disposes the model.
            this.Model.PropertyChanged -= Model_PropertyChanged;
            
            base.Dispose(disposing);
        }

        private void Model_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            this.RaisePropertyChanged(e.PropertyName);
        }

        private RelayCommand _SyncFilterCommand;


        private RelayCommand _SyncPolarityCommand;


        /// <summary>
        /// The command returns the button on the Speaker Output UserControl. 
        /// The command performes the propagation of the filters for the actual output
        /// </summary>
        public ICommand SyncFilterCommand
        {
            get
            {
                if (_SyncFilterCommand == null)
                {
                    _SyncFilterCommand = new RelayCommand(
                        param => ((BMACTSpeakerOutputModel)this.Model).SyncFilter(),
                        param => { return true; }
                        );
                }
                return _SyncFilterCommand;
            }
        }

        /// <summary>
        /// The command returns the button on the Speaker Output UserControl. 
        /// The command performes the propagation of the polarity and delay for the actual output
        /// </summary>
        public ICommand SyncPolarityCommand
        {
            get
            {
                if (_SyncPolarityCommand == null)
                {
                    _SyncPolarityCommand = new RelayCommand(
                        param => ((BMACTSpeakerOutputModel)this.Model).SyncPolarity(),
                        param => { return true; }
                        );
                }
                return _SyncPolarityCommand;
            }
        }


        private RelayCommand _OutputRefsPropertiesCommand;

        public byte FilterStatus => ((BMACTSpeakerOutputModel)this.Model).FilterStatus;

        public bool FiltersIndeterminate => ((BMACTSpeakerOutputModel)this.Model).FiltersIndeterminate;

        public byte Polarity
        {
            get => ((BMACTSpeakerOutputModel)this.Model).Polarity;
            set => ((BMACTSpeakerOutputModel)this.Model).Polarity = value;
        }

        /// <summary>
        /// If this is true the polarity is disabled
        /// </summary>
        public bool PolarityIndeterminate => ((BMACTSpeakerOutputModel)this.Model).PolarityIndeterminate;

        /// <summary>
        /// Output references are editable only on a stand-alone strip, not on an Adhoc or Group
        /// strip.
        /// </summary>
        public bool IsRefsVisible => this.Model.ChannelType == ChannelBaseModel.EChannelType.StandAlone;
        
        public decimal PreGainMeterLevel => ((BMACTSpeakerOutputModel)this.Model).PreGainMeterLevel;

        public decimal LevelOutMeterLevel => ((BMACTSpeakerOutputModel)this.Model).LevelOutMeterLevel;

        /// <summary>
        /// The shared strip view (CTSpeakerOutputUC) binds the model's values through this, as it
        /// does on ChannelStripVM.
        /// </summary>
        public BMACTSpeakerOutputModel StripModel => (BMACTSpeakerOutputModel)this.Model;

        /// <summary>
        /// Opens a dialog to edit the OutputReferences of the Output
        /// </summary>
        public ICommand OutputRefsPropertiesCommand
        {
            get
            {
                if (_OutputRefsPropertiesCommand == null)
                {
                    _OutputRefsPropertiesCommand = new RelayCommand(
                        param => ShowDialog(new OutputReferencePropertiesVM(), new OutputReferencePropertiesUC(), CommonUI.Properties.Resources.OutputReferences),
                        param => { return true; }
                        );
                }
                return _OutputRefsPropertiesCommand;
            }
        }
    }
}
