namespace WeldeNor
{
    /// <summary>
    /// The CBaseDeviceProps class is a base class for all devices
    /// </summary>
    public partial class CBaseDeviceProps : CBaseObject, System.ComponentModel.INotifyPropertyChanged, IDeviceProps, IBaseDeviceProps
    {

    }
}
