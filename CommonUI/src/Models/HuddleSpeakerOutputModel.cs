/*
 * Exposes a group of speaker-output channels to the view as one set of properties: single values
 * come from SelectedChannel, and the Indeterminate properties report when the channels disagree.
 * The constructor and Channels_CollectionChanged subscribe to each channel's own change events and
 * to those of its equalizer and limiter. The handlers turn those events into change notifications
 * for the combined properties. Meter events are followed only for the selected channel:
 * SelectedChannelChanged moves the handlers and, when meters are available and the model is
 * active, sends commands that switch the old channel's meters off and the new channel's meters on.
 * SyncGraphicEQ and SyncLimiter send the selected channel's equalizer or limiter settings to every
 * other channel as commands.
 */
using System;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Xml.Linq;

using WeldeNor;
using ViewModelSupport;
using Common;


namespace CommonUI.Models
{
	public class HuddleSpeakerOutputModel : ChannelModel
	{
		/// <summary>
		/// Channels present at construction get their handlers here, and Channels_CollectionChanged
		/// handles later additions and removals. Every channel must be a CHuddleSpeakerOutput, or
		/// the cast throws InvalidCastException.
		/// </summary>
		public HuddleSpeakerOutputModel()
		{
			Channels.CollectionChanged += Channels_CollectionChanged;

			foreach (var channel in Channels)
			{
				CHuddleSpeakerOutput output = (CHuddleSpeakerOutput)channel;
				output.PropertyChanged += Channel_PropertyChanged;
				output.GraphicEqualizer.PropertyChanged += GraphicEqualizer_PropertyChanged;
				output.Limiter.PropertyChanged += Limiter_PropertyChanged;
			}
		}

		/// <summary>
		/// Meter handlers are removed from SelectedChannel only, since SelectedChannelChanged
		/// attaches them to the selected channel alone, and only when one is selected.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (SelectedChannel != null)
			{
				((CHuddleSpeakerOutput)SelectedChannel).PreGainMeter.PropertyChanged -= PreGainMeter_PropertyChanged;
				((CHuddleSpeakerOutput)SelectedChannel).PostGainMeter.PropertyChanged -= PostGainMeter_PropertyChanged;
				((CHuddleSpeakerOutput)SelectedChannel).PostProcessMeter.PropertyChanged -= PostProcessMeter_PropertyChanged;
			}
			Deactivate();

			// Mirrors the constructor: removes the same three handlers that it and
			// Channels_CollectionChanged attach to each channel.
			Channels.CollectionChanged -= Channels_CollectionChanged;
			foreach (var channel in Channels)
			{
				CHuddleSpeakerOutput output = (CHuddleSpeakerOutput)channel;
				output.PropertyChanged -= Channel_PropertyChanged;
				output.GraphicEqualizer.PropertyChanged -= GraphicEqualizer_PropertyChanged;
				output.Limiter.PropertyChanged -= Limiter_PropertyChanged;
			}

			base.Dispose(disposing);
		}

		void Channels_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
		{
			// A Replace change fills both NewItems and OldItems, so the incoming channels are
			// subscribed and the outgoing ones unsubscribed in the same call.
			if (e.NewItems != null)
			{
				foreach (CHuddleSpeakerOutput channel in e.NewItems)
				{
					CHuddleSpeakerOutput output = (channel);
					output.PropertyChanged += Channel_PropertyChanged;
					output.GraphicEqualizer.PropertyChanged += GraphicEqualizer_PropertyChanged;
					output.Limiter.PropertyChanged += Limiter_PropertyChanged;
				}
			}

			if (e.OldItems != null)
			{
				foreach (CHuddleSpeakerOutput channel in e.OldItems)
				{
					CHuddleSpeakerOutput output = (channel);
					output.PropertyChanged -= Channel_PropertyChanged;
					output.GraphicEqualizer.PropertyChanged -= GraphicEqualizer_PropertyChanged;
					output.Limiter.PropertyChanged -= Limiter_PropertyChanged;
				}
			}
		}

		void Channel_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			// Both the value and its indeterminate flag are raised again, because a change on any
			// one channel can change whether all channels agree.
			if (e.PropertyName == "Polarity")
			{
				RaisePropertyChanged("Polarity");
				RaisePropertyChanged("PolarityIndeterminate");
			}
		}

		void Limiter_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			// Enable changes both the shown status and the agreement flag. Threshold only affects
			// agreement, since LimiterEnableStatus doesn't read it. Other limiter properties are
			// ignored.
			switch (e.PropertyName)
			{
				case "Enable":
					RaisePropertyChanged("LimiterEnableStatus");
					RaisePropertyChanged("LimiterIndeterminate");
					break;

				case "Threshold":
					RaisePropertyChanged("LimiterIndeterminate");
					break;
			}
		}

		void GraphicEqualizer_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			// Any equalizer property change raises GraphicEqualizerIndeterminate again, because
			// band filter values feed it. Only EqEnable also changes EqEnableStatus.
			if (e.PropertyName == "EqEnable")
			{
				RaisePropertyChanged("EqEnableStatus");
				RaisePropertyChanged("GraphicEqualizerIndeterminate");
			}
			else
				RaisePropertyChanged("GraphicEqualizerIndeterminate");
		}

		/// <summary>
		/// Fires only for the selected channel's meter, because SelectedChannelChanged attaches the
		/// three meter handlers to that channel alone.
		/// </summary>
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

		public byte Polarity
		{
			get { return (SelectedChannel as CHuddleSpeakerOutput).Polarity; }

			set
			{
				SetValue(CHuddleSpeakerOutput.PolarityPropertyID, value);
			}
		}

		public bool PolarityIndeterminate
		{
			get
			{
				// The first channel's polarity is the reference, and the loop returns true at the
				// first channel that differs. For polarities 0, 0, 1 it returns true on the third
				// channel. With zero or one channel it returns false.
				bool start = true;
				byte first = (byte)0;
				foreach (var channel in Channels)
				{
					var speakerChannel = (CHuddleSpeakerOutput)channel;
					if (start)
					{
						first = speakerChannel.Polarity;
						start = false;
					}
					if (speakerChannel.Polarity != first)
						return true;
				}
				return false;
			}
		}

		public byte EqEnableStatus
		{
			get { return (SelectedChannel as IHaveGraphicEqualizer).GraphicEqualizer.EqEnable; }
		}

		bool EqEnableIndeterminate
		{
			get
			{
				bool start = true;
				byte first = (byte)0;
				foreach (var channel in Channels)
				{
					var speakerChannel = (CHuddleSpeakerOutput)channel;
					if (start)
					{
						first = speakerChannel.GraphicEqualizer.EqEnable;
						start = false;
					}
					if (speakerChannel.GraphicEqualizer.EqEnable != first)
						return true;
				}
				return false;
			}
		}

		bool EqFilterIndeterminate
		{
			get
			{
				bool start;
				decimal first = 0;
				// Each band of the selected channel is compared, by its ObjectIndex, with the same
				// band on every channel. start is reset per band, so each band takes its reference
				// from the first channel. For band filters 1.0, 1.0, 2.5 it returns true at the
				// third channel.
				foreach (var band in (SelectedChannel as IHaveGraphicEqualizer).GraphicEqualizer.EQBand)
				{
					start = true;
					foreach (var channel in Channels)
					{
						var eqChannel = (IHaveGraphicEqualizer)channel;
						if (start)
						{
							first = eqChannel.GraphicEqualizer.EQBand[band.ObjectIndex].EqFilter;
							start = false;
						}

						if (eqChannel.GraphicEqualizer.EQBand[band.ObjectIndex].EqFilter != first)
							return true;
					}
				}
				return false;
			}
		}

		public bool GraphicEqualizerIndeterminate
		{
			// The equalizer is indeterminate if the enable flags differ across channels or if any
			// band's filter does.
			get { return (EqEnableIndeterminate || EqFilterIndeterminate); }
		}

		public byte LimiterEnableStatus
		{
			get { return (SelectedChannel as IHaveLimiter).Limiter.Enable; }
		}

		public bool LimiterIndeterminate
		{
			get
			{
				// Enable and Threshold are checked in one pass, and a channel that differs from
				// the first in either one makes the limiter indeterminate. For example, thresholds
				// -6, -6, -3 return true at the third channel.
				bool start = true;
				byte firstEnable = (byte)0;
				decimal firstThreshold = 0;
				foreach (var channel in Channels)
				{
					var limitChannel = (CHuddleSpeakerOutput)channel;
					if (start)
					{
						firstEnable = limitChannel.Limiter.Enable;
						firstThreshold = limitChannel.Limiter.Threshold;
						start = false;
					}
					if (limitChannel.Limiter.Enable != firstEnable || limitChannel.Limiter.Threshold != firstThreshold)
						return true;
				}

				return false;
			}
		}

		public decimal PreGainMeterLevel
		{
			get { return ((CHuddleSpeakerOutput)SelectedChannel).PreGainMeter.Level; }
		}

		public decimal PostGainMeterLevel
		{
			get { return ((CHuddleSpeakerOutput)SelectedChannel).PostGainMeter.Level; }
		}

		public decimal PostProcessMeterLevel
		{
			get { return ((CHuddleSpeakerOutput)SelectedChannel).PostProcessMeter.Level; }
		}

		protected override void SelectedChannelChanged(IChannel oldChannel, IChannel newChannel)
		{
			// Handlers come off the old channel only when the selection moves to a different
			// channel. Its meters are switched off only if meters are available and the model is
			// active.
			if (oldChannel != null && !(oldChannel.Equals(newChannel)))
			{
				((CHuddleSpeakerOutput)oldChannel).PreGainMeter.PropertyChanged -= PreGainMeter_PropertyChanged;
				((CHuddleSpeakerOutput)oldChannel).PostGainMeter.PropertyChanged -= PostGainMeter_PropertyChanged;
				((CHuddleSpeakerOutput)oldChannel).PostProcessMeter.PropertyChanged -= PostProcessMeter_PropertyChanged;
				if (AreMetersAvailable && IsActive)
					EnableMeters(false, oldChannel);
			}

			if (newChannel != null)
			{
				((CHuddleSpeakerOutput)newChannel).PreGainMeter.PropertyChanged += PreGainMeter_PropertyChanged;
				((CHuddleSpeakerOutput)newChannel).PostGainMeter.PropertyChanged += PostGainMeter_PropertyChanged;
				((CHuddleSpeakerOutput)newChannel).PostProcessMeter.PropertyChanged += PostProcessMeter_PropertyChanged;

				// The same condition controls switching the new channel's meters on, so an
				// inactive model subscribes without sending any command.
				if (AreMetersAvailable && IsActive)
					EnableMeters(true, newChannel);
			}

			// The base call runs only after the meter handlers have been moved.
			base.SelectedChannelChanged(oldChannel, newChannel);
		}

		protected override void EnableMeters(bool enable, IChannel channel)
		{
			if (channel == null)
				throw new ArgumentNullException("channel");

			// One command carries all three meters of the channel, with Enable set to 1 to switch
			// them on or 0 to switch them off.
			CMeter[] meters = new CMeter[]
			{
				new CMeter(((CHuddleSpeakerOutput)channel).PreGainMeter),
				new CMeter(((CHuddleSpeakerOutput)channel).PostGainMeter),
				new CMeter(((CHuddleSpeakerOutput)channel).PostProcessMeter)
			};

			CMeterCmd cmd = new CMeterCmd
			{
				Enable = (byte)(enable == true ? 1 : 0),
				Meter = meters
			};

			CommandConsumer.SendCommand(cmd);
		}

		public void SyncPolarity()
		{
			// Writes the selected channel's current Polarity back through SetValue, passing true
			// as the extra argument that the Polarity setter doesn't pass.
			SetValue(CHuddleSpeakerOutput.PolarityPropertyID, Polarity, true);
		}

		public void SyncGraphicEQ()
		{
			// The settings are serialized under a wrapper element, and its first child element is
			// kept as the source for every other channel.
			XElement s1 = new XElement("GraphicEqualizer");
			((SelectedChannel as IHaveGraphicEqualizer).GraphicEqualizer).ToXml(ref s1);
			s1 = s1.Elements().First();
			foreach (var channel in Channels)
			{
				// The selected channel is recognised by its LocationID and skipped, so with four
				// channels three commands are sent.
				if (!channel.LocationID.Equals(SelectedChannel.LocationID))
				{
					// A new instance of the target channel's own equalizer type is built from that
					// channel's equalizer and then loaded from the source XML. The command is
					// addressed to target.LocationID.
					CGraphicEqualizer target = (CGraphicEqualizer)Activator.CreateInstance(((IHaveGraphicEqualizer)channel).GraphicEqualizer.GetType(), ((IHaveGraphicEqualizer)channel).GraphicEqualizer);
					target.FromXml(s1, "", true, true);

					CSetValueObjectCmd comm = new CSetValueObjectCmd()
					{
						ObjectData = target,
						LocationID = new CLocationID(target.LocationID)
					};

					CommandConsumer.SendCommand(comm);
				}
			}
		}

		public void SyncLimiter()
		{
			// Same steps as SyncGraphicEQ, applied to the limiter: serialize the selected
			// channel's limiter, load it into a new limiter for each other channel and send one
			// set-value command for each.
			XElement s1 = new XElement("Limiter");
			((SelectedChannel as IHaveLimiter).Limiter).ToXml(ref s1);
			s1 = s1.Elements().First();
			foreach (var channel in Channels)
			{
				if (!channel.LocationID.Equals(SelectedChannel.LocationID))
				{
					CLimiter target = (CLimiter)Activator.CreateInstance(((IHaveLimiter)channel).Limiter.GetType(), ((IHaveLimiter)channel).Limiter);
					target.FromXml(s1, "", true, true);

					CSetValueObjectCmd comm = new CSetValueObjectCmd()
					{
						ObjectData = target,
						LocationID = new CLocationID(target.LocationID)
					};

					CommandConsumer.SendCommand(comm);
				}
			}
		}
	}
}
