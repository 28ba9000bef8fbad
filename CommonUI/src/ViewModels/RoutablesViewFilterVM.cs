using CommonUI.Helpers;
using CommonUI.Helpers.ChannelFilters;
using CommonUI.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using Common.Enumerations;
using ViewModelSupport;

namespace CommonUI.ViewModels
{
    #region Routables_CheckboxFiltering

    /// <summary>
    /// Exposes a RoutablesViewFilterModel to the filter dialog. Edits go into FilterModel, and
    /// Apply is enabled by comparing FilterModel against filterModelInitialSnapshot.
    /// </summary>
    public class RoutablesViewFilterVM : ViewModelBase
    {
        readonly RoutablesViewFilterModel filterModelInitialSnapshot;

        IList<DeviceViewFilterVM> deviceViewFilterVMCollection;
        IList<ConcreteRoutableVM> concreteRoutableVMCollection;

        ICommand _applyFilterCmnd;
        ICommand _showAllCommand;

        /// <summary>
        /// With an earlier view model, FilterModel is a new model built from that earlier
        /// FilterModel. The snapshot keeps the earlier model object itself. Without one, both are
        /// fresh default models, so Apply stays disabled until something is edited.
        /// </summary>
        public RoutablesViewFilterVM(RoutablesViewFilterVM viewFilterModelVMSnapshot = null)
        {
            if (viewFilterModelVMSnapshot != null)
            {
                FilterModel = new RoutablesViewFilterModel(viewFilterModelVMSnapshot.FilterModel);
                filterModelInitialSnapshot = viewFilterModelVMSnapshot.FilterModel;
            }
            else
            {
                FilterModel = new RoutablesViewFilterModel();
                filterModelInitialSnapshot = new RoutablesViewFilterModel();
            }

            // EnableGroupMemebers is derived from ShowGroups, so it is re-raised here to keep
            // bindings on it current.
            this.Register("ShowGroups", () =>
            {
                this.RaisePropertyChanged("EnableGroupMemebers");
            });
        }

        public ICommand ApplyFilterCommand
        {
            get
            {
                if (_applyFilterCmnd == null)
                {
                    // The command parameter is expected to be the dialog Window. Execution is
                    // allowed only while the filter differs from the snapshot.
                    _applyFilterCmnd = new Helpers.RelayCommand(param =>
                    {
                        ApplyFilter(param);
                    },
                    param => HasFilterChanged());
                }
                return _applyFilterCmnd;
            }
        }

        public ICommand ShowAllCommand
        {
            get
            {
                if (_showAllCommand == null)
                {
                    // Show all is enabled only while at least one device, routable type or group
                    // option is unchecked.
                    _showAllCommand = new Helpers.RelayCommand(param =>
                    {
                        ShowAll();
                    },
                    param => CanShowAll());
                }
                return _showAllCommand;
            }
        }

        /// <summary>
        /// Set to true only by ApplyFilter. Nothing in this class ever resets it.
        /// </summary>
        public bool IsFilterApplied
        {
            get;
            private set;
        }

        internal RoutablesViewFilterModel FilterModel
        {
            get;
        }

        #region GeneralSettings

        /// <summary>
        /// Individual device items that can be filtered.
        /// </summary>
        public IList<DeviceViewFilterVM> DeviceViewFilterVMCollection
        {
            get
            {
                // Built once on first read. Devices added to the model later do not appear in this
                // list.
                if (deviceViewFilterVMCollection == null)
                {
                    deviceViewFilterVMCollection = FilterModel.DeviceFilterModels.Select(x => new DeviceViewFilterVM(x)).ToList();
                }
                return deviceViewFilterVMCollection;
            }
        }

        /// <summary>
        /// Individual Routable items that can be filtered.
        /// </summary>
        public IList<ConcreteRoutableVM> ConcreteRoutableVMCollection
        {
            get
            {
                if (concreteRoutableVMCollection == null)
                {
                    // Built once on first read, like the device list.
                    concreteRoutableVMCollection = FilterModel.RoutablesFilter.ConcreteTypes.Select(x => new ConcreteRoutableVM(x)).ToList();
                }
                return concreteRoutableVMCollection;
            }
        }

        /// <summary>
        /// Filter the groups in the Routables view.
        /// </summary>
        public bool ShowGroups
        {
            get => FilterModel.ShowGroups;
            set
            {
                FilterModel.ShowGroups = value;
                this.RaisePropertyChanged("ShowGroups");
            }
        }

        /// <summary>
        /// Filter the group members from Routables view.
        /// </summary>
        public bool ShowGroupMembers
        {
            get => FilterModel.ShowGroupMembers;
            set
            {
                FilterModel.ShowGroupMembers = value;
                this.RaisePropertyChanged("ShowGroupMembers");
            }
        }

        /// <summary>
        /// Filter the individual channels from Routables view.
        /// </summary>
        public bool ShowIndividualChannels
        {
            get => FilterModel.ShowIndividualChannels;
            set
            {
                FilterModel.ShowIndividualChannels = value;
                this.RaisePropertyChanged("ShowIndividualChannels");
            }
        }

        /// <summary>
        /// Show Groups is visible only when groups are available.
        /// </summary>
        public bool CanShowGroups => AreGroupsAvailable;

        /// <summary>
        /// Group members are "enabled" if and only if groups  are visible.
        /// </summary>
        public bool EnableGroupMemebers => ShowGroups;
        #endregion

        #region PropertiesUsedOnlyForUI
        /// <summary>
        /// Show GUI options to filter ProcBlocks.
        /// </summary>
        public bool AreProcBlocksAvailable => FilterModel.AreProcBlocksAvailable;

        /// <summary>
        /// Show GUI options to filter Mics.
        /// </summary>
        public bool AreMicsAvailable => FilterModel.AreMicsAvailable;

        /// <summary>
        /// Show GUI options to filter Faders.
        /// </summary>
        public bool AreFadersAvailable => FilterModel.AreFadersAvailable;

        /// <summary>
        /// Show GUI options to filter PSTNs.
        /// </summary>
        public bool AreTelcosAvailable => FilterModel.AreTelcosAvailable;

        /// <summary>
        /// Show GUI options to filter VoIPs.
        /// </summary>
        public bool AreVoipsAvailable => FilterModel.AreVoipsAvailable;

        /// <summary>
        /// Show GUI options to filter Skype.
        /// </summary>
        public bool IsSkypeAvailable => FilterModel.IsSkypeAvailable;

        /// <summary>
        /// Show GUI options to filter USBs.
        /// </summary>
        public bool AreUSBsAvailable => FilterModel.AreUSBsAvailable;

        /// <summary>
        /// Shows GUI options to filter Outputs (Headphone, Telco and Speakers).
        /// </summary>
        public bool AreOutputsAvailable => FilterModel.AreOutputsAvailable;

        /// <summary>
        /// Show GUI options to filter Dantes.
        /// </summary>
        public bool AreDantesAvailable => FilterModel.AreDantesAvailable;

        /// <summary>
        /// Show GUI options to filter Bluetooths.
        /// </summary>
        public bool AreBluetoothsAvailable => FilterModel.AreBluetoothsAvailable;

        /// <summary>
        /// Show GUI options to filter Groups.
        /// </summary>
        public bool AreGroupsAvailable => FilterModel.AreGroupsAvailable;
        #endregion

        internal IEnumerable<ERoutableType> ActiveRoutables => FilterModel.GetActiveRoutableTypes();

        #region Private_Methods

        /// <summary>
        /// The User clicked on Apply Filter button.
        /// Marks the filter as applied and closes the filter window.
        /// </summary>
        /// <param name="param"></param>
        private void ApplyFilter(object param)
        {
            IsFilterApplied = true;
            // If the parameter is not a Window, for example null, the filter is still marked
            // applied but nothing is closed.
            var windowFilter = param as Window;

            //closing the window...
            if (windowFilter != null)
                windowFilter.Close();
        }

        /// <summary>
        /// ShowAll is Enabled only if any items were checked out, i.e. not filtered.
        /// </summary>
        /// <returns></returns>
        private bool CanShowAll()
        {
            return IsAnyItemFiltered();
        }

        /// <summary>
        /// Enable the Apply button when some filter changed.
        /// </summary>
        /// <returns></returns>
        private bool HasFilterChanged()
        {
            // Compared with the model's Equals, so a difference in any filter setting enables
            // Apply.
            return !FilterModel.Equals(filterModelInitialSnapshot);
        }

        private bool IsAnyItemFiltered()
        {
            // ThreeState counts as filtered when it is false and also when it is null (partly
            // selected). Only true counts as fully shown.
            return DeviceViewFilterVMCollection.Any(x => !x.DeviceIsChecked) ||
                    ConcreteRoutableVMCollection.Any(x => x.ThreeState != true) ||
                    !ShowGroupMembers ||
                    !ShowGroups ||
                    !ShowIndividualChannels;
        }

        /// <summary>
        /// Turn off all devices and routables.
        /// </summary>
        private void HideAll()
        {
            DeviceViewFilterVMCollection.AsParallel().ForAll(x => x.DeviceIsChecked = false);
            ConcreteRoutableVMCollection.AsParallel().ForAll(x => x.ThreeState = false);

            ShowIndividualChannels = false;
            ShowGroups = false;
            ShowGroupMembers = false;
        }

        /// <summary>
        /// Turn on all devices and routables.
        /// </summary>
        private void ShowAll()
        {
            DeviceViewFilterVMCollection.AsParallel().ForAll(x => x.DeviceIsChecked = true);
            ConcreteRoutableVMCollection.AsParallel().ForAll(x => x.ThreeState = true);

            ShowIndividualChannels = true;
            ShowGroups = true;
            ShowGroupMembers = true;
        }

        #endregion
    }

    /// <summary>
    /// Wraps one device entry. Writes go straight into the model shared with FilterModel, so they
    /// count toward HasFilterChanged.
    /// </summary>
    public class DeviceViewFilterVM : ViewModelBase
    {
        public DeviceViewFilterVM(DeviceViewFilter deviceViewFilterModel)
        {
            DeviceViewFilterModel = deviceViewFilterModel;
        }

        public DeviceViewFilter DeviceViewFilterModel
        {
            get;
        }

        public bool DeviceIsChecked
        {
            get => DeviceViewFilterModel.DeviceIsChecked;
            set
            {
                DeviceViewFilterModel.DeviceIsChecked = value;
                this.RaisePropertyChanged("DeviceIsChecked");
            }
        }

        public string DeviceName => DeviceViewFilterModel.DeviceName;
        public uint IDOfDevice => DeviceViewFilterModel.IDofDevice;
    }

    /// <summary>
    /// Wraps one routable type. ThreeState notifications raised by the model itself are forwarded,
    /// so changes made on the model rather than through this wrapper still reach the UI.
    /// </summary>
    public class ConcreteRoutableVM : ViewModelBase
    {
        IEnumerable<RoutablesVM> routables;
        public ConcreteRoutableVM(ConcreteRoutable concreteRoutableModel)
        {
            ConcreteRoutableModel = concreteRoutableModel;

            ConcreteRoutableModel.Register("ThreeState", () =>
            {
                this.RaisePropertyChanged("ThreeState");
            });
        }

        public ConcreteRoutable ConcreteRoutableModel
        {
            get;
        }

        public IEnumerable<RoutablesVM> Routables
        {
            get
            {
                if (routables == null)
                {
                    routables = ConcreteRoutableModel.Routables.Select(x => new RoutablesVM(x));
                }
                return routables;
            }
        }

        public bool? ThreeState
        {
            get => ConcreteRoutableModel.ThreeState;
            set
            {
                ConcreteRoutableModel.ThreeState = value;
                this.RaisePropertyChanged("ThreeState");
            }
        }

        public EConcreteRoutableType Type => ConcreteRoutableModel.Type;
    }

    /// <summary>
    /// Wraps one routable. IsSelected notifications raised by the model are forwarded to the UI in
    /// the same way.
    /// </summary>
    public class RoutablesVM : ViewModelBase
    {
        public RoutablesVM(Routable routableModel)
        {
            RoutableModel = routableModel;

            RoutableModel.Register("IsSelected", () =>
            {
                this.RaisePropertyChanged("IsSelected");
            });
        }

        public Routable RoutableModel
        {
            get;
        }

        public ERoutableType Type => RoutableModel.Type;

        public bool IsSelected
        {
            get => RoutableModel.IsSelected;
            set
            {
                RoutableModel.IsSelected = value;
                this.RaisePropertyChanged("IsSelected");
            }
        }
    }
    #endregion
}
