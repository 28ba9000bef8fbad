/*
 * Presents the telephone receive channels in the inherited Channels collection as one bindable
 * view model centred on SelectedChannel. Each channel and its NoiseCancellation object are hooked
 * when added to Channels and unhooked when removed. A per-channel change therefore re-raises both
 * the selected channel's value and an Indeterminate flag that tells whether the channels disagree.
 * Only the selected channel's pre-gain and post-gain meters are watched, and meter-enable commands
 * follow the selection while the model is active and meters are available. The Sync methods send
 * commands that copy the selected channel's settings to the rest. Value getters cast
 * SelectedChannel, so they need a selected CTelcoReceive.
 */
using System;
using System.Collections.Specialized;
using System.Linq;
using System.Xml.Linq;
using BusinessModels;
using BusinessModels.Interfaces;
using Common.Enumerations;
using WeldeNor;

namespace CommonUI.Models
{
  public class TelcoReceiveModel : ChannelModel
  {
    public TelcoReceiveModel()
      : base()
    {
      // Hooked in the constructor so that channels added later get their handlers; Dispose walks
      // Channels to undo those subscriptions.
      Channels.CollectionChanged += Channels_CollectionChanged;
    }

    protected override void Dispose(bool disposing)
    {
      // remove change notification event handler
      foreach (CTelcoReceive receive in Channels)
      {
        receive.PropertyChanged -= Channel_PropertyChanged;
        receive.NoiseCancellation.PropertyChanged -= NoiseCancellation_PropertyChanged;
      }
      // Only the selected channel's meters are ever subscribed, so only they need unhooking here.
      if (SelectedChannel != null)
      {
        ((CTelcoReceive)SelectedChannel).PreGainMeter.PropertyChanged -= PreGainMeter_PropertyChanged;
        ((CTelcoReceive)SelectedChannel).PostGainMeter.PropertyChanged -= PostGainMeter_PropertyChanged;
      }

      Deactivate();

      base.Dispose(disposing);
    }

    private void Channels_CollectionChanged(Object sender, NotifyCollectionChangedEventArgs e)
    {
      if (e.NewItems != null)
      {
        // The typed foreach casts each item, so an added item that is not a CTelcoReceive throws
        // InvalidCastException.
        foreach (CTelcoReceive added in e.NewItems)
        {
          added.PropertyChanged += Channel_PropertyChanged;
          added.NoiseCancellation.PropertyChanged += NoiseCancellation_PropertyChanged;
        }
      }
      if (e.OldItems != null)
      {
        foreach (CTelcoReceive removed in e.OldItems)
        {
          removed.PropertyChanged -= Channel_PropertyChanged;
          removed.NoiseCancellation.PropertyChanged -= NoiseCancellation_PropertyChanged;
        }
      }
    }

    private void Channel_PropertyChanged(System.Object sender, System.ComponentModel.PropertyChangedEventArgs e)
    {
      // Only these three names are relayed, and each raises the value together with its
      // Indeterminate flag. A change on any channel, selected or not, can make the channels agree
      // or disagree.
      switch (e.PropertyName)
      {
        case "ReceiveBoostLevel":
          {
            RaisePropertyChanged("ReceiveBoostLevel");
            RaisePropertyChanged("ReceiveBoostLevelIndeterminate");
          }
          break;
        case "ClearEffectEnable":
          {
            RaisePropertyChanged("ClearEffectEnable");
            RaisePropertyChanged("ClearEffectEnableIndeterminate");
          }
          break;
        case "AutomaticLevelControlEnable":
          {
            RaisePropertyChanged("AutomaticLevelControlEnable");
            RaisePropertyChanged("AutomaticLevelControlEnableIndeterminate");
          }
          break;
      }
    }

    private void NoiseCancellation_PropertyChanged(System.Object sender, System.ComponentModel.PropertyChangedEventArgs e)
    {
      switch (e.PropertyName)
      {
        // Both the enable flag and the level feed NoiseCancellationIndeterminate, so a level
        // change also raises NoiseCancellationStatus, even though that property shows only the
        // enable flag.
        case "Enable":
        case "NoiseCancellationLevel":
          {
            RaisePropertyChanged("NoiseCancellationStatus");
            RaisePropertyChanged("NoiseCancellationIndeterminate");
          }
          break;
      }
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

    private void PreGainMeter_PropertyChanged(System.Object sender, System.ComponentModel.PropertyChangedEventArgs e)
    {
      switch (e.PropertyName)
      {
        case "Level":
          {
            RaisePropertyChanged("PreGainMeterLevel");
          }
          break;
      }
    }

    protected override void SelectedChannelChanged(IChannel oldChannel, IChannel newChannel)
    {
      // The old channel's meter handlers are removed and its meters switched off before the new
      // channel's meters are hooked and switched on.
      if ((oldChannel != null) && (!oldChannel.Equals(newChannel)))
      {
        ((CTelcoReceive)oldChannel).PreGainMeter.PropertyChanged -= PreGainMeter_PropertyChanged;
        ((CTelcoReceive)oldChannel).PostGainMeter.PropertyChanged -= PostGainMeter_PropertyChanged;

        if (AreMetersAvailable && IsActive)
        {
          EnableMeters(false, oldChannel);
        }
      }
      if (newChannel != null)
      {
        ((CTelcoReceive)newChannel).PreGainMeter.PropertyChanged += PreGainMeter_PropertyChanged;
        ((CTelcoReceive)newChannel).PostGainMeter.PropertyChanged += PostGainMeter_PropertyChanged;

        if (AreMetersAvailable && IsActive)
        {
          EnableMeters(true, newChannel);
        }
      }
      // The base class is told about the change only after the meter subscriptions have moved.
      base.SelectedChannelChanged(oldChannel, newChannel);
    }

    /// <summary>
    /// Sends a single command covering both meters of the given channel, pre-gain first and then
    /// post-gain, with Enable set to 1 or 0.
    /// </summary>
    protected override void EnableMeters(bool enable, IChannel channel)
    {
      if (channel == null)
        throw new ArgumentNullException("channel");

      CMeter[] list = new CMeter[2]
      {
        new CMeter(((CTelcoReceive)channel).PreGainMeter),
        new CMeter(((CTelcoReceive)channel).PostGainMeter),
      };

      CMeterCmd cmd = new CMeterCmd()
      {
        Enable = (byte)(enable ? 1 : 0),
        Meter = list
      };

      CommandConsumer.SendCommand(cmd);
    }

    public Decimal ReceiveBoostLevel
    {
      get { return ((CTelcoReceive)SelectedChannel).ReceiveBoostLevel; }
      // Passes false in the last argument, while SyncReceiveBoostLevel calls the same SetValue
      // with true.
      set { SetValue(CTelcoReceive.ReceiveBoostLevelPropertyID, value, false); }
    }

    /// <summary>
    /// Every channel is compared with the first one's level, and the getter returns true at the
    /// first mismatch. Example: levels 3, 3, 5 give true at the third channel, and 3, 3, 3 give
    /// false. Empty Channels or a single channel gives false.
    /// </summary>
    public Boolean ReceiveBoostLevelIndeterminate
    {
      get
      {
        Boolean first = true;
        Decimal lastLevel = 0;

        foreach (CTelcoReceive ch in Channels)
        {
          if (first)
          {
            lastLevel = ch.ReceiveBoostLevel;
            first = false;
          }

          if (ch.ReceiveBoostLevel != lastLevel)
            return true;
        }
        return false;
      }
    }

    public Byte NoiseCancellationStatus
    {
      get { return ((CTelcoReceive)SelectedChannel).NoiseCancellation.Enable; }
    }

    /// <summary>
    /// Channels count as differing if either the enable flag or the level differs. Example: two
    /// enabled channels at levels 2 and 4 give true, even though NoiseCancellationStatus shows the
    /// same enable value for both.
    /// </summary>
    public Boolean NoiseCancellationIndeterminate
    {
      get
      {
        Boolean first = true;
        Byte lastEnable = 0;
        Byte lastLevel = 0;

        foreach (CTelcoReceive ch in Channels)
        {
          if (first)
          {
            lastEnable = ch.NoiseCancellation.Enable;
            lastLevel = ch.NoiseCancellation.NoiseCancellationLevel;
            first = false;
          }

          if ((ch.NoiseCancellation.Enable != lastEnable) || (ch.NoiseCancellation.NoiseCancellationLevel != lastLevel))
            return true;
        }
        return false;
      }
    }

    public Boolean ClearEffectEnable
    {
      get { return ((CTelcoReceive)SelectedChannel).ClearEffectEnable; }
      set { SetValue(CTelcoReceive.ClearEffectEnablePropertyID, value, false); }
    }

    public Boolean ClearEffectEnableIndeterminate
    {
      get
      {
        Boolean first = true;
        Boolean lastEnable = false;

        foreach (CTelcoReceive ch in Channels)
        {
          if (first)
          {
            lastEnable = ch.ClearEffectEnable;
            first = false;
          }

          if (ch.ClearEffectEnable != lastEnable)
            return true;
        }
        return false;
      }
    }

    public Byte AutomaticLevelControlEnable
    {
      get { return ((CTelcoReceive)SelectedChannel).AutomaticLevelControlEnable; }
      set { SetValue(CTelcoReceive.AutomaticLevelControlEnablePropertyID, value, false); }
    }

    public Boolean AutomaticLevelControlEnableIndeterminate
    {
      get
      {
        Boolean first = true;
        Byte lastEnable = 0;

        foreach (CTelcoReceive ch in Channels)
        {
          if (first)
          {
            lastEnable = ch.AutomaticLevelControlEnable;
            first = false;
          }

          if (ch.AutomaticLevelControlEnable != lastEnable)
            return true;
        }
        return false;
      }
    }

    public Decimal PreGainMeterLevel
    {
      get { return ((CTelcoReceive)SelectedChannel).PreGainMeter.Level; }
    }

    public Decimal PostGainMeterLevel
    {
      get { return ((CTelcoReceive)SelectedChannel).PostGainMeter.Level; }
    }

    /// <summary>
    /// Asks KernelMgr for the parent of the selected channel's location. It returns null on any
    /// error code, or when the parent is missing or is not a CTelcoProps.
    /// </summary>
    public CTelcoProps DeviceProps
    {
      get
      {
        EErrorCode errCode = KernelMgr.GetParent(SelectedChannel.LocationID, out Object dataModel);
        if (errCode != EErrorCode.None)
          return null;
        if ((dataModel == null) || (!(dataModel is CTelcoProps)))
          return null;

        return dataModel as CTelcoProps;
      }
    }

    public void SyncReceiveBoostLevel()
    {
      // Resends the selected channel's current level with the last argument set to true, unlike
      // the property setter.
      SetValue(CTelcoReceive.ReceiveBoostLevelPropertyID, ReceiveBoostLevel, true);
    }

    /// <summary>
    /// Serializes the selected channel's noise-cancellation settings to XML once and reuses them
    /// for every other channel. ToXml fills the wrapper element by ref and First takes its first
    /// child, so ToXml must add at least one element or First throws.
    /// </summary>
    public void SyncNoiseCanceller()
    {
      XElement source = new XElement("NoiseCanceller");
      ((IHaveNoiseCancellation)SelectedChannel).NoiseCancellation.ToXml(ref source, String.Empty);
      source = source.Elements().First();
      foreach (IChannel ch in Channels)
      {
        // Channels are matched by LocationID, so the selected channel is skipped and receives no
        // command.
        if (!ch.LocationID.Equals(SelectedChannel.LocationID))
        {
          // Activator builds a new object of the target channel's own noise-cancellation type
          // through a public constructor that takes the existing object. If that type has no such
          // constructor, MissingMethodException is thrown.
          CNoiseCancellation toAssign = (CNoiseCancellation)Activator.CreateInstance(((IHaveNoiseCancellation)ch).NoiseCancellation.GetType(), ((IHaveNoiseCancellation)ch).NoiseCancellation);
          toAssign.FromXml(source, String.Empty, true, true);
          // The command is addressed by the new object's LocationID, which is read after FromXml
          // has loaded the copied settings.
          CSetValueObjectCmd cmd = new CSetValueObjectCmd()
          {
            ObjectData = toAssign,
            LocationID = new CLocationID(toAssign.LocationID)
          };
          CommandConsumer.SendCommand(cmd);
        }
      }
    }

    public void SyncClearEffectEnable()
    {
      SetValue(CTelcoReceive.ClearEffectEnablePropertyID, ClearEffectEnable, true);
    }

    public void SyncAutomaticLevelControlEnable()
    {
      SetValue(CTelcoReceive.AutomaticLevelControlEnablePropertyID, AutomaticLevelControlEnable, true);
    }
  }
}
