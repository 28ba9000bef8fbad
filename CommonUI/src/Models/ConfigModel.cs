/*
 * Wraps a CConfig data object for the UI model layer and builds a CrosspointManagerModel over the
 * same config reference when it is constructed. GetAllocatedChannels merges the config's many
 * channel collections into one lazily enumerated IChannel sequence. The sequence runs inputs first
 * (microphones and receives), then processing blocks and faders, then outputs, speakers and
 * transmits. Gating groups are handed back straight from the config.
 */
namespace CommonUI.Models
{
    using System;
    using System.Collections.Generic;

    using WeldeNor;

    /// <summary>
    /// Provides the main MVVM model layer for the Config object.
    /// </summary>
    public class ConfigModel
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ConfigModel"/> class.
        /// </summary>
        /// <param name="config"></param>
        public ConfigModel(CConfig config)
        {
            this.Config = config;
            // The crosspoint model is given the same config reference. If config is null, that
            // model attaches no handlers and its CrossPoints stays null.
            this.CrosspointManagerModel = new CrosspointManagerModel(this.Config);
        }

        /// <summary>
        /// Gets the Config DataModel Object.
        /// </summary>
        public CConfig Config { get; }

        /// <summary>
        /// Gets the CrosspointManagerModel.
        /// </summary>
        public CrosspointManagerModel CrosspointManagerModel { get; }

        /// <summary>
        /// Gets the RoomLocationID
        /// </summary>
        public CLocationID RoomLocationID { get { return this.Config.RoomLocationID; } }

        /// <summary>
        /// Gets the IEnumerable Collection of all Channel Data Model Objects.
        /// </summary>
        public IEnumerable<IChannel> GetAllocatedChannels(bool filterOutNoProps = false)
        {
            // This is an iterator, so nothing in the config is read until the caller enumerates.
            // Each new enumeration reads the collections again, so config changes made between
            // passes are seen.
            foreach (var item in this.Config.Microphones) { yield return item; }
            foreach (var item in this.Config.StandardMicrophones) { yield return item; }
            foreach (var item in this.Config.BMA2Microphones) { yield return item; }
            foreach (var item in this.Config.BMACTMicrophones) { yield return item; }
            foreach (var item in this.Config.BMA360Microphones) { yield return item; }
            foreach (var item in this.Config.CTKBeamformingMicrophones) { yield return item; }
            foreach (var item in this.Config.D20Microphones) { yield return item; }
            foreach (var item in this.Config.TelcoReceives) { yield return item; }
            foreach (var item in this.Config.VoipReceives) { yield return item; }
            foreach (var item in this.Config.TUsbReceives) { yield return item; }
            foreach (var item in this.Config.UsbExpReceives) { yield return item; }
            foreach (var item in this.Config.UsbReceives) { yield return item; }
            foreach (var item in this.Config.TBluetoothReceives) { yield return item; }
            foreach (var item in this.Config.BluetoothReceives) { yield return item; }
            // With filterOutNoProps set to true, Dante inputs are skipped here and Dante outputs
            // are skipped at the end. With the default false, every group is yielded.
            if (!filterOutNoProps)
                foreach (var item in this.Config.DanteInputs) { yield return item; }


            // Processing blocks and faders come between the inputs and the outputs. Callers that
            // depend on position rely on this order.
            foreach (var item in this.Config.ProcBlocks) { yield return item; }
            foreach (var item in this.Config.Faders) { yield return item; }

            foreach (var item in this.Config.Outputs) { yield return item; }
            foreach (var item in this.Config.SpeakerOutputs) { yield return item; }
            foreach (var item in this.Config.BMACTSpeakers) { yield return item; }
            foreach (var item in this.Config.BMA360Speakers) { yield return item; }
            foreach (var item in this.Config.CTKSpeakerOutput) { yield return item; }
            foreach (var item in this.Config.TelcoTransmits) { yield return item; }
            foreach (var item in this.Config.VoipTransmits) { yield return item; }
            foreach (var item in this.Config.TUsbTransmits) { yield return item; }
            foreach (var item in this.Config.UsbExpTransmits) { yield return item; }
            foreach (var item in this.Config.UsbTransmits) { yield return item; }
            foreach (var item in this.Config.TBluetoothTransmits) { yield return item; }
            foreach (var item in this.Config.BluetoothTransmits) { yield return item; }
            if (!filterOutNoProps)
                foreach (var item in this.Config.DanteOutputs) { yield return item; }
        }

        /// <summary>
        /// Scans the GatingGroups backend structure for all object properties.
        /// </summary>
        /// <returns></returns>
        public IEnumerable<CGatingGroup> GetAllGatingGroupPropObj()
        {
            // The collection is returned as the config exposes it, with no filtering or ordering
            // applied here.
            return this.Config.GatingGroups;
        }
    }
}
