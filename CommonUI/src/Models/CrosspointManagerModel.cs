/// <summary>
/// Implements CrosspointManagerModel.
/// </summary>
namespace CommonUI.Models
{
    using System;
    using System.Collections.Generic;
    using System.Collections.Concurrent;
    using System.Linq;

    using ViewModelSupport;
    using WeldeNor;
    using BusinessModels;
    using Common;
    using Common.Collections;
    using Common.Enumerations;
    using BusinessModels.Interfaces;
    using System.ComponentModel;

    /// <summary>
    /// Implements the CrosspointManagerModel.
    /// </summary>
    public class CrosspointManagerModel
        : ViewModelBase
    {
        /// <summary>
        /// Holds the Config object.
        /// </summary>
        private CConfig config;

        /// <summary>
        /// Initializes a new instance of the <see cref="CrosspointManagerModel"/> class.
        /// </summary>
        /// <param name="config"></param>
        public CrosspointManagerModel(CConfig config)
        {
            // With a null config the constructor does nothing: no handlers are attached and
            // CrossPoints is never created.
            if (config != null)
            {
                this.config = config;
                this.config.PropertyChanged += this.Config_PropertyChanged;
                this.CrossPoints = new ConcurrentHybridList<CrosspointModel>();
                // This subscription goes through the static KernelManager accessor. It keeps this
                // instance referenced by the kernel manager until Dispose removes it.
                KernelManager.CrosspointChangedEvent += this.KernelManager_CrosspointChangedEvent;
            }
        }

        /// <summary>
        /// CrosspointChanged Hosted Event.
        /// </summary>
        public event CrosspointChangedEventHandler CrosspointChangedEventHandler;

        /// <summary>
        /// Gets the the Collection of Crosspoints in the Model.
        /// </summary>
        public ConcurrentHybridList<CrosspointModel> CrossPoints { get; }

        /// <summary>
        /// Returns the singleton of the KernelManager.
        /// </summary>
        private static KernelManager KernelManager { get { return BusinessManager.Manager.KrnlManager; } }

        /// <summary>
        /// Gets the Command consumer.
        /// </summary>
        private ICommandConsumer CommandConsumer { get { return BusinessManager.Manager; } }

        /// <summary>
        /// Gets the Config.
        /// </summary>
        public CConfig Config { get { return this.config; } }

        /// <summary>
        /// Handles the Crosspoint Change Event from the KernelManager.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void KernelManager_CrosspointChangedEvent(object sender, CrosspointChangedEventArgs e)
        {
            // Keeps CrossPoints in step with kernel crosspoint changes and re-raises each change
            // as this model's own event. Every path ends by raising PropertyChanged for
            // CrossPoints, even when no model was added or removed.
            switch (e.ChangeType)
            {
                case ECrosspointChangeType.Add:
                    // Built the same way as in InitCrosspoints, so crosspoints added later look
                    // like those loaded at start.
                    CrosspointModel crosspointModel = new CrosspointModel(this);
                    crosspointModel.SetDataModelObject(e.Crosspoint, null, null);
                    this.CrossPoints.Add(crosspointModel);
                    this.CrosspointChangedEventHandler?.Invoke(this, new CrosspointChangedEventArgs(e.Crosspoint, ECrosspointChangeType.Add));
                    break;
                case ECrosspointChangeType.Remove:
                    // Matching uses IsMatching on each held model, not reference equality. Only
                    // the first match is removed, and the Remove event is forwarded only when a
                    // match was found.
                    var crosspointsToRemove = from a in this.CrossPoints where a.Key.IsMatching(e.Crosspoint) select a;
                    CrosspointModel removed = crosspointsToRemove.FirstOrDefault().Key;

                    if (removed != null)
                    {
                        this.CrossPoints.Remove(removed);
                        this.CrosspointChangedEventHandler?.Invoke(this, new CrosspointChangedEventArgs(e.Crosspoint, ECrosspointChangeType.Remove));
                    }
                    break;
                case ECrosspointChangeType.Update:
                    var crosspointsToUpdate = from a in this.CrossPoints where a.Key.IsMatching(e.Crosspoint) select a;
                    // Update leaves the stored models untouched. It only forwards the event when a
                    // matching crosspoint is already held, so updates for unknown crosspoints are
                    // dropped.
                    if (crosspointsToUpdate.FirstOrDefault().Key != null)
                        this.CrosspointChangedEventHandler?.Invoke(this, new CrosspointChangedEventArgs(e.Crosspoint, ECrosspointChangeType.Update));
                    break;
                case ECrosspointChangeType.Revert:
                    // Revert is forwarded as an Update before the list is emptied. Listeners
                    // therefore run while CrossPoints still holds the old models.
                    this.CrosspointChangedEventHandler?.Invoke(this, new CrosspointChangedEventArgs(e.Crosspoint, ECrosspointChangeType.Update));

                    // The models are disposed in parallel, on pool threads and in no set order,
                    // and only then is the list cleared. Adds or InitCrosspoints refill it
                    // afterwards.
                    this.CrossPoints.AsParallel().ForAll(x =>
                    {
                        x.Key.Dispose();
                    });

                    this.CrossPoints.Clear();
                    break;
            }

            this.RaisePropertyChanged(nameof(this.CrossPoints));
        }

        /// <summary>
        /// Forwards Configuration Changed to the Realated Associated View Model.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Config_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Each config property change is re-raised under the same name, so bindings to this
            // model follow the config.
            this.RaisePropertyChanged(e.PropertyName);
        }

        /// <summary>
        /// Updates the Crosspoint Attenutation, Type or Mute.
        /// </summary>
        /// <param name="crosspointModel"></param>
        internal bool AddUpdateCrosspoint(CrosspointModel crosspointModel)
        {
            // Finds a held model that matches the incoming crosspoint, if there is one.
            var model = this.CrossPoints.FirstOrDefault(x => x.Key.IsMatching(crosspointModel.Crosspoint));

            // A crosspoint that is not yet held and has type None is not sent, and false is
            // returned. An existing crosspoint set to None is still sent.
            if (model.Key == null && crosspointModel.CrosspointType == ECrosspointType.None)
                return false;

            var crosspointUpdateCmd = new CMatrixCmd();
            // Copies the incoming crosspoint and overlays attenuation, mute and type from the
            // model. The type enum is cast to byte for the command.
            crosspointUpdateCmd.Crosspoint = new CCrosspoint(crosspointModel.Crosspoint)
            {
                Attenuation = crosspointModel.Attenuation,
                Mute = crosspointModel.Mute,
                CrosspointType = ((byte)crosspointModel.CrosspointType)
            };

            crosspointUpdateCmd.MatrixCmdType = 0;
            // Only the command is sent. CrossPoints changes only when the kernel raises its change
            // event or when InitCrosspoints runs.
            this.CommandConsumer.SendCommand(crosspointUpdateCmd);
            return true;
        }

        /// <summary>
        /// Initializes the Crosspoints.
        /// </summary>
        internal void InitCrosspoints()
        {          
            // Each call starts over from the config, so the matrix can be built again.
            this.CrossPoints.AsParallel().ForAll(x => x.Key.Dispose());
            // Disposing before clearing means no disposed model stays listed. Because the list is
            // rebuilt from config.Crosspoints, repeated calls give the same contents rather than
            // duplicates.
            this.CrossPoints.Clear();
            foreach (var crosspoint in this.config.Crosspoints)
            {
                CrosspointModel crosspointModel = new CrosspointModel(this);
                crosspointModel.SetDataModelObject(crosspoint, null, null);
                this.CrossPoints.Add(crosspointModel);
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Removes the handler from the kernel manager before base disposal. If no kernel
            // manager exists, there is nothing to unhook.
            if (KernelManager != null)
            {
                KernelManager.CrosspointChangedEvent -= this.KernelManager_CrosspointChangedEvent;
            }
            
            base.Dispose(disposing);
        }
    }
}
