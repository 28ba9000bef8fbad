using CommonUI.ViewModels;
using WeldeNor;
using System;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;


namespace CommonUI.Models
{
	/// <summary>
	/// Model class for Signal Generator UI data about selected channel(s)
	/// </summary>
	public class SignalGeneratorModel : ExtendedChannelModel
	{
		/// <summary>
		/// Constructor
		/// </summary>
		public SignalGeneratorModel() : base()
		{
			// The collection is empty here, so each generator is hooked as DataModelObjectsChanged
			// adds it.
			SignalGenerators.CollectionChanged += SignalGenerators_CollectionChanged;
		}

		/// <summary>
		/// Signal Generators -- this mimics the Channels of Extended Channel Model
		/// </summary>
		public ObservableCollection<CSignalGenerator> SignalGenerators { get; private set; } = new ObservableCollection<CSignalGenerator>();

		/// <summary>
		/// Handler for Signal Generators collection changed 
		/// </summary>
		/// <param name="sender">sender of this event (ignored)</param>
		/// <param name="e">Arguments of this NotifyCollectionChanged event</param>
		private void SignalGenerators_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
		{
			// A Replace supplies both lists, so new items are hooked and old ones unhooked in the
			// same call.
			if (e.NewItems != null)
			{
				foreach (CSignalGenerator sigGen in e.NewItems)
					sigGen.PropertyChanged += SignalGenerator_PropertyChanged;
			}
			if (e.OldItems != null)
			{
				foreach (CSignalGenerator sigGen in e.OldItems)
					sigGen.PropertyChanged -= SignalGenerator_PropertyChanged;
			}
		}

		/// <summary>
		/// Handler for changes to SignalGenerator CBaseObject's PropertyChanged event.
		/// All instances of IHaveSignalGenerator send this event
		/// </summary>
		/// <param name="sender">Object sending this event</param>
		/// <param name="e">Arguments of this event</param>
		private void SignalGenerator_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			// Each generator change raises both the value, which reads the selected channel, and
			// its Indeterminate flag, because a change on any generator can alter either one.
			switch (e.PropertyName)
			{
				case "Enable":
					RaisePropertyChanged("Enable");
					RaisePropertyChanged("EnableIndeterminate");
					break;
				case "SignalGeneratorType":
					RaisePropertyChanged("SignalGeneratorType");
					RaisePropertyChanged("SignalGeneratorTypeIndeterminate");
					break;
				case "Frequency":
					RaisePropertyChanged("Frequency");
					RaisePropertyChanged("FrequencyIndeterminate");
					break;
				case "Amplitude":
					RaisePropertyChanged("Amplitude");
					RaisePropertyChanged("AmplitudeIndeterminate");
					break;
			}
		}

		/// <summary>
		/// Performs diposal of the Signal Generator model
		/// </summary>
		/// <param name="disposing">Value indicating whether the object is being disposed by 
		/// a call to Dispode()(true) or by the garbage collector (false)</param>
		protected override void Dispose(bool disposing)
		{
			// Generators still in the collection are unhooked one by one, because detaching the
			// collection handler alone leaves their handlers attached.
			SignalGenerators.CollectionChanged -= SignalGenerators_CollectionChanged;
			foreach (CSignalGenerator sigGen in SignalGenerators)
				sigGen.PropertyChanged -= SignalGenerator_PropertyChanged;

			base.Dispose(disposing);
		}

		/// <summary>
		/// Derived classes update to the appropriate IChannels property
		/// </summary>
		/// <param name="selectedChannel">Newly selected channel</param>
		protected override void DataModelObjectsChanged(IChannel selectedChannel)
		{
			// unhook and clear the SignalGenerators
			foreach (CSignalGenerator sigGen in SignalGenerators)
				sigGen.PropertyChanged -= SignalGenerator_PropertyChanged;
			// Handlers are removed before Clear because Clear raises a Reset without OldItems, so
			// SignalGenerators_CollectionChanged could not unhook them.
			SignalGenerators.Clear();

			// populate the new set
			foreach (IChannel ch in Channels)
			{
				// Every channel must implement IHaveSignalGenerator, or the cast throws. Each Add
				// raises an Add notification that hooks the generator.
				IHaveSignalGenerator hasSigGen = (IHaveSignalGenerator)ch;
				SignalGenerators.Add(hasSigGen.SignalGenerator);
			}
		}

		#region Methods
		/// <summary>
		/// Enable/disable this channel
		/// </summary>
		public byte Enable
		{
			get { return ((IHaveSignalGenerator)SelectedChannel).SignalGenerator.Enable; }
			// The setter only sends a command through SetValue; the getter keeps returning the
			// selected generator's value.
			set { SetValue(CSignalGenerator.EnablePropertyID, value); }
		}

		/// <summary>
		/// Determines whether this signal generator enable is different than the others.
		/// </summary>
		public bool EnableIndeterminate
		{
			get
			{
				bool first = true;
				byte enable = 0;
				// An empty collection gives false, and the first generator is compared with
				// itself.
				foreach (CSignalGenerator sigGen in SignalGenerators)
				{
					if (first)
					{
						enable = sigGen.Enable;
						first = false;
					}

					if (sigGen.Enable != enable)
						return true;
				}
				return false;
			}
		}

		/// <summary>
		/// Signal Generator Type to generator--Pink, White, and Sine.
		/// Note: Nothing is generated if 'None' is selected.
		/// </summary>
		public byte SignalGeneratorType
		{ 
			get { return ((IHaveSignalGenerator)SelectedChannel).SignalGenerator.SignalGeneratorType; }
			set { SetValue(CSignalGenerator.SignalGeneratorTypePropertyID, value); }
		}

		/// <summary>
		/// Determines whether the SignalGeneratorType is different for the signal generators
		/// </summary>
		public bool SignalGeneratorTypeIndeterminate
		{
			get
			{
				bool first = true;
				byte segenType = 0;
				foreach (CSignalGenerator sigGen in SignalGenerators)
				{
					if (first)
					{
						segenType = sigGen.SignalGeneratorType;
						first = false;
					}

					if (sigGen.SignalGeneratorType != segenType)
						return true;
				}
				return false;
			}
		}

		/// <summary>
		/// Frequency in Hertz of Sine signal generator.
		/// Note: Ignored if generator type is not 'Sine'
		/// </summary>
		public decimal Frequency
		{
			get { return ((IHaveSignalGenerator)SelectedChannel).SignalGenerator.Frequency; }
			set { SetValue(CSignalGenerator.FrequencyPropertyID, value); }
		}

		/// <summary>
		/// Determines whether the Frequency is different for the signal generators
		/// </summary>
		public bool FrequencyIndeterminate
		{
			get
			{
				bool first = true;
				decimal freq = 0;
				foreach (CSignalGenerator sigGen in SignalGenerators)
				{
					if (first)
					{
						freq = sigGen.Frequency;
						first = false;
					}

					if (sigGen.Frequency != freq)
						return true;
				}
				return false;
			}
		}

		/// <summary>
		/// Amplitude in dBu of the signal.  
		/// Note: For White and Pink noise, this is really teh amplitude of the RMS not 
		/// the instantaneous amplitude.
		/// Note: For Sine, this is the amplitude of the sine wave not the RMS level.
		/// </summary>
		public decimal Amplitude
		{
			get { return ((IHaveSignalGenerator)SelectedChannel).SignalGenerator.Amplitude; }
			set { SetValue(CSignalGenerator.AmplitudePropertyID, value); }
		}

		/// <summary>
		/// Determines whether the Amplitude is different for the signal generators
		/// </summary>
		public bool AmplitudeIndeterminate
		{
			get
			{
				bool first = true;
				decimal amp = 0;
				foreach (CSignalGenerator sigGen in SignalGenerators)
				{
					if (first)
					{
						amp = sigGen.Amplitude;
						first = false;
					}

					if (sigGen.Amplitude != amp)
						return true;
				}
				return false;
			}
		}

		/// <summary>
		/// Syncs Signal Generator type controls from the model to the signal generator object
		/// </summary>
		public void SyncSignalGeneratorType()
		{
			// Passes isSync true so the current value is sent even with auto sync off. For an
			// Adhoc model it then goes to every generator.
			SetValue(CSignalGenerator.SignalGeneratorTypePropertyID, SignalGeneratorType, true);
		}

		/// <summary>
		/// Syncs the Enable control from the model to the signal generator object
		/// </summary>
		public void SyncEnable()
		{
			// Same as SyncSignalGeneratorType: resends the selected generator's Enable with isSync
			// true.
			SetValue(CSignalGenerator.EnablePropertyID, Enable, true);
		}

		/// <summary>
		/// Syncs the Frequency control from the model to the signal generator object
		/// </summary>
		public void SyncFrequency()
		{
			SetValue(CSignalGenerator.FrequencyPropertyID, Frequency, true);
		}

		/// <summary>
		/// Syncs the Amplitude control from the model to the signal generator object
		/// </summary>
		public void SyncAmplitude()
		{
			SetValue(CSignalGenerator.AmplitudePropertyID, Amplitude, true);
		}

		/// <summary>
		/// Sets the control value of command if auto sync is on or called from 
		/// sync control method.
		/// </summary>
		/// <param name="propertyID">ID of the Signal Generator property being set</param>
		/// <param name="value">The value of the Signal Generator property being set</param>
		/// <param name="isSync">Value indicating whether it's being called from
		/// a sync control method (true) or not (false)</param>
		private void SetValue(uint propertyID, object value, bool isSync = false)
		{
			// Determine if the Signal Generator controls should be sent immediately 
			// (i.e the auto send is true) or not
			if (ChannelType == ChannelBaseModel.EChannelType.None ||
				ChannelType == ChannelBaseModel.EChannelType.Group ||
				ChannelType == ChannelBaseModel.EChannelType.Template ||
				(!IsAutoSync && !isSync))
			{
				ICmd rtnC = CommandHelpers.PropertyToSetValueCommand(GroupName,
					((IHaveSignalGenerator)SelectedChannel).SignalGenerator.LocationID, propertyID, value);
				CommandConsumer.SendCommand(rtnC);
			}
			else if (ChannelType == ChannelBaseModel.EChannelType.Adhoc)
			{
				foreach (CSignalGenerator sigGen in SignalGenerators)
				{
					ICmd rtnC = CommandHelpers.PropertyToSetValueCommand(GroupName,
						sigGen.LocationID, propertyID, value);
					CommandConsumer.SendCommand(rtnC);
				}
			}
		}
		#endregion
	}
}
