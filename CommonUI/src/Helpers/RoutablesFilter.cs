/*
 * Holds a fixed set of ten routable groupings. Each grouping pairs one EConcreteRoutableType with
 * the ERoutableType values it covers, and all of them are built once in the constructor. Callers
 * read ConcreteTypes directly or look a grouping up by its type through the indexer, which returns
 * the first match in list order. Clone returns a new filter whose list is rebuilt from clones of
 * this filter's current items and not from the defaults.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common;

namespace CommonUI.Helpers
{
    using Enumerations = Common.Enumerations;

    /// <summary>
    /// Endpoint filter by routable type.
    /// </summary>
    public class RoutablesFilter
    {
        /// <summary>
        /// The list has to exist before PopulateConcreteTypes adds to it, and ConcreteTypes has
        /// only a getter, so the constructor is the only place it can be set.
        /// </summary>
        public RoutablesFilter()
        {
            ConcreteTypes = new List<ChannelFilters.ConcreteRoutable>();
            PopulateConcreteTypes();
        }

        /// <summary>
        /// Types. 
        /// </summary>
        public List<ChannelFilters.ConcreteRoutable> ConcreteTypes { get; }

        /// <summary>
        /// Get a Concrete item by ECconcreteRoutable.
        /// </summary>
        /// <param name="type"> type. </param>
        /// <returns> Concrete item. </returns>
        public ChannelFilters.ConcreteRoutable this[Enumerations.EConcreteRoutableType type] => ConcreteTypes.First(x => x.Type == type);

        #region Private Methods

        /// <summary>
        /// Build the Predefined internal filter types.
        /// </summary>
        private void PopulateConcreteTypes()
        {
            // This is the widest grouping, with eight routable types, covering both natural and
            // aware mic inputs as well as BMA mics.
            ChannelFilters.ConcreteRoutable micConcrete =
                new ChannelFilters.ConcreteRoutable(Enumerations.EConcreteRoutableType.Microphone
                    , new List<Enumerations.ERoutableType>
                    {
                            Enumerations.ERoutableType.NaturalMicInput,
                            Enumerations.ERoutableType.NaturalMicInputAec,
                            Enumerations.ERoutableType.AwareMicToChannelInput,
                            Enumerations.ERoutableType.AwareBeamformInput,
                            Enumerations.ERoutableType.BmaMic,
                            // The other input channels of this program (what DataTypeToRoutable
                            // gives for them), so the matrix shows them.
                            Enumerations.ERoutableType.StandardMicrophone,
                            Enumerations.ERoutableType.HuddleMic,
                            Enumerations.ERoutableType.HuddleLineInput
                    });
            // Telco puts both directions, Rx output and Tx input, into one grouping. VoIP, Skype,
            // Dante and Bluetooth below follow the same two-member pattern.
            ChannelFilters.ConcreteRoutable telcoConcrete =
                new ChannelFilters.ConcreteRoutable(Enumerations.EConcreteRoutableType.Telco
                    , new List<Enumerations.ERoutableType>
                    {
                            Enumerations.ERoutableType.TelcoRxOutput,
                            Enumerations.ERoutableType.TelcoTxInput,
                    });
            ChannelFilters.ConcreteRoutable voipConcrete =
                new ChannelFilters.ConcreteRoutable(Enumerations.EConcreteRoutableType.Voip
                    , new List<Enumerations.ERoutableType>
                    {
                            Enumerations.ERoutableType.VoIpRxOutput,
                            Enumerations.ERoutableType.VoIpTxInput,
                    });
            ChannelFilters.ConcreteRoutable skypeConcrete =
                new ChannelFilters.ConcreteRoutable(Enumerations.EConcreteRoutableType.Skype
                    , new List<Enumerations.ERoutableType>
                    {
                            Enumerations.ERoutableType.SkypeRxOutput,
                            Enumerations.ERoutableType.SkypeTxInput,
                    });
            // USB covers both the plain and the x variants in each direction, which makes four
            // types.
            ChannelFilters.ConcreteRoutable usbConcrete =
                new ChannelFilters.ConcreteRoutable(Enumerations.EConcreteRoutableType.USB
                    , new List<Enumerations.ERoutableType>
                    {
                            Enumerations.ERoutableType.UsbRxOutput,
                            Enumerations.ERoutableType.xUsbRxOutput,
                            Enumerations.ERoutableType.UsbTxInput,
                            Enumerations.ERoutableType.xUsbTxInput,
                    });
            ChannelFilters.ConcreteRoutable danteConcrete =
                new ChannelFilters.ConcreteRoutable(Enumerations.EConcreteRoutableType.Dante
                    , new List<Enumerations.ERoutableType>
                    {
                            Enumerations.ERoutableType.DanteRxOutput,
                            Enumerations.ERoutableType.DanteTxInput,
                    });
            // Output gathers every speaker and line output, seven types in all, including the
            // huddle output and the huddle speaker output.
            ChannelFilters.ConcreteRoutable outputConcrete =
                new ChannelFilters.ConcreteRoutable(Enumerations.EConcreteRoutableType.Output
                    , new List<Enumerations.ERoutableType>
                    {
                            Enumerations.ERoutableType.MicLineOutput,
                            Enumerations.ERoutableType.Speaker,
                            Enumerations.ERoutableType.BmaCtSpeaker,
                            Enumerations.ERoutableType.BmaCth360Speaker,
                            Enumerations.ERoutableType.BmaSpeaker,
                            Enumerations.ERoutableType.HuddleOutput,
                            Enumerations.ERoutableType.HuddleSpeakerOutput,
                    });
            // Plain and huddle processing blocks share one grouping, so one filter covers both.
            ChannelFilters.ConcreteRoutable procBlkConcrete =
                new ChannelFilters.ConcreteRoutable(Enumerations.EConcreteRoutableType.ProcBlk
                    , new List<Enumerations.ERoutableType>
                    {
                            Enumerations.ERoutableType.ProcessingBlock,
                            Enumerations.ERoutableType.HuddleProcBlock,
                    });
            // The only grouping with a single routable type.
            ChannelFilters.ConcreteRoutable faderConcrete =
                new ChannelFilters.ConcreteRoutable(Enumerations.EConcreteRoutableType.Fader
                    , new List<Enumerations.ERoutableType>
                    {
                            Enumerations.ERoutableType.Fader,
                    });
            ChannelFilters.ConcreteRoutable btConcrete =
                new ChannelFilters.ConcreteRoutable(Enumerations.EConcreteRoutableType.Bluetooth
                    , new List<Enumerations.ERoutableType>
                    {
                            Enumerations.ERoutableType.Bluetooth_HF_HS_Rx_Output,
                            Enumerations.ERoutableType.Bluetooth_HF_HS_Tx_Input,
                    });

            // The order of these Add calls sets the order of ConcreteTypes. No routable type
            // appears in two groupings, so the indexer's First finds exactly one match. It throws
            // InvalidOperationException if no grouping has the requested type, for example after
            // the list has been cleared.
            ConcreteTypes.Add(micConcrete);
            ConcreteTypes.Add(telcoConcrete);
            ConcreteTypes.Add(voipConcrete);
            ConcreteTypes.Add(skypeConcrete);
            ConcreteTypes.Add(usbConcrete);
            ConcreteTypes.Add(danteConcrete);
            ConcreteTypes.Add(outputConcrete);
            ConcreteTypes.Add(procBlkConcrete);
            ConcreteTypes.Add(faderConcrete);
            ConcreteTypes.Add(btConcrete);
        }

        #endregion Private Methods

        /// <summary>
        /// Create a clone of this Predefine Filter.
        /// </summary>
        /// <returns> This predefine filter clone. </returns>
        public RoutablesFilter Clone()
        {
            // The constructor has already added the ten default groupings. They are cleared next,
            // so the clone holds copies of this instance's current list, including any items that
            // callers added or removed.
            RoutablesFilter clone = new RoutablesFilter();
            clone.ConcreteTypes.Clear();
            foreach (ChannelFilters.ConcreteRoutable concreteRoutable in ConcreteTypes)
            {
                // Each item goes through ConcreteRoutable.Clone, so the clone's list does not hold
                // the same item references as this filter.
                clone.ConcreteTypes.Add(concreteRoutable.Clone());
            }
            return clone;
        }
    }
}
