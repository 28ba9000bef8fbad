/*
 * Presents one band position across a list of graphic equalizers as a single bindable filter
 * value. SetDataModel gathers the band at that index from each equalizer into an observable
 * collection. The collection's change handler subscribes to each added band, so band changes are
 * raised again as EqFilter and EqFilterIndeterminate. Writing EqFilter does not change a band
 * directly: SetValue turns the value into set-value commands for the command consumer, aimed at
 * the selected band or, in an Adhoc group that syncs, at every collected band. SetDataModel must
 * run before EqFilter is read, since the getter uses the selected equalizer.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Globalization;

using ViewModelSupport;
using WeldeNor;
using BusinessModels;

using C1Logger;

namespace CommonUI.Models
{
    public class EQBandModel
        : ViewModelBase
    {
        #region Constructors and disposer

        public EQBandModel()
        {
            CommandConsumer = BusinessManager.Manager;

            // Subscribed before any band is added, so every band added later by SetDataModel gets
            // a PropertyChanged handler.
            _EQBands.CollectionChanged += EQBands_CollectionChanged;
        }

        protected override void Dispose(bool disposing)
        {
            foreach (var eqBand in _EQBands)
            {
                eqBand.PropertyChanged -= EQBand_PropertyChanged;
            }

            base.Dispose(disposing);
        }

        #endregion
                
        #region Protected properties

        protected BusinessModels.Interfaces.ICommandConsumer CommandConsumer { get; private set; }

        #endregion

        #region Public properties

        public int EqBandIndex { get; private set; }

        public List<CGraphicEqualizer> GraphicEqualizers { get; private set; }
        
        public ChannelBaseModel.EChannelType ChannelType { get; protected set; }

        public string GroupName { get; protected set; } = string.Empty;

        /// <summary>
        /// The getter reads the selected equalizer's band, while the setter only sends a command;
        /// the shown value changes once the band itself reports the new EqFilter.
        /// </summary>
        public decimal EqFilter
        {
            get { return SelectedGraphicEqualizer.EQBand[EqBandIndex].EqFilter; }
            set          
            { 
                SetValue(CEQBand.EqFilterPropertyID, value); 
            }
        }


        /// <summary>
        /// True as soon as any band differs from the first one; for example 1.0, 1.0, 2.0 returns
        /// true at the third band, while an empty collection or a single band returns false.
        /// </summary>
        public bool EqFilterIndeterminate
        {
            get
            {
                bool isFirstValue = true;
                decimal firstValue = 0;
                foreach (var eqBand in _EQBands)
                {
                    if (isFirstValue)
                    {
                        firstValue = eqBand.EqFilter;
                        isFirstValue = false;
                    }

                    if (eqBand.EqFilter != firstValue)
                    {
                        return true;
                    }
                }

                return false;
            }
        }
        public CGraphicEqualizer SelectedGraphicEqualizer { get; private set; }

        public bool IsAutoSync { get; set; } = false;

        #endregion

        #region Public methods

        public void SetDataModel(List<CGraphicEqualizer> graphicEqualizers, CGraphicEqualizer selectedGraphicEqualizer, int eqBandIndex, bool isAutoSync, ChannelBaseModel.EChannelType groupType, string groupName = "")
        {
            GraphicEqualizers = graphicEqualizers ?? throw new ArgumentNullException(nameof(graphicEqualizers));
            SelectedGraphicEqualizer = selectedGraphicEqualizer ?? throw new ArgumentNullException(nameof(selectedGraphicEqualizer)); ;

            if (groupType == ChannelBaseModel.EChannelType.Group && string.IsNullOrEmpty(groupName))
            {
                throw new Exception($"When groupType is Group then name must be a valid group name: {groupType}");
            }

            // The index must fit the selected equalizer's band array: with 10 bands only 0 to 9
            // pass.
            if (eqBandIndex < 0 || eqBandIndex > SelectedGraphicEqualizer.EQBand.Length - 1)
            {
                throw new Exception("EqBandIndex is out of range: " + eqBandIndex.ToString(CultureInfo.CurrentCulture));
            }

            IsAutoSync = isAutoSync;
            ChannelType = groupType;
            GroupName = groupName;
            EqBandIndex = eqBandIndex;

            // Refills the collection with the band at the same index from each equalizer, in list
            // order, so the indexer on each equalizer relies on every equalizer having at least
            // this many bands.
            _EQBands.Clear();
            foreach (CGraphicEqualizer item in GraphicEqualizers)
            {
                _EQBands.Add(item.EQBand[EqBandIndex]);
            }
        }

        /// <summary>
        /// Resends the current value with isSync set, which in an Adhoc group pushes it to every
        /// collected band, not only the selected one.
        /// </summary>
        public void SyncEqFilter()
        {
            SetValue(CEQBand.EqFilterPropertyID, EqFilter, true);
        }

        #endregion

        #region Private methods

        private void EQBands_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (e.NewItems != null)
            {
                foreach (CEQBand item in e.NewItems)
                {
                    item.PropertyChanged += EQBand_PropertyChanged;
                }
            }
            if (e.OldItems != null)
            {
                foreach (CEQBand item in e.OldItems)
                {
                    item.PropertyChanged -= EQBand_PropertyChanged;
                }
            }
        }

        private void EQBand_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Only an EqFilter change on a band is relayed; both properties are raised because
            // either may have changed.
            if (e.PropertyName == nameof(EqFilter))
            {
                RaisePropertyChanged(nameof(EqFilter));
                RaisePropertyChanged(nameof(EqFilterIndeterminate));
            }
        }

        /// <summary>
        /// Sets a property value for the selected band or for all bands.
        /// </summary>
        private void SetValue(uint propertyID, object value, bool isSync = false)
        {
            ICmd command;

            // Channel, Group and Template types, and any type with neither auto-sync nor an
            // explicit sync, address only the selected band's location. A type outside these cases
            // that does sync sends nothing.
            if (ChannelType == ChannelBaseModel.EChannelType.Channel || 
                ChannelType == ChannelBaseModel.EChannelType.Group ||
                ChannelType == ChannelBaseModel.EChannelType.Template ||
                (!IsAutoSync && !isSync))
            {
                command = CommandHelpers.PropertyToSetValueCommand(GroupName, SelectedGraphicEqualizer.EQBand[EqBandIndex].LocationID, propertyID, value);
                CommandConsumer.SendCommand(command);
            }
            else if (ChannelType == ChannelBaseModel.EChannelType.Adhoc)
            {
                foreach (var eqBand in _EQBands)
                {
                    command = CommandHelpers.PropertyToSetValueCommand(GroupName, eqBand.LocationID, propertyID, value);
                    CommandConsumer.SendCommand(command);
                }
            }
        }

        #endregion

        #region Private fields

        /// <summary>
        /// Holds one band per equalizer, all at EqBandIndex.
        /// </summary>
        ObservableCollection<CEQBand> _EQBands = new ObservableCollection<CEQBand>();

        #endregion
    }
}
