/*
 * Watches every huddle processing block channel in a ChannelModel and turns property changes on
 * each block's compressor, delay and filters into change notifications for summary properties.
 * Those properties describe the selected channel, or tell whether the channels disagree.
 * Subscriptions follow the Channels collection through its CollectionChanged event and are removed
 * again in Dispose. Only the selected channel's level meter is subscribed: SelectedChannelChanged
 * moves that subscription and, when meters are available and the model is active, sends meter
 * enable or disable commands. The Sync methods copy one section of the selected channel to the
 * other channels by writing it to XML, applying that XML to a new object per target and sending
 * each as a set-value command.
 */
using System;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Xml.Linq;
using WeldeNor;

namespace CommonUI.Models
{
	#region HuddleProcBlockModel class
	//======================================================================
	public class HuddleProcBlockModel : ChannelModel
	{
		#region HuddleProcBlockModel methods

		/// <summary>
		/// Hooks the channels already present when the base constructor returns; later additions
		/// are hooked in Channels_CollectionChanged. Both paths must subscribe the same three
		/// handler kinds (compressor, delay, each filter) so that Dispose's unsubscription stays
		/// balanced.
		/// </summary>
		public HuddleProcBlockModel()
			:base()
		{
			this.Channels.CollectionChanged += new NotifyCollectionChangedEventHandler(this.Channels_CollectionChanged);
			foreach (CHuddleProcBlock hdlpb in this.Channels)
			{
				hdlpb.HuddleCompressor.PropertyChanged += new PropertyChangedEventHandler(this.HuddleCompressor_PropertyChanged);
				hdlpb.Delay.PropertyChanged += new PropertyChangedEventHandler(this.Delay_PropertyChanged);
				foreach (CFilter filter in hdlpb.Filter)
				{
					filter.PropertyChanged += new PropertyChangedEventHandler(this.Filter_PropertyChanged);
				}
			}
		}

		protected override void Dispose(bool disposing)
		{
			// The meter handler is removed only from the selected channel, because
			// SelectedChannelChanged is the only place that attaches it.
			CHuddleProcBlock hdlpb = (CHuddleProcBlock)this.SelectedChannel;
			if (hdlpb != null)
				hdlpb.ProcLevelMeter.PropertyChanged -= new PropertyChangedEventHandler(this.ProcLevelMeter_PropertyChanged);
			this.Deactivate();
			this.Channels.CollectionChanged -= new NotifyCollectionChangedEventHandler(this.Channels_CollectionChanged);
			foreach (CHuddleProcBlock hdlpbl in this.Channels)
			{
				hdlpbl.HuddleCompressor.PropertyChanged -= new PropertyChangedEventHandler(this.HuddleCompressor_PropertyChanged);
				hdlpbl.Delay.PropertyChanged -= new PropertyChangedEventHandler(this.Delay_PropertyChanged);
				foreach (CFilter filter in hdlpbl.Filter)
				{
					filter.PropertyChanged -= new PropertyChangedEventHandler(this.Filter_PropertyChanged);
				}
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// A Replace action supplies both lists, so the incoming block is hooked and the outgoing
		/// one unhooked in one call. Blocks removed from Channels lose their handlers here so they
		/// no longer raise notifications on this model.
		/// </summary>
		private void Channels_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
		{
			if (e.NewItems != null)
			{
				foreach (CHuddleProcBlock hdlpb in e.NewItems)
				{
					hdlpb.HuddleCompressor.PropertyChanged += new PropertyChangedEventHandler(this.HuddleCompressor_PropertyChanged);
					hdlpb.Delay.PropertyChanged += new PropertyChangedEventHandler(this.Delay_PropertyChanged);
					foreach (CFilter filter in hdlpb.Filter)
					{
						filter.PropertyChanged += new PropertyChangedEventHandler(this.Filter_PropertyChanged);
					}
				}
			}
			if (e.OldItems != null)
			{
				foreach (CHuddleProcBlock hdlpb in e.OldItems)
				{
					hdlpb.HuddleCompressor.PropertyChanged -= new PropertyChangedEventHandler(this.HuddleCompressor_PropertyChanged);
					hdlpb.Delay.PropertyChanged -= new PropertyChangedEventHandler(this.Delay_PropertyChanged);
					foreach (CFilter filter in hdlpb.Filter)
					{
						filter.PropertyChanged -= new PropertyChangedEventHandler(this.Filter_PropertyChanged);
					}
				}
			}
		}

		/// <summary>
		/// Each listed filter setting can change both whether the selected channel has an active
		/// filter and whether channels disagree, so both summary properties are re-raised; other
		/// property names are ignored.
		/// </summary>
		private void Filter_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			switch (e.PropertyName)
			{
				case "FilterType":
				case "Enable":
				case "FilterSlope":
				case "Frequency":
				case "FilterSubType":
				case "Bandwidth":
				case "FilterGain":
					base.RaisePropertyChanged("FilterStatus");
					base.RaisePropertyChanged("FiltersIndeterminate");
					break;
			}
		}

		/// <summary>
		/// Enable affects both the selected channel's status and the agreement check, while
		/// DelayTime only matters for agreement, because DelayEnableStatus reads only Enable.
		/// </summary>
		private void Delay_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			switch (e.PropertyName)
			{
				case "Enable":
					base.RaisePropertyChanged("DelayEnableStatus");
					base.RaisePropertyChanged("DelayIndeterminate");
					break;
				case "DelayTime":
					base.RaisePropertyChanged("DelayIndeterminate");
					break;
			}
		}

		/// <summary>
		/// Only Enable feeds HuddleCompressorEnableStatus; the six listed settings are exactly
		/// those compared in HuddleCompressorIndeterminate, so any of them re-raises that property.
		/// </summary>
		private void HuddleCompressor_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			switch (e.PropertyName)
			{
				case "Enable":
					base.RaisePropertyChanged("HuddleCompressorEnableStatus");
					base.RaisePropertyChanged("HuddleCompressorIndeterminate");
					break;
				case "CompressorGroup":
				case "Gain":
				case "Threshold":
				case "Attack":
				case "CompressorRatio":
				case "Release":
					base.RaisePropertyChanged("HuddleCompressorIndeterminate");
					break;
			}	
		}

		/// <summary>
		/// Fires only for the selected channel, since only that block's meter has this handler
		/// attached.
		/// </summary>
		private void ProcLevelMeter_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			if (e.PropertyName == "Level")
			{
				base.RaisePropertyChanged("ProcLevelMeterLevel");
			}
		}

		#endregion HuddleProcBlockModel methods
		//-----------------------------------------------------------------
		#region HuddleProcBlockModel properties

		public byte FilterStatus
		{
			// Returns 1 as soon as one filter of the selected channel has a nonzero FilterType and
			// Enable equal to 1, else 0. For filters (type 0, enable 1) and (type 3, enable 1) the
			// result is 1 at the second; if all are disabled it is 0. SelectedChannel must be set,
			// because the cast result is used without a null check.
			get
			{
				CHuddleProcBlock hdlpb = (CHuddleProcBlock)this.SelectedChannel;
				foreach (CFilter filter in hdlpb.Filter)
				{
					if (filter.FilterType != 0 && filter.Enable == 1)
					{
						return 1;
					}
				}
				return 0;
			}
		}

		public bool FiltersIndeterminate
		{
			get
			{
				// The filter count comes from the selected channel, but every channel, channel 0
				// included, is indexed with it, so all blocks need at least that many filters.
				// Returns true at the first index where some channel j from 1 up differs from
				// channel 0 by FilterEquals; with a single channel the inner loop never runs and
				// the result is false.
				for (int i = 0; i < ((CHuddleProcBlock)this.SelectedChannel).Filter.Length; i++)
				{
					// The first channel is always used as the reference
					for (int j = 1; j < this.Channels.Count; j++)
					{
						CHuddleProcBlock hdlpb = (CHuddleProcBlock)Channels[j];
						CHuddleProcBlock refchan = (CHuddleProcBlock)Channels[0];
						if (!hdlpb.Filter[i].FilterEquals(refchan.Filter[i]))
						{
							return true;
						}
					}
				}
				return false;
			}
		}

		public byte HuddleCompressorEnableStatus
		{
			get
			{
				CHuddleProcBlock hdlpb = (CHuddleProcBlock)this.SelectedChannel;
				return hdlpb.HuddleCompressor.Enable;
			}
		}

		public bool HuddleCompressorIndeterminate
		{
			get
			{
				// The first channel seeds the reference values and is then compared with itself,
				// which always matches. The result is true at the first channel whose Enable or
				// any of the five settings differs. An empty Channels collection gives false.
				bool first = true;
				byte enable = 0;
				decimal gain = 0;
				decimal thld = 0;
				ushort attk = 0;
				byte ratio = 0;
				ushort rel = 0;
				foreach (CHuddleProcBlock hdlpb in this.Channels)
				{
					if (first)
					{
						enable = hdlpb.HuddleCompressor.Enable;
						gain = hdlpb.HuddleCompressor.Gain;
						thld = hdlpb.HuddleCompressor.Threshold;
						attk = hdlpb.HuddleCompressor.Attack;
						ratio = hdlpb.HuddleCompressor.CompressorRatio;
						rel = hdlpb.HuddleCompressor.Release;
						first = false;
					}
					if (hdlpb.HuddleCompressor.Enable != enable ||
						hdlpb.HuddleCompressor.Gain != gain ||
						hdlpb.HuddleCompressor.Threshold != thld ||
						hdlpb.HuddleCompressor.Attack != attk ||
						hdlpb.HuddleCompressor.CompressorRatio != ratio ||
						hdlpb.HuddleCompressor.Release != rel)
					{
						return true;
					}
				}
				return false;
			}
		}

		public byte DelayEnableStatus
		{
			get
			{
				CHuddleProcBlock hdlpb = (CHuddleProcBlock)this.SelectedChannel;
				return hdlpb.Delay.Enable;
			}
		}

		public bool DelayIndeterminate
		{
			get
			{
				// Same pattern as the compressor check, over Enable and DelayTime only. For
				// example, delay times 5, 5, 7 with equal Enable values return true at the third
				// channel.
				bool first = true;
				byte enable = 0;
				decimal delayTime = 0;
				foreach (CHuddleProcBlock hdlpb in this.Channels)
				{
					if (first)
					{
						enable = hdlpb.Delay.Enable;
						delayTime = hdlpb.Delay.DelayTime;
						first = false;
					}
                    if (hdlpb.Delay.Enable != enable ||
						hdlpb.Delay.DelayTime != delayTime)
					{ 
						return true;
					}
				}
				return false;
			}
		}

		public decimal ProcLevelMeterLevel
		{
			get
			{
				CHuddleProcBlock hdlpb = (CHuddleProcBlock)this.SelectedChannel;
				return hdlpb.ProcLevelMeter.Level;
			}
		}

		#endregion HuddleProcBlockModel properties
		//-----------------------------------------------------------------
		#region IMeterClient overrides

		protected override void SelectedChannelChanged(IChannel oldChannel, IChannel newChannel)
		{
			// The old channel loses its meter handler and, when meters are available and the model
			// is active, its meter is switched off before the new channel's meter is hooked and
			// switched on.
			if (oldChannel != null && !oldChannel.Equals(newChannel))
			{
				CHuddleProcBlock hdlpb = (CHuddleProcBlock)oldChannel;
				hdlpb.ProcLevelMeter.PropertyChanged -= new PropertyChangedEventHandler(this.ProcLevelMeter_PropertyChanged);
				if (this.AreMetersAvailable && this.IsActive)
				{ 
					this.EnableMeters(false, oldChannel); 
				}
			}
			if (newChannel != null)
			{
				CHuddleProcBlock hdlpb = (CHuddleProcBlock)newChannel;
				hdlpb.ProcLevelMeter.PropertyChanged += new PropertyChangedEventHandler(this.ProcLevelMeter_PropertyChanged);
				if (this.AreMetersAvailable && this.IsActive)
				{ 
					this.EnableMeters(true, newChannel); 
				}
			}
			base.SelectedChannelChanged(oldChannel, newChannel);
		}

		protected override void EnableMeters(bool enable, IChannel channel)
		{
			// Builds a command holding one meter that wraps the channel's level meter; enable
			// becomes byte 1 or 0, and the command is sent through CommandConsumer.
			if (channel == null) { throw new ArgumentNullException("channel"); }
			CMeter[] meters = new CMeter[1];
			CHuddleProcBlock hdlpb = (CHuddleProcBlock)channel;
			meters[0] = new CMeter(hdlpb.ProcLevelMeter);
			CMeterCmd mtrCmd = new CMeterCmd()
			{
				Enable = enable ? (byte)1 : (byte)0,
				Meter = meters
			};
			base.CommandConsumer.SendCommand(mtrCmd);
		}

		#endregion IMeterClient overrides
		//-----------------------------------------------------------------
		#region Synchronization

		public void SyncHuddleCompressor()
		{
			// The section is written under a temporary wrapper element, and its first child is
			// taken, so xe is the element that ToXml produced. Channels whose LocationID equals
			// the selected channel's are skipped, so the source is not sent to itself.
			CHuddleProcBlock hdlpm = (CHuddleProcBlock)this.SelectedChannel;
			XElement xe = new XElement("HuddleCompressor");
			hdlpm.HuddleCompressor.ToXml(ref xe, "", 0);
			xe = xe.Elements().First();
			foreach (CHuddleProcBlock pm in this.Channels)
			{
				if (!pm.LocationID.Equals(this.SelectedChannel.LocationID))
				{
					// The target object is built by the constructor of its runtime type that
					// accepts the existing object. The selected channel's values are then applied
					// from XML, and the object is sent addressed by its own LocationID.
					CHuddleCompressor hdlCmpr = (CHuddleCompressor)Activator.CreateInstance(pm.HuddleCompressor.GetType(), pm.HuddleCompressor);
					hdlCmpr.FromXml(xe, "", true, true);
					CSetValueObjectCmd svoCmd = new CSetValueObjectCmd()
					{
						ObjectData = hdlCmpr,
						LocationID = new CLocationID(hdlCmpr.LocationID)
					};
					base.CommandConsumer.SendCommand(svoCmd);
				}
			}
		}

		public void SyncDelay()
		{
			CHuddleProcBlock hdlpm = (CHuddleProcBlock)this.SelectedChannel;
			XElement xe = new XElement("Delay");
			hdlpm.Delay.ToXml(ref xe, "", 0);
			xe = xe.Elements().First();
			foreach (CHuddleProcBlock pm in this.Channels)
			{
				if (!pm.LocationID.Equals(this.SelectedChannel.LocationID))
				{
					// Same steps as the compressor sync: a new delay object is built from each
					// other channel's delay, then filled from the selected channel's XML and sent.
					CDelay delay =  (CDelay)Activator.CreateInstance(pm.Delay.GetType(), pm.Delay);
					delay.FromXml(xe, "", true, true);
					CSetValueObjectCmd cmd = new CSetValueObjectCmd()
					{
						ObjectData = delay,
						LocationID = new CLocationID(delay.LocationID)
					};
					base.CommandConsumer.SendCommand(cmd);
				}
			}
		}

		public void SyncFilter()
		{
			// Takes one XML snapshot per filter index: filter i of the selected channel is applied
			// to filter i of every other channel. Each channel therefore needs at least as many
			// filters as the selected one.
			for (int i = 0; i < ((CHuddleProcBlock)this.SelectedChannel).Filter.Length; i++)
			{ 
				CHuddleProcBlock hdlpm = (CHuddleProcBlock)this.SelectedChannel;
				XElement xe = new XElement("Filter");
				hdlpm.Filter[i].ToXml(ref xe, "", 0);
				xe = xe.Elements().First();
				foreach (CHuddleProcBlock pm in this.Channels)
				{
					if (!pm.LocationID.Equals(this.SelectedChannel.LocationID))
					{
						CFilter filter = (CFilter)Activator.CreateInstance(pm.Filter[i].GetType(), pm.Filter[i]);
						filter.FromXml(xe, "", true, true);
						CSetValueObjectCmd cmd = new CSetValueObjectCmd()
						{
							ObjectData = filter,
							LocationID = new CLocationID(filter.LocationID)
						};
						base.CommandConsumer.SendCommand(cmd);
					}
				}
			}
		}

		#endregion synchronization
	}
	//======================================================================
	#endregion HuddleProcBlockModel class
}
