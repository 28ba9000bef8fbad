/*
 * Keeps UI state for a set of processing-block channels and pushes edits back out as commands.
 * Every CProcBlock in Channels has its compressor, delay, feedback elimination and filter
 * PropertyChanged events routed to handlers, which re-raise them as this model's Status and
 * Indeterminate properties. The Status getters read the selected channel only, while the
 * Indeterminate getters compare all channels and report whether any differ. The selected channel's
 * level meter is hooked separately and metered through EnableMeters. The Sync methods serialize
 * one block of the selected channel and send it as a set-value command to every other channel.
 */
using System;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Xml.Linq;
using WeldeNor;

namespace CommonUI.Models
{
	/// <summary>
	/// Every member casts the items of Channels and SelectedChannel to CProcBlock or its
	/// interfaces, so the collection must hold only processing blocks or an InvalidCastException
	/// follows.
	/// </summary>
	public class ProcBlockModel : ChannelModel
	{
		/// <summary>
		/// Channels may already hold items when the base constructor returns, so those are hooked
		/// here and later additions are hooked by Channels_CollectionChanged.
		/// </summary>
		public ProcBlockModel() : base()
		{
			// Hook to the changed events of the IHaveFilters, IHaveDelay, IHaveFeedbackElimination, and IHaveCompressor properties of a ProcBlock
			Channels.CollectionChanged += Channels_CollectionChanged;
			foreach (CProcBlock procBlock in Channels)
			{
				procBlock.Compressor.PropertyChanged += Compressor_PropertyChanged;
				procBlock.Delay.PropertyChanged += Delay_PropertyChanged;
				procBlock.FeedbackElimination.PropertyChanged += FeedbackElimination_PropertyChanged;
				foreach (CFilter filter in procBlock.Filter)
				{
					filter.PropertyChanged += Filter_PropertyChanged;
				}
			}
		}

		/// <summary>
		/// Undoes every subscription made by the constructor, the collection handler and
		/// SelectedChannelChanged, so that the channel objects stop calling into this model once it
		/// is disposed.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (SelectedChannel != null)
				((CProcBlock)SelectedChannel).ProcLevelMeter.PropertyChanged -= ProcLevelMeter_PropertyChanged;

			Deactivate();

			// UnHook from the property changed events of IHaveFilters, IHaveDelay, IHaveFeedbackElimination, and IHaveCompressor properties of a ProcBlock
			Channels.CollectionChanged -= Channels_CollectionChanged;
			foreach (CProcBlock procBlock in Channels)
			{
				procBlock.Compressor.PropertyChanged -= Compressor_PropertyChanged;
				procBlock.Delay.PropertyChanged -= Delay_PropertyChanged;
				procBlock.FeedbackElimination.PropertyChanged -= FeedbackElimination_PropertyChanged;
				foreach (CFilter filter in procBlock.Filter)
				{
					filter.PropertyChanged -= Filter_PropertyChanged;
				}
			}

			base.Dispose(disposing);
		}

		/// <summary>
		/// A Replace action fills both NewItems and OldItems, so the incoming block is hooked and
		/// the outgoing one unhooked. Only the filters present in a block's Filter array at that
		/// moment get handlers.
		/// </summary>
		private void Channels_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
		{
			if (e.NewItems != null)
				// Hook to the filter, delay, feedback elimination, and compressor events of the channel
				foreach (CProcBlock procBlock in e.NewItems)
				{
					procBlock.Compressor.PropertyChanged += Compressor_PropertyChanged;
					procBlock.Delay.PropertyChanged += Delay_PropertyChanged;
					procBlock.FeedbackElimination.PropertyChanged += FeedbackElimination_PropertyChanged;
					foreach (CFilter filter in procBlock.Filter)
					{
						filter.PropertyChanged += Filter_PropertyChanged;
					}
				}
			if (e.OldItems != null)
				// Unhook from the filter, delay, feedback elimination, and compressor events of the channel
				foreach (CProcBlock procBlock in e.OldItems)
				{
					procBlock.Compressor.PropertyChanged -= Compressor_PropertyChanged;
					procBlock.Delay.PropertyChanged -= Delay_PropertyChanged;
					procBlock.FeedbackElimination.PropertyChanged -= FeedbackElimination_PropertyChanged;
					foreach (CFilter filter in procBlock.Filter)
					{
						filter.PropertyChanged -= Filter_PropertyChanged;
					}
				}
		}

		/// <summary>
		/// A change to any listed property of any filter on any channel re-raises both aggregate
		/// properties, and their getters then recompute from current values.
		/// </summary>
		private void Filter_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			switch (e.PropertyName)
			{
				case "Enable":
				case "FilterType":
				case "Bandwidth":
				case "Frequency":
				case "FilterSlope":
				case "FilterGain":
				case "FilterSubType":
					RaisePropertyChanged("FilterStatus");
					RaisePropertyChanged("FiltersIndeterminate");
					break;
			}
		}

		/// <summary>
		/// DelayTime raises only the indeterminate flag because DelayEnableStatus reads Enable
		/// alone.
		/// </summary>
		private void Delay_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{

			switch (e.PropertyName)
			{
				case "Enable":
					RaisePropertyChanged("DelayEnableStatus");
					RaisePropertyChanged("DelayIndeterminate");
					break;

				case "DelayTime":
					RaisePropertyChanged("DelayIndeterminate");
					break;
			}
		}

		/// <summary>
		/// The properties listed under the second group are the ones CompressorIndeterminate
		/// compares, so any of them can change the flag but not CompressorEnableStatus.
		/// </summary>
		private void Compressor_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{

			switch (e.PropertyName)
			{
				case "Enable":
					RaisePropertyChanged("CompressorEnableStatus");
					RaisePropertyChanged("CompressorIndeterminate");
					break;

				case "Gain":
				case "Threshold":
				case "Attack":
				case "CompressorRatio":
				case "Release":
				case "DelayEnable":
				case "DelayTime":
				case "CompressorGroup":
					RaisePropertyChanged("CompressorIndeterminate");
					break;
			}
		}

		/// <summary>
		/// Every property other than FeedbackEnable can only affect the comparison, so it raises
		/// just the indeterminate flag.
		/// </summary>
		private void FeedbackElimination_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			if (e.PropertyName == "FeedbackEnable")
			{
				RaisePropertyChanged("FeedbackEnableStatus");
				RaisePropertyChanged("FeedbackEliminationIndeterminate");
			}
			else
			{
				RaisePropertyChanged("FeedbackEliminationIndeterminate");
			}
		}

		/// <summary>
		/// Runs only while hooked to the selected channel's meter, so Level updates from other
		/// channels never reach the UI.
		/// </summary>
		private void ProcLevelMeter_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			if (e.PropertyName == "Level")
				RaisePropertyChanged("ProcLevelMeterLevel");
		}

		/// <summary>
		/// Returns 1 as soon as one filter of the selected channel has a type other than None and
		/// Enable equal to 1. For example, filters {None enabled, non-None disabled} give 0.
		/// </summary>
		public byte FilterStatus
		{
			get
			{
				foreach (CFilter filter in ((IHaveFilters)SelectedChannel).Filter)
				{
					if ((EFilterType)filter.FilterType != EFilterType.None && filter.Enable == 1)
						return 1;
				}
				return 0;
			}
		}

		/// <summary>
		/// Compares filter i of every channel from index 1 onward against filter i of channel 0.
		/// The loop bound comes from the selected channel's filter count. With zero or one channel
		/// the inner loop never runs, so the result is false.
		/// </summary>
		public bool FiltersIndeterminate
		{
			get
			{
				IHaveFilters selChan = ((IHaveFilters)SelectedChannel);
				for (int i = 0; i < selChan.Filter.Length; i++)
				{
					for (int ch = 1; ch < Channels.Count; ch++)
					{
						if (!((IHaveFilters)Channels[ch]).Filter[i].FilterEquals(((CProcBlock)Channels[0]).Filter[i]))
						{
							return true;
						}
					}
				}
				return false;
			}
		}

		public byte CompressorEnableStatus
		{
			get
			{
				return ((IHaveCompressor)SelectedChannel).Compressor.Enable;
			}
		}

		/// <summary>
		/// Takes the first channel's compressor values as the reference, so that channel trivially
		/// matches itself. Any later channel that differs in one field returns true, and an empty
		/// Channels returns false.
		/// </summary>
		public bool CompressorIndeterminate
		{
			get
			{
				bool first = true;
				byte enable = 0;
				decimal gain = 0;
				byte compGroup = 0;
				decimal threshold = 0;
				ushort attack = 0;
				byte ratio = 0;
				ushort release = 0;
				byte delayEn = 0;
				decimal delayTime = 0;

				foreach (CProcBlock ch in Channels)
				{
					if (first)
					{
						enable = ch.Compressor.Enable;
						compGroup = ch.Compressor.CompressorGroup;
						gain = ch.Compressor.Gain;
						threshold = ch.Compressor.Threshold;
						attack = ch.Compressor.Attack;
						ratio = ch.Compressor.CompressorRatio;
						release = ch.Compressor.Release;
						delayEn = ch.Compressor.DelayEnable;
						delayTime = ch.Compressor.DelayTime;
						first = false;
					}

					if ((ch.Compressor.Enable != enable) ||
						(ch.Compressor.Gain != gain) ||
						(ch.Compressor.CompressorGroup != compGroup) ||
						(ch.Compressor.Threshold != threshold) ||
						(ch.Compressor.Attack != attack) ||
						(ch.Compressor.CompressorRatio != ratio) ||
						(ch.Compressor.Release != release) ||
						(ch.Compressor.DelayEnable != delayEn) ||
						(ch.Compressor.DelayTime != delayTime))
						return true;
				}
				return false;
			}
		}

		public byte DelayEnableStatus
		{
			get
			{
				return ((IHaveDelay)SelectedChannel).Delay.Enable;
			}
		}

		/// <summary>
		/// Uses the same first-channel-as-reference comparison as CompressorIndeterminate, limited
		/// to Enable and DelayTime.
		/// </summary>
		public bool DelayIndeterminate
		{
			get
			{
				bool first = true;
				byte enable = 0;
				decimal delayTime = 0;

				foreach (CProcBlock ch in Channels)
				{
					if (first)
					{
						enable = ch.Delay.Enable;
						delayTime = ch.Delay.DelayTime;
						first = false;
					}

					if ((ch.Delay.Enable != enable) || (ch.Delay.DelayTime != delayTime))
						return true;
				}
				return false;
			}
		}

		public bool FeedbackEnableStatus
		{
			get
			{
				return ((IHaveFeedbackElimination)SelectedChannel).FeedbackElimination.FeedbackEnable;
			}
		}

		/// <summary>
		/// Reaches each channel through IHaveFeedbackElimination rather than CProcBlock, but
		/// follows the same reference comparison over six fields.
		/// </summary>
		public bool FeedbackEliminationIndeterminate
		{
			get
			{
				bool first = true;
				bool feedbackEnable = false;
				byte feedbackBandwidth = 0;
				byte feedbackDepth = 0;
				decimal feedbackGain = 0;
				byte feedbackMode = 0;
				bool feedbackRingEnable = false;

				foreach (IChannel m in Channels)
				{
					IHaveFeedbackElimination ch = (IHaveFeedbackElimination)m;
					if (first)
					{
						feedbackEnable = ch.FeedbackElimination.FeedbackEnable;
						feedbackBandwidth = ch.FeedbackElimination.FeedbackBandwidth;
						feedbackDepth = ch.FeedbackElimination.FeedbackDepth;
						feedbackGain = ch.FeedbackElimination.FeedbackGain;
						feedbackMode = ch.FeedbackElimination.FeedbackMode;
						feedbackRingEnable = ch.FeedbackElimination.FeedbackRingEnable;
						first = false;
					}

					if ((ch.FeedbackElimination.FeedbackEnable != feedbackEnable) ||
						(ch.FeedbackElimination.FeedbackBandwidth != feedbackBandwidth) ||
						(ch.FeedbackElimination.FeedbackDepth != feedbackDepth) ||
						(ch.FeedbackElimination.FeedbackGain != feedbackGain) ||
						(ch.FeedbackElimination.FeedbackMode != feedbackMode) ||
						(ch.FeedbackElimination.FeedbackRingEnable != feedbackRingEnable))
						return true;
				}
				return false;
			}
		}

		public decimal ProcLevelMeterLevel
		{
			get
			{
				return ((CProcBlock)SelectedChannel).ProcLevelMeter.Level;
			}
		}

		/// <summary>
		/// The old channel's meter handler is removed and its meters are switched off only when it
		/// differs from the new one. Meter commands are sent only while meters are available and
		/// the model is active. The base handler runs last, after the meter hooks are in place.
		/// </summary>
		protected override void SelectedChannelChanged(IChannel oldChannel, IChannel newChannel)
		{
			// The selected channel changed
			if ((oldChannel != null) && (!oldChannel.Equals(newChannel)))
			{
				// Unhook from the old channel
				((CProcBlock)oldChannel).ProcLevelMeter.PropertyChanged -= ProcLevelMeter_PropertyChanged;
				if (AreMetersAvailable && IsActive)
					EnableMeters(false, oldChannel);
			}

			if (newChannel != null)
			{
				// Hook to the level meter events of the channel
				((CProcBlock)newChannel).ProcLevelMeter.PropertyChanged += ProcLevelMeter_PropertyChanged;
	
				// Enable the meters
				if (AreMetersAvailable && IsActive)
					EnableMeters(true, newChannel);
			}

			base.SelectedChannelChanged(oldChannel, newChannel);
		}

		/// <summary>
		/// Sends one CMeterCmd that wraps the channel's ProcLevelMeter in a single-element array,
		/// with Enable set to 1 to start metering or 0 to stop it.
		/// </summary>
		protected override void EnableMeters(bool enable, IChannel channel)
		{
			if (channel == null)
				throw new ArgumentNullException("channel");
			CMeter[]    meters = new CMeter[] { new CMeter(((CProcBlock)channel).ProcLevelMeter) };

			CMeterCmd       cmd = new CMeterCmd()
			{
				Enable = (byte)(enable ? 1 : 0),
				Meter = meters
			};

			CommandConsumer.SendCommand(cmd);
		}

		/// <summary>
		/// Serializes the selected compressor into a wrapper element and keeps its first child.
		/// First() throws if ToXml adds nothing. For each other channel, matched by LocationID, it
		/// builds an object of the same runtime type from that channel's compressor and overlays
		/// the XML. The result is sent as a command addressed by the object's LocationID, and the
		/// channel objects are not assigned directly.
		/// </summary>
		public void SyncCompressor()
		{
			XElement xml = new XElement("Compressor");
			((IHaveCompressor)SelectedChannel).Compressor.ToXml(ref xml);
			xml = xml.Elements().First();

			// Update all of the IHaveCompressor of the other signal chains.
			foreach (IChannel ch in Channels)
			{
				if (!ch.LocationID.Equals(SelectedChannel.LocationID))
				{
					CCompressor obj = (CCompressor)Activator.CreateInstance(((IHaveCompressor)ch).Compressor.GetType(), ((IHaveCompressor)ch).Compressor);
					obj.FromXml(xml, "", true, true);
					CSetValueObjectCmd cmd = new CSetValueObjectCmd()
					{
						ObjectData = obj,
						LocationID = new CLocationID(obj.LocationID)
					};
					CommandConsumer.SendCommand(cmd);
				}
			}
		}

		/// <summary>
		/// Follows the SyncCompressor pattern for the delay block.
		/// </summary>
		public void SyncDelay()
		{
			XElement xml = new XElement("Delay");
			((IHaveDelay)SelectedChannel).Delay.ToXml(ref xml);
			xml = xml.Elements().First();

			// Update all of the IHaveDelay of the other signal chains.
			foreach (IChannel ch in Channels)
			{
				if (!ch.LocationID.Equals(SelectedChannel.LocationID))
				{
					CDelay obj = (CDelay)Activator.CreateInstance(((IHaveDelay)ch).Delay.GetType(), ((IHaveDelay)ch).Delay);
					obj.FromXml(xml, "", true, true);
					CSetValueObjectCmd cmd = new CSetValueObjectCmd()
					{
						ObjectData = obj,
						LocationID = new CLocationID(obj.LocationID)
					};
					CommandConsumer.SendCommand(cmd);
				}
			}
		}

		/// <summary>
		/// Repeats the copy for each filter index of the selected channel, so every other channel
		/// needs at least that many filters or Filter[i] throws.
		/// </summary>
		public void SyncFilter()
		{
			for (int i = 0; i < ((CProcBlock)SelectedChannel).Filter.Length; i++)
			{
				XElement xml = new XElement("Filter");
				((IHaveFilters)SelectedChannel).Filter[i].ToXml(ref xml);
				xml = xml.Elements().First();

				// Update all of the IHaveFilters of the other signal chains.
				foreach (IChannel ch in Channels)
				{
					if (!ch.LocationID.Equals(SelectedChannel.LocationID))
					{
						CFilter obj = (CFilter)Activator.CreateInstance(((IHaveFilters)ch).Filter[i].GetType(), ((IHaveFilters)ch).Filter[i]);
						obj.FromXml(xml, "", true, true);
						CSetValueObjectCmd cmd = new CSetValueObjectCmd()
						{
							ObjectData = obj,
							LocationID = new CLocationID(obj.LocationID)
						};
						CommandConsumer.SendCommand(cmd);
					}
				}
			}
		}

		/// <summary>
		/// Only the first child element is used, so the wrapper's name has no bearing on what is
		/// copied.
		/// </summary>
		public void SyncFeedbackElimination()
		{
			XElement xml = new XElement("FeedbackElimnation");
			((IHaveFeedbackElimination)SelectedChannel).FeedbackElimination.ToXml(ref xml);
			xml = xml.Elements().First();

			// Update all of the IHaveFeedbackElimination of the other signal chains.
			foreach (IChannel ch in Channels)
			{
				if (!ch.LocationID.Equals(SelectedChannel.LocationID))
				{
					CFeedbackElimination obj = (CFeedbackElimination)Activator.CreateInstance(((IHaveFeedbackElimination)ch).FeedbackElimination.GetType(), ((IHaveFeedbackElimination)ch).FeedbackElimination);
					obj.FromXml(xml, "", true, true);
					CSetValueObjectCmd cmd = new CSetValueObjectCmd()
					{
						ObjectData = obj,
						LocationID = new CLocationID(obj.LocationID)
					};
					CommandConsumer.SendCommand(cmd);
				}
			}
		}
	}
}
