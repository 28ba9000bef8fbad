/*
 * Wraps a CUSBExpanderDeviceProps data model and its SerialPort child as bindable properties for a
 * USB expander device. Reads come from the data model, and writes are sent as set-value commands
 * through BusinessManager.Manager. The serial-port flag is addressed to SerialPort's own
 * LocationID rather than the device's. SetDataModelObjects hooks both objects' change events and
 * must come before any read of LocateTimeout or SerialPortEnable, because, unlike Name and
 * SerialNumber, those two do not guard against a missing data model.
 */
using System;
using BusinessModels;
using WeldeNor;
using ViewModelSupport;

namespace CommonUI.Models
{
  public class USBExpanderDevicePropsModel : ViewModelBase
  {
    protected override void Dispose(bool disposing)
    {
      // remove change notification event handler
      if (DataModel != null)
      {
        DataModel.PropertyChanged -= DataModel_PropertyChanged;
        // SerialPort is read again here, so the handler is removed from whichever serial-port
        // object the data model holds at disposal.
        DataModel.SerialPort.PropertyChanged -= SerialPort_PropertyChanged;
      }

      base.Dispose(disposing);
    }

    private void DataModel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
    {
      // Names are forwarded unchanged, so the bound properties here keep the data model's property
      // names.
      RaisePropertyChanged(e.PropertyName);
    }

    private void SerialPort_PropertyChanged(System.Object sender, System.ComponentModel.PropertyChangedEventArgs e)
    {
      // Only Enable is relayed, renamed to SerialPortEnable; other serial-port changes do not
      // refresh this view model.
      switch (e.PropertyName)
      {
        case "Enable":
          {
            RaisePropertyChanged("SerialPortEnable");
          }
          break;
      }
    }

    protected BusinessModels.Interfaces.ICommandConsumer CommandConsumer
    {
      get { return BusinessManager.Manager; }
    }

    protected CUSBExpanderDeviceProps DataModel
    {
      get;
      private set;
    }

    public UInt32 LocateTimeout
    {
      get { return DataModel.LocateTimeout; }
      set { SetObjectValue(DataModel.LocationID, CUSBExpanderDeviceProps.LocateTimeoutPropertyID, value); }
    }

    public UInt32 LocateTimeoutMin
    {
      get { return CUSBExpanderDeviceProps.LocateTimeoutMin; }
    }

    public UInt32 LocateTimeoutMax
    {
      get { return CUSBExpanderDeviceProps.LocateTimeoutMax; }
    }

    public UInt32 LocateTimeoutIncrement
    {
      get { return CUSBExpanderDeviceProps.LocateTimeoutIncrement; }
    }

    public String Name
    {
      get
      {
        // Returns an empty string before a data model is set, and the setter drops writes in that
        // state.
        return (DataModel == null) ? String.Empty : DataModel.Name;
      }
      set
      {
        if (DataModel != null)
        {
          SetObjectValue(DataModel.LocationID, CUSBExpanderDeviceProps.NamePropertyID, value);
        }
      }
    }

    public UInt32 NameMax
    {
      get { return CUSBExpanderDeviceProps.NameMax; }
    }

    public String SerialNumber
    {
      get
      {
        return (DataModel == null) ? String.Empty : DataModel.SerialNumber;
      }
      set
      {
        if (DataModel != null)
        {
          SetObjectValue(DataModel.LocationID, CUSBExpanderDeviceProps.SerialNumberPropertyID, value);
        }
      }
    }

    public UInt32 SerialNumberMax
    {
      get { return CUSBExpanderDeviceProps.SerialNumberMax; }
    }

    public Byte SerialPortEnable
    {
      get { return DataModel.SerialPort.Enable; }
      // Targets the serial port's own location, not the device's.
      set { SetObjectValue(DataModel.SerialPort.LocationID, CSerialPort.EnablePropertyID, value); }
    }

    public void SetDataModelObjects(CUSBExpanderDeviceProps dataModel)
    {
      DataModel = dataModel ?? throw new ArgumentNullException("dataModel");
      DataModel.PropertyChanged += DataModel_PropertyChanged;
      DataModel.SerialPort.PropertyChanged += SerialPort_PropertyChanged;

      // The empty name makes every binding re-read once both subscriptions are in place.
      RaisePropertyChanged(String.Empty);
    }

    /// <summary>
    /// The location is passed in, so one helper can address either the device or its serial port.
    /// </summary>
    private void SetObjectValue(CLocationID locationID, UInt32 propertyID, Object value)
    {
      ICmd cmd = CommandHelpers.PropertyToSetValueCommand(String.Empty, locationID, propertyID, value);
      CommandConsumer.SendCommand(cmd);
    }
  }
}
