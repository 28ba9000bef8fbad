/*
 * Shows ReferenceUsed of the selected channel, which must be a CBMACTSpeakerOutput, and changes it
 * only by sending a set-value command. The shown value therefore follows only once the output
 * raises PropertyChanged. The PropertyChanged subscription moves with each selection change and is
 * dropped on dispose.
 */
using WeldeNor;

namespace CommonUI.Models
{
    /// <summary>
    /// The output reference page of a BMA CT speaker output: whether the output uses its standard
    /// reference. A change is sent for the selected output, or for every output of an ad hoc
    /// selection when synced.
    /// </summary>
    public class OutputReferencePropertiesModel : ExtendedChannelModel
    {
        public bool ReferenceUsed
        {
            get => ((CBMACTSpeakerOutput)SelectedChannel).ReferenceUsed;
            set => SetValue(CBMACTSpeakerOutput.ReferenceUsedPropertyID, value);
        }

        protected override void DataModelObjectsChanged(IChannel selectedChannel)
        {
        }

        protected override void SelectedChannelChanged(IChannel oldChannel, IChannel newChannel)
        {
            // Each cast throws InvalidCastException if a channel of another type is selected.
            // Unhooking the old channel stops its changes from being raised on this model.
            if (oldChannel != null)
            {
                ((CBMACTSpeakerOutput)oldChannel).PropertyChanged -= Output_PropertyChanged;
            }

            if (newChannel != null)
            {
                ((CBMACTSpeakerOutput)newChannel).PropertyChanged += Output_PropertyChanged;
            }

            base.SelectedChannelChanged(oldChannel, newChannel);
        }

        protected override void Dispose(bool disposing)
        {
            if (SelectedChannel != null)
            {
                ((CBMACTSpeakerOutput)SelectedChannel).PropertyChanged -= Output_PropertyChanged;
            }

            base.Dispose(disposing);
        }

        private void Output_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Only this name is passed on, so it depends on the output also naming its property
            // ReferenceUsed.
            if (e.PropertyName == nameof(ReferenceUsed))
            {
                RaisePropertyChanged(nameof(ReferenceUsed));
            }
        }

        private void SetValue(uint propertyID, object value)
        {
            // Ad hoc and synced: one command per channel in Channels, each at its own location.
            // Any other case sends to the selected channel alone, which must then not be null.
            if (ChannelType == ChannelBaseModel.EChannelType.Adhoc && IsAutoSync)
            {
                foreach (IChannel channel in Channels)
                {
                    CommandConsumer.SendCommand(CommandHelpers.PropertyToSetValueCommand(GroupName, channel.LocationID, propertyID, value));
                }
            }
            else
            {
                CommandConsumer.SendCommand(CommandHelpers.PropertyToSetValueCommand(GroupName, SelectedChannel.LocationID, propertyID, value));
            }
        }
    }
}
