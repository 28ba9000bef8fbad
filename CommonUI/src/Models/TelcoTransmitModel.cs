/*
 * Shows meter readings for the selected telephone transmit channel. When SelectedChannel changes,
 * the old channel's post-gain and post-limiter handlers are removed. If the model is active and
 * meters are available, the old channel's meters are switched off and the new channel's switched
 * on, and the new channel's handlers are hooked before the base class sees the change. Each
 * meter's Level change is relayed as PostGainMeterLevel or PostLimiterMeterLevel, and both read
 * SelectedChannel cast to CTelcoTransmit.
 */
using System;
using BusinessModels;
using Common.Enumerations;
using WeldeNor;

namespace CommonUI.Models
{
  public class TelcoTransmitModel : ChannelModel
  {
    public TelcoTransmitModel()
      : base()
    {
    }

    /// <summary>
    /// Only the selected channel's meters are subscribed, so only they are unhooked before
    /// Deactivate and the base disposal run.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      // remove change notification event handler
      if (SelectedChannel != null)
      {
        ((CTelcoTransmit)SelectedChannel).PostGainMeter.PropertyChanged -= PostGainMeter_PropertyChanged;
        ((CTelcoTransmit)SelectedChannel).PostLimiterMeter.PropertyChanged -= PostLimiterMeter_PropertyChanged;
      }

      Deactivate();

      base.Dispose(disposing);
    }

    private void PostGainMeter_PropertyChanged(System.Object sender, System.ComponentModel.PropertyChangedEventArgs e)
    {
      switch (e.PropertyName)
      {
        case "Level":
          {
            RaisePropertyChanged("PostGainMeterLevel");
          }
          break;
      }
    }

    private void PostLimiterMeter_PropertyChanged(System.Object sender, System.ComponentModel.PropertyChangedEventArgs e)
    {
      switch (e.PropertyName)
      {
        case "Level":
          {
            RaisePropertyChanged("PostLimiterMeterLevel");
          }
          break;
      }
    }

    protected override void SelectedChannelChanged(IChannel oldChannel, IChannel newChannel)
    {
      // The meters of the old channel are unhooked and disabled only when it differs from the new
      // one.
      if ((oldChannel != null) && (!oldChannel.Equals(newChannel)))
      {
        ((CTelcoTransmit)oldChannel).PostGainMeter.PropertyChanged -= PostGainMeter_PropertyChanged;
        ((CTelcoTransmit)oldChannel).PostLimiterMeter.PropertyChanged -= PostLimiterMeter_PropertyChanged;

        if (AreMetersAvailable && IsActive)
        {
          EnableMeters(false, oldChannel);
        }
      }
      if (newChannel != null)
      {
        ((CTelcoTransmit)newChannel).PostGainMeter.PropertyChanged += PostGainMeter_PropertyChanged;
        ((CTelcoTransmit)newChannel).PostLimiterMeter.PropertyChanged += PostLimiterMeter_PropertyChanged;

        if (AreMetersAvailable && IsActive)
        {
          EnableMeters(true, newChannel);
        }
      }
      base.SelectedChannelChanged(oldChannel, newChannel);
    }

    protected override void EnableMeters(bool enable, IChannel channel)
    {
      // A null channel throws instead of sending a command with no meters.
      if (channel == null)
        throw new ArgumentNullException("channel");

      // Both meters travel in one command, post-limiter first and then post-gain.
      CMeter[] list = new CMeter[2]
      {
        new CMeter(((CTelcoTransmit)channel).PostLimiterMeter),
        new CMeter(((CTelcoTransmit)channel).PostGainMeter),
      };

      CMeterCmd cmd = new CMeterCmd()
      {
        Enable = (byte)(enable ? 1 : 0),
        Meter = list
      };

      CommandConsumer.SendCommand(cmd);
    }

    public Decimal PostGainMeterLevel
    {
      // Needs a selected CTelcoTransmit. With no selection, the null result of the cast makes the
      // member access throw.
      get { return ((CTelcoTransmit)SelectedChannel).PostGainMeter.Level; }
    }

    public Decimal PostLimiterMeterLevel
    {
      get { return ((CTelcoTransmit)SelectedChannel).PostLimiterMeter.Level; }
    }
  }
}
