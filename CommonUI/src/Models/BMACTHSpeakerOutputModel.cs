/*
 * View model over a group of speaker-output channels that turns changes on the channels, their
 * filters and the selected channel's two meters into property-change notifications for combined
 * values. It subscribes to every channel and filter present at construction, tracks additions and
 * removals through the collection event, and undoes all of it in Dispose before calling the base.
 * Meter handlers move with the selection: SelectedChannelChanged unhooks the old channel's meters
 * and hooks the new one's, sending meter enable commands only while meters are available and the
 * model is active. SyncFilter and SyncPolarity push the selected channel's settings to the other
 * channels through the command consumer.
 */
using System;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Xml.Linq;
using WeldeNor;

namespace CommonUI.Models
{
  public class BMACTHSpeakerOutputModel : ChannelModel
  {
    public BMACTHSpeakerOutputModel()
    {
      // The collection is hooked before it is walked, so channels added later get the same channel
      // and filter handlers as those already present.
      Channels.CollectionChanged += Channels_CollectionChanged;
      foreach (CBMACTHSpeakerOutput speaker in Channels)
      {
        speaker.PropertyChanged += Channel_PropertyChanged;
        foreach (CFilter filter in speaker.Filter)
        {
          filter.PropertyChanged += Filter_PropertyChanged;
        }
      }
    }

    protected override void Dispose(bool disposing)
    {
      // Meter handlers are attached only to the selected channel, so only its meters need
      // detaching here.
      if (SelectedChannel != null)
      {
        ((CBMACTHSpeakerOutput)SelectedChannel).PreGainMeter.PropertyChanged -= PreGainMeter_PropertyChanged;
        ((CBMACTHSpeakerOutput)SelectedChannel).LevelOutMeter.PropertyChanged -= LevelOutMeter_PropertyChanged;
      }
      Deactivate();

      Channels.CollectionChanged -= Channels_CollectionChanged;
      foreach (CBMACTHSpeakerOutput speaker in Channels)
      {
        speaker.PropertyChanged -= Channel_PropertyChanged;
        foreach (CFilter filter in speaker.Filter)
        {
          filter.PropertyChanged -= Filter_PropertyChanged;
        }
      }

      base.Dispose(disposing);
    }

    private void Channels_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
    {
      if (e.NewItems != null)
      {
        foreach (CBMACTHSpeakerOutput item in e.NewItems)
        {
          item.PropertyChanged += Channel_PropertyChanged;
          foreach(CFilter filter in item.Filter)
          {
            filter.PropertyChanged += Filter_PropertyChanged;
          }
        }
      }
      // A replace action fills both NewItems and OldItems, so both branches can run for one event.
      if (e.OldItems != null)
      {
        foreach (CBMACTHSpeakerOutput item in e.OldItems)
        {
          item.PropertyChanged -= Channel_PropertyChanged;
          foreach(CFilter filter in item.Filter)
          {
            filter.PropertyChanged -= Filter_PropertyChanged;
          }
        }
      }
    }

    private void Channel_PropertyChanged(object sender, PropertyChangedEventArgs e)
    {
      switch (e.PropertyName)
      {
        // A polarity change on any channel can also change whether the channels disagree, so both
        // names are raised.
        case "Polarity":
          RaisePropertyChanged("Polarity");
          RaisePropertyChanged("PolarityIndeterminate");
          break;
      }
    }

    private void Filter_PropertyChanged(object sender, PropertyChangedEventArgs e)
    {
      switch (e.PropertyName)
      {
        // Any of these filter fields can change whether a filter counts as active or whether
        // channels still match, so both derived properties are raised.
        case "FilterType":
        case "FilterSubType":
        case "FilterGain":
        case "Bandwidth":
        case "Frequency":
        case "FilterSlope":
        case "Enable":
          RaisePropertyChanged("FilterStatus");
          RaisePropertyChanged("FiltersIndeterminate");
          break;
      }
    }

    private void LevelOutMeter_PropertyChanged(object sender, PropertyChangedEventArgs e)
    {
      switch (e.PropertyName)
      {
        case "Level":
          RaisePropertyChanged("LevelOutMeterLevel");
          break;
      }
    }

    private void PreGainMeter_PropertyChanged(object sender, PropertyChangedEventArgs e)
    {
      switch (e.PropertyName)
      {
        case "Level":
          RaisePropertyChanged("PreGainMeterLevel");
          break;
      }
    }

    /// <summary>
    /// Returns 1 when the selected channel has at least one filter with a nonzero type and Enable
    /// equal to 1; filters (type 0, enabled) and (type 3, Enable 0) give 0, and adding (type 2,
    /// Enable 1) gives 1.
    /// </summary>
    public byte FilterStatus
    {
      get
      {
        foreach (CFilter filter in ((IHaveFilters)SelectedChannel).Filter)
        {
          if ((filter.FilterType != 0) && (filter.Enable == 1)) { return 1; }
        }
        return 0;
      }
    }

    public bool FiltersIndeterminate
    {
      get
      {
        // Each filter slot of every channel after the first is compared with the same slot on
        // channel 0; the slot count comes from the selected channel, so every channel needs at
        // least that many filters. With a single channel the inner loop never runs and the result
        // is false.
        for (int i = 0; i < ((IHaveFilters)SelectedChannel).Filter.Length; i++)
        {
          for (int j = 1; j < Channels.Count; j++)
          {
            if (!((IHaveFilters)Channels[j]).Filter[i].FilterEquals(((CBMACTHSpeakerOutput)Channels[0]).Filter[i]))
            {
              return true;
            }
          }
        }
        return false;
      }
    }

    public byte Polarity
    {
      get {return ((CBMACTHSpeakerOutput)SelectedChannel).Polarity; }
      set {SetValue(CBMACTHSpeakerOutput.PolarityPropertyID, value, false); }
    }

    public bool PolarityIndeterminate
    {
      get
      {
        // The first channel's polarity becomes the reference and the first channel that differs
        // returns true; with no channels the result is false.
        bool firstChannel = true;
        byte polarity = 0;
        foreach (CBMACTHSpeakerOutput speaker in Channels)
        {
          if (firstChannel)
          {
            polarity = speaker.Polarity;
            firstChannel = false;
          }
          if (speaker.Polarity != polarity)
          {
            return true;
          }
        }
        return false;
      }
    }

    public decimal PreGainMeterLevel { get { return ((CBMACTHSpeakerOutput)SelectedChannel).PreGainMeter.Level; } }
    
    public decimal LevelOutMeterLevel { get { return ((CBMACTHSpeakerOutput)SelectedChannel).LevelOutMeter.Level; } }

    protected override void SelectedChannelChanged(IChannel oldChannel, IChannel newChannel)
    {
      // The previous channel's meters are unhooked and, when meters are live, switched off before
      // the new channel's meters are hooked and switched on.
      if ((oldChannel != null) && (!oldChannel.Equals(newChannel)))
      {
        ((CBMACTHSpeakerOutput)oldChannel).PreGainMeter.PropertyChanged -= PreGainMeter_PropertyChanged;
        ((CBMACTHSpeakerOutput)oldChannel).LevelOutMeter.PropertyChanged -= LevelOutMeter_PropertyChanged;
        if (AreMetersAvailable && IsActive)
        {
          EnableMeters(false, oldChannel);
        }
      }
      if (newChannel != null)
      {
        ((CBMACTHSpeakerOutput)newChannel).PreGainMeter.PropertyChanged += PreGainMeter_PropertyChanged;
        ((CBMACTHSpeakerOutput)newChannel).LevelOutMeter.PropertyChanged += LevelOutMeter_PropertyChanged;
        if(AreMetersAvailable && IsActive)
        {
          EnableMeters(true, newChannel);
        }
      }
      base.SelectedChannelChanged(oldChannel, newChannel);
    }

    protected override void EnableMeters(bool enable, IChannel channel)
    {
      if (channel == null) { throw new ArgumentNullException("channel"); }
      // Both meters of the channel go into a single command, with Enable 1 to switch them on and 0
      // to switch them off.
      CMeter[] meters = new CMeter[]
        {
          new CMeter(((CBMACTHSpeakerOutput)channel).PreGainMeter),
          new CMeter(((CBMACTHSpeakerOutput)channel).LevelOutMeter),
        };
      CMeterCmd command = new CMeterCmd() { Enable = (byte)(enable ? 1 : 0), Meter = meters };
      CommandConsumer.SendCommand(command);
    }

    public void SyncFilter()
    {
      for (int i = 0; i < ((CBMACTHSpeakerOutput)SelectedChannel).Filter.Length; i++)
      {
        // Each filter of the selected channel is serialized into a wrapper element, and its first
        // child is kept as the filter's own XML so it can be read into the other channels'
        // filters.
        XElement filterXElement = new XElement("Filter");
        ((IHaveFilters)SelectedChannel).Filter[i].ToXml(ref filterXElement, "", 0u);
        filterXElement = filterXElement.Elements().First();
        foreach (CBMACTHSpeakerOutput channel in Channels)
        {
          // The selected channel is skipped by comparing location IDs.
          if (!channel.LocationID.Equals(SelectedChannel.LocationID))
          {
            // A copy of the target channel's filter is built through its type's constructor that
            // takes a filter, then loaded from the source XML; the command is addressed by the
            // copy's LocationID.
            CFilter newFilter = (CFilter)Activator.CreateInstance(((IHaveFilters)channel).Filter[i].GetType(), ((IHaveFilters)channel).Filter[i]);
            newFilter.FromXml(filterXElement, "", true, true);

            CSetValueObjectCmd command = new CSetValueObjectCmd()
            {
              ObjectData = newFilter,
              LocationID = new CLocationID(newFilter.LocationID)
            };
            CommandConsumer.SendCommand(command);
          }
        }
      }
    }

    /// <summary>
    /// Sends the current polarity, read from the selected channel, back through SetValue.
    /// </summary>
    public void SyncPolarity() {SetValue(CBMACTHSpeakerOutput.PolarityPropertyID, Polarity, false);}
  }
}
