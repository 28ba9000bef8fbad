/*
 * Wraps one Bluetooth device-properties data object for the view. Getters read the data object,
 * while setters send set-value commands through the business manager's command consumer instead of
 * writing to it. The data object's change events are passed on as this model's own notifications.
 * SetDataModelObjects must be called before any property backed by the data object is read.
 */
using System;
using System.ComponentModel;

using BusinessModels;
using BusinessModels.Interfaces;
using Common;
using WeldeNor;


namespace CommonUI.Models
{
	public class KBluetoothDevicePropsModel : ViewModelSupport.ViewModelBase
	{
		public KBluetoothDevicePropsModel()
		{
			CommandConsumer = BusinessManager.Manager;
		}

		protected override void Dispose(bool disposing)
		{
			if (DataModel != null)
			{
				DataModel.PropertyChanged -= DataModel_PropertyChanged;
			}
			base.Dispose(disposing);
		}

		protected ICommandConsumer CommandConsumer { get; private set; }

		/// <summary>
		/// IsConnected is the only property not backed by DataModel, and this model raises no
		/// change notification for it.
		/// </summary>
		public bool IsConnected
		{
			get { return CommandConsumer.IsConnected(); }
		}

		public string MacAddress
		{
			get { return DataModel.MacAddress; }
		}

		public uint Status
		{
			get { return DataModel.Status; }
		}

		/// <summary>
		/// Convert.ToByte maps true to 1 and false to 0. The getter keeps returning DataModel's
		/// value until DataModel itself reports a change.
		/// </summary>
		public bool Disable
		{
			get { return DataModel.Disable; }

			set
			{
				ICmd command = CommandHelpers.PropertyToSetValueCommand(string.Empty, DataModel.LocationID, CKBluetoothDeviceProps.DisablePropertyID, Convert.ToByte(value));
				CommandConsumer.SendCommand(command);
			}
		}

		public string PairName
		{
			get { return DataModel.PairName; }

			set
			{
				ICmd command = CommandHelpers.PropertyToSetValueCommand(string.Empty, DataModel.LocationID, CKBluetoothDeviceProps.PairNamePropertyID, value);
				CommandConsumer.SendCommand(command);
			}
		}

		public string PairedDeviceName
		{
			get { return DataModel.PairedDeviceName; }
		}

		public string PairedMacAddress
		{
			get { return DataModel.PairedMacAddress; }
		}

		protected CKBluetoothDeviceProps DataModel { get; private set; }

		/// <summary>
		/// Throws on null, then subscribes to the data object's change events.
		/// </summary>
		public void SetDataModelObjects(CKBluetoothDeviceProps dataModel)
		{
			if (dataModel == null)
				throw new ArgumentNullException(nameof(dataModel));

			DataModel = dataModel;
			DataModel.PropertyChanged += DataModel_PropertyChanged;
			RaisePropertyChanged(string.Empty);
		}

		void DataModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			// A change is passed on only when the data object's property name matches one of this
			// model's property names; any other name is ignored.
			switch (e.PropertyName)
			{
				case nameof(MacAddress):
					RaisePropertyChanged(nameof(MacAddress));
					break;
				case nameof(Status):
					RaisePropertyChanged(nameof(Status));
					break;
				case nameof(Disable):
					RaisePropertyChanged(nameof(Disable));
					break;
				case nameof(PairName):
					RaisePropertyChanged(nameof(PairName));
					break;
				case nameof(PairedDeviceName):
					RaisePropertyChanged(nameof(PairedDeviceName));
					break;
				case nameof(PairedMacAddress):
					RaisePropertyChanged(nameof(PairedMacAddress));
					break;
			}
		}
	}
}
