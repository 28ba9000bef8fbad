/*
 * Adds a constructor that starts from the defaulted child arrays and then copies only the
 * base-level values of a CCP2DeviceProps. It also adds VoIP properties that read and write
 * straight through to the VoipProps object, with no copy and no change event raised here.
 */
namespace WeldeNor;

public partial class CTimp128VTDeviceProps
{
    public CTimp128VTDeviceProps(CCP2DeviceProps ccp2DeviceProps) : this()
    {
        base.SetValues(ccp2DeviceProps);
    }

    public CVoipTransmit[] VoipTransmits
    {
        get => VoipProps.VoipTransmits;
        set => VoipProps.VoipTransmits = value;
    }

    public CVoipReceive[] VoipReceives
    {
        get => VoipProps.VoipReceives;
        set => VoipProps.VoipReceives = value;
    }

    public CVoipDevice VoipDevice
    {
        get => VoipProps.VoipDevice;
        set => VoipProps.VoipDevice = value;
    }

    public CVoipPhone[] VoipPhones
    {
        get => VoipProps.VoipPhones;
        set => VoipProps.VoipPhones = value;
    }

    public CLocationID VoipPropsLocationID
    {
        get => VoipProps.LocationID;
        set => VoipProps.LocationID = value;
    }
}
