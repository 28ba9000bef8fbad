/*
 * Exposes one crosspoint model to the matrix view and keeps bindings informed of its changes.
 * Attenuation, Mute and CrosspointType write straight to the model and then raise their own
 * change, and every change the model reports is raised again under the same name. Clear and
 * ToggleCrosspointType pass straight to the model. Dispose detaches the subscription made in the
 * constructor.
 */
using System;
using System.Diagnostics;
using System.ComponentModel;
using CommonUI.Models;
using Common.Enumerations;
using WeldeNor;
using ERoutableType = Common.Enumerations.ERoutableType;

namespace CommonUI.ViewModels
{
    /// <summary>
    /// Represents crosspoints for input and output matrix.
    /// </summary>
    [DebuggerDisplay("Input = {InputChannel}, Output = {OutputChannel}")]
    public class CrosspointVM : INotifyPropertyChanged, IDisposable
    {
        #region Constructor

        /// <summary>
        /// Ctor of CrosspointVM.
        /// </summary>
        /// <param name="crosspointModel">CrosspointModel.</param>
        public CrosspointVM(CrosspointModel crosspointModel)
        {
            CrosspointModel = crosspointModel;
            // The model's event holds a reference to this object, so the handler stays attached,
            // and keeps this object reachable, until Dispose removes it.
            CrosspointModel.PropertyChanged += CrosspointModel_PropertyChanged;
        }

        #endregion

        #region Internal Properties

        internal CrosspointModel CrosspointModel { get; }

        #endregion

        #region Public Properties

        /// <summary>
        /// Attenuation.
        /// </summary>
        public decimal Attenuation
        {
            get
            {
                return CrosspointModel.Attenuation;
            }

            set
            {
                // The write goes to the model first, so the change raised next already reads the
                // new value through the getter.
                CrosspointModel.Attenuation = value;
                OnPropertyChanged(nameof(Attenuation));
            }
        }

        /// <summary>
        /// Mute.
        /// </summary>
        public byte Mute
        {
            get
            {
                return CrosspointModel.Mute;
            }

            set
            {
                CrosspointModel.Mute = value;
                OnPropertyChanged(nameof(Mute));
            }
        }

        /// <summary>
        /// CrosspointType.
        /// </summary>
        public ECrosspointType CrosspointType
        {
            get
            {
                return CrosspointModel.CrosspointType;
            }

            set
            {
                CrosspointModel.CrosspointType = value;
                OnPropertyChanged(nameof(CrosspointType));
            }
        }

        /// <summary>
        /// InputChannel.
        /// </summary>
        public IChannel InputChannel
        {
            // The channel, routable-type, group and routing properties have no setter; they change
            // only when the model reports them, and the handler below re-raises that.
            get
            {
                return CrosspointModel.InputChannel;
            }
        }

        /// <summary>
        /// OutputChannel.
        /// </summary>
        public IChannel OutputChannel
        {
            get
            {
                return CrosspointModel.OutputChannel;
            }
        }

        /// <summary>
        /// InputRoutableType.
        /// </summary>
        public ERoutableType InputRoutableType
        {
            get
            {
                return CrosspointModel.InputRoutableType;
            }
        }

        /// <summary>
        /// OutputRoutableType.
        /// </summary>
        public ERoutableType OutputRoutableType
        {
            get
            {
                return CrosspointModel.OutputRoutableType;
            }
        }

        /// <summary>
        /// IsInputAGroup.
        /// </summary>
        public bool IsInputAGroup
        {
            get
            {
                return CrosspointModel.IsInputAGroup;
            }
        }

        /// <summary>
        /// IsOutputAGroup.
        /// </summary>
        public bool IsOutputAGroup
        {
            get
            {
                return CrosspointModel.IsOutputAGroup;
            }
        }

        /// <summary>
        /// IsRoutingAllowed.
        /// </summary>
        public bool IsRoutingAllowed
        {
            get
            {
                return CrosspointModel.IsRoutingAllowed;
            }
        }

        #endregion Public Properties

        #region Private Methods

        private void CrosspointModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Re-raises with the model's property name as it is, so a binding here is refreshed
            // only when the model uses the same name as the property on this class.
            OnPropertyChanged(e.PropertyName);
        }

        internal void Clear()
        {
            // Resets the crosspoint by handing zeros and ECrosspointType.None to the model in one
            // call; any change the model reports comes back through the forwarding handler.
            CrosspointModel.SetValue(0, 0, ECrosspointType.None);
        }

        internal void ToggleCrosspointType()
        {
            // A toggle goes to the model, not through the CrosspointType setter, so bindings hear
            // of it only when the model reports it.
            CrosspointModel.ToggleCrosspointType();
        }

        #endregion Private Methods

        #region INotifyPropertyChanged

        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string name)
        {
            // The null-conditional call makes raising a no-op while nothing is subscribed.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }

        #endregion

        #region IDisposable

        public void Dispose()
        {
            // Do not change this code. Put cleanup code in 'Dispose(bool isDisposing)' method.
            Dispose(isDisposing: true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool isDisposing)
        {
            if (isDisposing)
            {
                // Only the event subscription is released; a call with isDisposing false does
                // nothing.
                CrosspointModel.PropertyChanged -= CrosspointModel_PropertyChanged;
            }
        }

        #endregion IDisposable
    }
}
