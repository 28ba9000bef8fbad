/*
 * Passes one receive channel's pre- and post-gain meter readings, and the device-properties object
 * above it, to the view. SelectedChannelChanged moves the meter handlers from the old selection to
 * the new one. When meters are available and the model is active, it also sends meter-enable
 * commands. The handlers then pass Level changes on as the two level properties. PreGainMeterOf
 * and PostGainMeterOf pick the meter by channel type at every step.
 */
using System;
using System.ComponentModel;

using BusinessModels;
using Common.Enumerations;
using WeldeNor;


namespace CommonUI.Models
{
	/// <summary>
	/// Shows a Kanab Bluetooth or USB receive channel (CKBluetoothReceive, CKUsbReceive: the same
	/// two meters on a CChannelBase). Only the selected channel's pre- and post-gain meters are
	/// followed.
	/// </summary>
	public class KBluetoothReceiveModel : ChannelBaseModel
	{
		public KBluetoothReceiveModel()
		{

		}

		/// <summary>
		/// The meter handlers are removed from SelectedChannel, when a channel is selected.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (SelectedChannel != null)
			{
				PreGainMeterOf(SelectedChannel).PropertyChanged -= PreGainMeter_PropertyChanged;
				PostGainMeterOf(SelectedChannel).PropertyChanged -= PostGainMeter_PropertyChanged;
			}
			Deactivate();

			base.Dispose(disposing);
		}

		private void PreGainMeter_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			if (e.PropertyName == "Level")
				RaisePropertyChanged("PreGainMeterLevel");
		}

		private void PostGainMeter_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			if (e.PropertyName == "Level")
				RaisePropertyChanged("PostGainMeterLevel");
		}

		protected override void SelectedChannelChanged(IChannel oldChannel, IChannel newChannel)
		{
			// The old channel is released only when it differs from the new one. Its meters are
			// switched off under the same condition of availability and activity that is used to
			// switch the new meters on.
			if (oldChannel != null && !(oldChannel.Equals(newChannel)))
			{
				PreGainMeterOf(oldChannel).PropertyChanged -= PreGainMeter_PropertyChanged;
				PostGainMeterOf(oldChannel).PropertyChanged -= PostGainMeter_PropertyChanged;
				if (AreMetersAvailable && IsActive)
					EnableMeters(false, oldChannel);
			}

			if (newChannel != null)
			{
				PreGainMeterOf(newChannel).PropertyChanged += PreGainMeter_PropertyChanged;
				PostGainMeterOf(newChannel).PropertyChanged += PostGainMeter_PropertyChanged;

				if (AreMetersAvailable && IsActive)
					EnableMeters(true, newChannel);
			}

			base.SelectedChannelChanged(oldChannel, newChannel);
		}

		protected override void EnableMeters(bool enable, IChannel channel)
		{
			if (channel == null)
				throw new ArgumentNullException(nameof(channel));

			// Both meters go out in a single command, with Enable set to 1 for on or 0 for off.
			CMeter[] meters = new CMeter[]
			{
				new CMeter(PreGainMeterOf(channel)),
				new CMeter(PostGainMeterOf(channel))
			};

			CMeterCmd cmd = new CMeterCmd
			{
				Enable = (byte)(enable == true ? 1 : 0),
				Meter = meters
			};

			CommandConsumer.SendCommand(cmd);
		}

		/// <summary>
		/// A CKUsbReceive supplies its own meter, and any other channel is cast to
		/// CKBluetoothReceive. A channel of neither type therefore throws InvalidCastException.
		/// </summary>
		private static CPreGainMeter PreGainMeterOf(IChannel channel) => channel is CKUsbReceive usb ? usb.PreGainMeter : ((CKBluetoothReceive)channel).PreGainMeter;

		private static CPostGainMeter PostGainMeterOf(IChannel channel) => channel is CKUsbReceive usb ? usb.PostGainMeter : ((CKBluetoothReceive)channel).PostGainMeter;

		public decimal PreGainMeterLevel
		{
			get { return PreGainMeterOf(SelectedChannel).Level; }
		}

		public decimal PostGainMeterLevel
		{
			get { return PostGainMeterOf(SelectedChannel).Level; }
		}

		public CKBluetoothDeviceProps DeviceProps
		{
			get
			{
				// Looks up the selected channel's parent by LocationID. Returns null when the
				// lookup doesn't succeed or when the parent isn't a CKBluetoothDeviceProps.
				if (KernelMgr.GetParent(SelectedChannel.LocationID, out object parent) != EErrorCode.KERROR_SUCCESS || !(parent is CKBluetoothDeviceProps))
					return null;
				else
					return (parent) as CKBluetoothDeviceProps;
			}
		}
	}
}
