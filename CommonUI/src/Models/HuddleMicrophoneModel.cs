/*
 * Presents a collection of huddle microphone channels as one editable view. It listens for
 * property changes on each channel and on its AGC, noise cancellation, gate, filter and signal
 * generator objects, and re-raises them under the aggregate property names this model exposes.
 * Value and status properties read the selected channel. The Indeterminate properties report
 * whether the channels disagree. Meter handlers are attached only to the selected channel and are
 * swapped in SelectedChannelChanged, which also turns device metering on or off. The Sync methods
 * push the selected channel's settings to the other channels, either through SetValue or by
 * sending set-value-object commands built from XML.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Controls;
using System.Xml.Linq;
using WeldeNor;

namespace CommonUI.Models
{
  public class HuddleMicrophoneModel : ChannelModel
  {
    /// <summary>
    /// Detaches every handler that the constructor and Channels_CollectionChanged attach, walking
    /// the same sub-objects in the same shape, before the base class disposes. Each channel is cast
    /// to CHuddleMicrophone, so a channel of any other type throws here.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      Channels.CollectionChanged -= Channels_CollectionChanged;

      // Handlers are removed from the channels still in the collection at dispose time. Channels
      // removed earlier were already detached in Channels_CollectionChanged.
      foreach (var channel in Channels)
      {
        var huddleMic = (CHuddleMicrophone)channel;
        huddleMic.PropertyChanged -= Channel_PropertyChanged;

        huddleMic.AGC.PropertyChanged -= AGC_PropertyChanged;

        huddleMic.NoiseCancellation.PropertyChanged -= NoiseCancellation_PropertyChanged;

        huddleMic.Gate.PropertyChanged -= Gate_PropertyChanged;

        foreach (var filter in huddleMic.Filter)
        {
          filter.PropertyChanged -= Filter_PropertyChanged;
        }

        huddleMic.SignalGenerator.PropertyChanged -= SignalGenerator_PropertyChanged;
      }

      base.Dispose(disposing);
    }

    /// <summary>
    /// Subscribes to the collection first, then to every channel already in it, so channels present
    /// at construction and channels added later are wired the same way.
    /// </summary>
    public HuddleMicrophoneModel()
    {
      (Channels as System.Collections.Specialized.INotifyCollectionChanged).CollectionChanged += Channels_CollectionChanged;

      foreach (var channel in Channels)
      {
        var huddleMic = (CHuddleMicrophone)channel;
        huddleMic.PropertyChanged += Channel_PropertyChanged;

        huddleMic.AGC.PropertyChanged += AGC_PropertyChanged;  

        huddleMic.NoiseCancellation.PropertyChanged += NoiseCancellation_PropertyChanged;

        huddleMic.Gate.PropertyChanged += Gate_PropertyChanged;  

        // Each filter in a channel's Filter array gets its own subscription, because a change on
        // any one filter must refresh the aggregate filter properties.
        foreach (var filter in huddleMic.Filter)
        {
          filter.PropertyChanged += Filter_PropertyChanged;
        }

        huddleMic.SignalGenerator.PropertyChanged += SignalGenerator_PropertyChanged;
      }
    }

    // Track changes to the Channels collection
    private void Channels_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
    {
      // Handles add, remove and replace the same way: NewItems are subscribed and OldItems are
      // unsubscribed. The foreach casts each item to CHuddleMicrophone, so adding any other
      // channel type throws here.
      if (e.NewItems != null)
      {
        foreach (CHuddleMicrophone model in e.NewItems)
        {
          model.PropertyChanged += Channel_PropertyChanged;

          model.AGC.PropertyChanged += AGC_PropertyChanged;

          model.NoiseCancellation.PropertyChanged += NoiseCancellation_PropertyChanged;

          model.Gate.PropertyChanged += Gate_PropertyChanged;

          foreach (var filter in model.Filter)
          {
            filter.PropertyChanged += Filter_PropertyChanged;
          }

          model.SignalGenerator.PropertyChanged += SignalGenerator_PropertyChanged;
        }
      }

      // On a replace, both blocks run. The outgoing channel is detached in the same call that
      // attaches the incoming one.
      if (e.OldItems != null)
      {
        foreach (CHuddleMicrophone model in e.OldItems)
        {
          model.PropertyChanged -= Channel_PropertyChanged;

          model.AGC.PropertyChanged -= AGC_PropertyChanged;

          model.NoiseCancellation.PropertyChanged -= NoiseCancellation_PropertyChanged;

          model.Gate.PropertyChanged -= Gate_PropertyChanged;

          foreach (var filter in model.Filter)
          {
            filter.PropertyChanged -= Filter_PropertyChanged;
          }

          model.SignalGenerator.PropertyChanged -= SignalGenerator_PropertyChanged;
        }
      }
    }

    #region Event Handlers

    /// <summary>
    /// Any gate setting change only marks the gate's indeterminate state as stale. There is no
    /// separate gate status property to refresh.
    /// </summary>
    private void Gate_PropertyChanged(object sender, PropertyChangedEventArgs e)
    {
      switch (e.PropertyName)
      {
        case "ChairmanOverrideEnable":
        case "AdaptiveAmbientEnable":
        case "OffAttenuation":
        case "AmbientLevel":
        case "DecayRate":
        case "GateHold":
        case "GateRatio":
        case "GateMode":
          RaisePropertyChanged("GateIndeterminate");
          break;
      }
    }

    /// <summary>
    /// The listed names match the fields that FilterEquals and FilterStatus depend on. A change in
    /// any one filter of any channel refreshes both aggregates.
    /// </summary>
    private void Filter_PropertyChanged(object sender, PropertyChangedEventArgs e)
    {
      switch (e.PropertyName)
      {
        case "FilterSubType":
        case "FilterType":
        case "Enable":
        case "FilterGain":
        case "Frequency":
        case "FilterSlope":
        case "Bandwidth":
          RaisePropertyChanged("FilterStatus");
          RaisePropertyChanged("FiltersIndeterminate");
          break;
      }
    }

    void AGC_PropertyChanged(object sender, PropertyChangedEventArgs e)
    {
      // These five names are the AGC fields that AgcIndeterminate compares, apart from AgcAlcMode,
      // which lives on the channel and is handled in Channel_PropertyChanged.
      if (e.PropertyName == "Enable" || e.PropertyName == "Target" || e.PropertyName == "Gain" || e.PropertyName == "Attack" || e.PropertyName == "Threshold")
      {
        RaisePropertyChanged("AgcStatus");
        RaisePropertyChanged("AgcIndeterminate");
      }
    }

    /// <summary>
    /// Translates channel-level property names into the aggregate names bound by the view. Several
    /// echo-canceller fields all map to EchoCancelEnableStatus plus EchoCancellerIndeterminate,
    /// because that indeterminate check compares all five of them.
    /// </summary>
    void Channel_PropertyChanged(object sender, PropertyChangedEventArgs e)
    {
      switch (e.PropertyName)
      {
        case "RefGain":
        case "NonLinearProcessing":
        case "PushToTalkThreshold":
        case "PushToTalkEnable":
        case "EchoCancelEnable":
          RaisePropertyChanged("EchoCancelEnableStatus");
          RaisePropertyChanged("EchoCancellerIndeterminate");
          break;
        case "LineInput":
          RaisePropertyChanged("LineInput");
          RaisePropertyChanged("LineInputIndeterminate");
          break;
        // AgcIndeterminate compares AgcAlcMode alongside the AGC fields, so a mode change must
        // also refresh it.
        case "AgcAlcMode":
          RaisePropertyChanged("AgcAlcMode");
          RaisePropertyChanged("AgcAlcModeIndeterminate");
          RaisePropertyChanged("AgcIndeterminate");
          break;
        case "PhantomPowerEnable":
          RaisePropertyChanged("PhantomPowerEnable");
          RaisePropertyChanged("PhantomPowerEnableIndeterminate");
          break;
        case "CoarseGain":
          RaisePropertyChanged("CoarseGain");
          RaisePropertyChanged("CoarseGainIndeterminate");
          break;
      }
    }

    void NoiseCancellation_PropertyChanged(object sender, PropertyChangedEventArgs e)
    {
      if (e.PropertyName == "Enable" || e.PropertyName == "NoiseCancellationLevel")
      {
        RaisePropertyChanged("NoiseCancellationStatus");
        RaisePropertyChanged("NoiseCancellationIndeterminate");
      }
    }

    /// <summary>
    /// Any of these four signal generator fields refreshes the enable flag and its indeterminate
    /// state, although SigGenEnabledIndeterminate compares only Enable.
    /// </summary>
    private void SignalGenerator_PropertyChanged(object sender, PropertyChangedEventArgs e)
    {
      if (e.PropertyName == "Enable" || e.PropertyName == "SignalGeneratorType" || e.PropertyName == "Frequency" || e.PropertyName == "Amplitude")
      {
        RaisePropertyChanged("SigGenEnabled");
        RaisePropertyChanged("SigGenEnabledIndeterminate");
      }
    }

    /// <summary>
    /// The meter handlers below are attached only to the selected channel's meters, in
    /// SelectedChannelChanged. Level changes on other channels' meters therefore raise nothing
    /// here.
    /// </summary>
    void ERLEMeter_PropertyChanged(object sender, PropertyChangedEventArgs e)
    {
      if (e.PropertyName == "Level")
        RaisePropertyChanged("ERLEMeterLevel");
    }

    /// <summary>
    /// AecStatusLevel is derived from ERLMeterLevel, so both names are raised together.
    /// </summary>
    void ERLMeter_PropertyChanged(object sender, PropertyChangedEventArgs e)
    {
      if (e.PropertyName == "Level")
      {
        RaisePropertyChanged("ERLMeterLevel");
        RaisePropertyChanged("AecStatusLevel");
      }
    }

    void PostGateMeter_PropertyChanged(object sender, PropertyChangedEventArgs e)
    {
      if (e.PropertyName == "Level")
        RaisePropertyChanged("PostGateMeterLevel");
    }

    void PostProcessMeter_PropertyChanged(object sender, PropertyChangedEventArgs e)
    {
      if (e.PropertyName == "Level")
        RaisePropertyChanged("PostProcessMeterLevel");
    }

    void PostGainMeter_PropertyChanged(object sender, PropertyChangedEventArgs e)
    {
      if (e.PropertyName == "Level")
        RaisePropertyChanged("PostGainMeterLevel");
    }

    void PreGainMeter_PropertyChanged(object sender, PropertyChangedEventArgs e)
    {
      if (e.PropertyName == "Level")
        RaisePropertyChanged("PreGainMeterLevel");
    }

    #endregion Event Handlers

    #region Properties

    /// <summary>
    /// Reads from the selected channel, which must be a non-null CHuddleMicrophone or the getter
    /// throws. The setter hands the property ID and value to SetValue in the base class.
    /// </summary>
    public bool LineInput
    {
      get
      {
        return ((SelectedChannel as CHuddleMicrophone).LineInput);
      }

      set
      {
        SetValue(CHuddleMicrophone.LineInputPropertyID, value);
      }
    }

    /// <summary>
    /// Takes the first channel's value as the baseline and returns true at the first channel that
    /// differs. The first channel compares equal to itself. An empty collection, or one with a
    /// single channel, yields false. Example: LineInput values true, true, false return true when
    /// the third channel is reached.
    /// </summary>
    public bool LineInputIndeterminate
    {
      get
      {
        bool first = true;
        bool test = false;

        foreach (CHuddleMicrophone item in Channels)
        {
          if (first)
          {
            test = item.LineInput;
            first = false;
          }

          if (item.LineInput != test)
          {
            return true;
          }
        }

        return false;
      }
    }

    public bool PhantomPowerEnable
    {
      get
      {
        return ((SelectedChannel as CHuddleMicrophone).PhantomPowerEnable);
      }

      set
      {
        SetValue(CHuddleMicrophone.PhantomPowerEnablePropertyID, value);
      }
    }

    public bool PhantomPowerEnableIndeterminate
    {
      get
      {
        bool first = true;
        bool test = false;

        foreach (CHuddleMicrophone item in Channels)
        {
          if (first)
          {
            test = item.PhantomPowerEnable;
            first = false;
          }

          if (item.PhantomPowerEnable != test)
          {
            return true;
          }
        }

        return false;
      }
    }

    public byte CoarseGain
    {
      get
      {
        return ((SelectedChannel as CHuddleMicrophone).CoarseGain);
      }

      set
      {
        SetValue(CHuddleMicrophone.CoarseGainPropertyID, value);
      }
    }


    /// <summary>
    /// CoarseGain is a byte and is held in a float baseline. Every byte value 0 to 255 converts to
    /// float exactly, so the comparison matches a byte comparison.
    /// </summary>
    public bool CoarseGainIndeterminate
    {
      get
      {
        bool first = true;
        float test = 0f;

        foreach (CHuddleMicrophone item in Channels)
        {
          if (first)
          {
            test = item.CoarseGain;
            first = false;
          }

          if (item.CoarseGain != test)
          {
            return true;
          }
        }

        return false;
      }
    }

    /// <summary>
    /// Reports only EchoCancelEnable of the selected channel, while the paired indeterminate flag
    /// covers all five echo-canceller settings.
    /// </summary>
    public byte EchoCancelEnableStatus
    {
      get
      {
        return ((SelectedChannel as CHuddleMicrophone).EchoCancelEnable);
      }
    }

    /// <summary>
    /// True when any channel differs from the first in any of the five echo-canceller fields:
    /// enable, push-to-talk enable, push-to-talk threshold, nonlinear processing or reference gain.
    /// The same first-channel baseline rule applies, so zero or one channel gives false.
    /// </summary>
    public bool EchoCancellerIndeterminate
    {
      get
      {
        bool first = true;
        byte aec = 0;
        bool ptt = false;
        decimal ptThresh = 0;
        byte nonLin = 0;
        short refGain = 0;

        foreach (CHuddleMicrophone item in Channels)
        {
          if (first)
          {
            aec = item.EchoCancelEnable;
            ptt = item.PushToTalkEnable;
            ptThresh = item.PushToTalkThreshold;
            nonLin = item.NonLinearProcessing;
            refGain = item.RefGain;

            first = false;
          }

          if (item.EchoCancelEnable != aec || item.PushToTalkEnable != ptt || item.PushToTalkThreshold != ptThresh || item.NonLinearProcessing != nonLin || item.RefGain != refGain)
          {
            return true;
          }
        }

        return false;
      }
    }

    /// <summary>
    /// Returns -99 instead of the ERL meter reading while IsConnected is false, so the view shows a
    /// floor value rather than a stale level.
    /// </summary>
    public decimal AecStatusLevel
    {
      get
      {
        return IsConnected ? ERLMeterLevel : -99;
      }
    }

    public byte NoiseCancellationStatus
    {
      get
      {
        return ((SelectedChannel as CHuddleMicrophone).NoiseCancellation.Enable);
      }
    }

    /// <summary>
    /// Compares both the enable flag and the level against the first channel, so channels that are
    /// all disabled but set to different levels still count as indeterminate.
    /// </summary>
    public bool NoiseCancellationIndeterminate
    {
      get
      {
        bool first = true;
        byte ncEn = 0;
        byte ncLvl = 0;

        foreach (CHuddleMicrophone item in Channels)
        {
          if (first)
          {
            ncEn = item.NoiseCancellation.Enable;
            ncLvl = item.NoiseCancellation.NoiseCancellationLevel;

            first = false;
          }

          if (item.NoiseCancellation.Enable != ncEn || item.NoiseCancellation.NoiseCancellationLevel != ncLvl)
          {
            return true;
          }
        }

        return false;
      }
    }

    /// <summary>
    /// Returns 1 as soon as one filter of the selected channel has a nonzero FilterType and Enable
    /// equal to 1, and 0 otherwise, including for an empty Filter array. Example: filters with
    /// (type 0, enabled) and (type 2, disabled) give 0.
    /// </summary>
    public byte FilterStatus
    {
      get
      {
        foreach (CFilter filter in (SelectedChannel as CHuddleMicrophone).Filter)
        {
          if (filter.FilterType != 0 && filter.Enable == 1)
          {
            return 1;
          }
        }

        return 0;
      }
    }

    /// <summary>
    /// Compares every channel's filter at index f with channel 0's filter at the same index, using
    /// FilterEquals. The loop bound comes from the selected channel's filter count, so every
    /// channel needs at least that many filters. With fewer than two channels the inner loop never
    /// runs and the result is false.
    /// </summary>
    public bool FiltersIndeterminate
    {
      get
      {
        for (int f = 0; f < (SelectedChannel as CHuddleMicrophone).Filter.Length; f++)
        {
          for (int i = 1; i < Channels.Count; i++)
          {
            if (!(Channels[i] as CHuddleMicrophone).Filter[f].FilterEquals((Channels[0] as CHuddleMicrophone).Filter[f]))
            {
              return true;
            }
          }
        }

        return false;
      }
    }

    public byte AgcStatus
    {
      get
      {
        return ((SelectedChannel as CHuddleMicrophone).AGC.Enable);
      }
    }

    /// <summary>
    /// Mixes the channel-level AgcAlcMode with the AGC object's gain, target, attack and threshold,
    /// matching the notifications raised from both AGC_PropertyChanged and Channel_PropertyChanged.
    /// </summary>
    public bool AgcIndeterminate
    {
      get
      {
        bool first = true;
        byte alcMode = 0;
        decimal gain = 0;
        decimal target = 0;
        ushort attack = 0;
        decimal threshold = 0;

        foreach (CHuddleMicrophone item in Channels)
        {
          if (first)
          {
            alcMode = item.AgcAlcMode;
            gain = item.AGC.Gain;
            target = item.AGC.Target;
            attack = item.AGC.Attack;
            threshold = item.AGC.Threshold;

            first = false;
          }

          if (item.AgcAlcMode != alcMode || item.AGC.Gain != gain || item.AGC.Target != target || item.AGC.Attack != attack || item.AGC.Threshold != threshold)
          {
            return true;
          }
        }

        return false;
      }
    }

    public byte AgcAlcMode
    {
      get
      {
        return ((SelectedChannel as CHuddleMicrophone).AgcAlcMode);
      }
      set
      {
        SetValue(CHuddleMicrophone.AgcAlcModePropertyID, value);
      }
    }

    public bool AgcAlcModeIndeterminate
    {
      get
      {
        bool first = true;
        byte alcMode = 0;

        foreach (CHuddleMicrophone item in Channels)
        {
          if (first)
          {
            alcMode = item.AgcAlcMode;

            first = false;
          }

          if (item.AgcAlcMode != alcMode)
          {
            return true;
          }
        }

        return false;
      }
    }

    /// <summary>
    /// Always returns 0 regardless of the channels.
    /// </summary>
    public byte GatePresence
    {
      get
      {
        return 0;
      }
    }

    /// <summary>
    /// Each channel is cast to IHaveGate, and all eight gate fields are compared with the first
    /// channel's. One mismatch in any field returns true. Zero or one channel returns false.
    /// </summary>
    public bool GateIndeterminate
    {
      get
      {
        bool first = true;
        byte mode = 0;
        decimal hold = 0;
        byte ratio = 0;
        decimal ambientLevel = 0;
        byte decay = 0;
        decimal attenuation = 0;
        bool adaptive = false;
        bool chairman = false;

        foreach (IHaveGate item in Channels)
        {
          if (first)
          {
            mode = item.Gate.GateMode;
            hold = item.Gate.GateHold;
            ratio = item.Gate.GateRatio;
            ambientLevel = item.Gate.AmbientLevel;
            decay = item.Gate.DecayRate;
            attenuation = item.Gate.OffAttenuation;
            adaptive = item.Gate.AdaptiveAmbientEnable;
            chairman = item.Gate.ChairmanOverrideEnable;

            first = false;
          }

          if (item.Gate.GateMode != mode || item.Gate.GateHold != hold || item.Gate.GateRatio != ratio || item.Gate.AmbientLevel != ambientLevel ||
              item.Gate.DecayRate != decay || item.Gate.OffAttenuation != attenuation || item.Gate.AdaptiveAmbientEnable != adaptive || item.Gate.ChairmanOverrideEnable != chairman)
          {
            return true;
          }
        }

        return false;
      }
    }

    /// <summary>
    /// The setter passes the signal generator's own property ID, not a channel-level ID, to
    /// SetValue.
    /// </summary>
    public byte SigGenEnabled
    {
      get
      {
        return ((SelectedChannel as CHuddleMicrophone).SignalGenerator.Enable);
      }
      set
      {
        SetValue(CSignalGenerator.EnablePropertyID, value);
      }
    }

    /// <summary>
    /// Compares only the Enable byte across channels, even though frequency, amplitude and type
    /// changes also raise this property.
    /// </summary>
    public bool SigGenEnabledIndeterminate
    {
      get
      {
        bool first = true;
        byte sigGenEn = 0;

        foreach (IHaveSignalGenerator item in Channels)
        {
          if (first)
          {
            sigGenEn = item.SignalGenerator.Enable;

            first = false;
          }

          if (item.SignalGenerator.Enable != sigGenEn)
          {
            return true;
          }
        }

        return false;
      }
    }

    /// <summary>
    /// The meter level properties below always read the selected channel's meters. They are
    /// refreshed by the handlers attached in SelectedChannelChanged.
    /// </summary>
    public decimal PreGainMeterLevel
    {
      get
      {
        return ((SelectedChannel as CHuddleMicrophone).PreGainMeter.Level);
      }
    }

    public decimal PostGainMeterLevel
    {
      get
      {
        return ((SelectedChannel as CHuddleMicrophone).PostGainMeter.Level);
      }
    }

    public decimal PostProcessMeterLevel
    {
      get
      {
        return ((SelectedChannel as CHuddleMicrophone).PostProcessMeter.Level);
      }
    }

    public decimal PostGateMeterLevel
    {
      get
      {
        return ((SelectedChannel as CHuddleMicrophone).PostGateMeter.Level);
      }
    }

    public decimal ERLMeterLevel
    {
      get
      {
        return ((SelectedChannel as CHuddleMicrophone).ERLMeter.Level);
      }
    }

    public decimal ERLEMeterLevel
    {
      get
      {
        return ((SelectedChannel as CHuddleMicrophone).ERLEMeter.Level);
      }
    }

    #endregion Properties

    /// <summary>
    /// Moves the meter subscriptions from the old selected channel to the new one, then calls the
    /// base. When the old and new channels are equal, the detach and disable step is skipped.
    /// Metering commands are sent only while both AreMetersAvailable and IsActive are true.
    /// </summary>
    protected override void SelectedChannelChanged(IChannel oldChannel, IChannel newChannel)
    {
      if (oldChannel != null)
      {
        if (!oldChannel.Equals(newChannel))
        {
          (((CHuddleMicrophone)oldChannel).PreGainMeter).PropertyChanged -= PreGainMeter_PropertyChanged;
          (((CHuddleMicrophone)oldChannel).PostGainMeter).PropertyChanged -= PostGainMeter_PropertyChanged;
          (((CHuddleMicrophone)oldChannel).PostProcessMeter).PropertyChanged -= PostProcessMeter_PropertyChanged;
          (((CHuddleMicrophone)oldChannel).PostGateMeter).PropertyChanged -= PostGateMeter_PropertyChanged;
          (((CHuddleMicrophone)oldChannel).ERLMeter).PropertyChanged -= ERLMeter_PropertyChanged;
          (((CHuddleMicrophone)oldChannel).ERLEMeter).PropertyChanged -= ERLEMeter_PropertyChanged;

          // Turns off device metering for the channel no longer shown, so only the selected
          // channel's meters are requested.
          if (AreMetersAvailable)
          {
            if (IsActive)
            {
              EnableMeters(false, oldChannel);
            }
          }
        }
      }

      // Add event handlers to detect needed property changes
      if (newChannel != null)
      {
        (((CHuddleMicrophone)newChannel).PreGainMeter).PropertyChanged += PreGainMeter_PropertyChanged;
        (((CHuddleMicrophone)newChannel).PostGainMeter).PropertyChanged += PostGainMeter_PropertyChanged;
        (((CHuddleMicrophone)newChannel).PostProcessMeter).PropertyChanged += PostProcessMeter_PropertyChanged;
        (((CHuddleMicrophone)newChannel).PostGateMeter).PropertyChanged += PostGateMeter_PropertyChanged;
        (((CHuddleMicrophone)newChannel).ERLMeter).PropertyChanged += ERLMeter_PropertyChanged;
        (((CHuddleMicrophone)newChannel).ERLEMeter).PropertyChanged += ERLEMeter_PropertyChanged;

        // Requests metering for the newly selected channel, matching the handlers just attached.
        if (AreMetersAvailable)
        {
          if (IsActive)
          {
            EnableMeters(true, newChannel);
          }
        }
      }

      // Call the base
      base.SelectedChannelChanged(oldChannel, newChannel);
    }

    /// <summary>
    /// Sends one command that switches all six meters of the given channel together, with Enable
    /// encoded as 1 for on and 0 for off. A null channel throws ArgumentNullException before
    /// anything is sent.
    /// </summary>
    protected override void EnableMeters(bool enable, IChannel channel)
    {
      if (channel == null)
      {
        throw new ArgumentNullException("channel");
      }

      // Wraps each of the channel's six meter objects in a CMeter in a fixed order: pre-gain,
      // post-gain, post-process, post-gate, ERL, ERLE.
      CMeter[] meters = {
        new CMeter(((CHuddleMicrophone)channel).PreGainMeter),
        new CMeter(((CHuddleMicrophone)channel).PostGainMeter),
        new CMeter(((CHuddleMicrophone)channel).PostProcessMeter),
        new CMeter(((CHuddleMicrophone)channel).PostGateMeter),
        new CMeter(((CHuddleMicrophone)channel).ERLMeter),
        new CMeter(((CHuddleMicrophone)channel).ERLEMeter)
      };

      CMeterCmd cmdMeter = new CMeterCmd()
      {
        Enable = (byte)(enable ? 1 : 0),
        Meter = meters
      };

      CommandConsumer.SendCommand(cmdMeter);
    }

    /// <summary>
    /// Serializes the selected channel's signal generator to XML once, then builds a new generator
    /// for every other channel from that channel's own generator, applies the XML to the new
    /// instance, and sends it as a set-value-object command addressed to that channel.
    /// </summary>
    public void SyncSignalGenerator()
    {
      // Create an XElement to represent all properties in this object
      XElement xml = new XElement("SignalGenerator");
      (((IHaveSignalGenerator)SelectedChannel).SignalGenerator).ToXml(ref xml, "", 0); // No item index
      // ToXml writes into the wrapper element, and the first child is the generator's own element.
      // First throws if ToXml added no child.
      xml = xml.Elements().First();

      // Now we have the XML for the selected channel, we'll iterate through the others and set their data
      foreach (IHaveSignalGenerator item in Channels)
      {
        // The selected channel is recognized by LocationID rather than by reference, and no
        // command is sent to it.
        if (!item.LocationID.Equals(SelectedChannel.LocationID))
        {
          // Activator needs a constructor on the runtime type that accepts the existing object.
          // Without one, CreateInstance throws MissingMethodException. FromXml is applied to the
          // new instance, not to the channel's own generator.
          var newItem = (CSignalGenerator)Activator.CreateInstance(item.SignalGenerator.GetType(), item.SignalGenerator); // Clone
          newItem.FromXml(xml, "", true, true);

          // Send the SetValueObject command
          var cmd = new CSetValueObjectCmd()
          {
            ObjectData = newItem,
            LocationID = new CLocationID(newItem.LocationID)
          };

          CommandConsumer.SendCommand(cmd);
        }
      }
    }

    /// <summary>
    /// Passes the selected channel's CoarseGain back to SetValue with the extra true argument.
    /// SyncPhantomPower and SyncAgcAlcMode follow the same pattern.
    /// </summary>
    public void SyncCoarseGain()
    {
      SetValue(CHuddleMicrophone.CoarseGainPropertyID, CoarseGain, true);
    }

    public void SyncPhantomPower()
    {
      SetValue(CHuddleMicrophone.PhantomPowerEnablePropertyID, PhantomPowerEnable, true);
    }

    /// <summary>
    /// Copies the AGC object to the other channels the same way SyncSignalGenerator does. It then
    /// syncs AgcAlcMode separately, because that setting belongs to the channel rather than to the
    /// AGC object.
    /// </summary>
    public void SyncAGC()
    {
      // Create an XElement to represent all properties in this object
      XElement xml = new XElement("AGC");
      (((IHaveAGC)SelectedChannel).AGC).ToXml(ref xml, "", 0); // No item index
      xml = xml.Elements().First();

      // Now we have the XML for the selected channel, we'll iterate through the others and set their data
      foreach (IHaveAGC item in Channels)
      {
        if (!item.LocationID.Equals(SelectedChannel.LocationID))
        {
          var newItem = (CAGC)Activator.CreateInstance(item.AGC.GetType(), item.AGC); // Clone
          newItem.FromXml(xml, "", true, true);

          // Send the SetValueObject command
          var cmd = new CSetValueObjectCmd()
          {
            ObjectData = newItem,
            LocationID = new CLocationID(newItem.LocationID)
          };

          CommandConsumer.SendCommand(cmd);
        }
      }

      SyncAgcAlcMode();
    }

    public void SyncAgcAlcMode()
    {
      SetValue(CHuddleMicrophone.AgcAlcModePropertyID, AgcAlcMode, true);
    }

    /// <summary>
    /// Repeats the XML copy once per filter index, building a fresh wrapper element for each index.
    /// Filter f of the selected channel is sent only to filter f of each other channel. Every
    /// channel must have at least as many filters as the selected one, or the indexer throws.
    /// </summary>
    public void SyncFilter()
    {
      for (int f = 0; f < (SelectedChannel as CHuddleMicrophone).Filter.Length; f++)
      {
        // Create an XElement to represent all properties in this object
        XElement xml = new XElement("Filter");
        (((IHaveFilters)SelectedChannel).Filter[f]).ToXml(ref xml, "", 0); // No item index
        xml = xml.Elements().First();

        // Now we have the XML for the selected channel, we'll iterate through the others and set their data
        foreach (IHaveFilters item in Channels)
        {
          if (!item.LocationID.Equals(SelectedChannel.LocationID))
          {
            var newItem = (CFilter)Activator.CreateInstance(item.Filter[f].GetType(), item.Filter[f]); // Clone
            newItem.FromXml(xml, "", true, true);

            // Send the SetValueObject command
            var cmd = new CSetValueObjectCmd()
            {
              ObjectData = newItem,
              LocationID = new CLocationID(newItem.LocationID)
            };

            CommandConsumer.SendCommand(cmd);
          }
        }
      }
    }

    /// <summary>
    /// Same XML clone-and-send sequence as the other object syncs, applied to the noise
    /// cancellation object. The wrapper element's name is used only as a container and is discarded
    /// by the First call.
    /// </summary>
    public void SyncNoiseCanceller()
    {
      // Create an XElement to represent all properties in this object
      XElement xml = new XElement("NoiseCanceller");
      (((IHaveNoiseCancellation)SelectedChannel).NoiseCancellation).ToXml(ref xml, "", 0); // No item index
      xml = xml.Elements().First();

      // Now we have the XML for the selected channel, we'll iterate through the others and set their data
      foreach (IHaveNoiseCancellation item in Channels)
      {
        if (!item.LocationID.Equals(SelectedChannel.LocationID))
        {
          var newItem = (CNoiseCancellation)Activator.CreateInstance(item.NoiseCancellation.GetType(), item.NoiseCancellation); // Clone
          newItem.FromXml(xml, "", true, true);

          // Send the SetValueObject command
          var cmd = new CSetValueObjectCmd()
          {
            ObjectData = newItem,
            LocationID = new CLocationID(newItem.LocationID)
          };

          CommandConsumer.SendCommand(cmd);
        }
      }
    }

    /// <summary>
    /// Copies the five echo-canceller settings of the selected channel one at a time with SetValue,
    /// in the same set that EchoCancellerIndeterminate compares. Each value is read from
    /// SelectedChannel, which must be a CHuddleMicrophone.
    /// </summary>
    public void SyncAEC()
    {
      SetValue(CHuddleMicrophone.EchoCancelEnablePropertyID, (SelectedChannel as CHuddleMicrophone).EchoCancelEnable, true);
      SetValue(CHuddleMicrophone.NonLinearProcessingPropertyID, (SelectedChannel as CHuddleMicrophone).NonLinearProcessing, true);
      SetValue(CHuddleMicrophone.PushToTalkEnablePropertyID, (SelectedChannel as CHuddleMicrophone).PushToTalkEnable, true);
      SetValue(CHuddleMicrophone.PushToTalkThresholdPropertyID, (SelectedChannel as CHuddleMicrophone).PushToTalkThreshold, true);
      SetValue(CHuddleMicrophone.RefGainPropertyID, (SelectedChannel as CHuddleMicrophone).RefGain, true);
    }

    /// <summary>
    /// Copies the selected channel's gate object, with all eight fields that GateIndeterminate
    /// compares, to every other channel through set-value-object commands.
    /// </summary>
    public void SyncGate()
    {
      // Create an XElement to represent all properties in this object
      XElement xml = new XElement("Gate");
      (((IHaveGate)SelectedChannel).Gate).ToXml(ref xml, "", 0); // No item index
      xml = xml.Elements().First();

      // Now we have the XML for the selected channel, we'll iterate through the others and set their data
      foreach (IHaveGate item in Channels)
      {
        if (!item.LocationID.Equals(SelectedChannel.LocationID))
        {
          var newItem = (CGate)Activator.CreateInstance(item.Gate.GetType(), item.Gate); // Clone
          newItem.FromXml(xml, "", true, true);

          // Send the SetValueObject command
          var cmd = new CSetValueObjectCmd()
          {
            ObjectData = newItem,
            LocationID = new CLocationID(newItem.LocationID)
          };

          CommandConsumer.SendCommand(cmd);
        }
      }
    }
  }
}
