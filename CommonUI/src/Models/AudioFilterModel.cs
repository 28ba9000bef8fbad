/*
 * Exposes which filter types the selected channel offers, treating it as IHaveFilters, and keeps
 * FilterChannels as that same cast of every channel. The type list comes from
 * FilterModelHelper.GetAvailableFilterTypes as display names. HasCrossover and the two
 * availability flags test that list for the crossover names, and AvailableFilterTypes maps each
 * name back to a number. When the base model's channels change, FilterChannels is rebuilt and
 * DataModelObjectsChangedEvent is raised.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CommonUI.Helpers;
using WeldeNor;

namespace CommonUI.Models
{
    public class AudioFilterModel : ExtendedChannelModel
    {
        public event DataModelObjectsChangedDelegate DataModelObjectsChangedEvent;

        public List<IHaveFilters> FilterChannels { get; private set; } = new List<IHaveFilters>();

        /// <summary>
        /// Constructor
        /// </summary>
        public AudioFilterModel()
        {
            FilterChannels = new List<IHaveFilters>();
        }

        /// <summary>
        /// Dispose of resources upon exit
        /// </summary>
        /// <param name="disposing">True if called by Dispose()</param>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }

        public bool HasCrossover
        {
            get
            {
                // Compares case-insensitively against the descriptions of the three crossover
                // types; true if any available name equals one of them.
                return FilterModelHelper.GetAvailableFilterTypes((IHaveFilters)SelectedChannel)
                    .Where(f => f.Equals(EFilterType.CrossoverLow.GetEnumResDescription(), StringComparison.OrdinalIgnoreCase) ||
                                f.Equals(EFilterType.CrossoverHigh.GetEnumResDescription(), StringComparison.OrdinalIgnoreCase) ||
                                f.Equals(EFilterType.CrossoverHighLow.GetEnumResDescription(), StringComparison.OrdinalIgnoreCase))
                    .Any();
            }
        }

        /// <summary>
        /// The filter types the selected channel takes, by the names GetAvailableFilterTypes gives,
        /// each with its FilterType number (the filter-type enums share their numbers).
        /// </summary>
        public List<KeyValuePair<string, byte>> AvailableFilterTypes
        {
            get
            {
                // Searches the four enums in this order and takes the first value whose
                // description equals the name exactly, case-sensitively. A name with no match
                // throws InvalidOperationException, and a value above 255 makes Convert.ToByte
                // throw.
                return FilterModelHelper.GetAvailableFilterTypes((IHaveFilters)SelectedChannel)
                    .Select(name => new KeyValuePair<string, byte>(name, Convert.ToByte(new[] { typeof(EMicFilterType), typeof(EBeamformerFilterType), typeof(EFilterType), typeof(ECTSpeakerFilterType) }
                        .SelectMany(type => Enum.GetValues(type).Cast<Enum>())
                        .First(value => value.GetEnumResDescription() == name))))
                    .ToList();
            }
        }

        public bool IsSlopeAvailable
        {
            // Slope and the high/low choice are both tied to the selected channel having a
            // crossover type.
            get { return HasCrossover; }
        }

        public bool IsHighLowAvailable
        {
            get { return HasCrossover; }
        }

        /// <summary>
        /// Used to react to data objects being changed
        /// </summary>
        protected override void DataModelObjectsChanged(IChannel selectedChannel)
        {
            FilterChannels.Clear();
            foreach (IChannel channel in Channels)
            {
                // Throws InvalidCastException if a channel lacks IHaveFilters.
                FilterChannels.Add((IHaveFilters)channel);
            }
            // Listeners get the SelectedChannel property as it stands at this moment.
            DataModelObjectsChangedEvent?.Invoke(this, SelectedChannel);
        }
    }
}
