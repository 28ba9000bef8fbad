/*
 * Wraps a CTelcoProps data model as a bindable view model for telephone-line settings. Getters
 * read straight from the data model, but setters never write to it. Each setter builds a set-value
 * command from the model's LocationID and a property ID and sends it through
 * BusinessManager.Manager, so a bound control only shows the new value once the data model raises
 * PropertyChanged and that name is relayed here. SetDataModelObjects must run before any bound
 * property is read, because the getters dereference DataModel without a null check. The Min, Max
 * and Increment properties read static members of CTelcoProps and work without a data model.
 */
using System;
using System.Collections.Generic;
using BusinessModels;
using BusinessModels.Interfaces;
using WeldeNor;
using ViewModelSupport;
using CommonUI.Helpers;

namespace CommonUI.Models
{
  public class TelcoPropsModel : ViewModelBase
  {
    /// <summary>
    /// The handler is detached only if SetDataModelObjects ran. Without this step the data model
    /// keeps a reference to this view model through its event after disposal.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      // remove change notification event handler
      if (DataModel != null)
      {
        DataModel.PropertyChanged -= DataModel_PropertyChanged;
      }

      base.Dispose(disposing);
    }

    /// <summary>
    /// The data model's property name is forwarded unchanged, so bound properties here must keep
    /// the same names as their CTelcoProps counterparts or they will not refresh. CountryCodeIndex
    /// is raised with CountryCode.
    /// </summary>
    private void DataModel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
    {
      RaisePropertyChanged(e.PropertyName);
      // CountryCodeIndex is computed from CountryCode and is never raised on its own, so without
      // this second raise a bound selector would keep showing the old index.
      if (e.PropertyName == nameof(CountryCode))
        RaisePropertyChanged(nameof(CountryCodeIndex));
    }

    protected ICommandConsumer CommandConsumer
    {
      // Every instance sends its commands to the same shared manager, which is fetched again on
      // each access.
      get { return BusinessManager.Manager; }
    }

    /// <summary>
    /// Null until SetDataModelObjects assigns it, and only that method sets it.
    /// </summary>
    protected CTelcoProps DataModel
    {
      get;
      private set;
    }

    public byte AutoAnswerRings
    {
      get { return DataModel.AutoAnswerRings; }
      // The value is boxed to Object and sent as a command. Until the data model reports the
      // change, this getter keeps returning the old value.
      set { SetValue(CTelcoProps.AutoAnswerRingsPropertyID, value); }
    }

    public byte AutoDisconnect
    {
      get { return DataModel.AutoDisconnect; }
      set { SetValue(CTelcoProps.AutoDisconnectPropertyID, value); }
    }

    public byte RingerSelection
    {
      get { return DataModel.RingerSelection; }
      set { SetValue(CTelcoProps.RingerSelectionPropertyID, value); }
    }

    public byte TelcoAdaptMode
    {
      get { return DataModel.TelcoAdaptMode; }
      set { SetValue(CTelcoProps.TelcoAdaptModePropertyID, value); }
    }

    public UInt16 HookFlashDuration
    {
      get { return DataModel.HookFlashDuration; }
      set { SetValue(CTelcoProps.HookFlashDurationPropertyID, value); }
    }

    /// <summary>
    /// These static limits are only exposed for binding. The setter sends whatever value it is
    /// given and does not clamp it against them.
    /// </summary>
    public UInt16 HookFlashDurationMin
    {
      get { return CTelcoProps.HookFlashDurationMin; }
    }

    public UInt16 HookFlashDurationMax
    {
      get { return CTelcoProps.HookFlashDurationMax; }
    }

    public UInt16 HookFlashDurationIncrement
    {
      get { return CTelcoProps.HookFlashDurationIncrement; }
    }

    public Decimal DTMFLevel
    {
      get { return DataModel.DTMFLevel; }
      set { SetValue(CTelcoProps.DTMFLevelPropertyID, value); }
    }

    public Decimal DTMFLevelMin
    {
      get { return CTelcoProps.DTMFLevelMin; }
    }

    public Decimal DTMFLevelMax
    {
      get { return CTelcoProps.DTMFLevelMax; }
    }

    public Decimal DTMFLevelIncrement
    {
      get { return CTelcoProps.DTMFLevelIncrement; }
    }

    public byte RingerEnable
    {
      get { return DataModel.RingerEnable; }
      set { SetValue(CTelcoProps.RingerEnablePropertyID, value); }
    }

    public Decimal RingerLevel
    {
      get { return DataModel.RingerLevel; }
      set { SetValue(CTelcoProps.RingerLevelPropertyID, value); }
    }

    public Decimal RingerLevelMin
    {
      get { return CTelcoProps.RingerLevelMin; }
    }

    public Decimal RingerLevelMax
    {
      get { return CTelcoProps.RingerLevelMax; }
    }

    public Decimal RingerLevelIncrement
    {
      get { return CTelcoProps.RingerLevelIncrement; }
    }

    public byte AudibleConnectEnable
    {
      get { return DataModel.AudibleConnectEnable; }
      set { SetValue(CTelcoProps.AudibleConnectEnablePropertyID, value); }
    }

    public Decimal AudibleConnectLevel
    {
      get { return DataModel.AudibleConnectLevel; }
      set { SetValue(CTelcoProps.AudibleConnectLevelPropertyID, value); }
    }

    public Decimal AudibleConnectLevelMin
    {
      get { return CTelcoProps.AudibleConnectLevelMin; }
    }

    public Decimal AudibleConnectLevelMax
    {
      get { return CTelcoProps.AudibleConnectLevelMax; }
    }

    public Decimal AudibleConnectLevelIncrement
    {
      get { return CTelcoProps.AudibleConnectLevelIncrement; }
    }

    public Decimal DialToneLevel
    {
      get { return DataModel.DialToneLevel; }
      set { SetValue(CTelcoProps.DialToneLevelPropertyID, value); }
    }

    public Decimal DialToneLevelMin
    {
      get { return CTelcoProps.DialToneLevelMin; }
    }

    public Decimal DialToneLevelMax
    {
      get { return CTelcoProps.DialToneLevelMax; }
    }

    public Decimal DialToneLevelIncrement
    {
      get { return CTelcoProps.DialToneLevelIncrement; }
    }

    public byte RingCadence
    {
      get { return DataModel.RingCadence; }
      set { SetValue(CTelcoProps.RingCadencePropertyID, value); }
    }

    public byte RingOnTime
    {
      get { return DataModel.RingOnTime; }
      set { SetValue(CTelcoProps.RingOnTimePropertyID, value); }
    }

    public List<string> RingOnTimeList
    {
      // A new list of resource strings is built from ERingOnTime on every read, so a binding that
      // reads it twice gets two distinct list instances.
      get { return PropertyHelpers.EnumToResourceStringList(typeof(ERingOnTime)); }
    }

    public byte RingOffTime
    {
      get { return DataModel.RingOffTime; }
      set { SetValue(CTelcoProps.RingOffTimePropertyID, value); }
    }

    public List<string> RingOffTimeList
    {
      get { return PropertyHelpers.EnumToResourceStringList(typeof(ERingOffTime)); }
    }

    public string LocalNumber
    {
      get { return DataModel.LocalNumber; }
      set { SetValue(CTelcoProps.LocalNumberPropertyID, value); }
    }

    public UInt32 LocalNumberMax
    {
      // Exposed for binding only; LocalNumber's setter does not check the length against it.
      get { return CTelcoProps.LocalNumberMax; }
    }

    public byte CountryCode
    {
      get { return DataModel.CountryCode; }
      set { SetValue(CTelcoProps.CountryCodePropertyID, value); }
    }

    public List<string> CountryCodeList
    {
      get { return PropertyHelpers.EnumToResourceStringList(typeof(ECountryCode)); }
    }

    /// <summary>
    /// The place of CountryCode in CountryCodeList, which starts at US = 1.
    /// </summary>
    public byte CountryCodeIndex
    {
      // Example: CountryCode 1 gives index 0. A CountryCode of 0 wraps to index 255, because the
      // byte arithmetic is unchecked.
      get { return (byte)(CountryCode - 1); }
      // Goes through the CountryCode setter, so a change is sent as a command rather than written.
      // Example: index 4 sends CountryCode 5.
      set { CountryCode = (byte)(value + 1); }
    }

    public void SetDataModelObjects(CTelcoProps dataModel)
    {
      // A null argument throws before any state changes.
      DataModel = dataModel ?? throw new ArgumentNullException("dataModel");
      DataModel.PropertyChanged += DataModel_PropertyChanged;
      // An empty property name is the INotifyPropertyChanged convention for "all properties
      // changed", so every binding re-reads from the new data model.
      RaisePropertyChanged(String.Empty);
    }

    private void SetValue(UInt32 propertyID, Object value)
    {
      // Every property of this view model targets the single location held in the data model's
      // LocationID.
      ICmd cmd = CommandHelpers.PropertyToSetValueCommand(String.Empty, DataModel.LocationID, propertyID, value);
      CommandConsumer.SendCommand(cmd);
    }
  }
}
