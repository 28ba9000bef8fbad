/*
 * Keeps a view model in sync with a set of beamforming microphone channels: it listens for changes
 * on each channel and on its noise canceller, gate, filters and zones, and raises PropertyChanged
 * for the matching status and "Indeterminate" properties so toolbars can refresh. The
 * Indeterminate getters compare the channels with each other to report whether they disagree on a
 * group of settings. Level meters are followed only on the selected channel, and
 * SelectedChannelChanged moves those subscriptions and the meter on/off command from channel to
 * channel. The Sync methods copy a group of the selected channel's settings to every other
 * channel, either through SetValue or by sending one CSetValueObjectCmd per target object.
 */
using System;
using System.ComponentModel;
using System.Linq;

using WeldeNor;

namespace CommonUI.Models
{
	/// <summary>
	/// Class used to keep the synchronization between the toolbars and the ViewModels
	/// </summary>
	public class BMA2MicrophoneModel : ChannelModel
	{
		#region Constructors

		/// <summary>
		/// Default constructor.
		/// </summary>
		public BMA2MicrophoneModel()
			: base()
		{
			// The collection hook comes first so channels added later are wired by
			// Channels_CollectionChanged, while the loop below wires the channels already present
			// once the base constructor returns.
			Channels.CollectionChanged += new System.Collections.Specialized.NotifyCollectionChangedEventHandler(Channels_CollectionChanged);

			foreach (CBMA2Microphone currentChannel in Channels)
			{
				// Channel, noise canceller, gate, filter and zone handlers all raise properties on
				// this model, so every nested object needs its own subscription.
				currentChannel.PropertyChanged += new PropertyChangedEventHandler(Channel_PropertyChanged);
				currentChannel.NoiseCancellation.PropertyChanged += new PropertyChangedEventHandler(NoiseCancellation_PropertyChanged);
				currentChannel.Gate.PropertyChanged += new PropertyChangedEventHandler(Gate_PropertyChanged);
				foreach (CFilter filter in currentChannel.Filter)
				{
					filter.PropertyChanged += new PropertyChangedEventHandler(Filter_PropertyChanged);
				}
				foreach (CBFZone bfZone in currentChannel.BFZones)
				{
					bfZone.PropertyChanged += new PropertyChangedEventHandler(BfZone_PropertyChanged);
				}
			}
		}

		#endregion Constructors

		#region Methods

		protected override void Dispose(bool disposing)
		{
			// Removing a freshly created delegate works because delegates to the same method on
			// the same instance compare equal. This unwiring mirrors the constructor's wiring and
			// runs before base.Dispose.
			Channels.CollectionChanged -= new System.Collections.Specialized.NotifyCollectionChangedEventHandler(Channels_CollectionChanged);

			foreach (CBMA2Microphone currentChannel in Channels)
			{
				currentChannel.PropertyChanged -= new PropertyChangedEventHandler(Channel_PropertyChanged);
				currentChannel.NoiseCancellation.PropertyChanged -= new PropertyChangedEventHandler(NoiseCancellation_PropertyChanged);
				currentChannel.Gate.PropertyChanged -= new PropertyChangedEventHandler(Gate_PropertyChanged);
				foreach (CFilter filter in currentChannel.Filter)
				{
					filter.PropertyChanged -= new PropertyChangedEventHandler(Filter_PropertyChanged);
				}
				foreach (CBFZone bfZone in currentChannel.BFZones)
				{
					bfZone.PropertyChanged -= new PropertyChangedEventHandler(BfZone_PropertyChanged);
				}
			}

			base.Dispose(disposing);
		}

		/// <summary>
		/// Wires each channel that enters the collection and unwires each one that leaves it,
		/// covering the same nested objects as the constructor. A Replace event carries both lists,
		/// so both branches can run for a single event.
		/// </summary>
		private void Channels_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
		{
			if (e.NewItems != null)
			{
				foreach (CBMA2Microphone currentChannel in e.NewItems)
				{
					currentChannel.PropertyChanged += new PropertyChangedEventHandler(Channel_PropertyChanged);
					currentChannel.NoiseCancellation.PropertyChanged += new PropertyChangedEventHandler(NoiseCancellation_PropertyChanged);
					currentChannel.Gate.PropertyChanged += new PropertyChangedEventHandler(Gate_PropertyChanged);
					foreach (CFilter filter in currentChannel.Filter)
					{
						filter.PropertyChanged += new PropertyChangedEventHandler(Filter_PropertyChanged);
					}
					foreach (CBFZone bfZone in currentChannel.BFZones)
					{
						bfZone.PropertyChanged += new PropertyChangedEventHandler(BfZone_PropertyChanged);
					}
				}
			}
			
			if(e.OldItems!=null)
			{
				foreach (CBMA2Microphone currentChannel in e.OldItems)
				{
					currentChannel.PropertyChanged -= new PropertyChangedEventHandler(Channel_PropertyChanged);
					currentChannel.NoiseCancellation.PropertyChanged -= new PropertyChangedEventHandler(NoiseCancellation_PropertyChanged);
					currentChannel.Gate.PropertyChanged -= new PropertyChangedEventHandler(Gate_PropertyChanged);
					foreach (CFilter filter in currentChannel.Filter)
					{
						filter.PropertyChanged -= new PropertyChangedEventHandler(Filter_PropertyChanged);
					}
					foreach (CBFZone bfZone in currentChannel.BFZones)
					{
						bfZone.PropertyChanged -= new PropertyChangedEventHandler(BfZone_PropertyChanged);
					}
				}
			}
			
		}

		/// <summary>
		/// Each listed gate setting is one that GateIndeterminate compares, so only these names
		/// refresh it. Any other gate property is ignored.
		/// </summary>
		private void Gate_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			switch (e.PropertyName)
			{
				case "GateMode":
				case "GateHold":
				case "GateRatio":
				case "AmbientLevel":
				case "DecayRate":
				case "OffAttenuation":
				case "AdaptiveAmbientEnable":
				case "ChairmanOverrideEnable":
					RaisePropertyChanged("GateIndeterminate");
					break;
			}
		}

		/// <summary>
		/// The same handler serves every filter of every channel, so one change refreshes both the
		/// selected channel's FilterStatus and the cross-channel FiltersIndeterminate.
		/// </summary>
		private void Filter_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			switch (e.PropertyName)
			{
				case "Enable":
				case "FilterSubType":
				case "Frequency":
				case "FilterGain":
				case "Bandwidth":
				case "FilterSlope":
				case "FilterType":
					RaisePropertyChanged("FilterStatus");
					RaisePropertyChanged("FiltersIndeterminate");
					break;
			}
		}
		/// <summary>
		/// Any zone property change refreshes the configuration flag, because
		/// AreBMAConfigPropertiesIndeterminate ends by comparing zone Enable values.
		/// </summary>
		private void BfZone_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
		    RaisePropertyChanged("AreBMAConfigPropertiesIndeterminate");
		}

		/// <summary>
		/// Sorts channel property names into the three groups whose status or Indeterminate
		/// property reads them. Names outside these groups raise nothing.
		/// </summary>
		private void Channel_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			switch (e.PropertyName)
			{
				case "HDEchoCancelEnable":
				case "NonLinearProcessing":
				case "RefGain":
					RaisePropertyChanged("HDEchoCancelEnableStatus");
					RaisePropertyChanged("HDEchoCancellerIndeterminate");
					break;

				case "AutomaticLevelControlEnable":
					RaisePropertyChanged("AutomaticLevelControlEnable");
					RaisePropertyChanged("AutomaticLevelControlEnableIndeterminate");
					break;

				case "LocateTimeout":
				case "BFMode":
				case "MuteOffCommand":
				case "MuteOnCommand":
				case "LedBlinkMode":
					RaisePropertyChanged("AreBMAConfigPropertiesIndeterminate");
					break;
			}
		}

		private void NoiseCancellation_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			switch (e.PropertyName)
			{
				case "Enable":
				case "NoiseCancellationLevel":
					RaisePropertyChanged("NoiseCancellationStatus");
					RaisePropertyChanged("NoiseCancellationIndeterminate");
					break;
			}
		}

		/// <summary>
		/// The meter handlers are attached only to the selected channel's meters in
		/// SelectedChannelChanged, so only that channel's levels reach the view.
		/// </summary>
		private void ERLEMeter_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			if (e.PropertyName == "Level")
			{
				RaisePropertyChanged("ERLEMeterLevel");
			}
		}

		private void ERLMeter_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			if (e.PropertyName == "Level")
			{
				RaisePropertyChanged("ERLMeterLevel");
				// AecStatusLevel returns ERLMeterLevel while connected, so it must be refreshed
				// together with it.
				RaisePropertyChanged("AecStatusLevel");
			}
		}

		private void PostGateMeter_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			if (e.PropertyName == "Level")
			{
				RaisePropertyChanged("PostGateMeterLevel");
			}
		}

		private void PostGainMeter_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			if(e.PropertyName=="Level") 
			{
				RaisePropertyChanged("PostGainMeterLevel"); 
			}
		}

		private void PreGainMeter_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			if (e.PropertyName == "Level")
			{
				RaisePropertyChanged("PreGainMeterLevel");
			}
		}

		/// <summary>
		/// Reads the selected channel only. The cast assumes every selected channel is a
		/// CBMA2Microphone.
		/// </summary>
		public byte HDEchoCancelEnableStatus
		{
			get 
			{ 
				return ((CBMA2Microphone)SelectedChannel).HDEchoCancelEnable; 
			}
		}

		public bool HDEchoCancellerIndeterminate
		{
			get
			{
				// The first channel's values become the reference. On the first pass a channel is
				// compared with itself and cannot differ, and an empty Channels leaves the loop
				// unentered, so the result is false. Example: RefGain values 0, 0, 3 return true
				// at the third channel.
				bool first = true;
				byte hDEchoCancelEnable = 0;
				byte nonLinearProcessing = 0;
				short refGain=0;

				foreach (CBMA2Microphone currentChannel in Channels)
				{
					if (first)
					{
						hDEchoCancelEnable = currentChannel.HDEchoCancelEnable;
						nonLinearProcessing = currentChannel.NonLinearProcessing;
						refGain = currentChannel.RefGain;
						first = false;
					}

					if (currentChannel.HDEchoCancelEnable != hDEchoCancelEnable ||
						currentChannel.NonLinearProcessing != nonLinearProcessing ||
						currentChannel.RefGain != refGain)
					{
						return true;
					}
				}

				return false;
			}
		}

		public decimal AecStatusLevel
		{
			get
			{
				if (IsConnected)
				{
					return ERLMeterLevel;
				}

				// Fixed value reported while not connected, instead of the last meter level.
				return -99;
			}
		}

		public byte NoiseCancellationStatus
		{
		    get { return ((CBMA2Microphone)SelectedChannel).NoiseCancellation.Enable; }
		}

		public bool NoiseCancellationIndeterminate
		{
			get
			{
				bool first = true;
				byte enable = 0;
				byte noiseCancellationLevel = 0;

				foreach (CBMA2Microphone currentChannel in Channels)
				{
					if (first)
					{
						enable = currentChannel.NoiseCancellation.Enable;
						noiseCancellationLevel = currentChannel.NoiseCancellation.NoiseCancellationLevel;
						first = false;
					}

					if (currentChannel.NoiseCancellation.Enable != enable ||
						currentChannel.NoiseCancellation.NoiseCancellationLevel != noiseCancellationLevel)
					{
						return true;
					}
				}

				return false;
			}
		}

		/// <summary>
		/// Returns 1 as soon as any filter on the selected channel has a nonzero FilterType and
		/// Enable equal to 1. Otherwise, including when the filter array is empty, it returns 0.
		/// </summary>
		public byte FilterStatus
		{
			get {
				foreach (CFilter currentFilter in ((CBMA2Microphone)SelectedChannel).Filter)
				{
					if (currentFilter.FilterType != 0 && currentFilter.Enable == 1)
						return 1;
				}
                return 0;
			}
		}

		public bool FiltersIndeterminate
		{
			get
			{
				// The selected channel's filter count bounds the loop, so every channel needs at
				// least that many filters. Each index is compared against channel 0 with
				// FilterEquals, and with one channel the inner loop never runs, giving false.
				for(int filterIndex = 0; filterIndex < ((CBMA2Microphone)SelectedChannel).Filter.Length; filterIndex++)
				{
					for (int channelIndex = 1; channelIndex < Channels.Count; channelIndex++)
					{
						if (!((CBMA2Microphone)Channels[channelIndex]).Filter[filterIndex].FilterEquals(((CBMA2Microphone)Channels[0]).Filter[filterIndex]))
						{
							return true;
						}
					}
				}
				return false;
			}
		} 

		public byte AutomaticLevelControlEnable
		{
			get { return ((CBMA2Microphone)SelectedChannel).AutomaticLevelControlEnable; }
			// Writes through SetValue with false as the last argument.
			// SyncAutomaticLevelControlEnable sends the same property ID with true.
			set { SetValue(CBMA2Microphone.AutomaticLevelControlEnablePropertyID, value, false); }
		}

		public bool AutomaticLevelControlEnableIndeterminate
		{
			get
			{
				// Same first-channel reference pattern as HDEchoCancellerIndeterminate, applied to
				// one value.
				bool first = true;
				byte automaticLevelControlEnable = 0;

				foreach (CBMA2Microphone currentChannel in Channels)
				{
					if (first)
					{
						automaticLevelControlEnable = currentChannel.AutomaticLevelControlEnable;
						first = false;
					}

					if (currentChannel.AutomaticLevelControlEnable != automaticLevelControlEnable)
					{
						return true;
					}
				}

				return false;
			}
		}

		public byte GatePresence
		{
			// Always returns 0 whatever the channels hold.
			get { return 0; }
		}

		public bool GateIndeterminate
		{
			get
			{
				bool first = true;
				byte gateMode = 0;
				decimal gateHold = 0;
				byte gateRatio = 0;
				decimal ambientLevel = 0;
				byte decayRate = 0;
				decimal offAttenuation = 0;
				bool adaptiveAmbientEnable = false;
				bool chairmanOverrideEnable = false;

				// Iterates through IHaveGate rather than CBMA2Microphone because only Gate is
				// read. All eight gate settings must match channel 0's for the result to be false.
				foreach (IHaveGate currentChannel in Channels)
				{
					if (first)
					{
						gateMode = currentChannel.Gate.GateMode;
						gateHold = currentChannel.Gate.GateHold;
						gateRatio = currentChannel.Gate.GateRatio;
						ambientLevel = currentChannel.Gate.AmbientLevel;
						decayRate = currentChannel.Gate.DecayRate;
						offAttenuation = currentChannel.Gate.OffAttenuation;
						adaptiveAmbientEnable = currentChannel.Gate.AdaptiveAmbientEnable;
						chairmanOverrideEnable = currentChannel.Gate.ChairmanOverrideEnable;
						first = false;
					}

					if (currentChannel.Gate.GateMode != gateMode ||
						currentChannel.Gate.GateHold != gateHold ||
						currentChannel.Gate.GateRatio != gateRatio ||
						currentChannel.Gate.AmbientLevel != ambientLevel ||
						currentChannel.Gate.DecayRate != decayRate ||
						currentChannel.Gate.OffAttenuation != offAttenuation ||
						currentChannel.Gate.AdaptiveAmbientEnable != adaptiveAmbientEnable ||
						currentChannel.Gate.ChairmanOverrideEnable != chairmanOverrideEnable)
					{
						return true;
					}
				}

				return false;
			}
		}

		public decimal PreGainMeterLevel
		{
			get { return ((CBMA2Microphone)SelectedChannel).PreGainMeter.Level; }
		}

		public decimal PostGainMeterLevel
		{
			get { return ((CBMA2Microphone)SelectedChannel).PostGainMeter.Level; }
		}

		public decimal PostGateMeterLevel
		{
			get { return ((CBMA2Microphone)SelectedChannel).PostGateMeter.Level; }
		}

		public decimal ERLMeterLevel
		{
			get { return ((CBMA2Microphone)SelectedChannel).ERLMeter.Level; }
		}

		public decimal ERLEMeterLevel
		{
			get { return ((CBMA2Microphone)SelectedChannel).ERLEMeter.Level; }
		}

        public bool AreBMAConfigPropertiesIndeterminate
        {
            get
            {
                bool first = true;
                byte bFMode = 0;
                string muteOffCommand = string.Empty;
                string muteOnCommand = string.Empty;
                byte ledBlinkMode = 0;
                uint locateTimeout = 0;
                foreach (CBMA2Microphone currentChannel in Channels)
                {
                    if (first)
                    {
                        bFMode = currentChannel.BFMode;
                        muteOffCommand = currentChannel.MuteOffCommand;
                        muteOnCommand = currentChannel.MuteOnCommand;
                        ledBlinkMode = currentChannel.LedBlinkMode;
                        locateTimeout = currentChannel.LocateTimeout;
                        first = false;
                    }

                    // Mute commands are compared with string Equals, so case matters. Zones are
                    // checked only after every scalar setting matches.
                    if (currentChannel.BFMode != bFMode ||
                        !currentChannel.MuteOffCommand.Equals(muteOffCommand) ||
                        !currentChannel.MuteOnCommand.Equals(muteOnCommand) ||
                        currentChannel.LedBlinkMode!=ledBlinkMode || 
                        currentChannel.LocateTimeout != locateTimeout)
                    {
                        return true;
                    }
                }

               
                return AreBFZonesIndeterminate();
            }
        }

        /// <summary>
        /// Unlike the other checks, this one uses the selected channel as the reference and
        /// compares only each zone's Enable. The loop starts at index 0, so the selected channel is
        /// also compared with itself.
        /// </summary>
        private bool AreBFZonesIndeterminate()
        {
            for (int zoneIndex = 0; zoneIndex < ((CBMA2Microphone)SelectedChannel).BFZone.Length; zoneIndex++)
            {
                for (int channelIndex = 0; channelIndex < Channels.Count; channelIndex++)
                {
                    if (((CBMA2Microphone)Channels[channelIndex]).BFZone[zoneIndex].Enable != ((CBMA2Microphone)SelectedChannel).BFZone[zoneIndex].Enable)
                    {
                        return true;
                    }
                }

            }
            return false;
        }
        
		protected override void SelectedChannelChanged(IChannel oldChannel, IChannel newChannel)
		{
			// Meters are detached from the old channel, and switched off on the device, only when
			// the selection really moves to another channel.
			if (oldChannel != null && !oldChannel.Equals(newChannel))
			{
				((CBMA2Microphone)oldChannel).PreGainMeter.PropertyChanged -= PreGainMeter_PropertyChanged;
				((CBMA2Microphone)oldChannel).PostGainMeter.PropertyChanged -= PostGainMeter_PropertyChanged;
				((CBMA2Microphone)oldChannel).PostGateMeter.PropertyChanged -= PostGateMeter_PropertyChanged;
				((CBMA2Microphone)oldChannel).ERLMeter.PropertyChanged -= ERLMeter_PropertyChanged;
				((CBMA2Microphone)oldChannel).ERLEMeter.PropertyChanged -= ERLEMeter_PropertyChanged;

				// Meter commands are sent only when meters are available and the model is active,
				// and the same guard applies when enabling below.
				if (AreMetersAvailable && IsActive)
				{
					EnableMeters(false, oldChannel);
				}
			}

			if (newChannel != null)
			{
				((CBMA2Microphone)newChannel).PreGainMeter.PropertyChanged += PreGainMeter_PropertyChanged;
				((CBMA2Microphone)newChannel).PostGainMeter.PropertyChanged += PostGainMeter_PropertyChanged;
				((CBMA2Microphone)newChannel).PostGateMeter.PropertyChanged += PostGateMeter_PropertyChanged;
				((CBMA2Microphone)newChannel).ERLMeter.PropertyChanged += ERLMeter_PropertyChanged;
				((CBMA2Microphone)newChannel).ERLEMeter.PropertyChanged += ERLEMeter_PropertyChanged;

				if (AreMetersAvailable && IsActive)
				{
					EnableMeters(true, newChannel);
				}
			}

			// The base call runs last, after the meter handlers have been moved to the new
			// channel.
			base.SelectedChannelChanged(oldChannel, newChannel);
		}

		/// <summary>
		/// Builds one CMeterCmd that covers all five meters of the channel and sends it through
		/// CommandConsumer. The command's Enable field is 1 or 0 to match the flag.
		/// </summary>
		protected override void EnableMeters(bool enable, IChannel channel)
		{
			if(channel==null)
			{
				// A null channel throws instead of sending an empty meter command.
				throw new ArgumentNullException("channel");
			}

            // Each meter is passed to a CMeter constructor, which leaves the command its own
            // objects rather than the channel's meter instances.
            CMeter[] meters = new CMeter[5];
			meters[0] = new CMeter(((CBMA2Microphone)channel).PreGainMeter);
			meters[1] = new CMeter(((CBMA2Microphone)channel).PostGainMeter);
			meters[2] = new CMeter(((CBMA2Microphone)channel).PostGateMeter);
			meters[3] = new CMeter(((CBMA2Microphone)channel).ERLMeter);
			meters[4] = new CMeter(((CBMA2Microphone)channel).ERLEMeter);

			CMeterCmd meterCommand = new CMeterCmd();
            meterCommand.Enable = (byte)(enable ? 1 : 0);
			meterCommand.Meter = meters;
			CommandConsumer.SendCommand(meterCommand);
		}

		/// <summary>
		/// Pushes the selected channel's value through SetValue with true, the same property the
		/// setter above writes with false.
		/// </summary>
		public void SyncAutomaticLevelControlEnable()
		{
			SetValue(CBMA2Microphone.AutomaticLevelControlEnablePropertyID, AutomaticLevelControlEnable, true);
		}

		/// <summary>
		/// For each filter index, serializes the selected channel's filter once and applies it to
		/// the filter at the same index on every other channel, sending one command per target
		/// filter. Like FiltersIndeterminate, it assumes every channel has at least as many filters
		/// as the selected one.
		/// </summary>
		public void SyncFilter()
		{
			for (int filterIndex = 0; filterIndex < ((CBMA2Microphone)SelectedChannel).Filter.Length; filterIndex++)
			{
				// create a filter object from the selected one
				System.Xml.Linq.XElement serializedFilter = new System.Xml.Linq.XElement("Filter");
				((SelectedChannel as IHaveFilters).Filter[filterIndex]).ToXml(ref serializedFilter);
				// ToXml writes under the wrapper element, so the first child is the filter's own
				// element. First throws if ToXml added nothing.
				serializedFilter = serializedFilter.Elements().First();

				foreach (IChannel currentChannel in Channels)
				{
					// Channels are matched by LocationID, so the selected channel is skipped and
					// never sent its own settings.
					if (!currentChannel.LocationID.Equals(SelectedChannel.LocationID))
					{
						// The new object is built through the runtime type of the target's filter,
						// passing that filter to the constructor. The XML is then applied to this
						// new instance rather than to the channel's filter.
						CFilter newFilter = (CFilter)System.Activator.CreateInstance((currentChannel as IHaveFilters).Filter[filterIndex].GetType(),
							(currentChannel as IHaveFilters).Filter[filterIndex]); 

						newFilter.FromXml(serializedFilter);
						CSetValueObjectCmd cmd = new CSetValueObjectCmd();
						cmd.ObjectData = newFilter;
						// The command is addressed by the new filter's LocationID, so each target
						// channel's filter receives the copied settings.
						cmd.LocationID = new CLocationID(newFilter.LocationID);
						CommandConsumer.SendCommand(cmd);
					}
				}
			}
		}

        /// <summary>
        /// Same serialize, rebuild and send pattern as SyncFilter, applied to the single noise
        /// canceller of each other channel.
        /// </summary>
        public void SyncNoiseCanceller()
        {
            System.Xml.Linq.XElement serializedNoiseCanceller = new System.Xml.Linq.XElement("NoiseCanceller");
            (SelectedChannel as IHaveNoiseCancellation).NoiseCancellation.ToXml(ref serializedNoiseCanceller);
            serializedNoiseCanceller = serializedNoiseCanceller.Elements().First();

            foreach (IChannel currentChannel in Channels)
            {
                if (!currentChannel.LocationID.Equals(SelectedChannel.LocationID))
                {
                    CNoiseCancellation newNoiseCanceller = (CNoiseCancellation)System.Activator.CreateInstance((currentChannel as IHaveNoiseCancellation).NoiseCancellation.GetType(),
                        (currentChannel as IHaveNoiseCancellation).NoiseCancellation);

                    newNoiseCanceller.FromXml(serializedNoiseCanceller);
                    CSetValueObjectCmd cmd = new CSetValueObjectCmd();
                    cmd.ObjectData = newNoiseCanceller;
                    cmd.LocationID = new CLocationID(newNoiseCanceller.LocationID);
                    CommandConsumer.SendCommand(cmd);
                }
            }
        }

		/// <summary>
		/// The three values compared by HDEchoCancellerIndeterminate are written through SetValue
		/// with true, one call per property.
		/// </summary>
		public void SyncAEC()
		{
			SetValue(CBMA2Microphone.HDEchoCancelEnablePropertyID, ((CBMA2Microphone)SelectedChannel).HDEchoCancelEnable, true);
			SetValue(CBMA2Microphone.NonLinearProcessingPropertyID, ((CBMA2Microphone)SelectedChannel).NonLinearProcessing, true);
			SetValue(CBMA2Microphone.RefGainPropertyID, ((CBMA2Microphone)SelectedChannel).RefGain, true);
		}

		/// <summary>
		/// Same serialize, rebuild and send pattern as SyncNoiseCanceller, applied to the gate
		/// settings that GateIndeterminate compares.
		/// </summary>
		public void SyncGate()
		{
			// create a gate object from the selected one
			System.Xml.Linq.XElement serializedGate = new System.Xml.Linq.XElement("Gate");
			(SelectedChannel as IHaveGate).Gate.ToXml(ref serializedGate);
			serializedGate = serializedGate.Elements().First();

			foreach (IChannel currentChannel in Channels)
			{
				if (!currentChannel.LocationID.Equals(SelectedChannel.LocationID))
				{
					CGate newGate = (CGate)System.Activator.CreateInstance((currentChannel as IHaveGate).Gate.GetType(),
						(currentChannel as IHaveGate).Gate);

					newGate.FromXml(serializedGate);
					CSetValueObjectCmd cmd = new CSetValueObjectCmd();
					cmd.ObjectData = newGate;
					cmd.LocationID = new CLocationID(newGate.LocationID);
					CommandConsumer.SendCommand(cmd);
				}
			}
		}

        /// <summary>
        /// The compared settings go through SetValue. Zones are then sent one command per zone
        /// index to every channel other than the selected one.
        /// </summary>
        public void SyncBMAConfig()
        {
            // These five values are the scalar settings that AreBMAConfigPropertiesIndeterminate
            // compares.
            SetValue(CBMA2Microphone.BFModePropertyID, ((CBMA2Microphone)SelectedChannel).BFMode, true);
            SetValue(CBMA2Microphone.LedBlinkModePropertyID, ((CBMA2Microphone)SelectedChannel).LedBlinkMode, true);
            SetValue(CBMA2Microphone.MuteOffCommandPropertyID, ((CBMA2Microphone)SelectedChannel).MuteOffCommand, true);
            SetValue(CBMA2Microphone.MuteOnCommandPropertyID, ((CBMA2Microphone)SelectedChannel).MuteOnCommand, true);
            SetValue(CBMA2Microphone.LocateTimeoutPropertyID, ((CBMA2Microphone)SelectedChannel).LocateTimeout, true);

            // The selected channel's zone count bounds the loop, so every other channel must have
            // at least that many zones.
            for (int zoneIndex = 0; zoneIndex < ((CBMA2Microphone)SelectedChannel).BFZone.Length; zoneIndex++)
            {
                // create a zone object from the selected one
                System.Xml.Linq.XElement serializedZone = new System.Xml.Linq.XElement("BFZones");
                ((SelectedChannel as IBMAZones).BFZone[zoneIndex]).ToXml(ref serializedZone);
                // The zone's own element is taken from under the wrapper, as in SyncFilter.
                serializedZone = serializedZone.Elements().First();

                foreach (IChannel currentChannel in Channels)
                {
                    if (!currentChannel.LocationID.Equals(SelectedChannel.LocationID))
                    {
                        CBFZone newFilter = (CBFZone)System.Activator.CreateInstance((currentChannel as IBMAZones).BFZone[zoneIndex].GetType(),
                            (currentChannel as IBMAZones).BFZone[zoneIndex]);

                        // As a copy, so the zone keeps its own channel's location.
                        newFilter.FromXml(serializedZone, "", true, true);
                        // One command is sent per zone, per target channel.
                        CSetValueObjectCmd cmd = new CSetValueObjectCmd();
                        cmd.ObjectData = newFilter;
                        cmd.LocationID = new CLocationID(newFilter.LocationID);
                        CommandConsumer.SendCommand(cmd);
                    }
                }
            }

        }

		#endregion Methods
	}
}
