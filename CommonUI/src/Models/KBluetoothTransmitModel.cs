/*
 * Passes one transmit channel's post-gain meter reading, and the device-properties object above
 * it, to the view. A selection change moves the single meter handler to the new channel. When
 * meters are available and the model is active, it also sends commands that switch the old
 * channel's meter off and the new channel's meter on. The handler passes Level changes on as
 * PostGainMeterLevel.
 */
using System;
using System.ComponentModel;

using BusinessModels;
using Common.Enumerations;
using WeldeNor;


namespace CommonUI.Models
{
	/// <summary>
	/// Shows a Kanab Bluetooth or USB transmit channel (CKBluetoothTransmit, CKUsbTransmit: the same
	/// meter on a CChannelBase). Only the selected channel's post-gain meter is followed.
	/// </summary>
	public class KBluetoothTransmitModel : ChannelBaseModel
	{
		public KBluetoothTransmitModel()
		{

		}

		/// <summary>
		/// The meter handler is removed from SelectedChannel, when a channel is selected.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (SelectedChannel != null)
				PostGainMeterOf(SelectedChannel).PropertyChanged -= PostGainMeter_PropertyChanged;
			Deactivate();

			base.Dispose(disposing);
		}

		private void PostGainMeter_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			if (e.PropertyName == "Level")
				RaisePropertyChanged("PostGainMeterLevel");
		}

		protected override void SelectedChannelChanged(IChannel oldChannel, IChannel newChannel)
		{
			// Nothing is released when the same channel is selected again.
			if (oldChannel != null && !(oldChannel.Equals(newChannel)))
			{
				PostGainMeterOf(oldChannel).PropertyChanged -= PostGainMeter_PropertyChanged;
				if (AreMetersAvailable && IsActive)
					EnableMeters(false, oldChannel);
			}

			if (newChannel != null)
			{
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

			// The command lists only the one post-gain meter, with Enable set to 1 to turn it on
			// or 0 to turn it off.
			CMeter[] meters = new CMeter[]
			{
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
		/// Channels that aren't CKUsbTransmit are cast to CKBluetoothTransmit, so a channel of any
		/// other type throws InvalidCastException.
		/// </summary>
		private static CPostGainMeter PostGainMeterOf(IChannel channel) => channel is CKUsbTransmit usb ? usb.PostGainMeter : ((CKBluetoothTransmit)channel).PostGainMeter;

		public decimal PostGainMeterLevel
		{
			get { return PostGainMeterOf(SelectedChannel).Level; }
		}

		public CKBluetoothDeviceProps DeviceProps
		{
			get
			{
				// Returns null unless the parent lookup succeeds and returns a
				// CKBluetoothDeviceProps.
				if (KernelMgr.GetParent(SelectedChannel.LocationID, out object parent) != EErrorCode.KERROR_SUCCESS || !(parent is CKBluetoothDeviceProps))
					return null;
				else
					return (parent) as CKBluetoothDeviceProps;
			}
		}
	}
}
