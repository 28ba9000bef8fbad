/*
 * Exposes one plink device's props to the UI, optionally tied to the device model that owns it.
 * Every property reads the props object it was given, so the model keeps no copy and changes to
 * the props show on the next read.
 */
using Common;
using WeldeNor;
using static WeldeNor.Constants;
using CommonUI.Interfaces;

namespace CommonUI.Models
{
    /// <summary>
    /// Name writes straight through to the props. Model and default names are derived from DataType
    /// on every read.
    /// </summary>
    public class BasePlinkDeviceModel : ViewModelSupport.ViewModelBase, IPLinkDeviceModel
    {
        public BasePlinkDeviceModel(IPlinkDeviceProps plinkDeviceProps, IDeviceModel parentDeviceModel = null)
        {
            PlinkDeviceProps = plinkDeviceProps;
            // Null when none is passed; BaseTimpDeviceModel passes itself when it appends a plink.
            ParentDeviceModel = parentDeviceModel;
        }

        private IPlinkDeviceProps PlinkDeviceProps { get; }

        public IDeviceModel ParentDeviceModel { get; }

        public string Name
        { 
            get => PlinkDeviceProps.Name;
            // Unlike BaseTimpDeviceModel.Name, setting this raises no property change.
            set => PlinkDeviceProps.Name = value;
        }

        public EDataType DataType => PlinkDeviceProps.DataType;

        public WeldeNor.CLocationID DeviceLocation => PlinkDeviceProps.LocationID;

        public string ModelName => DataType.DataTypeToPLinkModelName();

        public string DefaultName => DataType.DataTypeToPLinkDefaultName();
    }
}
