/*
 * Wraps one P-link sub-device model for display under a device and for drag and drop. When the
 * model is a ViewModelBase, every change it raises is re-raised here under the same name, and
 * Dispose removes that subscription.
 */
using WeldeNor;
using CommonUI.Interfaces;
using System.ComponentModel;
using ViewModelSupport;

namespace CommonUI.ViewModels
{
    public class PLinkVM : ViewModelBase
    {
        #region Constructors

        /// <summary>
        /// Ctor of PLinkVM.
        /// </summary>
        /// <param name="pLinkDeviceModel">IPLinkDeviceModel.</param>
        public PLinkVM(IPLinkDeviceModel pLinkDeviceModel)
        {
            PLinkDeviceModel = pLinkDeviceModel;
            if (pLinkDeviceModel is ViewModelBase viewModelBase)
            {
                // Only a ViewModelBase model is watched; for any other model the properties are
                // read but no changes are reported.
                viewModelBase.PropertyChanged += ViewModelBase_PropertyChanged;
            }
        }

        /// <summary>
        /// Ctor of PLinkVM.
        /// </summary>
        /// <param name="pLinkDeviceModel">IPLinkDeviceModel.</param>
        /// <param name="parentDeviceVM">DeviceVM.</param>
        public PLinkVM(IPLinkDeviceModel pLinkDeviceModel, DeviceVM parentDeviceVM) : this(pLinkDeviceModel)
        {
            // ParentDeviceVM is set only by this constructor; the one-argument constructor leaves
            // it null.
            ParentDeviceVM = parentDeviceVM;
        }

        #endregion

        #region Internal Properties

        internal IPLinkDeviceModel PLinkDeviceModel { get; }

        #endregion Internal Properties

        #region Public Properties

        public DeviceVM ParentDeviceVM { get; }

        /// <summary>
        /// Name.
        /// </summary>
        public string Name
        {
            get
            {
                return PLinkDeviceModel.Name;
            }

            set
            {
                // The setter raises nothing itself; bindings update when the model reports the new
                // name.
                PLinkDeviceModel.Name = value;
            }
        }

        /// <summary>
        /// ModelName.
        /// </summary>
        public string ModelName
        {
            get
            {
                return PLinkDeviceModel.ModelName;
            }
        }

        /// <summary>
        /// DefaultName.
        /// </summary>
        public string DefaultName
        {
            get
            {
                return PLinkDeviceModel.DefaultName;
            }
        }

        /// <summary>
        /// DataType.
        /// </summary>
        public Constants.EDataType DataType
        {
            get
            {
                // DataType is what the allocation model receives when this P-link is added or
                // checked with CanAllocatePLink.
                return PLinkDeviceModel.DataType;
            }
        }

        #endregion Public Properties

        #region Private Methods

        private void ViewModelBase_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            RaisePropertyChanged(e.PropertyName);
        }

        protected override void Dispose(bool disposing)
        {
            if (PLinkDeviceModel is ViewModelBase viewModelBase)
            {
                // Detaching lets the model drop its reference to this view model; DeviceVM calls
                // this for each PLinkVM it built.
                viewModelBase.PropertyChanged -= ViewModelBase_PropertyChanged;
            }

            base.Dispose(disposing);
        }

        #endregion Private Methods
    }
}
