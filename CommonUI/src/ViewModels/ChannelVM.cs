using CommonUI.Helpers;
using CommonUI.Models;

namespace CommonUI.ViewModels
{
    /// <summary>
    /// Adds the per-channel gain limits. Model must be a ChannelModel, because every member here
    /// casts to it.
    /// </summary>
    public abstract class ChannelVM : ChannelBaseVM
    {
        /// <summary>
        /// This is the editable lower gain limit of this channel. It is not GainMin, which is the
        /// fixed device limit.
        /// </summary>
        public decimal MinGain
        {
            get => ((ChannelModel)Model).MinGain;
            set => ((ChannelModel)Model).MinGain = value;
        }

        public decimal MaxGain
        {
            get => ((ChannelModel)Model).MaxGain;
            set => ((ChannelModel)Model).MaxGain = value;
        }

        /// <summary>
        /// True when the grouped channels hold differing limits.
        /// </summary>
        public bool GainMinMaxIndeterminate => ((ChannelModel)Model).GainMinMaxIndeterminate;

        private RelayCommand _SyncMinGainCommand;

        /// <summary>
        /// The command returns the button on the ExtendedChannel UserControl. 
        /// The command performes the propagation of the MinGain value
        /// </summary>
        public System.Windows.Input.ICommand SyncMinGainCommand
        {
            get
            {
                if (_SyncMinGainCommand == null)
                {
                    _SyncMinGainCommand = new RelayCommand(
                        param => ((ChannelModel)Model).SyncMinGain(),
                        param => { return true; }
                        );
                }
                return _SyncMinGainCommand;
            }
        }

        private RelayCommand _SyncMaxGainCommand;

        /// <summary>
        /// The command returns the button on the ExtendedChannel UserControl. 
        /// The command performes the propagation of the MaxGain value
        /// </summary>
        public System.Windows.Input.ICommand SyncMaxGainCommand
        {
            get
            {
                if (_SyncMaxGainCommand == null)
                {
                    _SyncMaxGainCommand = new RelayCommand(
                        param => ((ChannelModel)Model).SyncMaxGain(),
                        param => { return true; }
                        );
                }
                return _SyncMaxGainCommand;
            }
        }

        private RelayCommand _SyncMinMaxGainCommand;

        /// <summary>
        /// The command returns the double arrow button on the ExtendedChannel UserControl. 
        /// The command performes the propagation of the MinGain and MaxGain values
        /// </summary>
        public System.Windows.Input.ICommand SyncMinMaxGainCommand
        {
            get
            {
                if (_SyncMinMaxGainCommand == null)
                {
                    _SyncMinMaxGainCommand = new RelayCommand(
                        param => SyncMinMaxGain(),
                        param => { return true; }
                        );
                }
                return _SyncMinMaxGainCommand;
            }
        }

        /// <summary>
        /// Both limits are propagated first and the gain last. This way the target channels already
        /// hold the new limits when the gain value reaches them.
        /// </summary>
        private void SyncMinMaxGain()
        {
            ((ChannelModel)this.Model).SyncMinGain();
            ((ChannelModel)this.Model).SyncMaxGain();

            this.Model.SyncGain();
        }
    }
}
