/*
 * Declares the settable LocateTimeout and PLinkOrder that a device-properties type must expose,
 * plus static property IDs and the locate timeout's default of 30, its bounds of 1 to 60 and its
 * step of 1.
 */
namespace WeldeNor
{
    using System.ComponentModel;

    public interface IPlinkDeviceProps : IBaseDeviceProps, INotifyPropertyChanged, IDeviceNameProps
    {
        uint LocateTimeout { get; set; }
        byte PLinkOrder { get; set; }

        public static uint NamePropertyID => 0;
        public static uint SerialNumberPropertyID => 108;
        public static uint LocateTimeoutPropertyID => 258;
        public static uint LocateTimeoutDefault => 30;
        public static uint LocateTimeoutMax => 60;
        public static uint LocateTimeoutMin => 1;
        public static uint LocateTimeoutIncrement => 1;
    }
}
